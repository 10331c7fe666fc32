/*
 * Loads rows of the P_CONDITIONNEMENT table from the database named by
 * Settings.Default.SAGEConnectionString, with the table name prefixed by Global.prefixtableSage.
 * ListIntitule returns every row whose P_Conditionnement is neither NULL nor empty, and
 * ReadConditionnement fetches one row by cbMarq. Both open their own connection per call, build
 * the SELECT from the shared FIELDS list and hand each reader row to Construct.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using ZALTALOR.Properties;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Sage
{
    public class P_CONDITIONNEMENT
    {
        /// <summary>
        /// Column list put into every SELECT here, so each column that Construct reads must be
        /// named in it.
        /// </summary>
        public static string FIELDS = "P_Conditionnement, cbMarq";

        /// <summary>
        /// Returns the P_Conditionnement text, which is null if that column was NULL.
        /// </summary>
        public override string ToString()
        {
            return P_Conditionnement;
        }

        public string P_Conditionnement { get; set; }
        public int cbMarq { get; set; }

        public static List<P_CONDITIONNEMENT> ListIntitule()
        {
            List<P_CONDITIONNEMENT> liste = new List<P_CONDITIONNEMENT>();
            using (var sqlConnection = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                sqlConnection.Open();
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Global.prefixtableSage + "P_CONDITIONNEMENT WHERE P_Conditionnement IS NOT NULL AND P_Conditionnement != ''", sqlConnection, 60))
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


        public static P_CONDITIONNEMENT ReadConditionnement(int cbMarq)
        {
            using (var sqlConnection = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                sqlConnection.Open();
                // cbMarq is an int, so formatting it into the query text gives only digits and an
                // optional minus sign; TOP 1 keeps at most one matching row.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + string.Format("P_CONDITIONNEMENT WHERE cbMarq = {0}", cbMarq), sqlConnection, 60))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                            return Construct(reader);
                    }
                }
            }
            // Reached when no row has that cbMarq, so callers get null rather than an exception.
            return null;
        }

        public static P_CONDITIONNEMENT Construct(SqlDataReader reader)
        {
            return new P_CONDITIONNEMENT()
            {
                cbMarq = (int)reader["cbMarq"],
                P_Conditionnement = reader.IsDBNull(reader.GetOrdinal("P_Conditionnement")) ? null : (string)reader["P_Conditionnement"],

            };
        }
    }
}
