/*
 * Reads quantity price bands of an article family from the Sage F_FAMTARIFQTE table. Each band has
 * an upper bound and three discount slots, and each slot is a value with a type code.
 * ListReferenceCategorieType narrows the rows of one family to one FQ_RefCF, while List returns
 * every row of the family. Both build their objects through Construct, on a connection opened and
 * closed per call.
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
    public class F_FAMTARIFQTE
    {
        /// <summary>
        /// Every column Construct reads; both queries select exactly these, so a column added to
        /// Construct must be added here too.
        /// </summary>
        public static string FIELDS = "FA_CodeFamille, FQ_RefCF, FQ_BorneSup, FQ_Remise01REM_Valeur, FQ_Remise01REM_Type, FQ_Remise02REM_Valeur, FQ_Remise02REM_Type, FQ_Remise03REM_Valeur, FQ_Remise03REM_Type";
        public string FA_CodeFamille { get; set; }
        public string FQ_RefCF { get; set; }
        public decimal? FQ_BorneSup { get; set; }
        public decimal? FQ_Remise01REM_Valeur { get; set; }
        public short? FQ_Remise01REM_Type { get; set; }
        public decimal? FQ_Remise02REM_Valeur { get; set; }
        public short? FQ_Remise02REM_Type { get; set; }
        public decimal? FQ_Remise03REM_Valeur { get; set; }
        public short? FQ_Remise03REM_Type { get; set; }

        /// <summary>
        /// Both filters are parameters, and a null for either is sent as an empty string, matching
        /// rows where that column is empty. No ORDER BY is given, so rows come back in the order
        /// the server chooses; a caller that needs the bands sorted by FQ_BorneSup has to sort them
        /// itself.
        /// </summary>
        public static List<F_FAMTARIFQTE> ListReferenceCategorieType(string FA_CodeFamille, string FQ_RefCF)
        {
            List<F_FAMTARIFQTE> list = new List<F_FAMTARIFQTE>();
            using (SqlConnection cn = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                cn.Open();
                using (SqlCommand cm = Core.Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Core.Global.prefixtableSage + "F_FAMTARIFQTE WHERE FA_CodeFamille = @FA_CodeFamille AND FQ_RefCF = @FQ_RefCF", cn, 60))
                {
                    cm.Parameters.AddWithValue("@FA_CodeFamille", (object)FA_CodeFamille ?? string.Empty);
                    cm.Parameters.AddWithValue("@FQ_RefCF", (object)FQ_RefCF ?? string.Empty);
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

        /// <summary>
        /// Same query as ListReferenceCategorieType without the FQ_RefCF filter, so rows of every
        /// reference of the family come back mixed together. An empty list means the family has no
        /// bands.
        /// </summary>
        public static List<F_FAMTARIFQTE> List(string FA_CodeFamille)
        {
            List<F_FAMTARIFQTE> list = new List<F_FAMTARIFQTE>();
            using (SqlConnection cn = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                cn.Open();
                using (SqlCommand cm = Core.Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Core.Global.prefixtableSage + "F_FAMTARIFQTE WHERE FA_CodeFamille = @FA_CodeFamille", cn, 60))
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

        public static F_FAMTARIFQTE Construct(SqlDataReader reader)
        {
            F_FAMTARIFQTE r = new F_FAMTARIFQTE();
            // FA_CodeFamille is cast without a null check, so a NULL there throws; every other
            // column may be null and becomes a null property.
            r.FA_CodeFamille = (string)reader["FA_CodeFamille"];
            r.FQ_BorneSup = reader.IsDBNull(reader.GetOrdinal("FQ_BorneSup")) ? null : (decimal)reader["FQ_BorneSup"];
            r.FQ_RefCF = reader.IsDBNull(reader.GetOrdinal("FQ_RefCF")) ? null : (string)reader["FQ_RefCF"];
            // Each discount slot is read as its own pair, a type code and a value, and either half
            // may be null independently of the other.
            r.FQ_Remise01REM_Type = reader.IsDBNull(reader.GetOrdinal("FQ_Remise01REM_Type")) ? null : (short)reader["FQ_Remise01REM_Type"];
            r.FQ_Remise01REM_Valeur = reader.IsDBNull(reader.GetOrdinal("FQ_Remise01REM_Valeur")) ? null : (decimal)reader["FQ_Remise01REM_Valeur"];
            r.FQ_Remise02REM_Type = reader.IsDBNull(reader.GetOrdinal("FQ_Remise02REM_Type")) ? null : (short)reader["FQ_Remise02REM_Type"];
            r.FQ_Remise02REM_Valeur = reader.IsDBNull(reader.GetOrdinal("FQ_Remise02REM_Valeur")) ? null : (decimal)reader["FQ_Remise02REM_Valeur"];
            r.FQ_Remise03REM_Type = reader.IsDBNull(reader.GetOrdinal("FQ_Remise03REM_Type")) ? null : (short)reader["FQ_Remise03REM_Type"];
            r.FQ_Remise03REM_Valeur = reader.IsDBNull(reader.GetOrdinal("FQ_Remise03REM_Valeur")) ? null : (decimal)reader["FQ_Remise03REM_Valeur"];
            return r;
        }
    }
}
