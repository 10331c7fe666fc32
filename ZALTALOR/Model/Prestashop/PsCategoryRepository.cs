using System.Collections.Generic;
using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    public class PsCategoryRepository
    {
        public bool ExistId(int Category)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsCategory.Any(Obj => Obj.IDCategory == (uint)Category);
            }
        }

        /// <summary>
        /// Returns null when the id is unknown.
        /// </summary>
        public PsCategory ReadId(uint Category)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsCategory.FirstOrDefault(Obj => Obj.IDCategory == Category);
            }
        }

        /// <summary>
        /// Identifiants des catégories de la boutique dont la profondeur est au moins LevelDepth
        /// (la catégorie racine de la boutique et tout ce qui est dessous), de la moins profonde à la plus profonde.
        /// </summary>
        public List<uint> ListIdOrderByLevelDepth(uint IdShop, byte LevelDepth)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return (from c in datacontext.PsCategory
                        join cs in datacontext.PsCategoryShop on (int)c.IDCategory equals cs.IDCategory
                        where cs.IDShop == (int)IdShop && c.LevelDepth >= LevelDepth
                        orderby c.LevelDepth, c.Position
                        select c.IDCategory).ToList();
            }
        }
    }
}
