/*
 * Reads P_DEVISE rows as objects holding D_Intitule and cbMarq, either all rows with a non-empty
 * title or one row by cbMarq. ListIntitule and ReadDevise each open their own connection, select
 * the FIELDS columns and build results through Construct.
 */
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Sage
{
    public class P_DEVISE
    {
        public static string FIELDS =
            "D_Intitule, cbMarq"
            ;

        public string D_Intitule { get; set; }

        public int cbMarq { get; set; }

        /// <summary>
        /// The filter drops NULL and empty titles, so every item has a non-empty D_Intitule. No
        /// order is requested.
        /// </summary>
        public static List<P_DEVISE> ListIntitule()
        {
            var result = new List<P_DEVISE>();
            using (var conn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                using (var cmd = Global.CreateCommandWithTimeout("SELECT " + FIELDS +
                                               " FROM " + Global.prefixtableSage + "P_DEVISE" + " WHERE D_Intitule IS NOT NULL AND D_Intitule != ''", conn))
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
        /// Matches on cbMarq rather than cbIndice, so passing the cbMarq of a ListIntitule item
        /// finds that same row again. Returns null when nothing matches.
        /// </summary>
        public static P_DEVISE ReadDevise(int cbMarq)
        {
            using (var conn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                using (var cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS +
                                               " FROM " + Global.prefixtableSage + "P_DEVISE" + $" WHERE cbMarq = {cbMarq}", conn))
                {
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
        /// cbMarq is read without a NULL check and must hold an int. A NULL D_Intitule becomes
        /// null.
        /// </summary>
        public static P_DEVISE Construct(SqlDataReader reader)
        {
            return new P_DEVISE()
            {
                cbMarq = (int)reader["cbMarq"],
                D_Intitule = reader.IsDBNull(reader.GetOrdinal("D_Intitule")) ? null : (string)reader["D_Intitule"],
            };
        }
    }

}
