using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Shop rows of a product guide rate.
    /// </summary>
    public class PsProductGuideRateShopRepository
    {
        private string TableName = Global.PsPrefix + "product_guide_rate_shop";

        /// <summary>
        /// Returns the row, or null if the insert failed.
        /// </summary>
        public PsProductGuideRateShop Add(PsProductGuideRateShop Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.AddAndReturn(Obj, TableName);
            }
        }
    }
}
