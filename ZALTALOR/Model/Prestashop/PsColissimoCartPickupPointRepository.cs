/*
 * Reads Colissimo cart pickup point rows by cart id, with an existence check and a fetch that each
 * open their own disposable context. The class is internal, so it is not visible outside its
 * assembly.
 */
using System.Linq;

namespace ZALTALOR.Model.Prestashop
{
    internal class PsColissimoCartPickupPointRepository
    {
        public bool ExistCartPickupPoint(int IdCart)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return DC.PsColissimoCartPickupPoint.Any(i => i.IdCart == IdCart);
            }
        }

        public PsColissimoCartPickupPoint ReadCartPickupPoint(int IdCart)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // When no row has this cart id, the default value is returned rather than an
                // exception being thrown.
                return DC.PsColissimoCartPickupPoint.FirstOrDefault(i => i.IdCart == IdCart);
            }
        }

    }
}
