/*
 * Points the company's link table at a named company by replacing its CIAL and CPTA rows. The file
 * paths are built from the name, with a .gcm extension for CIAL and a .mae extension for CPTA.
 */
using System.Data.SqlClient;
using ZALTALOR.Core;


namespace ZALTALOR.Model.Sage
{
    public class cbSysLink
    {
        /// <summary>
        /// Permet de faire le lien avec la soiciété
        /// </summary>
        /// <param name="name">Nom de la société</param>
        public static void FixLink(string name)
        {
            using (SqlConnection conn = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                conn.Open();

                // Removing both types first leaves exactly one row of each after the two inserts.
                // The three statements run as separate commands on one connection, not inside a
                // transaction.
                using (SqlCommand cmd = ZALTALOR.Core.Global.CreateCommandWithTimeout("DELETE FROM " + ZALTALOR.Core.Global.prefixtableSage + "cbsysLink WHERE CB_Type IN('CIAL', 'CPTA')", conn, 60))
                    cmd.ExecuteNonQuery();

                using (SqlCommand cmd = ZALTALOR.Core.Global.CreateCommandWithTimeout("INSERT INTO " + ZALTALOR.Core.Global.prefixtableSage + "cbsysLink(CB_Type, CB_Path) VALUES('CIAL', @path)", conn, 60))
                {
                    // For a name X the stored path is .\X.gcm, and the CPTA row below gets
                    // .\X.mae.
                    cmd.Parameters.AddWithValue("@path", ".\\" + name + ".gcm");
                    cmd.ExecuteNonQuery();
                }

                using (SqlCommand cmd = ZALTALOR.Core.Global.CreateCommandWithTimeout("INSERT INTO " + ZALTALOR.Core.Global.prefixtableSage + "cbsysLink(CB_Type, CB_Path) VALUES('CPTA', @path)", conn, 60))
                {
                    cmd.Parameters.AddWithValue("@path", ".\\" + name + ".mae");
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
