/*
 * Read-only lookups of order detail tax rows by order detail id, where each call opens and
 * disposes its own context over a new connection.
 */
using System.Collections.Generic;
using System.Linq;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using MySqlConnector;

namespace ZALTALOR.Model.Prestashop
{
    public class PsOrderDetailTaxRepository
    {
        /// <summary>
        /// The query runs before the context is disposed, and no matching row yields an empty list.
        /// </summary>
        public List<PsOrderDetailTax> ListOrderDetail(uint IdOrderDetail)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return db.PsOrderDetailTax.Where(o => o.IDOrderDetail == IdOrderDetail).ToList();
        }

        public bool ExistOrderDetail(uint IdOrderDetail)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return db.PsOrderDetailTax.Any(o => o.IDOrderDetail == IdOrderDetail);
        }
    }
}
