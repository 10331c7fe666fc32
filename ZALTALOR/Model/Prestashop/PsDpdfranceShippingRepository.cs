/*
 * Looks up PsDpdfranceShipping rows by cart id, each call with its own DataClassesPrestashop
 * context. ExistRelayByCart reports whether any row matches.
 */
using System;
using System.Linq;
using ZALTALOR.Core;
using MySqlConnector;

namespace ZALTALOR.Model.Prestashop
{
    public class PsDpdfranceShippingRepository
    {
        public bool ExistRelayByCart(Int32 IdCart)
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return dataContext.PsDpdfranceShipping.Any(Table => Table.IdCart == IdCart);
            }
        }
        public PsDpdfranceShipping ReadRelayByCart(Int32 IdCart)
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Returns the first row for the cart, or null when the cart has none.
                return dataContext.PsDpdfranceShipping.FirstOrDefault(Table => Table.IdCart == IdCart);
            }
        }

    }
}
