/*
 * Reads P_CATTARIF rows as objects holding CT_Intitule and cbIndice. Read fetches one row by
 * cbIndice, and ListIntitule fetches every row with a non-empty title, sorted by title. Both pass
 * each row to Construct, so both must select the FIELDS columns.
 */
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Sage
{
    public class P_CATTARIF
    {
        public static string FIELDS =
            "CT_Intitule, cbIndice"
            ;

        public string CT_Intitule { get; set; }

        /// <summary>
        /// Returns null when no row matches. Each call opens and disposes its own connection.
        /// </summary>
        public static P_CATTARIF Read(ushort cbIndice)
        {
            using (var conn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                using (var cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS +
                                               " FROM " + Global.prefixtableSage + "P_CATTARIF" + $" WHERE cbIndice = {cbIndice}", conn))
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
        /// The query excludes rows with a NULL or empty CT_Intitule, so every item has a non-empty
        /// title. An empty table gives an empty list.
        /// </summary>
        public static List<P_CATTARIF> ListIntitule()
        {
            var result = new List<P_CATTARIF>();
            using (var conn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                using (var cmd = Global.CreateCommandWithTimeout("SELECT " + FIELDS +
                                               " FROM " + Global.prefixtableSage + "P_CATTARIF WHERE CT_Intitule IS NOT NULL AND CT_Intitule != '' ORDER BY CT_Intitule", conn))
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
        /// cbIndice is unboxed as short?, which needs the column to come back as a 16-bit integer.
        /// A NULL stays null, and so does a NULL CT_Intitule.
        /// </summary>
        public static P_CATTARIF Construct(SqlDataReader reader)
        {
            return new P_CATTARIF()
            {
                cbIndice = reader.IsDBNull(reader.GetOrdinal("cbIndice")) ? null : (short?)reader["cbIndice"],
                CT_Intitule = reader.IsDBNull(reader.GetOrdinal("CT_Intitule")) ? null : (string)reader["CT_Intitule"],
            };
        }

        public Int16? cbIndice { get; set; }
    }
}
