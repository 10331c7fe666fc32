using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Guide rate of a product (DWF product guide rates module).
    /// </summary>
    public class PsProductGuideRateRepository
    {
        private string TableName = Global.PsPrefix + "product_guide_rate";

        /// <summary>
        /// Returns the row with its generated IdProductGuideRate, or null if the insert failed.
        /// </summary>
        public PsProductGuideRate Add(PsProductGuideRate Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.AddAndReturn(Obj, TableName);
            }
        }
    }
}
