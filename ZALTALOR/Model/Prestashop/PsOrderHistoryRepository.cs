/*
 * Stores and queries rows of the Prestashop order_history table, where each row carries an order
 * id, an order state id and a DateAdd time. Each method opens and disposes its own
 * DataClassesPrestashop context over a new MySqlConnection, so no connection is kept between
 * calls. Writes pass the object and the prefixed table name to the context's helpers; reads work
 * on the PsOrderHistory table, either whole, per order, or for the newest entry of one order.
 */
using LinqToDB;
using MySqlConnector;

using System.Collections.Generic;
using System.Linq;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    public class PsOrderHistoryRepository
    {
        /// <summary>
        /// Prefix plus order_history, given to AddAndReturn, Save and Remove.
        /// </summary>
        readonly string TableName = ZALTALOR.Core.Global.PsPrefix + "order_history";

        public PsOrderHistory Add(PsOrderHistory Obj)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(ZALTALOR.Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return db.AddAndReturn(Obj, TableName);
            }
        }

        public void Save(PsOrderHistory Obj)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(ZALTALOR.Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                db.Save<PsOrderHistory>(Obj, TableName);
            }
        }

        public void Delete(PsOrderHistory Obj)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(ZALTALOR.Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                db.Remove<PsOrderHistory>(Obj, TableName);
            }
        }

        public List<PsOrderHistory> List()
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(ZALTALOR.Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Loads every history row of every order into memory.
                return db.PsOrderHistory.ToList();
            }
        }

        public PsOrderHistory GetLastByDate(uint Order)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(ZALTALOR.Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Sorting by DateAdd descending before taking the first match gives the newest
                // entry for the order, or null when the order has none; rows sharing the same
                // DateAdd come back in no fixed order.
                return db.PsOrderHistory.OrderByDescending(Table => Table.DateAdd).FirstOrDefault(Table => Table.IDOrder == Order);
            }
        }

        /// <summary>
        /// Recherche la liste des enregistrements de la table demandée.
        /// </summary>
        public List<PsOrderHistory> ListOrder(uint Order)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(ZALTALOR.Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return db.PsOrderHistory.Where(Table => Table.IDOrder == Order).ToList();
            }
        }

        public bool ExistOrderState(uint Order, uint State)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(ZALTALOR.Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // True if the order has at least one history row with that state id, wherever it
                // sits in the history.
                return db.PsOrderHistory.Any(Table => Table.IDOrder == Order && Table.IDOrderState == State);
            }
        }
    }
}
