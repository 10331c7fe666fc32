using ZALTALOR.Core;
using ZALTALOR.Properties;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MySqlConnector;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Payment links can be added or removed but not updated, since there is no Save here.
    /// </summary>
    public class PsOrderInvoicePaymentRepository
    {
        private string TableName = Global.PsPrefix + "order_invoice_payment";

        public PsOrderInvoicePayment Add(PsOrderInvoicePayment Obj)
        {
            // Keeping the Using here as this is a data write and should be closed and written to the DB
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return (db.AddAndReturn(Obj, TableName));
        }

        public void Delete(PsOrderInvoicePayment Obj)
        {
            // Keeping the Using here as this is a data write and should be closed and written to the DB
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                db.Remove(Obj, TableName);
        }

        public List<PsOrderInvoicePayment> List()
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return db.PsOrderInvoicePayment.ToList();
        }

        /// <summary>
        /// This matches on the payment id, not the invoice id. It is true when any invoice is
        /// linked to that payment.
        /// </summary>
        public bool ExistPayement(uint Payment)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return db.PsOrderInvoicePayment.Any(Table => Table.IDOrderPayment == Payment);
        }
    }
}
