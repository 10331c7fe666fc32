/*
 * Loads the parameter row of Sage's P_PARAMETRECIAL table, with the Global table prefix, into an
 * object holding two small numbers and four header labels. Read opens a connection, selects TOP 1
 * of the FIELDS columns and passes that row to Construct, or returns null when the table has no
 * rows. Each call queries the database again.
 */
using System;
using System.Data.SqlClient;
using ZALTALOR.Properties;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Sage
{
    public class P_PARAMETRECIAL
    {
        #region Methodes
        public static P_PARAMETRECIAL Read()
        {
            using (SqlConnection con = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                con.Open();
                // TOP 1 with no WHERE means only the first row the server returns is used,
                // whatever else the table holds.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + P_PARAMETRECIAL.FIELDS + " FROM " + Global.prefixtableSage + "P_PARAMETRECIAL", con, 60))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            return P_PARAMETRECIAL.Construct(reader);
                        }
                    }
                }
            }
            // Reached only when the table is empty.
            return null;
        }

        public static P_PARAMETRECIAL Construct(SqlDataReader reader)
        {
            // Each column is checked with IsDBNull by ordinal before the cast, so a database NULL
            // becomes a C# null instead of an invalid cast of DBNull.
            var item = new P_PARAMETRECIAL()
            {
                P_BaseEncours = reader.IsDBNull(reader.GetOrdinal("P_BaseEncours")) ? null : (short?)reader["P_BaseEncours"],
                P_ChpAnalDoc = reader.IsDBNull(reader.GetOrdinal("P_ChpAnalDoc")) ? null : (short?)reader["P_ChpAnalDoc"],
                P_LibelleEntete1 = reader.IsDBNull(reader.GetOrdinal("P_LibelleEntete1")) ? null : (String)reader["P_LibelleEntete1"],
                P_LibelleEntete2 = reader.IsDBNull(reader.GetOrdinal("P_LibelleEntete2")) ? null : (String)reader["P_LibelleEntete2"],
                P_LibelleEntete3 = reader.IsDBNull(reader.GetOrdinal("P_LibelleEntete3")) ? null : (String)reader["P_LibelleEntete3"],
                P_LibelleEntete4 = reader.IsDBNull(reader.GetOrdinal("P_LibelleEntete4")) ? null : (String)reader["P_LibelleEntete4"]
            };
            return item;
        }

        #endregion


        #region Champs

        /// <summary>
        /// The order of these names does not matter to Construct, which finds each column by name
        /// rather than by position.
        /// </summary>
        public static string FIELDS = "P_ChpAnalDoc, P_BaseEncours, P_LibelleEntete1, P_LibelleEntete2, P_LibelleEntete3, P_LibelleEntete4";

        #endregion

        #region Constructor

        public P_PARAMETRECIAL() { }

        #endregion


        public Int16? P_ChpAnalDoc { get; set; }
        public int? P_BaseEncours { get; set; }
        public String P_LibelleEntete1 { get; set; }
        public String P_LibelleEntete2 { get; set; }
        public String P_LibelleEntete3 { get; set; }
        public String P_LibelleEntete4 { get; set; }


    }
}
