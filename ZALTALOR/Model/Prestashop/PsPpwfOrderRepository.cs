/*
 * Checks for and reads PsPpwfOrder rows by order id, with each call opening and disposing its own
 * DataClassesPrestashop context.
 */
using System.Linq;
using ZALTALOR.Core;
using MySqlConnector;

namespace ZALTALOR.Model.Prestashop
{
    public class PsPpwfOrderRepository
    {
        public bool ExistOrder(uint IDOrder)
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return dataContext.PsPpwfOrder.Any(result => result.IdOrder == IDOrder);
            }
        }


        public PsPpwfOrder ReadOrder(uint IDOrder)
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Returns the first row for the order, or null when there is none.
                return dataContext.PsPpwfOrder.FirstOrDefault(result => result.IdOrder == IDOrder);
            }
        }

    }
}
