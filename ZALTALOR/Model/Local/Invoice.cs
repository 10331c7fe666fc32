/*
 * Maps the Invoice table, where each row ties a Pre_Id to a Sag_Id with an invoice date and a mail
 * byte, and offers static methods to insert, update, delete and read its rows in SQL Server. Each
 * method opens its own connection from the configured connection string and builds its command
 * through Global.CreateCommandWithTimeout with a 60-second timeout. Both are disposed when the
 * method ends, so calls share no connection state. Every read turns rows into objects through
 * Construct.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using ZALTALOR.Properties;
using System.Data.SqlClient;
using ZALTALOR.Core;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Local
{
    [Table(Name = "Invoice")]
    public class Invoice
    {
        #region properties
        /// <summary>
        /// Identity column filled by the server. Add takes no id and returns nothing, so a caller
        /// that needs the new id must read the row back, for example through GetSag_Id.
        /// </summary>
        [Column(Name = "Inv_Id", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        public Int32 Inv_Id { get; set; }
        /// <summary>
        /// The mapping allows NULL, but the property is a plain Int32 and Construct casts the
        /// column directly, so rows read back must hold a value here.
        /// </summary>
        [Column(Name = "Pre_Id", DbType = "int", CanBeNull = true)]
        public Int32 Pre_Id { get; set; }
        [Column(Name = "Sag_Id", DbType = "int", CanBeNull = false)]
        public Int32 Sag_Id { get; set; }
        [Column(Name = "Inv_Date", DbType = "datetime", CanBeNull = true)]
        public DateTime Inv_Date { get; set; }
        /// <summary>
        /// Stored as tinyint, so it holds 0 to 255. The methods here write whatever byte they are
        /// given and give no value a special meaning.
        /// </summary>
        [Column(Name = "Inv_SentMail", DbType = "tinyint", CanBeNull = true)]
        public byte Inv_SentMail { get; set; }
        #endregion
        #region CRUD

        /// <summary>
        /// add an invoice
        /// </summary>
        public static void Add(Int32 Pre_Id, Int32 Sag_Id, DateTime Inv_Date, byte Inv_SentMail)
        {
            using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                // The identity Inv_Id is assigned by the server during this insert and is not
                // returned to the caller.
                connection.Open();
                // Inv_Date is put into the SQL text in the invariant ISO 8601 form, which the
                // server reads the same way whatever its date order setting.
                using (SqlCommand command = Global.CreateCommandWithTimeout(String.Format(CultureInfo.InvariantCulture, "INSERT INTO Invoice (Pre_Id, Sag_Id, Inv_Date, Inv_SentMail) VALUES({0}, {1}, '{2:yyyy-MM-ddTHH:mm:ss.fff}', {3})", Pre_Id ,Sag_Id, Inv_Date, Inv_SentMail), connection, 60))
                {
                    // The affected-row count is discarded. A constraint or connection failure
                    // reaches the caller as a SqlException.
                    command.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// remove an invoice by its id
        /// </summary>
        /// <param name="Inv_Id"></param>
        public static void Delete(Int32 Inv_Id)
        {
            using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // An id with no matching row deletes nothing and raises no error.
                using (SqlCommand command = Global.CreateCommandWithTimeout(String.Format("DELETE FROM Invoice WHERE Inv_Id = {0}", Inv_Id), connection, 60))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Save an invoice by its id
        /// </summary>
        /// <param name="Invoice"></param>
        public static void Save(Invoice Invoice)
        {
            using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // Matched on Inv_Id, this overwrites every other column from the passed object.
                // The date uses the same invariant ISO 8601 text as Add, so the server reads it
                // the same way whatever its date order setting.
                using (SqlCommand command = Global.CreateCommandWithTimeout(String.Format(CultureInfo.InvariantCulture, "UPDATE Invoice SET Sag_Id = {0}, Inv_Date = '{1:yyyy-MM-ddTHH:mm:ss.fff}', Inv_SentMail = {2}, Pre_Id = {3} WHERE Inv_Id = {4}", Invoice.Sag_Id, Invoice.Inv_Date, Invoice.Inv_SentMail, Invoice.Pre_Id, Invoice.Inv_Id), connection, 60))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns every row in the order the server sends them. An empty table gives an empty
        /// list, never null.
        /// </summary>
        public static List<Invoice> ListInvoice()
        {
            List<Invoice> ListeInvoice = new List<Invoice>();
            using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(String.Format("SELECT * FROM Invoice"), connection, 60))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            ListeInvoice.Add(Construct(reader));
                        }
                    }
                }
            }
            return ListeInvoice;
        }

        public static Invoice GetSag_Id(Int32 Sag_Id)
        {
            using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // TOP 1 without ORDER BY means that when several invoices share a Sag_Id, the
                // server decides which one comes back.
                using (SqlCommand command = Global.CreateCommandWithTimeout(String.Format("SELECT TOP 1 * FROM Invoice WHERE Sag_Id = {0}", Sag_Id), connection, 60))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                            return Construct(reader);
                    }
                }
            }
            // Reached only when Read found no row. A match returns from inside the using blocks,
            // which still dispose the reader, command and connection.
            return null;
        }

        public static Invoice GetPre_Id(Int32 Pre_Id)
        {
            using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // Same lookup as GetSag_Id, keyed on Pre_Id. When several rows share the value,
                // the server decides which one comes back.
                using (SqlCommand command = Global.CreateCommandWithTimeout(String.Format("SELECT TOP 1 * FROM Invoice WHERE Pre_Id = {0}", Pre_Id), connection, 60))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                            return Construct(reader);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Construct Invoice object from database reader
        /// </summary>
        /// <param name="reader">an opened reader</param>
        /// <returns>The Instance</returns>
        public static Invoice Construct(SqlDataReader reader)
        {
            // Each column is read by name and cast directly, so each must be non-NULL and of the
            // matching SQL type (tinyint to Byte, datetime to DateTime, int to Int32), or the cast
            // throws InvalidCastException. The caller must already have moved the reader onto a
            // row with Read.
            return new Invoice
            {
                Inv_SentMail = (Byte)reader["Inv_SentMail"],
                Inv_Date = (DateTime)reader["Inv_Date"],
                Pre_Id = (Int32)reader["Pre_Id"],
                Sag_Id = (Int32)reader["Sag_Id"],
                Inv_Id = (Int32)reader["Inv_Id"]
            };
        }
        #endregion
    }
}
