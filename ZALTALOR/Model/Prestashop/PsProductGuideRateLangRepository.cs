using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Per-shop and per-language comments of a product guide rate.
    /// </summary>
    public class PsProductGuideRateLangRepository
    {
        private string TableName = Global.PsPrefix + "product_guide_rate_lang";

        /// <summary>
        /// Returns the row, or null if the insert failed.
        /// </summary>
        public PsProductGuideRateLang Add(PsProductGuideRateLang Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.AddAndReturn(Obj, TableName);
            }
        }
    }
}
