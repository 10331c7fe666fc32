/*
 * Maps rows of the Attribute table, each a pair of Sag_Id and Pre_Id, and runs ADO.NET commands
 * against it: insert, delete by pair, read one row by Sag_Id, and collect every Pre_Id. Each
 * method opens its own connection from the settings connection string and gets its command from
 * Core.Global.CreateCommandWithTimeout with 60 passed in. Construct turns the reader's current row
 * into an instance, and ReadSag_Id builds its result with it.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Local
{
    [LinqToDB.Mapping.Table(Name = "Attribute")]
    public class Attribute
    {
        /// <summary>
        /// Sag_Id is mapped as the only primary key column, while Pre_Id is a plain non-nullable
        /// column.
        /// </summary>
        [LinqToDB.Mapping.Column(Name = "Sag_Id", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        public int Sag_Id { get; set; }
        [LinqToDB.Mapping.Column(Name = "Pre_Id", DbType = "int", CanBeNull = false)]
        public int Pre_Id { get; set; }

        public void Add()
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Core.Global.CreateCommandWithTimeout(
                    "INSERT INTO Attribute(Sag_Id, Pre_Id) VALUES(@Sag_Id, @Pre_Id)", connection, 60
                ))
                {
                    // Both values go in as typed Int parameters rather than being joined into the
                    // SQL text.
                    command.Parameters.Add("@Sag_Id", SqlDbType.Int).Value = Sag_Id;
                    command.Parameters.Add("@Pre_Id", SqlDbType.Int).Value = Pre_Id;
                    command.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Matches on both properties, so it removes only rows with this exact pair; when none
        /// match, the affected count is ignored and no error is raised.
        /// </summary>
        public void Delete()
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Core.Global.CreateCommandWithTimeout(
                    "DELETE FROM Attribute WHERE Sag_Id = @Sag_Id AND Pre_Id = @Pre_Id", connection, 60
                ))
                {
                    command.Parameters.Add("@Sag_Id", SqlDbType.Int).Value = Sag_Id;
                    command.Parameters.Add("@Pre_Id", SqlDbType.Int).Value = Pre_Id;
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns the first row the server yields for this Sag_Id, or null when no row matches.
        /// </summary>
        public static Attribute ReadSag_Id(int Sag_Id)
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Core.Global.CreateCommandWithTimeout(
                    "SELECT TOP 1 * FROM Attribute WHERE Sag_Id = @Sag_Id", connection, 60
                ))
                {
                    command.Parameters.Add("@Sag_Id", SqlDbType.Int).Value = Sag_Id;
                    using (SqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
                            return Construct(reader);
                }
            }
            return null;
        }
        public static HashSet<int> ListPre_Id()
        {
            // A HashSet drops repeated values: rows (1,5), (2,5) and (3,7) give {5,7}, and an
            // empty table gives an empty set.
            HashSet<int> attributes = new HashSet<int>();
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Core.Global.CreateCommandWithTimeout("SELECT Pre_Id FROM Attribute", connection, 60))
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        attributes.Add((int)reader["Pre_Id"]);
            }

            return attributes;
        }

        /// <summary>
        /// The caller must already have called Read with a true result, so the reader sits on a
        /// row.
        /// </summary>
        public static Attribute Construct(SqlDataReader reader)
        {
            return new Attribute()
            {
                Sag_Id = (int)reader["Sag_Id"],
                Pre_Id = (int)reader["Pre_Id"]
            };
        }
    }
}
