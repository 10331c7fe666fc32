/*
 * Looks up PsMondialrelaySelectedRelay rows either by delivery address id or by order id, each
 * call with a fresh DataClassesPrestashop context. The Exist methods test for any match, and the
 * Read methods return the first match or null.
 */
using System;
using System.Linq;
using ZALTALOR.Core;
using MySqlConnector;

namespace ZALTALOR.Model.Prestashop
{
    public class PsMondialrelaySelectedRelayRepository
    {
        public bool ExistRelayAddress(Int32 IdAddressDelivery)
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return dataContext.PsMondialrelaySelectedRelay.Any(Table => Table.IdAddressDelivery == IdAddressDelivery);
            }
        }
        public PsMondialrelaySelectedRelay ReadRelayAddress(Int32 IdAddressDelivery)
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // If several rows share a delivery address, only the first one the database
                // returns is given.
                return dataContext.PsMondialrelaySelectedRelay.FirstOrDefault(Table => Table.IdAddressDelivery == IdAddressDelivery);
            }
        }

        /// <summary>
        /// Takes a nullable order id, while ReadRelayOrder takes a plain Int32, so a caller holding
        /// an Int32? must unwrap it before calling ReadRelayOrder.
        /// </summary>
        public bool ExistRelayOrder(Int32? IdOrder)
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return dataContext.PsMondialrelaySelectedRelay.Any(Table => Table.IdOrder == IdOrder);
            }
        }

        public PsMondialrelaySelectedRelay ReadRelayOrder(Int32 IdOrder)
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Where followed by FirstOrDefault yields the first row for the order, or null
                // when none matches.
                return dataContext.PsMondialrelaySelectedRelay.Where(obj => obj.IdOrder == IdOrder).FirstOrDefault();
            }
        }

    }
}
