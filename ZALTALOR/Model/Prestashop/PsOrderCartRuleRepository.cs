using ZALTALOR.Core;
using ZALTALOR.Properties;
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// This repository handles the discount rules applied to orders. Every call opens a fresh
    /// connection and closes it on return.
    /// </summary>
    public class PsOrderCartRuleRepository
    {
        private string TableName = Global.PsPrefix + "order_cart_rule";

        public PsOrderCartRule Add(PsOrderCartRule Obj)
        {
            // Keeping the Using here as this is a data write and should be closed and written to the DB
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return (db.AddAndReturn(Obj, TableName));
        }

        public void Save(PsOrderCartRule Obj)
        {
            // Keeping the Using here as this is a data write and should be closed and written to the DB
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                db.Save(Obj, TableName);
        }

        public void Delete(PsOrderCartRule Obj)
        {
            // Keeping the Using here as this is a data write and should be closed and written to the DB
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                db.Remove(Obj, TableName);
        }

        public List<PsOrderCartRule> List()
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return db.PsOrderCartRule.ToList();
        }

        /// <summary>
        /// This returns all rules applied to the order. An order without discounts gives an empty
        /// list.
        /// </summary>
        public List<PsOrderCartRule> ListOrder(uint Order)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return db.PsOrderCartRule.Where(Table => Table.IDOrder == Order).ToList();
        }

        /// <summary>
        /// Any stops at the first matching row. The result is false when no rule was applied to the
        /// order.
        /// </summary>
        public bool ExistOrder(uint Order)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return db.PsOrderCartRule.Any(Table => Table.IDOrder == Order);
        }
    }
}
