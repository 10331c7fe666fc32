using System.Collections.Generic;
using System.Linq;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using MySqlConnector;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Each method opens its own connection from the PrestaShop connection string and disposes it
    /// before returning, so no context or connection outlives a single call.
    /// </summary>
    public class PsOrderCarrierRepository
    {
        /// <summary>
        /// The table name includes the shop's configured prefix, so writes follow whatever prefix
        /// Global holds when the repository is created.
        /// </summary>
        private string TableName = Global.PsPrefix + "order_carrier";

        public PsOrderCarrier Add(PsOrderCarrier Obj)
        {
            // Keeping the Using here as this is a data write and should be closed and written to the DB
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return (db.AddAndReturn(Obj, TableName));
        }

        public void Save(PsOrderCarrier Obj)
        {
            // Keeping the Using here as this is a data write and should be closed and written to the DB
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                db.Save(Obj, TableName);
        }

        public void Delete(PsOrderCarrier Obj)
        {
            // Keeping the Using here as this is a data write and should be closed and written to the DB
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                db.Remove(Obj, TableName);
        }

        public List<PsOrderCarrier> List()
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return db.PsOrderCarrier.ToList();
        }

        /// <summary>
        /// This returns every carrier row for the order. An order with no carrier gives an empty
        /// list, not null.
        /// </summary>
        public List<PsOrderCarrier> ListOrder(uint Order)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return db.PsOrderCarrier.Where(Table => Table.IDOrder == Order).ToList();
        }

        public PsOrderCarrier ReadMostRecentOrder(uint Order)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return (db.PsOrderCarrier.Where(Table => Table.IDOrder == Order).OrderByDescending(p => p.IDOrderCarrier).FirstOrDefault());
        }
    }
}
