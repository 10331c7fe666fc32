/*
 * Reads statistic labels from Sage's P_STATISTIQUE table, using the Global table prefix. List
 * returns every row with a non-empty S_Intitule. ReadStatClient finds the first row whose label
 * equals a given string, or returns null. Each method opens its own connection and passes rows to
 * Construct, which reads the two columns named in FIELDS by name.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ZALTALOR.Properties;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Sage
{
    public class P_STATISTIQUE
    {
        #region Methodes
        public static List<P_STATISTIQUE> List()
        {
            var myList = new List<P_STATISTIQUE>();
            using (SqlConnection con = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                con.Open();
                // Rows with a NULL or empty label, or one made only of spaces, which SQL Server
                // compares equal to '', are left out of the list.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT " + P_STATISTIQUE.FIELDS + " FROM " + Global.prefixtableSage + "P_STATISTIQUE WHERE S_Intitule IS NOT NULL AND S_Intitule != ''", con, 60))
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

        public static P_STATISTIQUE ReadStatClient(string S_Intitule)
        {
            using (SqlConnection con = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                con.Open();
                // Unlike the numeric lookups in the neighbouring classes, the label is sent as a
                // parameter rather than formatted into the query text.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + P_STATISTIQUE.FIELDS + " FROM " + Global.prefixtableSage + "P_STATISTIQUE WHERE S_Intitule = @S_Intitule", con, 60))
                {
                    // A null argument is sent as an empty string, because = against NULL matches
                    // nothing. The query then looks for an empty label, which List itself never
                    // returns.
                    cmd.Parameters.AddWithValue("@S_Intitule", (object)S_Intitule ?? string.Empty);
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Only the first matching row is returned, even if several rows share
                            // the same label.
                            return P_STATISTIQUE.Construct(reader);
                        }
                    }
                }
            }
            // Reached when no row has that label.
            return null;
        }

        public static P_STATISTIQUE Construct(SqlDataReader reader)
        {
            var item = new P_STATISTIQUE()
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

        public P_STATISTIQUE() { }

        #endregion


        public String S_Intitule { get; set; }
        public int cbMarq { get; set; }


    }
}
