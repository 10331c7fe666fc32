/*
 * Loads the A_Intitule column of one P_ANALYTIQUE row, chosen by cbIndice. Read opens a connection
 * for each call, runs a TOP 1 query over the FIELDS columns and passes the row to Construct, which
 * maps it.
 */
using System.Data.SqlClient;
using ZALTALOR.Core;
using ZALTALOR.Properties;

namespace ZALTALOR.Model.Sage
{
    public class P_ANALYTIQUE
    {
        public static string FIELDS =
            "A_Intitule"
            ;

        public string A_Intitule { get; set; }

        /// <summary>
        /// Returns null when no row has that cbIndice. The connection, command and reader are
        /// disposed on both paths.
        /// </summary>
        public static P_ANALYTIQUE Read(int cbIndice)
        {
            using (var conn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                using (var cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS +
                                               " FROM " + Global.prefixtableSage + "P_ANALYTIQUE" + $" WHERE cbIndice = {cbIndice}", conn))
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
        /// The reader must contain A_Intitule, and a database NULL becomes a null string.
        /// </summary>
        public static P_ANALYTIQUE Construct(SqlDataReader reader)
        {
            return new P_ANALYTIQUE()
            {
                A_Intitule = reader.IsDBNull(reader.GetOrdinal("A_Intitule")) ? null : (string)reader["A_Intitule"],
            };
        }
    }
}
