/*
 * Reads and adds rows of the feature table, each call opening its own Prestashop context over the
 * configured MySQL connection string and disposing it before returning. Objects handed back are
 * therefore detached from any context. NextPosition computes the position for the next feature.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using LinqToDB;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    public class PsFeatureRepository
    {
        /// <summary>
        /// Prefixed table name passed to AddAndReturn, so inserts go to the table under the
        /// configured prefix.
        /// </summary>
        private string TableName = Core.Global.PsPrefix + "feature";

        public PsFeature Add(PsFeature Feature)
        {
            using (DataClassesPrestashop Context = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return Context.AddAndReturn(Feature, TableName);
            }
        }

        public bool Exist(uint Feature)
        {
            using (DataClassesPrestashop Context = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return Context.PsFeature.Any(f => f.IDFeature == Feature);
            }
        }

        public PsFeature Read(uint Feature)
        {
            using (DataClassesPrestashop Context = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return Context.PsFeature.FirstOrDefault(f => f.IDFeature == Feature);
            }
        }

        public List<PsFeature> List()
        {
            using (DataClassesPrestashop Context = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // ToList runs the query while the context is still open inside the using block.
                return Context.PsFeature.ToList();
            }
        }

        public static UInt32 NextPosition()
        {
            using (DataClassesPrestashop Context = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // An empty table returns 1; otherwise every row is loaded and the maximum Position
                // is taken in memory, so positions 1, 2 and 5 give 6. The check and the load are
                // two separate queries.
                if (Context.PsFeature.Any())
                    return Context.PsFeature.ToList().Max(cp => cp.Position) + 1;
                else
                    return 1;
            }
        }

    }
}
