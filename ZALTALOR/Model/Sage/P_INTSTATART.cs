/*
 * Reads P_INTSTATART rows as objects holding the P_IntStatArt text and cbMarq. List returns every
 * row with a non-empty P_IntStatArt, and ReadStatArt looks up one row by that text. Both map rows
 * through Construct.
 */
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Sage
{
    public class P_INTSTATART
    {
        public static string FIELDS =
            "P_IntStatArt, cbMarq"
            ;

        public string P_IntStatArt { get; set; }

        public int cbMarq { get; set; }

        /// <summary>
        /// Rows with a NULL or empty P_IntStatArt are dropped in SQL, and no order is requested.
        /// </summary>
        public static List<P_INTSTATART> List()
        {
            var result = new List<P_INTSTATART>();
            using (var conn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                using (var cmd = Global.CreateCommandWithTimeout("SELECT " + FIELDS +
                                               " FROM " + Global.prefixtableSage + "P_INTSTATART" + " WHERE P_IntStatArt IS NOT NULL AND P_IntStatArt != ''", conn))
                {
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            result.Add(Construct(reader));
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Matches on the text value sent as a SQL parameter. Returns null when no row holds that
        /// value.
        /// </summary>
        public static P_INTSTATART ReadStatArt(string P_IntStatArt)
        {
            using (var conn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                using (var cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS +
                                               " FROM " + Global.prefixtableSage + "P_INTSTATART" + " WHERE P_IntStatArt = @P_IntStatArt", conn))
                {
                    // A null argument is replaced by an empty string, because AddWithValue with a
                    // null value leaves the parameter unsupplied and the query fails. An empty
                    // string then matches only rows whose P_IntStatArt is empty.
                    cmd.Parameters.AddWithValue("@P_IntStatArt", P_IntStatArt ?? string.Empty);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            return Construct(reader);
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// cbMarq must be a non-NULL int, and a NULL P_IntStatArt becomes null.
        /// </summary>
        public static P_INTSTATART Construct(SqlDataReader reader)
        {
            return new P_INTSTATART()
            {
                cbMarq = (int)reader["cbMarq"],
                P_IntStatArt = reader.IsDBNull(reader.GetOrdinal("P_IntStatArt")) ? null : (string)reader["P_IntStatArt"],
            };
        }
    }

}
