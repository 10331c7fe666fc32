/*
 * Checks for and reads pickup point rows by IdColissimoPickupPoint. The class is internal, and
 * every call opens its own context on the PRESTASHOPConnectionString connection and disposes it
 * before returning.
 */
using System.Linq;

namespace ZALTALOR.Model.Prestashop
{
    internal class PsColissimoPickupPointRepository
    {
        public bool ExistId(int IDPickupPoint)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return DC.PsColissimoPickupPoint.Any(result => result.IdColissimoPickupPoint == IDPickupPoint);
            }
        }

        public PsColissimoPickupPoint ReadId(int IDPickupPoint)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // An unknown id gives the default value, so callers either test ExistId first or
                // check the result.
                return DC.PsColissimoPickupPoint.FirstOrDefault(result => result.IdColissimoPickupPoint == IDPickupPoint);
            }
        }
    }
}
