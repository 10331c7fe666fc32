/*
 * Reads rows of the F_COMPTEA table into plain objects over a connection opened and closed within
 * each call. ListSommeilAnalytique filters on CA_Sommeil and N_Analytique, and ReadId fetches one
 * row by cbMarq. Both build a SELECT over FIELDS and hand each row to Construct. Unlike the other
 * two classes here, it raises no change notifications.
 */
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Sage
{
    public class F_COMPTEA
    {
        #region Constructor
		public F_COMPTEA() { }
        #endregion

        #region Associated fields
        /// <summary>
        /// Every column Construct reads must appear here, or its name lookup throws.
        /// </summary>
        public static string FIELDS = "CA_Num, CA_Sommeil, N_Analytique, cbMarq";
        #endregion

        #region Properties
        /// <summary>
        /// CA_Num
        /// </summary>
        public string CA_Num { get; set; }

        /// <summary>
        /// CA_Sommeil
        /// </summary>
        public short? CA_Sommeil { get; set; }

        /// <summary>
        /// N_Analytique
        /// </summary>
        public short N_Analytique { get; set; }

        /// <summary>
        /// cbMarq
        /// </summary>
        public int cbMarq { get; set; }

        #endregion

        #region Methods
        /// <summary>
        /// Construire une liste de F_COMPTEA
        /// </summary>
        public static List<F_COMPTEA> ListSommeilAnalytique(short CA_Sommeil, short N_Analytique)
        {
            List<F_COMPTEA> compteas = new List<F_COMPTEA>();
            using (SqlConnection conn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                // Both arguments are formatted into the WHERE clause; for example, (0, 1) gives
                // "WHERE CA_Sommeil = 0 AND N_Analytique = 1". Rows whose CA_Sommeil is NULL never
                // satisfy an equality test in SQL, so this list never contains them.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Global.prefixtableSage + string.Format("F_COMPTEA WHERE CA_Sommeil = {0} AND N_Analytique = {1}", CA_Sommeil, N_Analytique), conn, 60))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            compteas.Add(Construct(reader));
                        }
                        return compteas;
                    }
                }
            }
        }

        /// <summary>
        /// Lire F_COMPTEA par cbMarq
        /// </summary>
        /// <param name="cbMarq"></param>
        /// <returns></returns>
        public static F_COMPTEA ReadId(int cbMarq)
        {
            using (SqlConnection conn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                // TOP 1 returns at most one row, and no match gives null.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + string.Format("F_COMPTEA WHERE cbMarq = {0}", cbMarq), conn, 60))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                        if (reader.Read())
                        {
                            return Construct(reader);
                        }
                        else
                        {
                            return null;
                        }
                }
            }
        }

        /// <summary>
        /// Construire F_COMPTEA
        /// </summary>
        public static F_COMPTEA Construct(SqlDataReader reader)
        {
            // Only CA_Sommeil is mapped to null on a database NULL. CA_Num, N_Analytique and
            // cbMarq are cast directly, so a NULL in any of them throws InvalidCastException.
            return new F_COMPTEA
            {
                cbMarq = (int)reader["cbMarq"],
                CA_Num = (string)reader["CA_Num"],
                CA_Sommeil = reader.IsDBNull(reader.GetOrdinal("CA_Sommeil")) ? null : (short)reader["CA_Sommeil"],
                N_Analytique = (short)reader["N_Analytique"],

            };
        }

        #endregion
    }
}
