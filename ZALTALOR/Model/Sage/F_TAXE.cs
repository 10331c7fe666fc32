/*
 * Reads rows of the prefixed F_TAXE table into F_TAXE objects: one row by TA_Code or by cbMarq,
 * every row, or the rows matching a TA_TTaux and TA_Sens pair given as enum values. Each method
 * opens its own connection from the SAGEConnectionString setting, selects the columns in FIELDS
 * and maps rows through Construct. Single-row readers return null when nothing matches, and list
 * readers return an empty list.
 */
using Objets100cLib;
using System;
using System.Collections.Generic;

namespace ZALTALOR.Model.Sage
{
    public class F_TAXE
    {
        /// <summary>
        /// Every column Construct reads must stay in this list, since GetOrdinal throws for a
        /// column missing from the result.
        /// </summary>
        public static string FIELDS = "TA_Intitule, TA_TTaux, TA_Taux, TA_Type, TA_No, TA_Code, TA_Sens, cbMarq";

        public string TA_Intitule { get; set; }
        public Int16? TA_TTaux { get; set; }
        public Decimal? TA_Taux { get; set; }
        public Int16? TA_Type { get; set; }
        /// <summary>
        /// Non-nullable to match Construct, which casts TA_No without a DBNull check.
        /// </summary>
        public int TA_No { get; set; }
        public string TA_Code { get; set; }
        public Int16? TA_Sens { get; set; }
        public int cbMarq { get; set; }

        // Main read methods
        public static F_TAXE ReadCode(string TA_Code)
        {
            using (var connection = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();

                // TA_Code is bound as a parameter; with several matching rows and no ORDER BY, the
                // row returned is whichever the server yields first.
                var selectCommandText = "SELECT TOP 1 " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + "F_TAXE WHERE TA_Code = @TA_Code";
                using (var selectCommand = ZALTALOR.Core.Global.CreateCommandWithTimeout(selectCommandText, connection, 60))
                {
                    // A null code is sent as an empty string, so it finds rows whose TA_Code is ''
                    // but never those where it is NULL.
                    selectCommand.Parameters.AddWithValue("@TA_Code", TA_Code ?? string.Empty);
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

        public static List<F_TAXE> List()
        {
            List<F_TAXE> toReturn = new List<F_TAXE>();
            using (var connection = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();

                // No WHERE clause, so every row of the table is read into memory in one list.
                var selectCommandText = "SELECT " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + "F_TAXE";
                using (var selectCommand = ZALTALOR.Core.Global.CreateCommandWithTimeout(selectCommandText, connection, 60))
                using (var selectReader = selectCommand.ExecuteReader())
                {
                    while (selectReader.Read())
                    {
                        toReturn.Add(Construct(selectReader));
                    }
                }
            }
            return toReturn;
        }

        public static List<F_TAXE> ListTTauxSens(TaxeTauxType TA_TTaux, TaxeSensType TA_Sens)
        {
            List<F_TAXE> toReturn = new List<F_TAXE>();
            using (var connection = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();

                // Each enum is cast to Int16 and formatted as its number, so the filter compares
                // the stored codes with the enum's numeric value, e.g. values 1 and 0 give
                // "TA_TTaux = 1 AND TA_Sens = 0". A value outside the Int16 range would wrap on
                // the unchecked cast.
                var selectCommandText = "SELECT " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + $"F_TAXE WHERE TA_TTaux = {(Int16)TA_TTaux} AND TA_Sens = {(Int16)TA_Sens}";
                using (var selectCommand = ZALTALOR.Core.Global.CreateCommandWithTimeout(selectCommandText, connection, 60))
                using (var selectReader = selectCommand.ExecuteReader())
                {
                    while (selectReader.Read())
                    {
                        toReturn.Add(Construct(selectReader));
                    }
                }
            }
            return toReturn;
        }

        public static F_TAXE Read(int cbMarq)
        {
            using (var connection = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();

                // The int is written into the text, e.g. Read(7) gives "WHERE cbMarq = 7".
                var selectCommandText = "SELECT TOP 1 " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + $"F_TAXE WHERE cbMarq = {cbMarq}";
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
        public static F_TAXE Construct(System.Data.SqlClient.SqlDataReader reader)
        {
            // cbMarq and TA_No are cast without a DBNull check and must hold a value in every row.
            // TA_Taux must be decimal, and TA_Sens, TA_TTaux and TA_Type smallint, for the
            // unboxing casts to succeed. NULL columns become null properties.
            return new F_TAXE()
            {
                cbMarq = (int)reader["cbMarq"],
                TA_Code = reader.IsDBNull(reader.GetOrdinal("TA_Code")) ? null : (string)reader["TA_Code"],
                TA_Intitule = reader.IsDBNull(reader.GetOrdinal("TA_Intitule")) ? null : (string)reader["TA_Intitule"],
                TA_No = (int)reader["TA_No"],
                TA_Sens = reader.IsDBNull(reader.GetOrdinal("TA_Sens")) ? null : (Int16?)reader["TA_Sens"],
                TA_Taux = reader.IsDBNull(reader.GetOrdinal("TA_Taux")) ? null : (Decimal?)reader["TA_Taux"],
                TA_TTaux = reader.IsDBNull(reader.GetOrdinal("TA_TTaux")) ? null : (Int16?)reader["TA_TTaux"],
                TA_Type = reader.IsDBNull(reader.GetOrdinal("TA_Type")) ? null : (Int16?)reader["TA_Type"],
            };
        }
    }
}
