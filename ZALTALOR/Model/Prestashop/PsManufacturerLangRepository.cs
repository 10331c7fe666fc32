/*
 * Adds, removes and lists rows of the prefixed manufacturer_lang table, each operation opening and
 * disposing its own context on the configured connection string.
 */
using System.Collections.Generic;
using System.Linq;
using LinqToDB;
using ZALTALOR.Core;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    public class PsManufacturerLangRepository
    {
        private string TableName = Core.Global.PsPrefix + "manufacturer_lang";

        public PsManufacturerLang Add(PsManufacturerLang Obj)
        {
            using (DataClassesPrestashop Context = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return Context.AddAndReturn(Obj, TableName);
            }
        }
        public void Delete(PsManufacturerLang Obj)
        {
            using (DataClassesPrestashop Context = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Passes the same prefixed table name as Add, so deletion targets the table that
                // inserts go to.
                Context.Remove(Obj, TableName);
            }
        }
        public List<PsManufacturerLang> List()
        {
            using (DataClassesPrestashop Context = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Loads the whole table into memory with no filter.
                return Context.PsManufacturerLang.ToList();
            }
        }
    }
}
