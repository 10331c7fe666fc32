/*
 * Reads P_CONDLIVR rows as objects holding C_Intitule and cbMarq. Read selects one row by
 * cbIndice, and ListIntitule returns all rows with a non-empty title in whatever order the server
 * gives. Both go through Construct, which needs both FIELDS columns.
 */
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Sage
{
    public class P_CONDLIVR
    {
        public static string FIELDS =
            "C_Intitule, cbMarq"
            ;

        public string C_Intitule { get; set; }

        public int cbMarq { get; set; }

        /// <summary>
        /// Looks up by cbIndice, but the result carries cbMarq, because cbIndice is not in FIELDS.
        /// Returns null when no row matches.
        /// </summary>
        public static P_CONDLIVR Read(UInt16 cbIndice)
        {
            using (var conn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                using (var cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS +
                                               " FROM " + Global.prefixtableSage + "P_CONDLIVR" + $" WHERE cbIndice = {cbIndice}", conn))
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
        /// The query filters out NULL and empty titles. No ORDER BY is given, unlike
        /// P_CATTARIF.ListIntitule.
        /// </summary>
        public static List<P_CONDLIVR> ListIntitule()
        {
            var result = new List<P_CONDLIVR>();
            using (var conn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                using (var cmd = Global.CreateCommandWithTimeout("SELECT " + FIELDS +
                                               " FROM " + Global.prefixtableSage + "P_CONDLIVR" + " WHERE C_Intitule IS NOT NULL AND C_Intitule != ''", conn))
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
        /// cbMarq is read without a NULL check and must hold an int. Only C_Intitule maps a NULL to
        /// null.
        /// </summary>
        public static P_CONDLIVR Construct(SqlDataReader reader)
        {
            return new P_CONDLIVR()
            {
                cbMarq = (int)reader["cbMarq"],
                C_Intitule = reader.IsDBNull(reader.GetOrdinal("C_Intitule")) ? null : (string)reader["C_Intitule"],
            };
        }
    }

}
