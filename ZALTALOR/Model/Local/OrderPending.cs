/*
 * Maps the OrderPending table, which records an origin piece and origin type against a Pre_Id.
 * Add, Update, Delete and ReadPending all pick rows by Pre_Id written into the SQL text, while the
 * origin values are sent as parameters. A null value is stored and read back differently on each
 * path, as the notes below show.
 */
using LinqToDB.Mapping;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Local
{
    [Table(Name = "OrderPending")]
    public class OrderPending
    {
        /// <summary>
        /// Not declared a primary key, so several rows may share a Pre_Id; Update and Delete then
        /// act on all of them.
        /// </summary>
        [Column(Name = "Pre_Id", DbType = "int", CanBeNull = false)]
        public int Pre_Id { get; set; }
        [Column(Name = "PieceOrigin", DbType = "varchar(13)", CanBeNull = true)]
        public string PieceOrigin { get; set; }
        [Column(Name = "TypeOrigin", DbType = "int", CanBeNull = true)]
        public int? TypeOrigin { get; set; }

        public void Add()
        {
            using (var sqlConnection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConnection.Open();
                using (var sqlCommand = Global.CreateCommandWithTimeout($"INSERT INTO [OrderPending] (Pre_Id, PieceOrigin, TypeOrigin) " +
                                                                    $"VALUES ({this.Pre_Id}, @PieceOrigin, @TypeOrigin)", sqlConnection))
                {
                    // A null PieceOrigin is written as the text NULL rather than a database null,
                    // while a missing TypeOrigin is written as a real database null.
                    sqlCommand.Parameters.AddWithValue("@PieceOrigin", this.PieceOrigin != null ? this.PieceOrigin : "NULL");
                    sqlCommand.Parameters.AddWithValue("@TypeOrigin", this.TypeOrigin.HasValue ? this.TypeOrigin.Value : DBNull.Value);
                    // Insert the data
                    sqlCommand.ExecuteNonQuery();
                }
            }
        }

        public void Update() // nouvelle fonction pour pouvoir modifier l'origine des paniers concernés par une annulation car il arrive souvent que les paniers n'ont pas la même version que la commande sur laquelle ils portent
        {
            using (var sqlConnection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConnection.Open();
                using (var sqlCommand = Global.CreateCommandWithTimeout($"UPDATE [OrderPending] " +
                                                                    $"SET [PieceOrigin] = @PieceOrigin, [TypeOrigin] = @TypeOrigin " +
                                                                    $"WHERE Pre_Id = {this.Pre_Id}", sqlConnection))
                {
                    // A null PieceOrigin is written here as an empty string, so the same null is
                    // stored differently by Add and by Update.
                    sqlCommand.Parameters.AddWithValue("@PieceOrigin", this.PieceOrigin ?? "");
                    sqlCommand.Parameters.AddWithValue("@TypeOrigin", this.TypeOrigin.HasValue ? this.TypeOrigin.Value : DBNull.Value);
                    // actualise les données concernées
                    sqlCommand.ExecuteNonQuery();
                }
            }
        }

        public void Delete()
        {
            // Delete the data
            using (var sqlConnection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConnection.Open();
                using (var sqlCommand = Global.CreateCommandWithTimeout($"DELETE FROM [OrderPending] WHERE Pre_Id = {Pre_Id}", sqlConnection))
                {
                    sqlCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Pour récupérer l'id du pannier en cours avant la modif de version
        /// </summary>
        public static OrderPending ReadPending(int Id)
        {
            using (var sqlConnection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConnection.Open();
                // There is no ORDER BY, so when several rows share the id the first row the server
                // returns is used; null is returned when there is none.
                using (var sqlCommand = Global.CreateCommandWithTimeout($"SELECT * FROM [OrderPending] WHERE Pre_Id = {Id}", sqlConnection))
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

        public static OrderPending Construct(SqlDataReader reader)
        {
            return new OrderPending
            {
                Pre_Id = (int)reader["Pre_Id"],
                PieceOrigin = (reader.IsDBNull(reader.GetOrdinal("PieceOrigin")) ? "" : (string)reader["PieceOrigin"]),
                TypeOrigin = (reader.IsDBNull(reader.GetOrdinal("TypeOrigin")) ? 1 : (int?)reader["TypeOrigin"])
            };
        }
    }
}
