/*
 * Fetches the accounting settings of an article family from the Sage F_FAMCOMPTA table: the row
 * for a given field and type, with its three tax account columns. Each call opens and closes its
 * own connection.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Data.Linq.Provider;
using System.Data.SqlClient;
using ZALTALOR.Core;
using System.Windows.Controls;
using System.Windows;

namespace ZALTALOR.Model.Sage
{
    public class F_FAMCOMPTA
    {
        /// <summary>
        /// Every column Construct reads; the tax account columns are read as strings and may be
        /// null.
        /// </summary>
        public static string FIELDS = "FA_CodeFamille, FCP_Type, FCP_Champ, FCP_ComptaCPT_Taxe1, FCP_ComptaCPT_Taxe2, FCP_ComptaCPT_Taxe3";
        public string FA_CodeFamille { get; set; }
        public Int16? FCP_Type { get; set; }
        public Int16? FCP_Champ { get; set; }
        public string FCP_ComptaCPT_Taxe1 { get; set; }
        public string FCP_ComptaCPT_Taxe2 { get; set; }
        public string FCP_ComptaCPT_Taxe3 { get; set; }

        /// <summary>
        /// Returns the first matching row, or null when none matches; a null family code is sent as
        /// an empty string.
        /// </summary>
        public static F_FAMCOMPTA ReadFamilleChampType(string FA_CodeFamille, int FCP_Champ, Int16 FCP_Type)
        {
            using (SqlConnection cn = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                cn.Open();
                // The int field and the short type are formatted into the SQL as plain numbers,
                // while the family code goes through a parameter. FCP_TypeFacture is fixed to 0,
                // so rows with any other value are never returned. TOP 1 has no ORDER BY, so with
                // several matches the server picks which one comes back.
                using (SqlCommand cm = Core.Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Core.Global.prefixtableSage + string.Format("F_FAMCOMPTA WHERE FA_CodeFamille = @FA_CodeFamille AND FCP_Champ = {0} AND FCP_Type = {1} AND FCP_TypeFacture = 0", FCP_Champ, FCP_Type), cn, 60))
                {
                    cm.Parameters.AddWithValue("@FA_CodeFamille", (object)FA_CodeFamille ?? string.Empty);
                    using (SqlDataReader dr = cm.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // Returning here still disposes the reader and the connection through
                            // the using blocks.
                            return Construct(dr);
                        }
                        dr.Close();
                    }
                }
                cn.Close();
            }
            return null;
        }

        public static F_FAMCOMPTA Construct(SqlDataReader reader)
        {
            F_FAMCOMPTA r = new F_FAMCOMPTA();
            r.FA_CodeFamille = reader.IsDBNull(reader.GetOrdinal("FA_CodeFamille")) ? null : (string)reader["FA_CodeFamille"];
            r.FCP_Type = reader.IsDBNull(reader.GetOrdinal("FCP_Type")) ? null : (Int16)reader["FCP_Type"];
            r.FCP_Champ = reader.IsDBNull(reader.GetOrdinal("FCP_Champ")) ? null : (Int16)reader["FCP_Champ"];
            r.FCP_ComptaCPT_Taxe1 = reader.IsDBNull(reader.GetOrdinal("FCP_ComptaCPT_Taxe1")) ? null : (string)reader["FCP_ComptaCPT_Taxe1"];
            r.FCP_ComptaCPT_Taxe2 = reader.IsDBNull(reader.GetOrdinal("FCP_ComptaCPT_Taxe2")) ? null : (string)reader["FCP_ComptaCPT_Taxe2"];
            r.FCP_ComptaCPT_Taxe3 = reader.IsDBNull(reader.GetOrdinal("FCP_ComptaCPT_Taxe3")) ? null : (string)reader["FCP_ComptaCPT_Taxe3"];
            return r;
        }
    }
}
