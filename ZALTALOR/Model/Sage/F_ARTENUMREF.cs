/*
 * Reads rows of the prefixed F_ARTENUMREF table from the database named by the SAGE connection
 * string and turns each row into an F_ARTENUMREF object. Each query method opens and disposes its
 * own connection, command and reader, so calls share no state and may be made in any order. All of
 * the methods except ListCbMarReference select the FIELDS columns and pass each row to Construct,
 * which is the one place where column values become properties. Single-row readers return null
 * when nothing matches, and list readers return an empty collection. String filters are sent as
 * parameters, while integer filters are written into the SQL text.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Sage
{
    public class F_ARTENUMREF
    {
        /// <summary>
        /// Column list used by every SELECT that goes through Construct. Construct looks up each
        /// column by name with GetOrdinal or the indexer, so a column dropped from this string
        /// makes that lookup throw IndexOutOfRangeException. Any column added to the mapping needs
        /// an entry here too.
        /// </summary>
        public static string FIELDS = "AR_Ref, AG_No1, AG_No2, AE_Ref, AE_CodeBarre, AE_Sommeil, cbMarq";

        public string AR_Ref { get; set; }
        public int? AG_No1 { get; set; }
        public int? AG_No2 { get; set; }
        public string AE_Ref { get; set; }
        public string AE_CodeBarre { get; set; }
        public Int16? AE_Sommeil { get; set; }
        public decimal AE_PrixAch { get; set; }
        /// <summary>
        /// Integer row key, read without a null check; Read(int) looks rows up by it and
        /// ListCbMarReference collects it.
        /// </summary>
        public int cbMarq { get; set; }

        /// <summary>
        /// Loads every row of the table with no filter and holds the whole result in memory before
        /// the connection closes; rows come back in reader order.
        /// </summary>
        public static IEnumerable<F_ARTENUMREF> List()
        {
            List<F_ARTENUMREF> list = new List<F_ARTENUMREF>();
            using (SqlConnection SageConnection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                SageConnection.Open();
                using (SqlCommand commandSource = Core.Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Core.Global.prefixtableSage + "F_ARTENUMREF", SageConnection))
                {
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
        /// Finds the row for an article and a pair of AG_No values. The two integers are formatted
        /// into the SQL text, so AG_No1 = 3 and AG_No2 = 0 produce "AND AG_No1 = 3 AND AG_No2 = 0".
        /// Returns null when no row matches; if several match, TOP 1 without ORDER BY returns
        /// whichever row the server yields first.
        /// </summary>
        public static F_ARTENUMREF ReadReferenceGamme1Gamme2(string AR_Ref, int AG_No1, int AG_No2)
        {
            using (SqlConnection SageConnection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                SageConnection.Open();
                using (SqlCommand commandSource = Core.Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM "
                    + Core.Global.prefixtableSage + String.Format("F_ARTENUMREF WHERE AR_Ref = @AR_Ref AND AG_No1 = {0} AND AG_No2 = {1}", AG_No1, AG_No2),
                    SageConnection))
                {
                    // A null AR_Ref is sent as an empty string, so the parameter always carries a
                    // value.
                    commandSource.Parameters.AddWithValue("@AR_Ref", AR_Ref ?? String.Empty);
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
        /// Returns every row for the given article reference, or an empty list when there are none.
        /// </summary>
        public static List<F_ARTENUMREF> ListReference(string AR_Ref)
        {
            List<F_ARTENUMREF> list = new List<F_ARTENUMREF>();
            using (SqlConnection SageConnection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                SageConnection.Open();
                using (SqlCommand commandSource = Core.Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM "
                    + Core.Global.prefixtableSage + "F_ARTENUMREF WHERE AR_Ref = @AR_Ref", SageConnection))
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
        /// Selects only the cbMarq column, so Construct is not used here. The HashSet gives fast
        /// membership tests and would collapse any duplicate values.
        /// </summary>
        public static HashSet<int> ListCbMarReference(string AR_Ref)
        {
            HashSet<int> list = new HashSet<int>();
            using (SqlConnection SageConnection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                SageConnection.Open();
                using (SqlCommand commandSource = Core.Global.CreateCommandWithTimeout("SELECT cbMarq FROM " 
                    + Core.Global.prefixtableSage + "F_ARTENUMREF WHERE AR_Ref = @AR_Ref", SageConnection))
                {
                    commandSource.Parameters.AddWithValue("@AR_Ref", AR_Ref ?? String.Empty);
                    using (SqlDataReader readerSource = commandSource.ExecuteReader())
                    {
                        while (readerSource.Read())
                        {
                            // The cast assumes cbMarq is a non-null int; a DBNull value throws
                            // InvalidCastException.
                            list.Add((int)readerSource["cbMarq"]);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Looks a row up by its cbMarq key and returns null when no row has that key.
        /// </summary>
        public static F_ARTENUMREF Read(int cbMarq)
        {
            using (SqlConnection SageConnection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                SageConnection.Open();
                using (SqlCommand commandSource = Core.Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " 
                    + Core.Global.prefixtableSage + String.Format("F_ARTENUMREF WHERE cbMarq = {0}", cbMarq), 
                    SageConnection))
                {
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
        /// Filters on AE_Ref rather than on the article reference, and returns the first match or
        /// null.
        /// </summary>
        public static F_ARTENUMREF ReadReference(string AE_Ref)
        {
            using (SqlConnection SageConnection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                SageConnection.Open();
                using (SqlCommand commandSource = Core.Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM "
                    + Core.Global.prefixtableSage + "F_ARTENUMREF WHERE AE_Ref = @AE_Ref",
                    SageConnection))
                {
                    commandSource.Parameters.AddWithValue("@AE_Ref", AE_Ref ?? String.Empty);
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
        /// Maps the reader's current row, so the caller must call it only after Read has returned
        /// true. Nullable columns are tested with IsDBNull and become null. AR_Ref and cbMarq are
        /// cast directly, so a DBNull in either column throws InvalidCastException.
        /// </summary>
        public static F_ARTENUMREF Construct(System.Data.SqlClient.SqlDataReader reader)
        {
            F_ARTENUMREF element = new F_ARTENUMREF();
            element.AE_CodeBarre = reader.IsDBNull(reader.GetOrdinal("AE_CodeBarre")) ? null : (string)reader["AE_CodeBarre"];
            element.AE_Ref = reader.IsDBNull(reader.GetOrdinal("AE_Ref")) ? null : (string)reader["AE_Ref"];
            element.AG_No1 = reader.IsDBNull(reader.GetOrdinal("AG_No1")) ? null : (int)reader["AG_No1"];
            element.AG_No2 = reader.IsDBNull(reader.GetOrdinal("AG_No2")) ? null : (int)reader["AG_No2"];
            // The Int16 unboxing must match the column's stored type exactly, because unboxing a
            // boxed int or byte to Int16 throws.
            element.AE_Sommeil = reader.IsDBNull(reader.GetOrdinal("AE_Sommeil")) ? null : (Int16)reader["AE_Sommeil"];
            element.AR_Ref = (string)reader["AR_Ref"];
            element.cbMarq = (int)reader["cbMarq"];
            return element;
        }

    }
}
