/*
 * Maps one row of the OrderMail table: a mail template with header, content, active flag, sender,
 * sender password and CC list for an OrdMai_Type. Rows are read and written with SqlClient
 * commands on the ZALTALOR connection string, and Construct turns a reader row into an instance.
 * Values are placed in the SQL text after passing through Global.EscapeSqlString. Add inserts a
 * row and then looks it up again to learn its identity, while Save and ReadType find rows by
 * OrdMai_Type rather than by id.
 */
using LinqToDB.Mapping;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Local
{
    [Table(Name = "OrderMail")]
    public class OrderMail
    {
        /// <summary>
        /// Set by the database. An instance only receives it from Construct or when Add finds the
        /// new row again.
        /// </summary>
        [Column(Name = "OrdMai_Id", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        public int OrdMai_Id { get; set; }
        /// <summary>
        /// Serves as the lookup key for both Save and ReadType.
        /// </summary>
        [Column(Name = "OrdMai_Type", DbType = "int", CanBeNull = false)]
        public int OrdMai_Type { get; set; }
        [Column(Name = "OrdMai_Header", DbType = "varchar(255)", CanBeNull = false)]
        public string OrdMai_Header { get; set; }
        [Column(Name = "OrdMai_Content", DbType = "text", CanBeNull = false)]
        public string OrdMai_Content { get; set; }
        [Column(Name = "OrdMai_Active", DbType = "bit", CanBeNull = false)]
        public bool OrdMai_Active { get; set; }
        /*Pour l'envoie des mail qui vont dynamiquement changer l'expediteur, les cc, et le mot de la de passe*/
        [Column(Name = "OrdMai_Expediteur", DbType = "varchar(255)", CanBeNull = true)]
        public string OrdMai_Expediteur { get; set; }
        /// <summary>
        /// As with the other nullable columns here, a database null reads back as an empty string
        /// through Construct.
        /// </summary>
        [Column(Name = "OrdMai_ExpPwd", DbType = "varchar(255)", CanBeNull = true)]
        public string OrdMai_ExpPwd { get; set; }
        [Column(Name = "OrdMai_CC", DbType = "varchar(2000)", CanBeNull = true)]
        public string OrdMai_CC{ get; set; }

        public void Add()
        {
            using (var sqlConnection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConnection.Open();

                // Insert the data
                using (var sqlCommand = Global.CreateCommandWithTimeout($"INSERT INTO OrderMail(OrdMai_Type, " +
                                                                    $"OrdMai_Header, OrdMai_Content, OrdMai_Active, OrdMai_Expediteur, OrdMai_ExpPwd, OrdMai_CC) " +
                                                                    $"VALUES({OrdMai_Type}, '{Global.EscapeSqlString(OrdMai_Header)}', '{Global.EscapeSqlString(OrdMai_Content)}', " +
                                                                    $"{(OrdMai_Active ? 1 : 0)}, '{Global.EscapeSqlString(OrdMai_Expediteur)}', '{Global.EscapeSqlString(OrdMai_ExpPwd)}', '{Global.EscapeSqlString(OrdMai_CC)}')", sqlConnection))
                {
                    sqlCommand.ExecuteNonQuery();
                }

                // Get the Code
                using (var sqlCommand = Global.CreateCommandWithTimeout($"SELECT TOP 1 OrdMai_Id FROM OrderMail WHERE OrdMai_Type = {OrdMai_Type}"
                                                                    + $" AND OrdMai_Header = '{Global.EscapeSqlString(OrdMai_Header)}'"
                                                                    + $" AND CAST(OrdMai_Content AS varchar(max)) = '{Global.EscapeSqlString(OrdMai_Content)}'"
                                                                    + $" AND OrdMai_Active = {(OrdMai_Active ? 1 : 0)} AND OrdMai_Expediteur = '{Global.EscapeSqlString(OrdMai_Expediteur)}' AND OrdMai_ExpPwd = '{Global.EscapeSqlString(OrdMai_ExpPwd)}' AND OrdMai_CC = '{Global.EscapeSqlString(OrdMai_CC)}'"
                                                                    + $" ORDER BY OrdMai_Id Desc", sqlConnection))
                {
                    using (var reader = sqlCommand.ExecuteReader())
                    {
                        // If no row matches, OrdMai_Id keeps whatever value it had before Add.
                        if (reader.Read())
                        {
                            OrdMai_Id = (int)reader["OrdMai_Id"];
                        }
                    }
                }
            }
        }

        public void Save()
        {
            using (var sqlConnection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConnection.Open();

                // Update the data
                using (var sqlCommand = Global.CreateCommandWithTimeout($"UPDATE OrderMail SET OrdMai_Header = '{Global.EscapeSqlString(OrdMai_Header)}', " +
                                                                    $"OrdMai_Content = '{Global.EscapeSqlString(OrdMai_Content)}', " +
                                                                    $"OrdMai_Active = {(OrdMai_Active ? 1 : 0)}, OrdMai_Expediteur = '{Global.EscapeSqlString(OrdMai_Expediteur)}', OrdMai_ExpPwd = '{Global.EscapeSqlString(OrdMai_ExpPwd)}', OrdMai_CC = '{Global.EscapeSqlString(OrdMai_CC)}' " +
                                                                    $" WHERE OrdMai_Type = {OrdMai_Type}", sqlConnection))
                {
                    sqlCommand.ExecuteNonQuery();
                }
            }
        }

        public static OrderMail ReadType(int OrdMai_Type)
        {
            using (var sqlConnection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConnection.Open();
                // TOP 1 has no ORDER BY, so when several rows share the type the query does not
                // fix which one is returned; null is returned when there is none.
                using (var sqlCommand = Global.CreateCommandWithTimeout($"SELECT TOP 1 * FROM OrderMail WHERE OrdMai_Type = {OrdMai_Type}", sqlConnection))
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


        public static OrderMail Construct(SqlDataReader reader)
        {
            // Database nulls become defaults: false for the flag, 0 for the numbers and empty
            // strings for the texts, so a row read here has no null members.
            return new OrderMail
            {
                OrdMai_Active = ((!reader.IsDBNull(reader.GetOrdinal("OrdMai_Active")) && ((bool)reader["OrdMai_Active"]))),
                OrdMai_Content = (reader.IsDBNull(reader.GetOrdinal("OrdMai_Content")) ? "" : (string)reader["OrdMai_Content"]),
                OrdMai_Header = (reader.IsDBNull(reader.GetOrdinal("OrdMai_Header")) ? "" : (string)reader["OrdMai_Header"]),
                OrdMai_Id = (reader.IsDBNull(reader.GetOrdinal("OrdMai_Id")) ? 0 : ((int)reader["OrdMai_Id"])),
                OrdMai_Type = (reader.IsDBNull(reader.GetOrdinal("OrdMai_Type")) ? 0 : ((int)reader["OrdMai_Type"])),
                OrdMai_Expediteur = (reader.IsDBNull(reader.GetOrdinal("OrdMai_Expediteur")) ? "" : (string)reader["OrdMai_Expediteur"]),
                OrdMai_ExpPwd = (reader.IsDBNull(reader.GetOrdinal("OrdMai_ExpPwd")) ? "" : (string)reader["OrdMai_ExpPwd"]),
                OrdMai_CC = (reader.IsDBNull(reader.GetOrdinal("OrdMai_CC")) ? "" : (string)reader["OrdMai_CC"])
            };
        }
    }
}
