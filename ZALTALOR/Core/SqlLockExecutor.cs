/*
 * Runs work inside a SQL Server transaction that first takes an exclusive named application lock,
 * so callers sharing a lock name run one at a time. Because the transaction owns the lock, the
 * commit after the work or the rollback on any exception releases it.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace ZALTALOR.Core
{
    public static class SqlLockExecutor
    {
        /// <summary>
        /// With the default timeout of 0, sp_getapplock does not wait: a lock held elsewhere fails
        /// at once and throws.
        /// </summary>
        public static T ExecuteWithAppLock<T>(string lockName, Func<SqlConnection, SqlTransaction, T> work, int timeout = 0)
        {
            using (var conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                var trx = conn.BeginTransaction();

                try
                {
                    // 1️⃣ prendre le verrou exclusif
                    var lockCmd = new SqlCommand("sp_getapplock", conn, trx);
                    lockCmd.CommandType = CommandType.StoredProcedure;
                    lockCmd.Parameters.AddWithValue("@Resource", lockName);
                    lockCmd.Parameters.AddWithValue("@LockMode", "Exclusive");
                    lockCmd.Parameters.AddWithValue("@LockOwner", "Transaction");
                    lockCmd.Parameters.AddWithValue("@LockTimeout", timeout);

                    var retVal = lockCmd.Parameters.Add("@return_value", SqlDbType.Int);
                    retVal.Direction = ParameterDirection.ReturnValue;

                    lockCmd.ExecuteNonQuery();
                    // Negative codes mean timeout, deadlock, cancel or error; 0 and 1 mean the
                    // lock was granted.
                    if ((int)retVal.Value < 0)
                        throw new Exception($"Impossible d'obtenir le verrou '{lockName}' (code retour {(int)retVal.Value})");

                    // 2️⃣ exécuter la charge utile
                    T result = work(conn, trx);

                    // 3️⃣ commit ⇒ relâche le verrou
                    trx.Commit();
                    return result;
                }
                catch
                {
                    trx.Rollback();
                    throw;
                }
                finally
                {
                    conn.Dispose();
                }
            }
        }
    }
}
