/*
 * Reads shop groups from the Prestashop database: a count, the full list, or one group by id, each
 * call opening and disposing its own connection.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Linq;

using LinqToDB.Data;
using LinqToDB.Configuration;
using LinqToDB.DataProvider;
using MySqlConnector;

using ZALTALOR.Core;

#endregion

namespace ZALTALOR.Model.Prestashop
{
    public class PsShopGroupRepository 
    {
        #region Requêtes

        public int Count()
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(ZALTALOR.Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return db.PsShopGroup.Count();
            }
        }

        public List<PsShopGroup> List()
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(ZALTALOR.Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return db.PsShopGroup.ToList();
            }
        }

        public PsShopGroup Get(uint IdShopGroup)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(ZALTALOR.Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Filtering happens in memory: List opens its own connection and loads every shop
                // group, then the first with the matching id is returned, or null if none has it.
                return List().FirstOrDefault(obj => obj.IDShopGroup == IdShopGroup);
            }
        }
        #endregion
    }
}
