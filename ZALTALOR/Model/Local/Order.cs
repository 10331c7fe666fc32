/*
 * Maps the [Order] table. Each row pairs a Pre_Id with a Sag_Id and may record a PieceOrigin text
 * with a TypeOrigin code. The class adds, updates, deletes and looks up those pairs. The table
 * name is bracketed in every statement because ORDER is a reserved word in T-SQL. Each method
 * opens its own connection and runs one command. Lookups return the first match through Construct,
 * or null. The Exist methods only test whether a row exists. The List methods return Pre_Id sets
 * or a Pre_Id-to-origin map for bulk checks without loading full rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALTALOR.Properties;
using System.Data.SqlClient;
using ZALTALOR.Core;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Local
{
    [Table(Name = "Order")]
    public class Order
    {

        #region Propriétés
        /// <summary>
        /// Pre_Id and Sag_Id together form the mapped primary key. Delete matches on both, while
        /// Save matches on Sag_Id alone.
        /// </summary>
        [Column(Name = "Pre_Id", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        public int Pre_Id { get; set; }
        [Column(Name = "Sag_Id", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        public int Sag_Id { get; set; }
        [Column(Name = "PieceOrigin", DbType = "varchar(13)", CanBeNull = true)]
        public string Piece_Origin { get; set; }
        /// <summary>
        /// Construct never leaves this null: a NULL in the column is loaded as 1.
        /// </summary>
        [Column(Name = "TypeOrigin", DbType = "int", CanBeNull = true)]
        public int? TypeOrigin { get; set; }
        #endregion

        #region CRUD

        /// <summary>
        /// Add <Order> associated to current values
        /// </summary>
        public void Add()
        {
            using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                // Inserts the current values. A null Piece_Origin is stored as empty text rather
                // than NULL, so the row is later returned by ListPrestaShopPieceOrigin and left
                // out of ListPrestaShopPieceOrigins.
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(String.Format("INSERT INTO [Order] (Pre_Id, Sag_Id, PieceOrigin, TypeOrigin) VALUES ({0}, {1},@PieceOrigin, {2})", Pre_Id, Sag_Id, TypeOrigin), connection, 60))
                {
                    command.Parameters.AddWithValue("@PieceOrigin", Piece_Origin ?? "");
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Save <Order> associated to current values
        /// </summary>
        public void Save()
        {
            using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // Changes Pre_Id on every row holding this Sag_Id and leaves PieceOrigin and
                // TypeOrigin as stored. For example, an object with Sag_Id 7 and Pre_Id 12 sets
                // Pre_Id to 12 on all rows whose Sag_Id is 7.
                using (SqlCommand command = Global.CreateCommandWithTimeout(String.Format("UPDATE [Order] SET Pre_Id = {0} WHERE Sag_Id = {1}", Pre_Id, Sag_Id), connection, 60))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Delete <Order> by Prestashop Id and Sage Id
        /// </summary>
        public void Delete()
        {
            using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // Removes only the row matching both ids. A pair with no row deletes nothing and
                // raises no error.
                using (SqlCommand command = Global.CreateCommandWithTimeout(String.Format("DELETE FROM [Order] WHERE Pre_Id = {0} AND Sag_Id = {1}", Pre_Id, Sag_Id), connection, 60))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Read <Order> by Prestashop Id
        /// </summary>
        /// <returns></returns>
        public static Order ReadPrestashop(int Pre_Id)
        {
            using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // Returns the first row with this Pre_Id, or null. When several rows share it, the
                // server decides which one comes back.
                using (SqlCommand command = Global.CreateCommandWithTimeout(String.Format("SELECT TOP 1 * FROM [Order] WHERE Pre_Id = {0}", Pre_Id), connection, 60))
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
        /// Read <Order> by Sage id
        /// </summary>
        /// <returns></returns>
        public static Order ReadSage(int Sag_Id)
        {
            using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // Same lookup keyed on Sag_Id. Save can leave several rows with one Sag_Id, and
                // then the server picks which one is returned.
                using (SqlCommand command = Global.CreateCommandWithTimeout(String.Format("SELECT TOP 1 * FROM [Order] WHERE Sag_Id = {0}", Sag_Id), connection, 60))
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
        /// Read <Order> by Piece_Origin id
        /// </summary>
        /// <returns></returns>
        public static Order ReadOrigin(string DoPiece, int type)
        {
            using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // PieceOrigin is matched exactly through a parameter, and TypeOrigin as a
                // formatted integer. A null DoPiece searches for empty text. Rows stored with NULL
                // TypeOrigin never match here, because a comparison with NULL is never true, even
                // though Construct would load them as 1.
                using (SqlCommand command = Global.CreateCommandWithTimeout(String.Format("SELECT TOP 1 * FROM [Order] WHERE PieceOrigin = @PieceOrigin AND TypeOrigin = {0}", type), connection, 60))
                {
                    command.Parameters.AddWithValue("@PieceOrigin", DoPiece ?? "");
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
        /// Check if <Order> with Piece_Origin exists
        /// </summary>
        /// <returns></returns>
        public static bool ExistOrigin(string DoPiece, int type)
        {
            using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // Runs the same query as ReadOrigin but only reports whether any row came back,
                // without building an Order.
                using (SqlCommand command = Global.CreateCommandWithTimeout(String.Format("SELECT TOP 1 * FROM [Order] WHERE PieceOrigin = @PieceOrigin AND TypeOrigin = {0}", type), connection, 60))
                {
                    command.Parameters.AddWithValue("@PieceOrigin", DoPiece ?? "");
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Check if <Order> with Prestashop Id exists
        /// </summary>
        /// <returns></returns>
        public static bool ExistPrestashop(int Pre_Id)
        {
            using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // Pre_Id is quoted, and the server converts the text back to int for the
                // comparison, so this matches the same rows as ReadPrestashop.
                using (SqlCommand command = Global.CreateCommandWithTimeout(String.Format("SELECT TOP 1 * FROM [Order] WHERE Pre_Id = '{0}'", Pre_Id), connection, 60))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                            return true;
                    }
                }
            }
            return false;
        }

        public static HashSet<int> ListPrestaShop()
        {
            HashSet<int> _carechIds = new HashSet<int>();
            using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // Reads only the Pre_Id column. The HashSet collapses duplicates, so two rows with
                // Pre_Id 5 yield a single 5.
                using (SqlCommand command = Global.CreateCommandWithTimeout("SELECT Pre_Id FROM [Order]", connection, 60))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            _carechIds.Add((int)reader["Pre_Id"]);
                        }
                    }
                }
            }
            return _carechIds;
        }


        public static Dictionary<int, string> ListPrestaShopPieceOrigins()
        {
            Dictionary<int, string> _carechIds = new Dictionary<int, string>();
            using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // Rows with NULL or empty PieceOrigin are left out. SQL Server ignores trailing
                // spaces when comparing text, so values made only of spaces are left out as well.
                using (SqlCommand command = Global.CreateCommandWithTimeout("SELECT Pre_Id, PieceOrigin FROM [Order] WHERE PieceOrigin IS NOT NULL AND PieceOrigin <> ''", connection, 60))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The indexer assignment lets a later row overwrite an earlier one
                            // with the same Pre_Id instead of throwing as Add would. Rows (5, 'A')
                            // then (5, 'B') leave 5 mapped to "B". Trim removes padding, so "AB12
                            // " becomes "AB12".
                            _carechIds[(int)reader["Pre_Id"]] = ((string)reader["PieceOrigin"]).Trim();
                        }
                    }
                }
            }
            return _carechIds;
        }

        public static HashSet<int> ListPrestaShopPieceOrigin()
        {
            HashSet<int> _carechIds = new HashSet<int>();
            using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // Selects rows whose PieceOrigin is empty text, such as those written by Add with
                // a null Piece_Origin. Trailing spaces are ignored in the comparison, so values
                // made only of spaces are included too.
                using (SqlCommand command = Global.CreateCommandWithTimeout("SELECT Pre_Id FROM [Order] WHERE PieceOrigin IS NOT NULL AND PieceOrigin = ''", connection, 60))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            _carechIds.Add((int)reader["Pre_Id"]);
                        }
                    }
                }
            }
            return _carechIds;
        }


        /// <summary>
        /// Construct Order object from database reader
        /// </summary>
        /// <param name="reader">an opened reader</param>
        /// <returns>The Instance</returns>
        public static Order Construct(SqlDataReader reader)
        {
            // The reader must be on a row, and Pre_Id and Sag_Id must be non-NULL. A NULL
            // PieceOrigin is loaded as "" and a NULL TypeOrigin as 1, so a loaded Order never
            // holds null in either property.
            return new Order
            {
                Pre_Id = (int)reader["Pre_Id"],
                Sag_Id = (int)reader["Sag_Id"],
                Piece_Origin = reader.IsDBNull(reader.GetOrdinal("PieceOrigin")) ? "" : (string)reader["PieceOrigin"],
                TypeOrigin = reader.IsDBNull(reader.GetOrdinal("TypeOrigin")) ? 1 : (int)reader["TypeOrigin"],
            };
        }
        #endregion
    }
}
