/*
 * Persists suppliers in the Supplier table, whose Sup_Id is marked as an identity generated by the
 * database. Each method opens its own connection and sends hand-built SQL. Strings pass through
 * Global.EscapeSqlString and booleans become 1 or 0. Sup_Date is written as an invariant
 * "yyyy-MM-ddTHH:mm:ss" string, and a null Pre_Id or Address_Pre_Id becomes the NULL keyword. Save
 * finds its row by the Sup_Id that Add reads back, so a new supplier must go through Add first.
 * The Read and List methods rebuild objects through Construct.
 */
using LinqToDB.Mapping;
using MySqlConnector;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;

namespace ZALTALOR.Model.Local
{
    [Table(Name = "Supplier")]
    public class Supplier
    {
        [Column(Name = "Sup_Id", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        public int Sup_Id { get; set; }

        [Column(Name = "Sup_Name", DbType = "varchar(255)", CanBeNull = false)]
        public string Sup_Name { get; set; }

        [Column(Name = "Sup_Description", DbType = "text", CanBeNull = true)]
        public string Sup_Description { get; set; }

        [Column(Name = "Sup_MetaTitle", DbType = "varchar(128)", CanBeNull = true)]
        public string Sup_MetaTitle { get; set; }

        [Column(Name = "Sup_MetaKeyword", DbType = "varchar(255)", CanBeNull = true)]
        public string Sup_MetaKeyword { get; set; }

        [Column(Name = "Sup_MetaDescription", DbType = "varchar(255)", CanBeNull = true)]
        public string Sup_MetaDescription { get; set; }

        [Column(Name = "Sup_Active", DbType = "bit", CanBeNull = false)]
        public bool Sup_Active  { get; set; }

        [Column(Name = "Sup_Sync", DbType = "bit", CanBeNull = false)]
        public bool Sup_Sync { get; set; }

        [Column(Name = "Sup_Date", DbType = "datetime", CanBeNull = false)]
        public DateTime Sup_Date { get; set; }

        [Column(Name = "Sag_Id", DbType = "int", CanBeNull = false)]
        public int Sag_Id { get; set; }

        [Column(Name = "Pre_Id", DbType = "int", CanBeNull = true)]
        public int? Pre_Id { get; set; }

        [Column(Name = "Address_Pre_Id", DbType = "int", CanBeNull = true)]
        public int? Address_Pre_Id { get; set; }

        /// <summary>
        /// Inserts the row, then searches for it again on the same connection to learn the
        /// generated Sup_Id, because the insert itself returns nothing to the caller.
        /// </summary>
        public void Add()
        {
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                string sqlCmd = "INSERT INTO Supplier(Sup_Name, Sup_Description, Sup_MetaTitle, Sup_MetaKeyword, Sup_MetaDescription, Sup_Active, Sup_Sync, Sup_Date, Sag_Id, Pre_Id, Address_Pre_Id)" +
                                $" VALUES('{Global.EscapeSqlString(Sup_Name)}', '{Global.EscapeSqlString(Sup_Description)}', '{Global.EscapeSqlString(Sup_MetaTitle)}', '{Global.EscapeSqlString(Sup_MetaKeyword)}', '{Global.EscapeSqlString(Sup_MetaDescription)}',"+
                                $" {(Sup_Active ? 1 : 0)}, {(Sup_Sync ? 1 : 0)}, '{Sup_Date.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)}', {Sag_Id}, {(Pre_Id != null ? $"{Pre_Id}" : "NULL")}, {(Address_Pre_Id != null ? $"{Address_Pre_Id}" : "NULL")})";
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, conn))
                    command.ExecuteNonQuery();
                // Ajout de l'identité
                sqlCmd = "SELECT TOP 1 Sup_Id FROM Supplier"
                        + " WHERE Sup_Name = '" + Global.EscapeSqlString(Sup_Name) + "' AND Sup_MetaTitle = '" + Global.EscapeSqlString(Sup_MetaTitle) + "'" 
                        + $" AND Sup_MetaKeyword = '{Global.EscapeSqlString(Sup_MetaKeyword)}' AND Sup_MetaDescription = '{Global.EscapeSqlString(Sup_MetaDescription)}' AND Sup_Active = {(Sup_Active ? 1 : 0)} AND Sup_Sync = {(Sup_Sync ? 1 : 0)}"
                        + $" AND Sup_Date = '{Sup_Date.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)}' AND Sag_Id = {Sag_Id} AND Pre_Id {(Pre_Id != null ? $"= {Pre_Id}" : "IS NULL")} AND Address_Pre_Id {(Address_Pre_Id != null ? $"= {Address_Pre_Id}" : "IS NULL")} ORDER BY Sup_Id Desc";
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, conn))
                    using (SqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
                            Sup_Id = (int)reader["Sup_Id"];
            }
        }

        /// <summary>
        /// Rewrites every listed column for the row whose Sup_Id matches. Sup_Description is not
        /// among them, so a changed description is not written by this method. When no row has that
        /// Sup_Id, nothing changes and no error is raised.
        /// </summary>
        public void Save()
        {
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                string sqlCmd = "UPDATE Supplier SET Sup_Name = '" + Global.EscapeSqlString(Sup_Name) + "',"
                    + " Sup_MetaTitle = '" + Global.EscapeSqlString(Sup_MetaTitle) + "', Sup_MetaKeyword = '" + Global.EscapeSqlString(Sup_MetaKeyword) + "',"
                    + $" Sup_MetaDescription = '{Global.EscapeSqlString(Sup_MetaDescription)}', Sup_Active = {(Sup_Active ? 1 : 0)}, Sup_Sync = {(Sup_Sync ? 1 : 0)}, Sup_Date = '{Sup_Date.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)}', Sag_Id = {Sag_Id}, "
                    + $" Pre_Id = {(Pre_Id != null ? $"{Pre_Id}" : "NULL")}, Address_Pre_Id = {(Address_Pre_Id != null ? $"{Address_Pre_Id}" : "NULL")} WHERE Sup_Id = {Sup_Id}";
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, conn))
                    command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns null when no row has this Sup_Id.
        /// </summary>
        public static Supplier ReadId(int Sup_Id)
        {
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                string sqlCmd = $"SELECT TOP 1 * FROM Supplier WHERE Sup_Id = {Sup_Id}";
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, conn))
                    using (SqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
                            return Construct(reader);
            }
            return null;
        }

        /// <summary>
        /// Sag_Id is not the key, so several rows may match. TOP 1 without ORDER BY returns
        /// whichever the server yields first, and the method returns null when none match.
        /// </summary>
        public static Supplier ReadSag_Id(int Sag_Id)
        {
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                string sqlCmd = $"SELECT TOP 1 * FROM Supplier WHERE Sag_Id = {Sag_Id}";
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, conn))
                    using (SqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
                            return Construct(reader);
            }
            return null;
        }

        /// <summary>
        /// Loads every supplier in no guaranteed order; an empty table gives an empty list.
        /// </summary>
        public static List<Supplier> List()
        {
            List<Supplier> tabReturn = new List<Supplier>();
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                string sqlCmd = "SELECT * FROM Supplier";
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, conn))
                    using (SqlDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                            tabReturn.Add(Construct(reader));
            }
            return tabReturn;
        }

        /// <summary>
        /// Returns only the ids whose sync flag equals the argument. For example, false selects
        /// rows stored with Sup_Sync = 0, and the result is empty when none match.
        /// </summary>
        public static List<int> ListIdSync(bool Sup_Sync)
        {
            List<int> tabReturn = new List<int>();
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                string sqlCmd = $"SELECT Sup_Id FROM Supplier WHERE Sup_Sync = {(Sup_Sync ? 1 : 0)}";
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, conn))
                    using (SqlDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                            tabReturn.Add((int)reader["Sup_Id"]);
            }
            return tabReturn;
        }

        /// <summary>
        /// Only Pre_Id and Address_Pre_Id are checked with IsDBNull and mapped to null. The other
        /// columns are cast straight from the reader, which must already be positioned on a row.
        /// </summary>
        public static Supplier Construct(SqlDataReader reader)
        {
            return new Supplier()
            {
                Pre_Id = !reader.IsDBNull(reader.GetOrdinal("Pre_Id")) ? (int?)reader["Pre_Id"] : null,
                Address_Pre_Id = !reader.IsDBNull(reader.GetOrdinal("Address_Pre_Id")) ? (int?)reader["Address_Pre_Id"] : null,
                Sag_Id = (int)reader["Sag_Id"],
                Sup_Active = (bool)reader["Sup_Active"],
                Sup_Date = (DateTime)reader["Sup_Date"],
                Sup_Description = (string)reader["Sup_Description"],
                Sup_Id = (int)reader["Sup_Id"],
                Sup_MetaDescription = (string)reader["Sup_MetaDescription"],
                Sup_MetaKeyword = (string)reader["Sup_MetaKeyword"],
                Sup_MetaTitle = (string)reader["Sup_MetaTitle"],
                Sup_Name = (string)reader["Sup_Name"],
                Sup_Sync = (bool)reader["Sup_Sync"]
            };
        }
    }
}
