/*
 * Reads and creates PrestaShop suppliers in the supplier table and ties new ones to a shop through
 * supplier_shop. Lookups go by numeric id or by name, each in its own short-lived context. Add
 * inserts the supplier first and uses the id it gets back to write the shop link on the same
 * context, so both inserts run on one connection. Save updates only the supplier row and leaves
 * shop links as they are.
 */
using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    public class PsSupplierRepository
    {
        private string TableName = Global.PsPrefix + "supplier";
        /// <summary>
        /// Only Add writes to this table.
        /// </summary>
        private string TableNameShop = Global.PsPrefix + "supplier_shop";

        public bool ExistId(int Supplier)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // The int id is cast to uint, so a negative id wraps, for example -1 is compared
                // as 4294967295.
                return datacontext.PsSupplier.Any(Obj => Obj.IDSupplier == (uint)Supplier);
            }
        }

        /// <summary>
        /// Returns null when the id is unknown.
        /// </summary>
        public PsSupplier ReadId(int Supplier)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsSupplier.FirstOrDefault(Obj => Obj.IDSupplier == (uint)Supplier);
            }
        }

        public bool Exist(string Name)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // The comparison is part of the query sent to MySQL, so case and accent handling
                // follow the column's collation rather than .NET string equality.
                return datacontext.PsSupplier.Any(Obj => Obj.Name == Name);
            }
        }

        /// <summary>
        /// Returns the first supplier with this name, or null.
        /// </summary>
        public PsSupplier Read(string Name)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // With several suppliers of the same name, FirstOrDefault without ordering returns
                // whichever row the database yields first.
                return datacontext.PsSupplier.FirstOrDefault(Obj => Obj.Name == Name);
            }
        }

        /// <summary>
        /// Ajoute le fournisseur et le rattache à la boutique. Returns the supplier with its new
        /// id, or null when the insert failed (the shop row is then not written).
        /// </summary>
        public PsSupplier Add(PsSupplier Obj, uint IDShop)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Obj is replaced by the returned row so the shop link below can use the id
                // assigned by the insert.
                Obj = datacontext.AddAndReturn(Obj, TableName);
                if (Obj != null)
                {
                    // Links the new supplier id to the shop given by the caller, giving exactly
                    // one supplier_shop row per successful Add.
                    datacontext.Add(new PsSupplierShop { IDSupplier = Obj.IDSupplier, IDShop = IDShop }, TableNameShop);
                }
                return Obj;
            }
        }

        public void Save(PsSupplier Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                datacontext.Save(Obj, TableName);
            }
        }
    }
}
