using System.Collections.Generic;
using System.Linq;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using MySqlConnector;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// This repository handles order invoices. Each method uses its own connection, which is
    /// disposed before returning.
    /// </summary>
    public class PsOrderInvoiceRepository
    {
        private string TableName = Global.PsPrefix + "order_invoice";

        public PsOrderInvoice Add(PsOrderInvoice Obj)
        {
            // Keeping the Using here as this is a data write and should be closed and written to the DB
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return (db.AddAndReturn(Obj, TableName));
        }

        public void Save(PsOrderInvoice Obj)
        {
            // Keeping the Using here as this is a data write and should be closed and written to the DB
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                db.Save(Obj, TableName);
        }

        public void Delete(PsOrderInvoice Obj)
        {
            // Keeping the Using here as this is a data write and should be closed and written to the DB
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                db.Remove(Obj, TableName);
        }

        public List<PsOrderInvoice> List()
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return db.PsOrderInvoice.ToList();
        }

        /// <summary>
        /// This is true when the order has at least one invoice. The check stops at the first
        /// match.
        /// </summary>
        public bool ExistOrder(uint Order)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return db.PsOrderInvoice.Any(Table => Table.IDOrder == Order);
        }

        /// <summary>
        /// This returns null when the order has no invoice. With several invoices, no ordering is
        /// applied, so which one comes back is not fixed.
        /// </summary>
        public PsOrderInvoice ReadOrder(uint Order)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return db.PsOrderInvoice.FirstOrDefault(Table => Table.IDOrder == Order);
        }
    }
}
