/*
 * Stores and reads rows of the local OrderMacketplace table, each holding a column name, a
 * replacement text, a MySQL request string and an optional Ord_TransfertLigne byte. Each method
 * opens and disposes its own connection from Settings.Default.ZALTALORConnectionString. Add
 * inserts a row and then reads back the generated key, so a later Delete finds that row. Read and
 * List rebuild objects through Construct.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using LinqToDB;
using LinqToDB.Mapping;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using ZALTALOR.Model.Sage;
using ZALTALOR.Model.Prestashop;

namespace ZALTALOR.Model.Local
{
    [Table(Name = "OrderMacketplace")]
    public class OrderMacketplace
    {
        /// <summary>
        /// Identity key set by the database; Add fills it after the insert.
        /// </summary>
        [LinqToDB.Mapping.ColumnAttribute(Name = "Ord_MacketplaceId", DbType = "int", IsPrimaryKey = true, IsIdentity = true , CanBeNull = false)]
        public int Ord_MacketplaceId { get; set; }

        [LinqToDB.Mapping.ColumnAttribute(Name = "Ord_ColoumName", DbType = "varchar(50)", CanBeNull = true)]
        public string Ord_ColoumName { get; set; }

        [LinqToDB.Mapping.ColumnAttribute(Name = "Ord_ReplaceText", DbType = "varchar(50)", CanBeNull = true)]
        public string Ord_ReplaceText { get; set; }

        [LinqToDB.Mapping.ColumnAttribute(Name = "Ord_MySQLRequest", DbType = "text", CanBeNull = true)]
        public string Ord_MySQLRequest { get; set; }

        /// <summary>
        /// Nullable: Add and the lookup that follows it write and match NULL explicitly when this
        /// has no value.
        /// </summary>
        [LinqToDB.Mapping.ColumnAttribute(Name = "Ord_TransfertLigne", DbType = "tinyint", CanBeNull = true)]
        public byte? Ord_TransfertLigne { get; set; }
        #region Database Create / Requests

        /// <summary>
        /// The three strings go as parameters, with null replaced by an empty string.
        /// Ord_TransfertLigne is written into the SQL as a number or the NULL keyword: 4 gives
        /// VALUES(..., 4) and no value gives VALUES(..., NULL).
        /// </summary>
        public void Add()
        {
            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();

                using (var cmd = Global.CreateCommandWithTimeout("INSERT INTO OrderMacketplace(Ord_ColoumName, Ord_ReplaceText, Ord_MySQLRequest, Ord_TransfertLigne) VALUES(@ColoumName, @ReplaceText, @MySQLRequest, " + (this.Ord_TransfertLigne.HasValue ? $@"{ this.Ord_TransfertLigne }" : "NULL") + ")", conn))
                {
                    cmd.Parameters.AddWithValue("@ColoumName", this.Ord_ColoumName ?? "");
                    cmd.Parameters.AddWithValue("@ReplaceText", this.Ord_ReplaceText ?? "");
                    cmd.Parameters.AddWithValue("@MySQLRequest", this.Ord_MySQLRequest ?? "");
                    cmd.ExecuteNonQuery();
                }

                // Reads back the key of the newest row matching the inserted column name, request
                // and flag; Ord_ReplaceText takes no part in the match. The text column is cast to
                // varchar(max) because SQL Server cannot compare text values with =. A missing
                // flag uses IS NULL, since = NULL matches no row. Parameters are added again
                // because this is a separate command.
                using (var cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 Ord_MacketplaceId FROM OrderMacketplace WHERE Ord_ColoumName = @ColoumName" +
                    "  AND CAST(Ord_MySQLRequest AS varchar(max)) = @MySQLRequest AND Ord_TransfertLigne " + (this.Ord_TransfertLigne.HasValue ? $@"= { this.Ord_TransfertLigne }" : "IS NULL") + " ORDER BY Ord_MacketplaceId Desc", conn))
                {
                    cmd.Parameters.AddWithValue("@ColoumName", this.Ord_ColoumName ?? "");
                    cmd.Parameters.AddWithValue("@MySQLRequest", this.Ord_MySQLRequest ?? "");
                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                            Ord_MacketplaceId = (int)dr["Ord_MacketplaceId"];
                    }
                }
            }
        }

        public void Delete()
        {
            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();

                using (var cmd = Global.CreateCommandWithTimeout($@"DELETE FROM OrderMacketplace WHERE Ord_MacketplaceId = {this.Ord_MacketplaceId}", conn))
                    cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the row with the given key, or null when none exists.
        /// </summary>
        public static OrderMacketplace Read(int Ord_MacketplaceId)
        {
            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();

                using (var cmd = Global.CreateCommandWithTimeout($@"SELECT TOP 1 * FROM OrderMacketplace WHERE Ord_MacketplaceId = {Ord_MacketplaceId}", conn))
                {
                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                            return Construct(dr);
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// Returns all rows, or an empty list for an empty table.
        /// </summary>
        public static List<OrderMacketplace> List()
        {
            var Lines = new List<OrderMacketplace>();
            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();

                using (var cmd = Global.CreateCommandWithTimeout($@"SELECT * FROM OrderMacketplace", conn))
                {
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            Lines.Add(Construct(dr));
                        }
                    }
                }
            }
            return Lines;
        }

        /// <summary>
        /// The three string columns are cast without NULL checks; rows written by Add never hold
        /// NULL there, because Add stores empty strings instead. Only Ord_TransfertLigne is
        /// checked, and a NULL there maps to null.
        /// </summary>
        public static OrderMacketplace Construct(SqlDataReader reader)
        {
            OrderMacketplace line = new OrderMacketplace()
            {
                Ord_ColoumName = (string)reader["Ord_ColoumName"],
                Ord_MacketplaceId = (int)reader["Ord_MacketplaceId"],
                Ord_MySQLRequest = (string)reader["Ord_MySQLRequest"],
                Ord_ReplaceText = (string)reader["Ord_ReplaceText"],
                Ord_TransfertLigne = !reader.IsDBNull(reader.GetOrdinal("Ord_TransfertLigne")) ? (byte?)reader["Ord_TransfertLigne"] : null,
            };
            return line;

        }

        #endregion
    }
}
