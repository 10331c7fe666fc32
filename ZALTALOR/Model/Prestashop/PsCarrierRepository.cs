/*
 * Reads carriers from the shop: a list filtered by active state and shop, an existence test and a
 * single read by id. Each method opens a fresh context and returns results that outlive it.
 */
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    public class PsCarrierRepository
    {
        /// <summary>
        /// Transporteurs non supprimés de la boutique dont l'état actif vaut Active, triés par position.
        /// </summary>
        public List<PsCarrier> ListActive(int Active, uint IdShop)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // The join with carrier_shop keeps only carriers linked to IdShop. Active is
                // compared as a number, so ListActive(1, 1) returns carriers with Active 1 linked
                // to shop 1, and carriers whose Deleted is not 0 never appear.
                return (from c in datacontext.PsCarrier
                        join cs in datacontext.PsCarrierShop on c.IDCarrier equals cs.IDCarrier
                        where c.Active == Active && c.Deleted == 0 && cs.IDShop == IdShop
                        orderby c.Position
                        select c).ToList();
            }
        }

        public bool ExistCarrier(uint Carrier)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsCarrier.Any(Obj => Obj.IDCarrier == Carrier);
            }
        }

        /// <summary>
        /// Returns null when the id is unknown.
        /// </summary>
        public PsCarrier ReadCarrier(uint Carrier)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsCarrier.FirstOrDefault(Obj => Obj.IDCarrier == Carrier);
            }
        }
    }
}
