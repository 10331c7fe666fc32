/*
 * Reads rows of the prefixed F_REGLEMENTT table into F_REGLEMENTT objects: either every row for
 * one CT_Num, or the single row with a given cbMarq. Both methods open their own connection from
 * the SAGEConnectionString setting, select the columns in FIELDS and map each row through
 * Construct. The connection, command and reader are disposed when the method leaves its using
 * blocks. ListClient returns an empty list when nothing matches, while Read returns null.
 */
using System;
using System.Collections.Generic;

namespace ZALTALOR.Model.Sage
{
    /// <summary>
    /// Payment-term rows for a customer account. One CT_Num can own several rows, so ListClient
    /// returns a list.
    /// </summary>
    public class F_REGLEMENTT
    {
        /// <summary>
        /// Must name every column Construct reads, since GetOrdinal and the indexer throw for a
        /// column missing from the result.
        /// </summary>
        public static string FIELDS = "CT_Num, N_Reglement, RT_Condition, RT_NbJour, RT_JourTb01, RT_JourTb02, RT_JourTb03, RT_JourTb04, RT_JourTb05, RT_JourTb06, RT_TRepart, RT_VRepart, cbMarq";

        public string CT_Num { get; set; }
        public Int16? N_Reglement { get; set; }
        public Int16? RT_Condition { get; set; }
        public Int16? RT_NbJour { get; set; }
        public Int16? RT_JourTb01 { get; set; }
        public Int16? RT_JourTb02 { get; set; }
        public Int16? RT_JourTb03 { get; set; }
        public Int16? RT_JourTb04 { get; set; }
        public Int16? RT_JourTb05 { get; set; }
        public Int16? RT_JourTb06 { get; set; }
        public Int16? RT_TRepart { get; set; }
        public Decimal? RT_VRepart { get; set; }
        public int cbMarq { get; set; }

        // Main read methods
        public static List<F_REGLEMENTT> ListClient(string CT_Num)
        {
            List<F_REGLEMENTT> toReturn = new List<F_REGLEMENTT>();
            using (var connection = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();

                // CT_Num is sent as a parameter rather than written into the SQL text; rows come
                // back in no guaranteed order since there is no ORDER BY.
                var selectCommandText = "SELECT " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + "F_REGLEMENTT WHERE CT_Num = @CT_Num";
                using (var selectCommand = ZALTALOR.Core.Global.CreateCommandWithTimeout(selectCommandText, connection, 60))
                {
                    // A null CT_Num is sent as an empty string, so it matches rows whose CT_Num is
                    // '' and never rows where it is NULL.
                    selectCommand.Parameters.AddWithValue("@CT_Num", CT_Num ?? string.Empty);
                    using (var selectReader = selectCommand.ExecuteReader())
                    {
                        while (selectReader.Read())
                        {
                            toReturn.Add(Construct(selectReader));
                        }
                    }
                }
            }
            return toReturn;
        }

        public static F_REGLEMENTT Read(int cbMarq)
        {
            using (var connection = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();

                // The int is formatted straight into the text, e.g. Read(42) produces "WHERE
                // cbMarq = 42"; at most one row is mapped even if several share the value.
                var selectCommandText = "SELECT TOP 1 " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + $"F_REGLEMENTT WHERE cbMarq = {cbMarq}";
                using (var selectCommand = ZALTALOR.Core.Global.CreateCommandWithTimeout(selectCommandText, connection, 60))
                using (var selectReader = selectCommand.ExecuteReader())
                {
                    if (selectReader.Read())
                    {
                        return Construct(selectReader);
                    }
                }
            }
            return null;
        }

        // Generic constructor for SqlDataReader
        public static F_REGLEMENTT Construct(System.Data.SqlClient.SqlDataReader reader)
        {
            // cbMarq and CT_Num are cast without a DBNull check, so those columns must hold a
            // value in every row read; the other columns become null when NULL. The nullable casts
            // unbox, so each stored type must be exactly smallint, or decimal for RT_VRepart, or
            // the cast throws InvalidCastException.
            return new F_REGLEMENTT()
            {
                cbMarq = (int)reader["cbMarq"],
                CT_Num = (string)reader["CT_Num"],
                N_Reglement = reader.IsDBNull(reader.GetOrdinal("N_Reglement")) ? null : (Int16?)reader["N_Reglement"],
                RT_Condition = reader.IsDBNull(reader.GetOrdinal("RT_Condition")) ? null : (Int16?)reader["RT_Condition"],
                RT_JourTb01 = reader.IsDBNull(reader.GetOrdinal("RT_JourTb01")) ? null : (Int16?)reader["RT_JourTb01"],
                RT_JourTb02 = reader.IsDBNull(reader.GetOrdinal("RT_JourTb02")) ? null : (Int16?)reader["RT_JourTb02"],
                RT_JourTb03 = reader.IsDBNull(reader.GetOrdinal("RT_JourTb03")) ? null : (Int16?)reader["RT_JourTb03"],
                RT_JourTb04 = reader.IsDBNull(reader.GetOrdinal("RT_JourTb04")) ? null : (Int16?)reader["RT_JourTb04"],
                RT_JourTb05 = reader.IsDBNull(reader.GetOrdinal("RT_JourTb05")) ? null : (Int16?)reader["RT_JourTb05"],
                RT_JourTb06 = reader.IsDBNull(reader.GetOrdinal("RT_JourTb06")) ? null : (Int16?)reader["RT_JourTb06"],
                RT_NbJour = reader.IsDBNull(reader.GetOrdinal("RT_NbJour")) ? null : (Int16?)reader["RT_NbJour"],
                RT_TRepart = reader.IsDBNull(reader.GetOrdinal("RT_TRepart")) ? null : (Int16?)reader["RT_TRepart"],
                RT_VRepart = reader.IsDBNull(reader.GetOrdinal("RT_VRepart")) ? null : (Decimal?)reader["RT_VRepart"],
            };
        }
    }
}
