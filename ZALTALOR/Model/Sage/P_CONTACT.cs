/*
 * Lists the P_CONTACT rows whose C_Intitule is neither NULL nor empty, each mapped to an object
 * holding C_Intitule and cbMarq. ListIntitule opens one connection, reads every matching row in
 * server order and converts each one through Construct.
 */
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Sage
{
    public class P_CONTACT
    {
        public static string FIELDS =
            "C_Intitule, cbMarq"
            ;

        public string C_Intitule { get; set; }

        public int cbMarq { get; set; }

        /// <summary>
        /// Returns an empty list when no row qualifies.
        /// </summary>
        public static List<P_CONTACT> ListIntitule()
        {
            var result = new List<P_CONTACT>();
            using (var conn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                using (var cmd = Global.CreateCommandWithTimeout("SELECT " + FIELDS +
                                               " FROM " + Global.prefixtableSage + "P_CONTACT" + " WHERE C_Intitule IS NOT NULL AND C_Intitule != ''", conn))
                {
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            result.Add(Construct(reader));
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The reader must contain both FIELDS columns. cbMarq must be a non-NULL int, while a NULL
        /// C_Intitule becomes null.
        /// </summary>
        public static P_CONTACT Construct(SqlDataReader reader)
        {
            return new P_CONTACT()
            {
                cbMarq = (int)reader["cbMarq"],
                C_Intitule = reader.IsDBNull(reader.GetOrdinal("C_Intitule")) ? null : (string)reader["C_Intitule"],
            };
        }
    }

}
