using System.Collections.Generic;
using System.Linq;
using MySqlConnector;

namespace ZALTALOR.Model.Prestashop
{
    public class PsTaxRulesGroupRepository
    {
        /// <summary>
        /// Retourne la liste des groupes de règles active ou pas
        /// </summary>
        /// <param name="Active"></param>
        /// <returns></returns>
        public List<PsTaxRulesGroup> ListActive(byte Active)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsTaxRulesGroup.Where(Table => Table.Active == Active).ToList();
            }
        }
    }
}
