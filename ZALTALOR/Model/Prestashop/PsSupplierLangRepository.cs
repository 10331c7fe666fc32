/*
 * Looks up and writes per-language supplier rows in supplier_lang, where a row is identified by
 * supplier and language. Each call opens and disposes its own Prestashop context. Supplier ids
 * arrive as int and are cast to uint inside the queries, so a negative id wraps around, -1 being
 * compared as 4294967295.
 */
using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    public class PsSupplierLangRepository
    {
        private string TableName = Global.PsPrefix + "supplier_lang";

        public bool ExistSupplierLang(int Supplier, uint Lang)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsSupplierLang.Any(Obj => Obj.IDSupplier == (uint)Supplier && Obj.IDLang == Lang);
            }
        }

        public PsSupplierLang ReadSupplierLang(int Supplier, uint Lang)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Returns null when the supplier has no row in that language.
                return datacontext.PsSupplierLang.FirstOrDefault(Obj => Obj.IDSupplier == (uint)Supplier && Obj.IDLang == Lang);
            }
        }

        public PsSupplierLang Add(PsSupplierLang Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Unlike the product-supplier Add, the row returned by AddAndReturn is handed back
                // to the caller.
                return datacontext.AddAndReturn(Obj, TableName);
            }
        }

        public void Save(PsSupplierLang Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Writes through TableName, the same name Add uses.
                datacontext.Save(Obj, TableName);
            }
        }
    }
}
