using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    public class PsTaxRuleRepository
    {
        /// <summary>
        /// Règle du groupe de taxes pour le pays ; null si le groupe n'a pas de règle pour ce pays.
        /// </summary>
        public PsTaxRule ReadTaxesRulesGroupCountry(int TaxRulesGroup, int Country)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsTaxRule.Where(Obj => Obj.IDTaxRulesGroup == TaxRulesGroup && Obj.IDCountry == Country)
                                            .OrderBy(Obj => Obj.IDTaxRule)
                                            .FirstOrDefault();
            }
        }

        /// <summary>
        /// Première règle (id le plus bas) du groupe de taxes, quel que soit le pays ; null si le groupe n'en a pas.
        /// </summary>
        public PsTaxRule GetTaxRule(int TaxRulesGroup)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsTaxRule.Where(Obj => Obj.IDTaxRulesGroup == TaxRulesGroup)
                                            .OrderBy(Obj => Obj.IDTaxRule)
                                            .FirstOrDefault();
            }
        }
    }
}
