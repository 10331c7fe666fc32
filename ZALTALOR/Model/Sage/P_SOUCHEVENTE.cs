/*
 * Loads rows of the P_SOUCHEVENTE table, whose name is prefixed by Global.prefixtableSage.
 * ListIntitule returns every row with a non-NULL, non-empty S_Intitule, and Read fetches at most
 * one row by cbIndice. Each call opens and disposes its own connection, passes 60 to
 * Global.CreateCommandWithTimeout and builds objects through Construct from the FIELDS columns.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using ZALTALOR.Properties;
namespace ZALTALOR.Model.Sage
{
    // prefix S_
    public class P_SOUCHEVENTE
    {
        public static string FIELDS = "S_Intitule, cbMarq";

        /// <summary>
        /// Joins cbMarq and S_Intitule with a dash, so cbMarq 3 and S_Intitule "A" give "3 - A".
        /// </summary>
        public string ComboText { get { return (cbMarq.ToString() + " - " + S_Intitule); } }


        public string S_Intitule { get; set; }
        public int cbMarq { get; set; }

        public static List<P_SOUCHEVENTE> ListIntitule()
        {
            List<P_SOUCHEVENTE> liste = new List<P_SOUCHEVENTE>();
            using (var sqlConnection = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                sqlConnection.Open();
                using (SqlCommand cmd = ZALTALOR.Core.Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + "P_SOUCHEVENTE WHERE S_Intitule IS NOT NULL AND S_Intitule != ''", sqlConnection, 60))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            liste.Add(Construct(reader));
                        }
                    }
                }
            }
            return liste;
        }


        public static P_SOUCHEVENTE Read(int cbIndice)
        {
            using (var sqlConnection = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                sqlConnection.Open();
                // The filter uses cbIndice, which FIELDS does not select, so the returned object
                // holds the matching row's cbMarq and S_Intitule but not the cbIndice passed in.
                using (SqlCommand cmd = ZALTALOR.Core.Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + string.Format("P_SOUCHEVENTE WHERE cbIndice = {0}", cbIndice), sqlConnection, 60))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                            return Construct(reader);
                    }
                }
            }
            // Reached when no row matches that cbIndice.
            return null;
        }

        public static P_SOUCHEVENTE Construct(SqlDataReader reader)
        {
            // cbMarq is unboxed without a NULL check, while a NULL S_Intitule becomes null.
            return new P_SOUCHEVENTE()
            {
                cbMarq = (int)reader["cbMarq"],
                S_Intitule = reader.IsDBNull(reader.GetOrdinal("S_Intitule")) ? null : (string)reader["S_Intitule"],

            };
        }
    }
}
