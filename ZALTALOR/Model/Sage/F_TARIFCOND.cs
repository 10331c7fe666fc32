/*
 * Fetches at most one row of the prefixed F_TARIFCOND table matching an AR_Ref, a TC_RefCF and a
 * CO_No. It opens its own connection from the SAGEConnectionString setting and maps the first row
 * through Construct, returning null when none matches.
 */
using System;

namespace ZALTALOR.Model.Sage
{
    public class F_TARIFCOND
    {
        public static string FIELDS = "AR_Ref, TC_RefCF, CO_No, TC_Prix";

        public string AR_Ref { get; set; }
        public string TC_RefCF { get; set; }
        public Int32? CO_No { get; set; }
        public Decimal? TC_Prix { get; set; }

        // Main read methods
        public static F_TARIFCOND ReadReferenceCategorieConditionnement(string AR_Ref, string TC_RefCF, int CO_No)
        {
            using (var connection = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();

                // The two strings are bound as parameters while CO_No is formatted into the text,
                // e.g. CO_No 3 gives "CO_No = 3".
                var selectCommandText = "SELECT TOP 1 " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + $"F_TARIFCOND WHERE AR_Ref = @AR_Ref AND TC_RefCF = @TC_RefCF AND CO_No = {CO_No}";
                using (var selectCommand = ZALTALOR.Core.Global.CreateCommandWithTimeout(selectCommandText, connection, 60))
                {
                    selectCommand.Parameters.AddWithValue("@AR_Ref", AR_Ref ?? string.Empty);
                    // Null inputs become empty strings, so a null TC_RefCF looks for '' and cannot
                    // find a row whose TC_RefCF is NULL, even though Construct accepts such a row.
                    selectCommand.Parameters.AddWithValue("@TC_RefCF", TC_RefCF ?? string.Empty);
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
        public static F_TARIFCOND Construct(System.Data.SqlClient.SqlDataReader reader)
        {
            // AR_Ref is the one column cast without a DBNull check; CO_No must be stored as int
            // and TC_Prix as decimal for the unboxing casts to succeed.
            return new F_TARIFCOND()
            {
                AR_Ref = (string)reader["AR_Ref"],
                TC_RefCF = reader.IsDBNull(reader.GetOrdinal("TC_RefCF")) ? null : (string)reader["TC_RefCF"],
                CO_No = reader.IsDBNull(reader.GetOrdinal("CO_No")) ? null : (Int32?)reader["CO_No"],
                TC_Prix = reader.IsDBNull(reader.GetOrdinal("TC_Prix")) ? null : (Decimal?)reader["TC_Prix"],
            };
        }
    }
}
