/*
 * Reads unit labels from Sage's P_UNITE table, using the Global table prefix. ListIntitule returns
 * every row with a non-empty U_Intitule. ReadUnite returns the label of the row with a given
 * cbMarq, or null if none matches. Construct fills only U_Intitule, so the objects carry nothing
 * that leads back to their row, and FIELDS lists that one column.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ZALTALOR.Properties;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Sage
{
    public class P_UNITE
    {
        #region Methodes
        public static List<P_UNITE> ListIntitule()
        {
            var myList = new List<P_UNITE>();
            using (SqlConnection con = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                con.Open();
                // NULL and empty labels are excluded, along with labels made only of spaces, since
                // SQL Server ignores trailing spaces when comparing with ''.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT " + P_UNITE.FIELDS + " FROM " + Global.prefixtableSage + "P_UNITE WHERE U_Intitule IS NOT NULL AND U_Intitule != ''", con, 60))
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

        public static P_UNITE ReadUnite(int cbMarq)
        {
            using (SqlConnection con = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                con.Open();
                // The integer is formatted into the query text; for 7 the clause reads "P_UNITE
                // WHERE cbMarq = 7".
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + P_UNITE.FIELDS + " FROM " + Global.prefixtableSage + string.Format("P_UNITE WHERE cbMarq = {0}", cbMarq), con, 60))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            return P_UNITE.Construct(reader);
                        }
                    }
                }
            }
            // Null when no row has that cbMarq, so callers must check before reading U_Intitule.
            return null;
        }

        public static P_UNITE Construct(SqlDataReader reader)
        {
            var item = new P_UNITE()
            {
                U_Intitule = reader.IsDBNull(reader.GetOrdinal("U_Intitule")) ? null : (String)reader["U_Intitule"]
            };
            return item;
        }

        #endregion


        #region Champs

        public static string FIELDS = "U_Intitule";

        #endregion

        #region Constructor

        public P_UNITE() { }

        #endregion


        public String U_Intitule { get; set; }


    }
}
