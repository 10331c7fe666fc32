/*
 * Reads the rows of the Sage F_FAMCLIENT table for one article family, each row pairing the family
 * with a CT_Num and an optional discount, on a connection opened and closed per call.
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
    public class F_FAMCLIENT
    {
        public static string FIELDS = "FA_CodeFamille, CT_Num, FC_Remise";
        public string FA_CodeFamille { get; set; }
        public string CT_Num { get; set; }
        public decimal? FC_Remise { get; set; }

        /// <summary>
        /// Returns all rows of the family in the order the server gives, or an empty list; a null
        /// code is sent as an empty string.
        /// </summary>
        public static IEnumerable<F_FAMCLIENT> List(string FA_CodeFamille)
        {
            List<F_FAMCLIENT> list = new List<F_FAMCLIENT>();
            using (SqlConnection cn = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                cn.Open();
                using (SqlCommand cm = Core.Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Core.Global.prefixtableSage + "F_FAMCLIENT WHERE FA_CodeFamille = @FA_CodeFamille", cn, 60))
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

        public static F_FAMCLIENT Construct(SqlDataReader reader)
        {
            F_FAMCLIENT r = new F_FAMCLIENT();
            // CT_Num is cast without a null check, so a row with NULL there makes the cast throw;
            // the other two columns may be null.
            r.CT_Num = (string)reader["CT_Num"];
            r.FA_CodeFamille = reader.IsDBNull(reader.GetOrdinal("FA_CodeFamille")) ? null : (string)reader["FA_CodeFamille"];
            r.FC_Remise = reader.IsDBNull(reader.GetOrdinal("FC_Remise")) ? null : (decimal)reader["FC_Remise"];
            return r;
        }

        public override string ToString()
        {
            // A null FC_Remise or code concatenates as an empty string, so the text keeps its
            // shape, e.g. "CodeFamille : A / CT_Num : B / Remise : ".
            return "CodeFamille : " + this.FA_CodeFamille + " / CT_Num : " + this.CT_Num + " / Remise : " + this.FC_Remise;
        }
    }
}
