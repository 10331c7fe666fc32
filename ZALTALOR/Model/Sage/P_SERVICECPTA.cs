/*
 * Lists the S_Intitule labels of Sage's P_SERVICECPTA table, using the Global table prefix,
 * together with each row's cbMarq. ListIntitule opens a fresh connection per call and builds each
 * object through Construct from the columns named in FIELDS.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ZALTALOR.Properties;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Sage
{
    public class P_SERVICECPTA
    {
        #region Methodes
        public static List<P_SERVICECPTA> ListIntitule()
        {
            var myList = new List<P_SERVICECPTA>();
            using (SqlConnection con = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                con.Open();
                // The filter drops rows whose label is NULL or empty, and, since SQL Server
                // ignores trailing spaces when comparing, those made only of spaces; Construct's
                // null branch is therefore not taken for rows from this query.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT " + P_SERVICECPTA.FIELDS + " FROM " + Global.prefixtableSage + "P_SERVICECPTA WHERE S_Intitule IS NOT NULL AND S_Intitule != ''", con, 60))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            myList.Add(Construct(reader));
                        }
                    }
                }
            }
            return myList;
        }

        public static P_SERVICECPTA Construct(SqlDataReader reader)
        {
            var item = new P_SERVICECPTA()
            {
                cbMarq = (int)reader["cbMarq"],
                S_Intitule = reader.IsDBNull(reader.GetOrdinal("S_Intitule")) ? null : (String)reader["S_Intitule"]
            };
            return item;
        }

        #endregion


        #region Champs

        public static string FIELDS = "S_Intitule, cbMarq";

        #endregion

        #region Constructor

        public P_SERVICECPTA() { }

        #endregion


        public String S_Intitule { get; set; }
        public int cbMarq { get; set; }


    }
}
