/*
 * Reads category discount rows of a product family from the Sage database into F_FAMTARIF objects.
 * Both query methods open their own connection, pass the family code as a parameter, and hand each
 * row to Construct. ReadReferenceCategorie stops at the first row, while List collects every row.
 */
using System.Collections.Generic;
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
    /// <summary>
    /// Category discount for a product family.
    /// </summary>
    public class F_FAMTARIF
    {
        /// <summary>
        /// Both queries select exactly these columns, and Construct reads each one by name, so a
        /// name dropped here makes the reader throw.
        /// </summary>
        public static string FIELDS = "FA_CodeFamille, FT_Categorie, FT_Remise, FT_TypeRem";
        public string FA_CodeFamille { get; set; }
        public short? FT_Categorie { get; set; }
        public decimal? FT_Remise { get; set; }
        public short? FT_TypeRem { get; set; }

        /// <summary>
        /// Returns the first row for the family and category, or null. The category is formatted
        /// into the SQL text.
        /// </summary>
        public static F_FAMTARIF ReadReferenceCategorie(string FA_CodeFamille, int FT_Categorie)
        {
            using (SqlConnection cn = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                cn.Open();
                // TOP 1 has no ORDER BY, so if several rows match, the server picks which one
                // comes back.
                using (SqlCommand cm = Core.Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Core.Global.prefixtableSage + string.Format("F_FAMTARIF WHERE FA_CodeFamille = @FA_CodeFamille AND FT_Categorie = {0}", FT_Categorie), cn, 60))
                {
                    // A null value would leave the parameter unsupplied and fail the command, so a
                    // null code is sent as an empty string.
                    cm.Parameters.AddWithValue("@FA_CodeFamille", (object)FA_CodeFamille ?? string.Empty);
                    using (SqlDataReader dr = cm.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // Returning here disposes the reader, command and connection through
                            // the using blocks, so the Close calls below are not needed on this
                            // path.
                            return Construct(dr);
                        }
                        dr.Close();
                    }
                }
                cn.Close();
            }
            return null;
        }

        /// <summary>
        /// The list holds every row of the family, one per category. It is empty
        /// when the family has no row.
        /// </summary>
        public static List<F_FAMTARIF> List(string FA_CodeFamille)
        {
            List<F_FAMTARIF> list = new List<F_FAMTARIF>();
            using (SqlConnection cn = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                cn.Open();
                // There is no ORDER BY, so the list follows whatever order the server returns.
                using (SqlCommand cm = Core.Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Core.Global.prefixtableSage + "F_FAMTARIF WHERE FA_CodeFamille = @FA_CodeFamille", cn, 60))
                {
                    cm.Parameters.AddWithValue("@FA_CodeFamille", (object)FA_CodeFamille ?? string.Empty);
                    using (SqlDataReader dr = cm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            list.Add(Construct(dr));
                        }
                        dr.Close();
                    }
                }
                cn.Close();
            }
            return list;
        }

        public static F_FAMTARIF Construct(SqlDataReader reader)
        {
            F_FAMTARIF r = new F_FAMTARIF();
            // There is no DBNull check, so a null family code throws InvalidCastException.
            r.FA_CodeFamille = (string)reader["FA_CodeFamille"];
            // These casts only succeed when the columns come back as smallint and decimal. A
            // DBNull in any of them becomes null.
            r.FT_Categorie = reader.IsDBNull(reader.GetOrdinal("FT_Categorie")) ? null : (short)reader["FT_Categorie"];
            r.FT_Remise = reader.IsDBNull(reader.GetOrdinal("FT_Remise")) ? null : (decimal)reader["FT_Remise"];
            r.FT_TypeRem = reader.IsDBNull(reader.GetOrdinal("FT_TypeRem")) ? null : (short)reader["FT_TypeRem"];
            return r;
        }

    }
}
