/*
 * Looks up PsGlsCartCarrier rows by cart id, each call with its own DataClassesPrestashop context.
 * ExistGLSByCart tests for any match, and ReadGLSByCart returns one row.
 */
using System;
using System.Linq;
using ZALTALOR.Core;
using MySqlConnector;

namespace ZALTALOR.Model.Prestashop
{
    public class PsGLSCartCarrierRepository
    {
        public bool ExistGLSByCart(Int32 IdCart)
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return dataContext.PsGlsCartCarrier.Any(Table => Table.IdCart == IdCart);
            }
        }
        public PsGlsCartCarrier ReadGLSByCart(Int32 IdCart)
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Returns the first row for the cart, or null when the cart has none.
                return dataContext.PsGlsCartCarrier.FirstOrDefault(Table => Table.IdCart == IdCart);
            }
        }


    }
}
