/*
 * Queries the Colissimo order table by two different keys: IdOrder, through ExistOrder and
 * ReadOrder, and IdColissimoOrder, through ExistColissimoOrder and ReadColissimoOrder. Each method
 * opens a context on a new connection from the PRESTASHOPConnectionString setting and disposes it
 * before returning, so results are fully fetched first.
 */
using System;
using System.Linq;

namespace ZALTALOR.Model.Prestashop
{
    public class PsColissimoOrderRepository
    {
        public bool ExistOrder(UInt32 IDOrder)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return DC.PsColissimoOrder.Any(result => result.IdOrder == IDOrder);
            }
        }
        public PsColissimoOrder ReadOrder(UInt32 IDOrder)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // If more than one row carries the same IdOrder, one of them comes back with no
                // ordering applied. No match yields the default.
                return DC.PsColissimoOrder.FirstOrDefault(result => result.IdOrder == IDOrder);
            }
        }

        public bool ExistColissimoOrder(UInt32 IdColissimoOrder)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // This is the same check as ExistOrder, but keyed on IdColissimoOrder rather than
                // IdOrder.
                return DC.PsColissimoOrder.Any(result => result.IdColissimoOrder == IdColissimoOrder);
            }
        }
        public PsColissimoOrder ReadColissimoOrder(UInt32 IdColissimoOrder)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return DC.PsColissimoOrder.FirstOrDefault(result => result.IdColissimoOrder == IdColissimoOrder);
            }
        }

    }
}
