/*
 * Looks up a single row of the prefixed F_PAYS table and turns it into an F_PAYS object. Each of
 * the three read methods opens its own connection from the SAGEConnectionString setting and passes
 * the search value through EscapeSqlString before quoting it into the text. It builds a SELECT TOP
 * 1 of the columns in FIELDS and hands the first row to Construct, returning null when nothing
 * matches. The using blocks close reader, command and connection even when the method returns from
 * inside them.
 */
using System;

namespace ZALTALOR.Model.Sage
{
    public class F_PAYS
    {
        /// <summary>
        /// Column list shared by every SELECT here; Construct looks each name up with GetOrdinal,
        /// so dropping a name from this list makes Construct throw.
        /// </summary>
        public static string FIELDS = "PA_Intitule, PA_Code, PA_CodeISO2";

        public string PA_Intitule { get; set; }
        public string PA_Code { get; set; }
        public string PA_CodeISO2 { get; set; }

        // Main read methods
        public static F_PAYS ReadPays(string PA_Intitule)
        {
            using (var connection = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();

                // Plain equality, so whether letter case matters depends on the column's
                // collation; with several matching rows and no ORDER BY, the row returned is
                // whichever the server yields first.
                var selectCommandText = "SELECT TOP 1 " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + "F_PAYS WHERE PA_Intitule = '" + ZALTALOR.Core.Global.EscapeSqlString(PA_Intitule) + "'";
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

        public static F_PAYS ReadPaysIso2(string PA_CodeISO2)
        {
            using (var connection = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();

                var selectCommandText = "SELECT TOP 1 " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + "F_PAYS WHERE PA_CodeISO2 = '" + ZALTALOR.Core.Global.EscapeSqlString(PA_CodeISO2) + "'";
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

        public static F_PAYS ReadPaysCaseInsensitive(string PA_Intitule)
        {
            using (var connection = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();

                // UPPER on both sides makes the match ignore letter case whatever the column's
                // collation, so a search for "abc" finds a row stored as "Abc".
                var selectCommandText = "SELECT TOP 1 " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + "F_PAYS WHERE UPPER(PA_Intitule) = UPPER('" + ZALTALOR.Core.Global.EscapeSqlString(PA_Intitule) + "')";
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

        /// <summary>
        /// Copies the current row of a reader already advanced by Read; any of the three columns
        /// may be NULL and then becomes a null property, while a non-string column type would make
        /// the cast throw.
        /// </summary>
        public static F_PAYS Construct(System.Data.SqlClient.SqlDataReader reader)
        {
            return new F_PAYS()
            {
                PA_Code = reader.IsDBNull(reader.GetOrdinal("PA_Code")) ? null : (String)reader["PA_Code"],
                PA_CodeISO2 = reader.IsDBNull(reader.GetOrdinal("PA_CodeISO2")) ? null : (String)reader["PA_CodeISO2"],
                PA_Intitule = reader.IsDBNull(reader.GetOrdinal("PA_Intitule")) ? null : (String)reader["PA_Intitule"],
            };
        }
    }
}
