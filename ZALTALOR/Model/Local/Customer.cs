/*
 * Keeps the links between shop customers and Sage accounts in the local Customer table and reads
 * them in several ways. The row key is the pair Pre_Id and Sag_Id, so Save can change only the
 * other columns, and a read by either id alone may meet several rows. Single-id reads go through
 * the private List helper with an optional @Value, and every row is built by Construct.
 * ReadPrestashopSage and Exist build their own commands because they need two parameters.
 */
using LinqToDB.Mapping;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Local
{
    /// <summary>
    /// Link between a shop customer (Pre_Id, on the shop at Pre_WS_URL) and a Sage account
    /// (Sag_Id = F_COMPTET cbMarq, Sag_Numero = CT_Num). One Sage account may be linked to several
    /// shop customers. The two Visualiser flags let the customer see his outstanding and invoices.
    /// </summary>
    [Table(Name = "Customer")]
    public class Customer
    {
        #region Colonnes
        /// <summary>
        /// Together with Sag_Id this forms the key that Save matches on; ReadPrestashop returns
        /// only one of possibly several rows for a Pre_Id.
        /// </summary>
        [Column(Name = "Pre_Id", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        public int Pre_Id { get; set; }

        [Column(Name = "Sag_Id", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        public int Sag_Id { get; set; }

        [Column(Name = "Sag_Numero", DbType = "varchar(17)", CanBeNull = true)]
        public string Sag_Numero { get; set; }

        [Column(Name = "Pre_WS_URL", DbType = "varchar(255)", CanBeNull = true)]
        public string Pre_WS_URL { get; set; }

        [Column(Name = "VisualiserEnCours", DbType = "bit", CanBeNull = false)]
        public bool VisualiserEnCours { get; set; }

        [Column(Name = "VisualiserFactures", DbType = "bit", CanBeNull = false)]
        public bool VisualiserFactures { get; set; }
        #endregion

        /// <summary>
        /// Rewrites the other columns of the row matching both ids.
        /// </summary>
        public void Save()
        {
            // Only the four non-key columns are written, and a pair matching no row updates
            // nothing. Changing Pre_Id or Sag_Id on the instance makes Save target a different
            // row.
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout("UPDATE Customer SET Sag_Numero = @Sag_Numero, Pre_WS_URL = @Pre_WS_URL, VisualiserEnCours = @VisualiserEnCours, VisualiserFactures = @VisualiserFactures"
                    + " WHERE Pre_Id = @Pre_Id AND Sag_Id = @Sag_Id", conn))
                {
                    // The nullable strings go through AddWithValue and are sent as DBNull when
                    // null.
                    command.Parameters.AddWithValue("@Sag_Numero", (object)Sag_Numero ?? System.DBNull.Value);
                    command.Parameters.AddWithValue("@Pre_WS_URL", (object)Pre_WS_URL ?? System.DBNull.Value);
                    command.Parameters.Add("@VisualiserEnCours", SqlDbType.Bit).Value = VisualiserEnCours;
                    command.Parameters.Add("@VisualiserFactures", SqlDbType.Bit).Value = VisualiserFactures;
                    command.Parameters.Add("@Pre_Id", SqlDbType.Int).Value = Pre_Id;
                    command.Parameters.Add("@Sag_Id", SqlDbType.Int).Value = Sag_Id;
                    command.ExecuteNonQuery();
                }
            }
        }

        #region Lectures
        public static List<Customer> List()
        {
            // Passing null means no @Value is added, which matches SQL text that has no parameter.
            return List("SELECT * FROM Customer", null);
        }

        /// <summary>
        /// Every link except those of the centralising account (its cbMarq).
        /// </summary>
        public static List<Customer> ListSansCentralisateur(int Sag_IdCentralisateur)
        {
            // Returns every row whose Sag_Id differs; an id that appears nowhere returns the whole
            // table.
            return List("SELECT * FROM Customer WHERE Sag_Id <> @Value", Sag_IdCentralisateur);
        }

        /// <summary>
        /// Every shop customer linked to this Sage account; empty list when none.
        /// </summary>
        public static List<Customer> ReadListSage(int Sag_Id)
        {
            return List("SELECT * FROM Customer WHERE Sag_Id = @Value", Sag_Id);
        }

        public static Customer ReadSage(int Sag_Id)
        {
            // Reuses the list helper with TOP 1 and takes the first element, or null when the list
            // is empty; for an account linked to several shop customers this is just one of them.
            List<Customer> customers = List("SELECT TOP 1 * FROM Customer WHERE Sag_Id = @Value", Sag_Id);
            return customers.Count > 0 ? customers[0] : null;
        }

        public static Customer ReadPrestashop(int Pre_Id)
        {
            List<Customer> customers = List("SELECT TOP 1 * FROM Customer WHERE Pre_Id = @Value", Pre_Id);
            return customers.Count > 0 ? customers[0] : null;
        }

        /// <summary>
        /// Reads by the full key, so at most one row matches; null when that link does not exist.
        /// </summary>
        public static Customer ReadPrestashopSage(int pre_Id, int sag_Id)
        {
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout("SELECT TOP 1 * FROM Customer WHERE Pre_Id = @Pre_Id AND Sag_Id = @Sag_Id", conn))
                {
                    command.Parameters.Add("@Pre_Id", SqlDbType.Int).Value = pre_Id;
                    command.Parameters.Add("@Sag_Id", SqlDbType.Int).Value = sag_Id;
                    using (SqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
                            return Construct(reader);
                }
            }
            return null;
        }

        /// <summary>
        /// True when the shop customer is linked for the shop at Pre_WS_URL.
        /// </summary>
        public static bool Exist(int Pre_Id, string Pre_WS_URL)
        {
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                // A null URL is sent as NULL, and Pre_WS_URL = NULL matches no row under SQL's
                // null comparison, so the result is then false.
                using (SqlCommand command = Global.CreateCommandWithTimeout("SELECT COUNT(*) FROM Customer WHERE Pre_Id = @Pre_Id AND Pre_WS_URL = @Pre_WS_URL", conn))
                {
                    command.Parameters.Add("@Pre_Id", SqlDbType.Int).Value = Pre_Id;
                    command.Parameters.AddWithValue("@Pre_WS_URL", (object)Pre_WS_URL ?? System.DBNull.Value);
                    // COUNT(*) comes back as int, so the unboxing cast holds; any count above 0
                    // gives true.
                    return (int)command.ExecuteScalar() > 0;
                }
            }
        }

        private static List<Customer> List(string sqlCmd, int? value)
        {
            List<Customer> tabReturn = new List<Customer>();
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, conn))
                {
                    if (value.HasValue)
                        command.Parameters.Add("@Value", SqlDbType.Int).Value = value.Value;
                    using (SqlDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                            tabReturn.Add(Construct(reader));
                }
            }
            return tabReturn;
        }

        /// <summary>
        /// The key and the two flags must be non-NULL in the row; the two strings are tested with
        /// IsDBNull and become null.
        /// </summary>
        public static Customer Construct(SqlDataReader reader)
        {
            return new Customer()
            {
                Pre_Id = (int)reader["Pre_Id"],
                Sag_Id = (int)reader["Sag_Id"],
                Sag_Numero = reader.IsDBNull(reader.GetOrdinal("Sag_Numero")) ? null : (string)reader["Sag_Numero"],
                Pre_WS_URL = reader.IsDBNull(reader.GetOrdinal("Pre_WS_URL")) ? null : (string)reader["Pre_WS_URL"],
                VisualiserEnCours = (bool)reader["VisualiserEnCours"],
                VisualiserFactures = (bool)reader["VisualiserFactures"]
            };
        }
        #endregion
    }
}
