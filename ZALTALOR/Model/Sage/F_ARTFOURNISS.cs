/*
 * Reads rows of the prefixed F_ARTFOURNISS table, which pair an AR_Ref with a CT_Num and an
 * AF_RefFourniss value, into F_ARTFOURNISS objects. Each method opens and disposes its own
 * connection, runs a parameterised SELECT over the FIELDS columns and passes each row to
 * Construct. ReadReference returns the first match or null. The three list methods differ only in
 * the column they filter on, and each returns an empty list when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Sage
{
    public class F_ARTFOURNISS
    {
        /// <summary>
        /// Every column that Construct reads must appear here, because Construct looks each one up
        /// by name.
        /// </summary>
        public static string FIELDS = "AR_Ref, CT_Num, AF_RefFourniss, AF_Principal";

        public string AR_Ref { get; set; }
        public string CT_Num { get; set; }
        public string AF_RefFourniss { get; set; }
        /// <summary>
        /// Nullable 16-bit value that stays null when the column holds DBNull.
        /// </summary>
        public short? AF_Principal { get; set; }

        /// <summary>
        /// Returns the first row whose AF_RefFourniss equals the argument, or null. Several rows
        /// may share that value, and without ORDER BY the row TOP 1 picks is up to the server;
        /// ListReference returns all of them.
        /// </summary>
        public static F_ARTFOURNISS ReadReference(string AF_RefFourniss)
        {
            using (SqlConnection SageConnection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                SageConnection.Open();
                using (SqlCommand commandSource = Core.Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM "
                    + Core.Global.prefixtableSage + "F_ARTFOURNISS WHERE AF_RefFourniss = @AF_RefFourniss",
                    SageConnection))
                {
                    // Null is sent as an empty string, so the parameter always has a value.
                    commandSource.Parameters.AddWithValue("@AF_RefFourniss", AF_RefFourniss ?? String.Empty);
                    using (SqlDataReader readerSource = commandSource.ExecuteReader())
                    {
                        if (readerSource.Read())
                        {
                            return Construct(readerSource);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same filter as ReadReference but without TOP 1, so it returns every matching
        /// row.
        /// </summary>
        public static IEnumerable<F_ARTFOURNISS> ListReference(string AF_RefFourniss)
        {
            List<F_ARTFOURNISS> list = new List<F_ARTFOURNISS>();
            using (SqlConnection SageConnection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                SageConnection.Open();
                using (SqlCommand commandSource = Core.Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM "
                    + Core.Global.prefixtableSage + "F_ARTFOURNISS WHERE AF_RefFourniss = @AF_RefFourniss", SageConnection))
                {
                    commandSource.Parameters.AddWithValue("@AF_RefFourniss", AF_RefFourniss ?? String.Empty);
                    using (SqlDataReader readerSource = commandSource.ExecuteReader())
                    {
                        while (readerSource.Read())
                        {
                            list.Add(Construct(readerSource));
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Returns all rows for one CT_Num, or an empty list when there are none.
        /// </summary>
        public static IEnumerable<F_ARTFOURNISS> ListCompte(string CT_Num)
        {
            List<F_ARTFOURNISS> list = new List<F_ARTFOURNISS>();
            using (SqlConnection SageConnection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                SageConnection.Open();
                using (SqlCommand commandSource = Core.Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM "
                    + Core.Global.prefixtableSage + "F_ARTFOURNISS WHERE CT_Num = @CT_Num", SageConnection))
                {
                    commandSource.Parameters.AddWithValue("@CT_Num", CT_Num ?? String.Empty);
                    using (SqlDataReader readerSource = commandSource.ExecuteReader())
                    {
                        while (readerSource.Read())
                        {
                            list.Add(Construct(readerSource));
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Returns all rows for one article reference, or an empty list when there are none.
        /// </summary>
        public static IEnumerable<F_ARTFOURNISS> ListArticle(string AR_Ref)
        {
            List<F_ARTFOURNISS> list = new List<F_ARTFOURNISS>();
            using (SqlConnection SageConnection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                SageConnection.Open();
                using (SqlCommand commandSource = Core.Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM "
                    + Core.Global.prefixtableSage + "F_ARTFOURNISS WHERE AR_Ref = @AR_Ref", SageConnection))
                {
                    commandSource.Parameters.AddWithValue("@AR_Ref", AR_Ref ?? String.Empty);
                    using (SqlDataReader readerSource = commandSource.ExecuteReader())
                    {
                        while (readerSource.Read())
                        {
                            list.Add(Construct(readerSource));
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// AR_Ref and CT_Num are cast without a null check and throw InvalidCastException on
        /// DBNull. AF_Principal and AF_RefFourniss become null when their columns hold DBNull.
        /// </summary>
        public static F_ARTFOURNISS Construct(System.Data.SqlClient.SqlDataReader reader)
        {
            F_ARTFOURNISS element = new F_ARTFOURNISS();
            element.AF_Principal = reader.IsDBNull(reader.GetOrdinal("AF_Principal")) ? null : (short)reader["AF_Principal"];
            element.AF_RefFourniss = reader.IsDBNull(reader.GetOrdinal("AF_RefFourniss")) ? null : (string)reader["AF_RefFourniss"];
            element.AR_Ref = (string)reader["AR_Ref"];
            element.CT_Num = (string)reader["CT_Num"];
            return element;
        }

    }
}
