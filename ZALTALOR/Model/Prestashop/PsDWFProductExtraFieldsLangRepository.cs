/*
 * Adds, saves and looks up the per-language rows of product extra fields, using one
 * DataClassesPrestashop context per call. Add and Save write to the table named by TableName.
 * GetDWFProductExtraFieldsLang builds on List to find the row for one field and one language.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALTALOR.Core;
using MySqlConnector;

namespace ZALTALOR.Model.Prestashop
{
    public class PsDWFProductExtraFieldsLangRepository
    {
        
        public PsDwfProductExtraFieldsLang Add(PsDwfProductExtraFieldsLang Obj)
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return dataContext.AddAndReturn(Obj, TableName);
            }
        }

        public void Save(PsDwfProductExtraFieldsLang Obj)
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Save receives the prefixed table name, as Add does.
                dataContext.Save(Obj, TableName);
            }
        }

        public List<PsDwfProductExtraFieldsLang> List()
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return dataContext.PsDwfProductExtraFieldsLang.ToList();
            }
        }

        public PsDwfProductExtraFieldsLang GetDWFProductExtraFieldsLang(UInt32 IdDWFProductExtraFields, Int32 IdLang)
        {
            // Loads the whole table through List and searches it in memory. Returns null when no
            // row has both this field id and this language id.
            return List().FirstOrDefault(obj => obj.IdDWFProductExtraFields == IdDWFProductExtraFields && obj.IdLang == IdLang);
        }

        /// <summary>
        /// Built once at construction from Global.PsPrefix, so a later change to the prefix does
        /// not reach an existing instance.
        /// </summary>
        private string TableName = Global.PsPrefix + "dwfproductextrafields_lang";
    }
}
