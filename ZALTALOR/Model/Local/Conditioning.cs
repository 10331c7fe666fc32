/*
 * Maps the Conditioning table, where each row ties a Sag_Id to a Pre_Id and Sag_Id is the only
 * column declared as key. Add and Delete write single rows, ReadSag_Id fetches the row for one
 * Sag_Id, and ListSag_Id loads every Sag_Id in one query for repeated membership tests. Each
 * method opens its own connection from the configured connection string, and Construct turns a
 * full row into an object.
 */
using ZALTALOR.Core;
using System.Collections.Generic;
using LinqToDB.Mapping;
using System.Data.SqlClient;
namespace ZALTALOR.Model.Local
{
    [Table("Conditioning")]
    public class Conditioning
    
    {
        #region Colonnes
        /// <summary>
        /// Not part of the declared key, yet Delete also matches on it, so an object whose Pre_Id
        /// differs from the stored row deletes nothing.
        /// </summary>
        [Column("Pre_Id", DbType = "int", CanBeNull = false)]
        public int Pre_Id
        { get; set; }
        
        [Column("Sag_Id", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        public int Sag_Id
        { get; set; }
        
        #endregion

        
        /// <summary>
        /// Writes both properties as a new row without checking whether the Sag_Id is already
        /// present.
        /// </summary>
        public void Add()
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();

                using (var cmd = Global.CreateCommandWithTimeout("INSERT INTO Conditioning(Pre_Id, Sag_Id) VALUES(@Pre_Id, @Sag_Id)"
                    , connection))

                {
                    cmd.Parameters.AddWithValue("@Pre_Id", this.Pre_Id);
                    cmd.Parameters.AddWithValue("@Sag_Id", this.Sag_Id);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Affects zero rows when either id fails to match, without raising an error.
        /// </summary>
        public void Delete()
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();

                using (var cmd = Global.CreateCommandWithTimeout("DELETE FROM Conditioning WHERE Pre_Id = @Pre_Id AND Sag_Id = @Sag_Id"
                    , connection))

                {
                    cmd.Parameters.AddWithValue("@Pre_Id", this.Pre_Id);
                    cmd.Parameters.AddWithValue("@Sag_Id", this.Sag_Id);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// If several rows shared a Sag_Id, TOP 1 without ORDER BY would leave which one is
        /// returned unfixed; null is returned when none matches.
        /// </summary>
        public static Conditioning ReadSag_Id(int Sag_Id)
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();

                using (var cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 * FROM Conditioning WHERE Sag_Id = @Sag_Id", connection)) 
                {
                    cmd.Parameters.AddWithValue("@Sag_Id", Sag_Id);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            return Construct(reader);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Reads only the Sag_Id column into a HashSet, which drops duplicates and gives fast
        /// Contains checks. Callers can then test many ids after one query instead of calling
        /// ReadSag_Id for each. An empty table gives an empty set.
        /// </summary>
        public static HashSet<int> ListSag_Id()
        {
            HashSet<int> items = new HashSet<int>();
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                string query = "SELECT Sag_Id FROM Conditioning";
                using (var cmd = Global.CreateCommandWithTimeout(query, connection))
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        items.Add((int)reader["Sag_Id"]);
                    }
                }
            }
            return items;
        }
        
            /// <summary>
            /// Requires both Pre_Id and Sag_Id in the reader, which is why ListSag_Id, selecting
            /// Sag_Id alone, reads the column directly instead of calling this.
            /// </summary>
            public static Conditioning Construct(SqlDataReader reader)
            {
                return new Conditioning
                {
                    Pre_Id = (int)reader["Pre_Id"], Sag_Id = (int)reader["Sag_Id"]
                };
            }
    }
}
