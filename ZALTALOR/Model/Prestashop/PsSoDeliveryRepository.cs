using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Delivery points chosen with the SoColissimo module, one per cart.
    /// </summary>
    public class PsSoDeliveryRepository
    {
        public bool ExistCart(uint Cart)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsSoDelivery.Any(Obj => Obj.IDCart == Cart);
            }
        }

        /// <summary>
        /// Returns null when the cart has no delivery point.
        /// </summary>
        public PsSoDelivery ReadCart(uint Cart)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsSoDelivery.FirstOrDefault(Obj => Obj.IDCart == Cart);
            }
        }
    }
}
