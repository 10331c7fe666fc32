/*
 * Checks for and reads product rule rows by IDProductRuleGroup. Each call runs on its own context,
 * which is disposed before the result is returned.
 */
using System.Linq;

namespace ZALTALOR.Model.Prestashop
{
    public class PsCartRuleProductRuleRepository
    {
        public bool ExistIdCartRuleGroup(uint Id)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return DC.PsCartRuleProductRule.Any(p => p.IDProductRuleGroup == Id);
            }
        }

        public PsCartRuleProductRule ReadIdCartRuleGroup(uint Id)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Only one match is returned, with no ordering, even when the group holds several
                // rules. No match gives the default value.
                return DC.PsCartRuleProductRule.FirstOrDefault(p => p.IDProductRuleGroup == Id);
            }
        }
    }
}
