/*
 * Fetches the first shop URL record whose IDShop matches, through the DataClassesPrestashop
 * context; FirstOrDefault yields the default when nothing matches.
 */
using MySqlConnector;
using System.Linq;

namespace ZALTALOR.Model.Prestashop
{
    public class PsShopURLRepository
    {
        public PsShopUrl ReadShopId(uint IDShop)
        {
            using (var dbPrestashop = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                PsShopUrl psShopURL = dbPrestashop.PsShopUrl.FirstOrDefault(Obj => Obj.IDShop == IDShop);
            return psShopURL;
            }
        }
    }
}
