/*
 * Opens a raw MySqlConnection on the PrestaShop connection string and runs one statement setting
 * character_set_results to utf8 for that session. The connection is then closed.
 */
using ZALTALOR.Core;
using MySqlConnector;

namespace ZALTALOR.Model.Prestashop
{
    public class PsDbCharacterSetRepository
    {
        public void SetCharacterSETUTF8()
        {
            using(MySqlConnection mySqlConnection = new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))
            {
                try
                {
                    // If Open throws, the finally block still runs Close before the exception
                    // leaves the method.
                    mySqlConnection.Open();
                    
                    using(MySqlCommand cmd = mySqlConnection.CreateCommand())
                    {
                        // A MySQL session variable, so it applies only to the connection this
                        // command runs on.
                        cmd.CommandText = "SET character_set_results=utf8";
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }
                }
                finally 
                {
                    mySqlConnection.Close();
                }
            }
        }
    }
}
