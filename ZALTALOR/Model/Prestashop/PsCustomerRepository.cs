/*
 * Reads and saves customer rows in the shop database. Every call opens a fresh data context on a
 * new MySQL connection built from the application settings and disposes it before returning, so no
 * context or connection is shared between calls.
 */
using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    public class PsCustomerRepository
    {
        /// <summary>
        /// Table name with the configured prefix, for example ps_customer when the prefix is ps_;
        /// Save receives it by name.
        /// </summary>
        private string TableName = Global.PsPrefix + "customer";

        public bool ExistCustomer(uint Customer)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Any becomes an existence query, so no customer row is loaded.
                return datacontext.PsCustomer.Any(Obj => Obj.IDCustomer == Customer);
            }
        }

        /// <summary>
        /// Returns null when the id is unknown.
        /// </summary>
        public PsCustomer ReadCustomer(uint Customer)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsCustomer.FirstOrDefault(Obj => Obj.IDCustomer == Customer);
            }
        }

        public void Save(PsCustomer Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                datacontext.Save(Obj, TableName);
            }
        }
    }
}
