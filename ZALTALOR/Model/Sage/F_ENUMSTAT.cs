/*
 * Looks up a single statistic enumeration value in the Sage F_ENUMSTAT table by its index and
 * label, opening and closing its own connection on each call.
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
    public class F_ENUMSTAT
    {
        /// <summary>
        /// Both columns Construct reads; the query selects only these.
        /// </summary>
        public static string FIELDS = "N_Statistique, ES_Intitule";
        public Int16? N_Statistique { get; set; }
        public string ES_Intitule { get; set; }


        /// <summary>
        /// ES_Intitule, the label, is sent as a parameter, and N_Statistique, the statistic
        /// index, is written into the SQL. Returns the first matching row, or null.
        /// </summary>
        public static F_ENUMSTAT ReadEnumere(string ES_Intitule, short N_Statistique)
        {
            using (SqlConnection cn = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                cn.Open();
                // The short index is formatted straight into the text, so only digits and a
                // possible sign reach the SQL. TOP 1 without ORDER BY keeps whichever matching row
                // the server returns first.
                using (SqlCommand cm = Core.Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Core.Global.prefixtableSage + string.Format("F_ENUMSTAT WHERE N_Statistique = {0} AND ES_Intitule = @ES_Intitule", N_Statistique), cn, 60))
                {
                    // A null label is sent as an empty string, so it matches rows whose label is
                    // empty.
                    cm.Parameters.AddWithValue("@ES_Intitule", (object)ES_Intitule ?? string.Empty);
                    using (SqlDataReader dr = cm.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            var result = Construct(dr);

                            return result;
                        }
                        dr.Close();
                    }
                }
                cn.Close();
            }

            return null;
        }

        /// <summary>
        /// Either column may be null in the row, and each null becomes a null property.
        /// </summary>
        public static F_ENUMSTAT Construct(SqlDataReader reader)
        {
            F_ENUMSTAT r = new F_ENUMSTAT();
            r.N_Statistique = reader.IsDBNull(reader.GetOrdinal("N_Statistique")) ? null : (Int16)reader["N_Statistique"];
            r.ES_Intitule = reader.IsDBNull(reader.GetOrdinal("ES_Intitule")) ? null : (string)reader["ES_Intitule"];
            return r;
        }

    }
}
