/*
 * Reads article families from the Sage F_FAMILLE table, either one by code or every family of type
 * 0, each query on its own connection. GetAll builds on List, so it also runs a fresh query and
 * sees only type 0 families, keyed by code without regard to case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    public class F_FAMILLE
    {
        // FA_Type: 0 for a family of articles (detail family)
        public enum enumFA_Type : short
        {
            /// <summary>
            /// The only value of the enum, used by List as the type filter.
            /// </summary>
            PRO_FAMARTICLE = 0
        }

        public static string FIELDS = "FA_CodeFamille, FA_Publie, FA_Type, FA_Intitule, FA_Delai";
        public string FA_CodeFamille { get; set; }
        public Int16? FA_Publie { get; set; }
        public Int16? FA_Type { get; set; }
        public string FA_Intitule { get; set; }
        public Int16? FA_Delai { get; set; }

        /// <summary>
        /// Returns the first family with the given code, whatever its type, or null; a null code is
        /// sent as an empty string.
        /// </summary>
        public static F_FAMILLE Read(string FA_CodeFamille)
        {
            using (SqlConnection cn = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                cn.Open();

                using (SqlCommand cm = Core.Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Core.Global.prefixtableSage + "F_FAMILLE WHERE FA_CodeFamille = @FA_CodeFamille", cn, 60))
                {
                    cm.Parameters.AddWithValue("@FA_CodeFamille", (object)FA_CodeFamille ?? string.Empty);
                    using (SqlDataReader dr = cm.ExecuteReader())
                    {
                        if (dr.Read())
                        {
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
        /// Only families whose FA_Type is 0 are returned, in the order the server gives; an empty
        /// list comes back when none exist.
        /// </summary>
        public static List<F_FAMILLE> List()
        {
            List<F_FAMILLE> list = new List<F_FAMILLE>();
            using (SqlConnection cn = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                cn.Open();

                // The enum is cast to short so string.Format writes the digit 0 rather than the
                // member name.
                using (SqlCommand cm = Core.Global.CreateCommandWithTimeout("SELECT " + F_FAMILLE.FIELDS + " FROM " + Core.Global.prefixtableSage + string.Format("F_FAMILLE WHERE FA_Type = {0}", (short)enumFA_Type.PRO_FAMARTICLE), cn, 60))
                {
                    using (SqlDataReader dr = cm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            list.Add(F_FAMILLE.Construct(dr));
                        }
                        dr.Close();
                    }
                }
                cn.Close();
            }
            return list;
        }

        public static Dictionary<string, F_FAMILLE> GetAll()
        {
            // Keys compare ordinally ignoring case, so "abc" finds a family stored as "ABC". Two
            // codes differing only in case make ToDictionary throw ArgumentException.
            return F_FAMILLE.List().ToDictionary(f => f.FA_CodeFamille, StringComparer.OrdinalIgnoreCase);
        }

        public static F_FAMILLE Construct(SqlDataReader reader)
        {
            F_FAMILLE r = new F_FAMILLE();
            // FA_CodeFamille is cast without a null check, so a NULL code in a row throws here;
            // the other columns may be null.
            r.FA_CodeFamille = (string)reader["FA_CodeFamille"];
            r.FA_Publie = reader.IsDBNull(reader.GetOrdinal("FA_Publie")) ? null : (Int16)reader["FA_Publie"];
            r.FA_Intitule = reader.IsDBNull(reader.GetOrdinal("FA_Intitule")) ? null : (string)reader["FA_Intitule"];
            r.FA_Type = reader.IsDBNull(reader.GetOrdinal("FA_Type")) ? null : (Int16)reader["FA_Type"];
            r.FA_Delai = reader.IsDBNull(reader.GetOrdinal("FA_Delai")) ? null : (Int16)reader["FA_Delai"];
            return r;
        }
    }
}
