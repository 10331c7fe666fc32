using System;
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Product texts, one row per product, shop and language.
    /// </summary>
    public class PsProductLangRepository
    {
        private string TableName = Global.PsPrefix + "product_lang";

        public bool ExistProductLang(int Product, uint Lang, uint Shop)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsProductLang.Any(Obj => Obj.IDProduct == (uint)Product && Obj.IDLang == Lang && Obj.IDShop == Shop);
            }
        }

        public PsProductLang ReadProductLang(int Product, uint Lang, uint Shop)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsProductLang.FirstOrDefault(Obj => Obj.IDProduct == (uint)Product && Obj.IDLang == Lang && Obj.IDShop == Shop);
            }
        }

        /// <summary>
        /// Like ReadProductLang, but returns null when the row is missing or the
        /// read fails (the error is logged).
        /// </summary>
        public PsProductLang TryReadProductLang(int Product, uint Lang, uint Shop)
        {
            try
            {
                return ReadProductLang(Product, Lang, Shop);
            }
            catch (Exception e)
            {
                Log.WriteLogError(e, false);
                return null;
            }
        }

        /// <summary>
        /// Rows of the product in the shop for the listed languages; languages without a row are
        /// simply absent from the result.
        /// </summary>
        public List<PsProductLang> ReadProductLangs(int Product, uint[] Langs, uint Shop)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsProductLang.Where(Obj => Obj.IDProduct == (uint)Product && Obj.IDShop == Shop && Langs.Contains(Obj.IDLang)).ToList();
            }
        }

        public void Add(PsProductLang Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                datacontext.Add(Obj, TableName);
            }
        }

        public void Save(PsProductLang Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                datacontext.Save(Obj, TableName);
            }
        }
    }
}
