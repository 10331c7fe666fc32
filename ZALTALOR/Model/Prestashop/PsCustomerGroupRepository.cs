/*
 * Reads and writes rows of the Prestashop customer_group table, each row pairing a customer id
 * with a group id. Every method opens its own DataClassesPrestashop context over a fresh
 * MySqlConnection built from the PRESTASHOP connection string and disposes it on return, so calls
 * share no connection or state and need no particular order. Writes hand the object and the
 * prefixed table name to the context's AddAndReturn, Save and Remove helpers, while lookups filter
 * the context's PsCustomerGroup table by ids.
 */
using System.Collections.Generic;
using System.Linq;
using LinqToDB;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    public class PsCustomerGroupRepository
    {
        /// <summary>
        /// Prefixed table name given to the write helpers; a prefix of ps_ would give
        /// ps_customer_group.
        /// </summary>
        string TableName = ZALTALOR.Core.Global.PsPrefix + "customer_group";

        public PsCustomerGroup Add(PsCustomerGroup NouveauCompte)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(ZALTALOR.Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return db.AddAndReturn(NouveauCompte, TableName);
            }
        }

        public void Save(PsCustomerGroup Obj)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(ZALTALOR.Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                db.Save(Obj, TableName);
            }
        }

        public bool Exist(uint IDCustomer, uint IDGroup)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(ZALTALOR.Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return db.PsCustomerGroup.Any(cg => cg.IDCustomer == IDCustomer && cg.IDGroup == IDGroup);
            }
        }

        public void Delete(uint IDCustomer, uint IDGroup)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(ZALTALOR.Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Read runs first on its own separate connection; if no row has both ids it
                // returns null, and that null is what Remove receives.
                db.Remove(Read(IDCustomer, IDGroup), TableName);
            }
        }
        public PsCustomerGroup Read(uint IDCustomer, uint IDGroup)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(ZALTALOR.Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Returns null when no row matches both ids.
                return db.PsCustomerGroup.FirstOrDefault(cg => cg.IDCustomer == IDCustomer && cg.IDGroup == IDGroup);
            }
        }

        public List<PsCustomerGroup> List(uint IDCustomer, uint IDGroup)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(ZALTALOR.Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Same filter as Read and Exist, but every matching row is returned as a list,
                // empty when none match.
                return db.PsCustomerGroup.Where(cg => cg.IDCustomer == IDCustomer && cg.IDGroup == IDGroup).ToList();
            }
        }

        public List<PsCustomerGroup> ListGroup(uint IDCustomer)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(ZALTALOR.Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Only the customer id is used, so the list holds every group row of that
                // customer.
                return db.PsCustomerGroup.Where(cg => cg.IDCustomer == IDCustomer).ToList();
            }
        }

        public List<PsCustomerGroup> ListClient(uint IDCustomer)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(ZALTALOR.Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Same query as ListGroup, filtering only by customer id.
                return db.PsCustomerGroup.Where(cg => cg.IDCustomer == IDCustomer).ToList();
            }
        }
    }
}
