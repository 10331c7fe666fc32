/*
 * Maps the OrderMailRequest table, where each row pairs a tag name with a stored request text and
 * a Mail_IdOrderReplace value. Rows are inserted, deleted, read by id and listed with SqlClient.
 * Text values are sent as command parameters, and null members are sent as empty strings. Read and
 * List both build their instances through Construct.
 */
using LinqToDB.Mapping;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Local
{
    [Table(Name = "OrderMailRequest")]
    public class OrderMailRequest
    {
        /// <summary>
        /// Assigned by the database; Add copies it back onto the instance.
        /// </summary>
        [Column(Name = "Mail_MailRequestId", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        public int Mail_MailRequestId { get; set; }
        [Column(Name = "Mail_TagName", DbType = "varchar(50)", CanBeNull = true)]
        public string Mail_TagName { get; set; }
        [Column(Name = "Mail_MySQLRequest", DbType = "text", CanBeNull = true)]
        public string Mail_MySQLRequest { get; set; }
        [Column(Name = "Mail_IdOrderReplace", DbType = "varchar(50)", CanBeNull = true)]
        public string Mail_IdOrderReplace { get; set; }

        public void Add()
        {
            using (var sqlConnection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConnection.Open();

                // Insert the data
                using (var sqlCommand = Global.CreateCommandWithTimeout("INSERT INTO OrderMailRequest(Mail_TagName, Mail_MySQLRequest, Mail_IdOrderReplace) " +
                    "VALUES(@TagName, @MySQLRequest, @IdOrderReplace)", sqlConnection))
                {
                    // Null members are written as empty strings, so rows created here never hold
                    // database nulls in these columns.
                    sqlCommand.Parameters.AddWithValue("@TagName", this.Mail_TagName ?? "");
                    sqlCommand.Parameters.AddWithValue("@MySQLRequest", this.Mail_MySQLRequest ?? "");
                    sqlCommand.Parameters.AddWithValue("@IdOrderReplace", this.Mail_IdOrderReplace ?? "");
                    sqlCommand.ExecuteNonQuery();
                }

                // Get the Code
                using (var sqlCommand = Global.CreateCommandWithTimeout("SELECT TOP 1 Mail_MailRequestId FROM OrderMailRequest WHERE Mail_TagName = @TagName" +
                    " AND CAST(Mail_MySQLRequest AS varchar(max)) = @MySQLRequest" +
                    " AND Mail_IdOrderReplace = @IdOrderReplace" +
                    " ORDER BY Mail_MailRequestId Desc", sqlConnection))
                {
                    sqlCommand.Parameters.AddWithValue("@TagName", this.Mail_TagName ?? "");
                    sqlCommand.Parameters.AddWithValue("@MySQLRequest", this.Mail_MySQLRequest ?? "");
                    sqlCommand.Parameters.AddWithValue("@IdOrderReplace", this.Mail_IdOrderReplace ?? "");
                    using (var reader = sqlCommand.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            this.Mail_MailRequestId = (int)reader["Mail_MailRequestId"];
                        }
                    }
                }
            }
        }

        public void Delete()
        {
            using (var sqlConnection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConnection.Open();

                // Removes every row that has this Mail_IdOrderReplace value, not only the row with
                // this instance's id.
                using (var sqlCommand = Global.CreateCommandWithTimeout("DELETE FROM OrderMailRequest WHERE Mail_IdOrderReplace = @IdOrderReplace", sqlConnection))
                {
                    sqlCommand.Parameters.AddWithValue("@IdOrderReplace", this.Mail_IdOrderReplace ?? "");
                    sqlCommand.ExecuteNonQuery();
                }
            }
        }

        public static OrderMailRequest Read(int Mail_MailRequestId)
        {
            using (var sqlConnection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConnection.Open();
                // Returns null when no row has the given id.
                using (var sqlCommand = Global.CreateCommandWithTimeout($"SELECT TOP 1 * FROM OrderMailRequest WHERE Mail_MailRequestId = {Mail_MailRequestId}", sqlConnection))
                {
                    using (var reader = sqlCommand.ExecuteReader())
                    {
                        if (reader.Read())
                            return Construct(reader);
                    }
                }
            }

            return null;
        }

        public static List<OrderMailRequest> List()
        {
            // An empty table yields an empty list, not null.
            var ret = new List<OrderMailRequest>();
            using (var sqlConnection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConnection.Open();
                using (var sqlCommand = Global.CreateCommandWithTimeout("SELECT * FROM OrderMailRequest", sqlConnection))
                {
                    using (var reader = sqlCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            ret.Add(Construct(reader));
                        }
                    }
                }
            }

            return ret;
        }

        public static OrderMailRequest Construct(SqlDataReader reader)
        {
            // Each column is cast directly, so a database null in any of them throws
            // InvalidCastException. Rows written by Add avoid this because they store empty
            // strings.
            return new OrderMailRequest
            {
                Mail_IdOrderReplace = (string)reader["Mail_IdOrderReplace"],
                Mail_MailRequestId = (int)reader["Mail_MailRequestId"],
                Mail_MySQLRequest = (string)reader["Mail_MySQLRequest"],
                Mail_TagName = (string)reader["Mail_TagName"]
            };
        }
    }
}
