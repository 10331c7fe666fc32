/*
 * Reports whether one row matches both the product rule id and the item id, querying through a
 * context opened and disposed inside the call.
 */
using System.Linq;

namespace ZALTALOR.Model.Prestashop
{
    public class PsCartRuleProductRuleValueRepository 
    {
        public bool ExistCartRuleProductRuleValue(uint IdProductRule, uint IdItem)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return DC.PsCartRuleProductRuleValue.Any(p => p.IDProductRule == IdProductRule && p.IDItem == IdItem);
            }
        }
    }
}
