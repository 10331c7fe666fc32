/*
 * Computes third-party account balances from accounting entries dated within an inclusive period,
 * as the sum of amounts with EC_SENS = 0 minus the sum with EC_SENS = 1. ListTiers returns one
 * balance for each account number found, and ReadTiers returns the balance of a single account.
 * Each method opens its own connection and switches the session language to French before
 * querying.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Sage
{
    public class DP_ENCOURSTIERS
    {
        public static List<KeyValuePair<string, decimal>> ListTiers(DateTime DebutExo, DateTime FinExo)
        {
            var results = new List<KeyValuePair<string, decimal>>();
            using (SqlConnection conn = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                // French session settings read date strings day first, which matches the
                // dd/MM/yyyy literals built below; without this, day and month could be swapped or
                // fail to convert.
                using (SqlCommand cmd = ZALTALOR.Core.Global.CreateCommandWithTimeout("SET LANGUAGE French", conn, 60))
                    cmd.ExecuteNonQuery();

                // The FULL OUTER JOIN keeps accounts that have only one side. ISNULL takes the
                // number from whichever side exists and counts a missing sum as 0. For example,
                // 500 with sense 0 and nothing with sense 1 gives 500, and only 200 with sense 1
                // gives -200.
                string sentence = @"SELECT ISNULL(plus.CT_NUM, moins.CT_Num) AS CT_NUM, ISNULL(plus.plus, 0) - ISNULL(moins.moins, 0) AS SoldeComptable FROM " +
                "(SELECT CT_NUM, SUM(EC_Montant) as plus FROM " + ZALTALOR.Core.Global.prefixtableSage + "F_ECRITUREC WHERE EC_SENS = 0 AND JM_DATE >= '" + DebutExo.ToString("dd/MM/yyyy") + "' AND JM_DATE <= '" + FinExo.ToString("dd/MM/yyyy") + "' AND CT_NUM IS NOT NULL GROUP BY CT_NUM) " +
                "AS plus FULL OUTER JOIN " +
                "(SELECT CT_NUM, SUM(EC_Montant) as moins FROM " + ZALTALOR.Core.Global.prefixtableSage + "F_ECRITUREC WHERE EC_SENS = 1 AND JM_DATE >= '" + DebutExo.ToString("dd/MM/yyyy") + "' AND JM_DATE <= '" + FinExo.ToString("dd/MM/yyyy") + "' AND CT_NUM IS NOT NULL GROUP BY CT_NUM) " +
                "AS moins ON moins.CT_NUM = plus.CT_Num";

                using (SqlCommand cmd = ZALTALOR.Core.Global.CreateCommandWithTimeout(sentence, conn, 60))
                using (var reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        // There is no ORDER BY, so the order of the pairs is whatever the server
                        // returns.
                        results.Add(new KeyValuePair<string, decimal>((string)reader["CT_NUM"], (decimal)reader["SoldeComptable"]));                        
                    }
            }
            return results;
        }

        /// <summary>
        /// Gives the same balance as ListTiers for one account, but the account and the dates are
        /// passed as parameters.
        /// </summary>
        public static decimal ReadTiers(string CT_Num, DateTime DebutExo, DateTime FinExo)
        {
            decimal result = new decimal();
            using (SqlConnection conn = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                using (SqlCommand cmd = ZALTALOR.Core.Global.CreateCommandWithTimeout("SET LANGUAGE French", conn, 60))
                    cmd.ExecuteNonQuery();

                using (SqlCommand cmd = ZALTALOR.Core.Global.CreateCommandWithTimeout("SELECT ISNULL((SELECT SUM(EC_Montant) FROM " + ZALTALOR.Core.Global.prefixtableSage
                    + "F_ECRITUREC WHERE EC_SENS = 0 AND JM_DATE >= @DebutExo AND JM_DATE <= @FinExo AND CT_NUM = @CtNum), 0) - ISNULL((SELECT SUM(EC_Montant) FROM " + 
                    ZALTALOR.Core.Global.prefixtableSage + "F_ECRITUREC WHERE EC_SENS = 1 AND JM_DATE >= @DebutExo AND JM_DATE <= @FinExo AND CT_NUM = @CtNum), 0) AS SoldeComptable", conn, 60))
                {
                    cmd.Parameters.AddWithValue("@CtNum", CT_Num);
                    cmd.Parameters.AddWithValue("@DebutExo", DebutExo);
                    cmd.Parameters.AddWithValue("@FinExo", FinExo);
                    using (var reader = cmd.ExecuteReader())
                        if (reader.Read())
                        {
                            // ISNULL already turns an account with no entries into 0, and result
                            // keeps its initial 0 if no row is read.
                            result = reader.IsDBNull(reader.GetOrdinal("SoldeComptable")) ? 0 : (decimal)reader["SoldeComptable"];
                        }
                }
            }
            return result;
        }
    }
}
