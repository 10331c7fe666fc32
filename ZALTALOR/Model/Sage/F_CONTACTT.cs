/*
 * Reads rows from the Sage contact table and turns them into F_CONTACTT objects. Each query method
 * opens its own connection from the SAGE connection string setting and selects the FIELDS column
 * list from the table name prefixed with Global.prefixtableSage. It then hands each row to
 * Construct. ListClient returns every match in a list, which is empty when nothing matches. The
 * other readers return the first matching row, or null if there is none.
 */
using System;
using System.Collections.Generic;
using ZALTALOR.Core;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Sage
{
    public class F_CONTACTT
    {
		/// <summary>
		/// Construct casts this column with no DBNull check, so a NULL here would fail the cast
		/// instead of giving null.
		/// </summary>
		public string CT_Num { get; set; }
        public string CT_Nom { get; set; }
        public string CT_Prenom { get; set; }
        public short? N_Service { get; set; }
		public string CT_EMail { get; set; }
		public short? N_Contact { get; set; }
        /// <summary>
        /// Set to 0 by Construct when the column is NULL.
        /// </summary>
        public Int32 cbMarq { get; set; }
		public DateTime? cbModification { get; set; }
        public static List<F_CONTACTT> ListClient(string CT_Num, bool HasMail)
        {
            List<F_CONTACTT> ListF = new List<F_CONTACTT>();
            // When HasMail is true, rows with a NULL or empty email are dropped. When it is false,
            // no extra condition is added.
            string WhereMail = HasMail ? " AND CT_EMail IS NOT NULL AND CT_EMail != ''" : "";
            using (SqlConnection SQLConnection = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                SQLConnection.Open();
                using (var command = Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Global.prefixtableSage + "F_CONTACTT" + " WHERE " + "CT_Num = @CT_Num" + WhereMail, SQLConnection, 60))
                {
                    // A null account number is sent as an empty string, so it matches rows whose
                    // CT_Num is empty. It does not use SQL NULL, which "=" would never match.
                    command.Parameters.AddWithValue("@CT_Num", CT_Num ?? string.Empty);
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                        {
                            F_CONTACTT o = Construct(reader);
                            ListF.Add(o);
                        }
                }
            }
            return ListF;
        }

		/// <summary>
		/// With several contacts for the same account and service, TOP 1 has no ORDER BY, so the
		/// server decides which row comes back.
		/// </summary>
		public static F_CONTACTT ReadContactService(string CT_Num, int N_Service)
        {
            using (SqlConnection SQLConnection = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                SQLConnection.Open();
                // N_Service is written into the query text, so for example 3 gives "N_Service =
                // 3".
                using (var command = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + "F_CONTACTT" + " WHERE " + $"CT_Num = @CT_Num AND N_Service = {N_Service}", SQLConnection, 60))
                {
                    command.Parameters.AddWithValue("@CT_Num", CT_Num ?? string.Empty);
                    using (var reader = command.ExecuteReader())
                        if (reader.Read())
                            return Construct(reader);
                }
            }
            return null;
        }

        public static F_CONTACTT ReadEMail(string CT_EMail)
        {
            using (SqlConnection SQLConnection = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                SQLConnection.Open();
                using (var command = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + "F_CONTACTT" + " WHERE " + "CT_EMail = @CT_EMail", SQLConnection, 60))
                {
                    // As in ListClient, a null email is matched as an empty string.
                    command.Parameters.AddWithValue("@CT_EMail", CT_EMail ?? string.Empty);
                    using (var reader = command.ExecuteReader())
                        if (reader.Read())
                            return Construct(reader);
                }
            }
            return null;
        }

        public static F_CONTACTT ReadcbMarq(Int32 cbMarq)
        {
            using (SqlConnection SQLConnection = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                SQLConnection.Open();
                // The integer cbMarq is formatted into the query text and no parameters are added.
                using (var command = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + "F_CONTACTT" + " WHERE " + $"cbMarq = {cbMarq}", SQLConnection, 60))
                    using (var reader = command.ExecuteReader())
                        if (reader.Read())
                            return Construct(reader);
            }
            return null;
        }

        /// <summary>
        /// Maps the reader's current row, so the caller must already have called Read and got true.
        /// Nullable columns are checked with IsDBNull before the cast. Unboxing to short? only
        /// works if the column comes back as a 16-bit value.
        /// </summary>
        public static F_CONTACTT Construct(SqlDataReader reader)
        {
            F_CONTACTT F = new F_CONTACTT {
				CT_Num = (string)reader["CT_Num"],
				CT_Nom = reader.IsDBNull(reader.GetOrdinal("CT_Nom")) ?  null : (string)reader["CT_Nom"],
				CT_Prenom = reader.IsDBNull(reader.GetOrdinal("CT_Prenom")) ?  null : (string)reader["CT_Prenom"],
                N_Service = reader.IsDBNull(reader.GetOrdinal("N_Service")) ? null : (short?)reader["N_Service"],
				CT_EMail = reader.IsDBNull(reader.GetOrdinal("CT_EMail")) ?  null : (string)reader["CT_EMail"],
                N_Contact = reader.IsDBNull(reader.GetOrdinal("N_Contact")) ? null : (short?)reader["N_Contact"],
                cbMarq = reader.IsDBNull(reader.GetOrdinal("cbMarq")) ? 0 : (Int32)reader["cbMarq"],
                cbModification = reader.IsDBNull(reader.GetOrdinal("cbModification")) ? null : (DateTime?)reader["cbModification"],
            };
            return F;
        }
        /// <summary>
        /// Every SELECT in this class uses this list, and Construct reads columns by these names. A
        /// column added to one must be added to the other.
        /// </summary>
        public static string FIELDS = "CT_Num, CT_Nom, CT_Prenom, N_Service, CT_EMail, N_Contact, cbMarq, cbModification";

    }
}
