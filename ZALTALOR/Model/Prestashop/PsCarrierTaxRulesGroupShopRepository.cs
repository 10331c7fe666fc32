/*
 * Answers two lookups on the carrier tax rules per shop table, keyed by a carrier id and a shop
 * id, each through a fresh context that is disposed before the method returns.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using LinqToDB;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    public class PsCarrierTaxRulesGroupShopRepository
    {
        public Boolean ExistCarrierShop(UInt32 Carrier, UInt32 Shop)
        {
            using (DataClassesPrestashop Context = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Any is translated to an existence query, so no row is loaded.
                return Context.PsCarrierTaxRulesGroupShop.Any(Obj => Obj.IDCarrier == Carrier && Obj.IDShop == Shop);
            }
        }
        public PsCarrierTaxRulesGroupShop ReadCarrierShop(UInt32 Carrier, UInt32 Shop)
        {
            using (DataClassesPrestashop Context = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Returns null when no row matches the pair.
                return Context.PsCarrierTaxRulesGroupShop.FirstOrDefault(Obj => Obj.IDCarrier == Carrier && Obj.IDShop == Shop);
            }
        }
    }
}
