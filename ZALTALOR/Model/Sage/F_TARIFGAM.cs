/*
 * Reads rows of the prefixed F_TARIFGAM table into F_TARIFGAM objects. The filters are AR_Ref,
 * TG_RefCF and both AG_No values; AR_Ref and TG_RefCF only; AR_Ref alone; or TG_Ref. Every method
 * opens its own connection from the SAGEConnectionString setting, binds string filters as
 * parameters with null turned into an empty string, and maps rows through Construct. Single-row
 * readers return the first match or null, while ListReference returns every match or an empty
 * list.
 */
using System;
using System.Collections.Generic;

namespace ZALTALOR.Model.Sage
{
    public class F_TARIFGAM
    {
        /// <summary>
        /// Must list every column Construct reads, since GetOrdinal throws for a column absent from
        /// the result.
        /// </summary>
        public static string FIELDS = "AR_Ref, TG_RefCF, AG_No1, AG_No2, TG_Prix, TG_Ref, cbMarq";

        public string AR_Ref { get; set; }
        public string TG_RefCF { get; set; }
        public Int32? AG_No1 { get; set; }
        public Int32? AG_No2 { get; set; }
        public Decimal? TG_Prix { get; set; }
        public string TG_Ref { get; set; }
        public int cbMarq { get; set; }

        // Main read methods
        public static F_TARIFGAM ReadReferenceCategorieGamme1Gamme2(string AR_Ref, string TG_RefCF, Int32 AG_No1, Int32 AG_No2)
        {
            using (var connection = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();

                // Both AG_No values are formatted into the text, e.g. 1 and 2 give "AG_No1 = 1 AND
                // AG_No2 = 2"; as the arguments are non-nullable Int32, rows whose AG_No1 or
                // AG_No2 is NULL are never matched.
                var selectCommandText = "SELECT TOP 1 " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + $"F_TARIFGAM WHERE AR_Ref = @AR_Ref AND TG_RefCF = @TG_RefCF AND AG_No1 = {AG_No1} AND AG_No2 = {AG_No2}";
                using (var selectCommand = ZALTALOR.Core.Global.CreateCommandWithTimeout(selectCommandText, connection, 60))
                {
                    // A null string argument is sent as '', which matches empty values but never
                    // NULL ones.
                    selectCommand.Parameters.AddWithValue("@AR_Ref", AR_Ref ?? string.Empty);
                    selectCommand.Parameters.AddWithValue("@TG_RefCF", TG_RefCF ?? string.Empty);
                    using (var selectReader = selectCommand.ExecuteReader())
                    {
                        if (selectReader.Read())
                        {
                            return Construct(selectReader);
                        }
                    }
                }
            }
            return null;
        }

        public static List<F_TARIFGAM> ListReference(string AR_Ref)
        {
            List<F_TARIFGAM> toReturn = new List<F_TARIFGAM>();
            using (var connection = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();

                // Every row for AR_Ref is returned, across all TG_RefCF and AG_No values, in
                // whatever order the server yields since there is no ORDER BY.
                var selectCommandText = "SELECT " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + "F_TARIFGAM WHERE AR_Ref = @AR_Ref";
                using (var selectCommand = ZALTALOR.Core.Global.CreateCommandWithTimeout(selectCommandText, connection, 60))
                {
                    selectCommand.Parameters.AddWithValue("@AR_Ref", AR_Ref ?? string.Empty);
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

        public static F_TARIFGAM ReadReferenceFournisseur(string AR_Ref, string TG_RefCF)
        {
            using (var connection = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();

                // AG_No1 and AG_No2 are left out of the filter, so when one AR_Ref and TG_RefCF
                // pair has rows for several AG_No combinations, the server decides which of them
                // comes first and is returned.
                var selectCommandText = "SELECT TOP 1 " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + "F_TARIFGAM WHERE AR_Ref = @AR_Ref AND TG_RefCF = @TG_RefCF";
                using (var selectCommand = ZALTALOR.Core.Global.CreateCommandWithTimeout(selectCommandText, connection, 60))
                {
                    selectCommand.Parameters.AddWithValue("@AR_Ref", AR_Ref ?? string.Empty);
                    selectCommand.Parameters.AddWithValue("@TG_RefCF", TG_RefCF ?? string.Empty);
                    using (var selectReader = selectCommand.ExecuteReader())
                    {
                        if (selectReader.Read())
                        {
                            return Construct(selectReader);
                        }
                    }
                }
            }
            return null;
        }

        public static F_TARIFGAM ReadReference(string TG_Ref)
        {
            using (var connection = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();

                // Matches on TG_Ref alone; a null argument searches for '' and so does not find
                // rows whose TG_Ref is NULL.
                var selectCommandText = "SELECT TOP 1 " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + "F_TARIFGAM WHERE TG_Ref = @TG_Ref";
                using (var selectCommand = ZALTALOR.Core.Global.CreateCommandWithTimeout(selectCommandText, connection, 60))
                {
                    selectCommand.Parameters.AddWithValue("@TG_Ref", TG_Ref ?? string.Empty);
                    using (var selectReader = selectCommand.ExecuteReader())
                    {
                        if (selectReader.Read())
                        {
                            return Construct(selectReader);
                        }
                    }
                }
            }
            return null;
        }

        // Generic constructor for SqlDataReader
        public static F_TARIFGAM Construct(System.Data.SqlClient.SqlDataReader reader)
        {
            // AR_Ref and cbMarq are cast without a DBNull check and must hold a value in every row
            // read. AG_No1 and AG_No2 must be int and TG_Prix decimal for the unboxing casts to
            // succeed, and NULL columns become null properties.
            return new F_TARIFGAM()
            {
                AG_No1 = reader.IsDBNull(reader.GetOrdinal("AG_No1")) ? null : (Int32?)reader["AG_No1"],
                AG_No2 = reader.IsDBNull(reader.GetOrdinal("AG_No2")) ? null : (Int32?)reader["AG_No2"],
                AR_Ref = (string)reader["AR_Ref"],
                cbMarq = (int)reader["cbMarq"],
                TG_Prix = reader.IsDBNull(reader.GetOrdinal("TG_Prix")) ? null : (Decimal?)reader["TG_Prix"],
                TG_Ref = reader.IsDBNull(reader.GetOrdinal("TG_Ref")) ? null : (string)reader["TG_Ref"],
                TG_RefCF = reader.IsDBNull(reader.GetOrdinal("TG_RefCF")) ? null : (string)reader["TG_RefCF"],
            };
        }
    }
}
