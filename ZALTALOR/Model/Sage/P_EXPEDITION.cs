/*
 * Reads P_EXPEDITION rows as objects holding E_Intitule and cbMarq in three ways: all rows with a
 * non-empty title, one row by cbMarq, or one row by cbIndice. Each path opens its own connection,
 * selects the FIELDS columns and maps rows through Construct. The two single-row readers therefore
 * return the same shape and differ only in the key column.
 */
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Sage
{
    public class P_EXPEDITION
    {
        public static string FIELDS =
            "E_Intitule, cbMarq"
            ;

        public string E_Intitule { get; set; }

        public int cbMarq { get; set; }

        /// <summary>
        /// NULL and empty E_Intitule rows are filtered out in SQL, and no order is requested. An
        /// empty table yields an empty list.
        /// </summary>
        public static List<P_EXPEDITION> ListIntitule()
        {
            var result = new List<P_EXPEDITION>();
            using (var conn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                using (var cmd = Global.CreateCommandWithTimeout("SELECT " + FIELDS +
                                               " FROM " + Global.prefixtableSage + "P_EXPEDITION" + " WHERE E_Intitule IS NOT NULL AND E_Intitule != ''", conn))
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
        /// Keyed on cbMarq, the same value Construct stores, so an item from ListIntitule can be
        /// read again by its cbMarq. Returns null when nothing matches.
        /// </summary>
        public static P_EXPEDITION Read(int cbMarq)
        {
            using (var conn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                using (var cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS +
                                               " FROM " + Global.prefixtableSage + "P_EXPEDITION" + $" WHERE cbMarq = {cbMarq}", conn))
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
        /// Keyed on cbIndice, which Construct does not read back, so the returned object exposes
        /// only the title and cbMarq. Returns null when nothing matches.
        /// </summary>
        public static P_EXPEDITION ReadNum(int cbIndice)
        {
            using (var conn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                using (var cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS +
                                               " FROM " + Global.prefixtableSage + "P_EXPEDITION" + $" WHERE cbIndice = {cbIndice}", conn))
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
        /// cbMarq must be a non-NULL int, and a NULL E_Intitule becomes null.
        /// </summary>
        public static P_EXPEDITION Construct(SqlDataReader reader)
        {
            return new P_EXPEDITION()
            {
                cbMarq = (int)reader["cbMarq"],
                E_Intitule = reader.IsDBNull(reader.GetOrdinal("E_Intitule")) ? null : (string)reader["E_Intitule"],
            };
        }
    }
}
