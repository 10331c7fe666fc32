/*
 * Reads the three tax-account strings from one F_ARTCOMPTA row. The row is chosen by article
 * reference, ACP_Champ and ACP_Type, and is always restricted to ACP_TypeFacture 0.
 * ReadReferenceChampType opens its own connection, selects the FIELDS columns and hands the first
 * row to Construct, or returns null when nothing matches.
 */
using ZALTALOR.Core;
using System.Data.SqlClient;
using System.Windows;

namespace ZALTALOR.Model.Sage
{
    public class F_ARTCOMPTA
    {
        public string ACP_ComptaCPT_Taxe1 { get; set; }
        public string ACP_ComptaCPT_Taxe2 { get; set; }
        public string ACP_ComptaCPT_Taxe3 { get; set; }

        public static F_ARTCOMPTA ReadReferenceChampType(string AR_Ref, int ACP_Champ, short ACP_Type)
        {
            using (SqlConnection maConnexion = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                maConnexion.Open();
                // The two numeric filters are formatted into the SQL text, and AR_Ref is passed as
                // a parameter. A null AR_Ref is sent as an empty string.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + $"F_ARTCOMPTA WHERE AR_Ref = @AR_Ref AND ACP_Champ = {ACP_Champ} AND ACP_Type = {ACP_Type} AND ACP_TypeFacture = 0", maConnexion))
                {
                    cmd.Parameters.AddWithValue("@AR_Ref", AR_Ref ?? string.Empty);
                    using (SqlDataReader reader = cmd.ExecuteReader())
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
        /// Each of the three columns is checked with IsDBNull, so a NULL gives a null property
        /// instead of an exception. The reader must expose all three columns by name.
        /// </summary>
        public static F_ARTCOMPTA Construct(SqlDataReader reader)
        {
            F_ARTCOMPTA f_article = new F_ARTCOMPTA()
            {
                ACP_ComptaCPT_Taxe1 = (reader.IsDBNull(reader.GetOrdinal("ACP_ComptaCPT_Taxe1")) ? null : ((string)reader["ACP_ComptaCPT_Taxe1"])),
                ACP_ComptaCPT_Taxe2 = (reader.IsDBNull(reader.GetOrdinal("ACP_ComptaCPT_Taxe2")) ? null : ((string)reader["ACP_ComptaCPT_Taxe2"])),
                ACP_ComptaCPT_Taxe3 = (reader.IsDBNull(reader.GetOrdinal("ACP_ComptaCPT_Taxe3")) ? null : ((string)reader["ACP_ComptaCPT_Taxe3"]))
            };
            return f_article;
        }

        /// <summary>
        /// Columns selected by ReadReferenceChampType. These must match the names Construct reads.
        /// </summary>
        public static string FIELDS = "ACP_ComptaCPT_Taxe1, ACP_ComptaCPT_Taxe2, ACP_ComptaCPT_Taxe3";
    }
}
