/*
 * Looks up cart_rule_product_rule_group rows by cart rule id. Each method opens and disposes its
 * own context, so calling ExistIdCartRule and then ReadIdCartRule costs two connections.
 */
using ZALTALOR.Core;
using System.Linq;

namespace ZALTALOR.Model.Prestashop
{
    public class PsCartRuleProductRuleGroupRepository
    {
        public bool ExistIdCartRule(uint Id)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return DC.PsCartRuleProductRuleGroup.Any(p => p.IDCartRule == Id);
            }
        }

        public PsCartRuleProductRuleGroup ReadIdCartRule(uint Id)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // With no ordering, several matching groups yield an arbitrary one, and no match
                // yields the default value.
                return DC.PsCartRuleProductRuleGroup.FirstOrDefault(p => p.IDCartRule == Id);
            }
        }
    }
}
