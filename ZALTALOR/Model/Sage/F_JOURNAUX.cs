/*
 * Returns the JO_Num values of F_JOURNAUX rows that match a given JO_Type and JO_Sommeil, with
 * both shorts formatted into the query. The list is empty when nothing matches, and a NULL JO_Num
 * throws on the string cast.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Sage
{
    public class F_JOURNAUX 
    {
        public static List<string> ListNumTypeSommeil(short JO_Type, short JO_Sommeil)
        {
            List<string> result = new List<string>();

            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();
                using (SqlCommand command = ZALTALOR.Core.Global.CreateCommandWithTimeout("SELECT JO_Num FROM " + (ZALTALOR.Core.Global.prefixtableSage + string.Format("F_JOURNAUX WHERE JO_Type = {0} AND JO_Sommeil = {1}", JO_Type, JO_Sommeil)), connection))
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        result.Add((string)reader["JO_Num"]);
            }

            return result;
        }
    }
}
