/*
 * Reads rows of the PsCustomization table from the PrestaShop MySQL database through
 * DataClassesPrestashop. Each call opens its own context on the configured connection string and
 * disposes it before returning. Every query is evaluated by ToList, Any or FirstOrDefault inside
 * the using block, so none runs after the context is gone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALTALOR.Core;
using MySqlConnector;

namespace ZALTALOR.Model.Prestashop
{
    public class PsCustomizationRepository
    {
       


        public List<PsCustomization> List()
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return dataContext.PsCustomization.ToList();
            }
        }

        /// <summary>
        /// Returns the customizations of one cart that are still in it.
        /// </summary>
        public List<PsCustomization> ListByCart(UInt32 IDCart)
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Only rows whose InCart is non-zero are kept. A cart whose customizations all
                // have InCart 0 therefore yields an empty list here, while Exist still reports
                // true for it.
                return dataContext.PsCustomization.Where(p => p.IDCart == IDCart && p.InCart != 0).ToList();
            }
        }

        public bool Exist(UInt32 IDCart)
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return dataContext.PsCustomization.Any(c => c.IDCart == IDCart);
            }
        }


        public PsCustomization Read(UInt32 IDCart)
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Returns the first row for the cart, or null when there is none. A cart with
                // several customizations yields only one, in whatever order the database returns
                // them.
                return dataContext.PsCustomization.FirstOrDefault(c => c.IDCart == IDCart);
            }
        }

    }
}
