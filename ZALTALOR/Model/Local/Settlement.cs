/*
 * Maps the Settlement table, which links a payment method to a journal, a label, a Sag_Id and
 * three optional columns. Add, Save and Delete write the current instance, while ReadId,
 * ReadPayment, ReadPaymentPartiel and List load rows through Construct, each call opening and
 * disposing its own connection. The four text columns travel as SQL parameters set by
 * AddTextParameters, whereas the integers and the two decimals are written straight into the SQL
 * text. On a new object Add must run before Save or Delete, because Add is what fills Set_Id from
 * the database.
 */
namespace ZALTALOR.Model.Local
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using LinqToDB.Mapping;
    using ZALTALOR.Core;

    [Table("Settlement")]
	public class Settlement
	{
		#region Properties
		/// <summary>
		/// Identity value generated by the database; Add reads it back after inserting, and Save
		/// and Delete use it as their only row filter.
		/// </summary>
		[Column("Set_Id", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
		public int Set_Id { get; set; }

        [Column("Set_PaymentMethod", DbType = "varchar(255)", CanBeNull = false)]
        public string Set_PaymentMethod { get; set; }
        [Column("Set_Journal", DbType = "varchar(50)", CanBeNull = false)]
        public string Set_Journal { get; set; }
        [Column("Set_Intitule", DbType = "varchar(50)", CanBeNull = false)]
        public string Set_Intitule { get; set; }

        [Column("Sag_Id", DbType = "int", CanBeNull = false)]
        public int Sag_Id { get; set; }

        [Column("Com_SageRefArticle", DbType = "varchar(50)", CanBeNull = true)]
        public string Com_SageRefArticle { get; set; }
        [Column("Com_PourcentTTC", DbType = "decimal(18, 2)", CanBeNull = true)]
        public decimal? Com_PourcentTTC { get; set; }
        [Column("Com_MontantFixe", DbType = "decimal(18, 2)", CanBeNull = true)]
        public decimal? Com_MontantFixe { get; set; }

		#endregion

		#region Méthodes
		/// <summary>
		/// Inserts a row and then reloads its Set_Id. Decimals are formatted with ToString, which
		/// follows the current culture, so a comma separator is swapped for a dot: 12,50 becomes
		/// 12.50 in the SQL, and a null decimal is written as the keyword NULL.
		/// </summary>
		public void Add()
        {
            using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();

                SqlCommand cmd = Global.CreateCommandWithTimeout("INSERT INTO Settlement(Set_PaymentMethod, Set_Journal, Set_Intitule, Sag_Id, Com_SageRefArticle, Com_PourcentTTC, Com_MontantFixe)" +
                                                                  $" VALUES(@PaymentMethod, @Journal, @Intitule, {this.Sag_Id}, @SageRefArticle, {(Com_PourcentTTC == null ? "NULL" : this.Com_PourcentTTC.ToString().Replace(",", "."))}," +
                                                                  $" {(Com_MontantFixe == null ? "NULL" : this.Com_MontantFixe.ToString().Replace(",", "."))})", conn);
                AddTextParameters(cmd);
                cmd.ExecuteNonQuery();

                // The new identity is found by matching every written column, using IS NULL for
                // null decimals because = NULL never matches, and sorting by Set_Id descending so
                // that among identical rows the newest comes first. If no row is read, Set_Id
                // keeps its previous value.
                cmd = Global.CreateCommandWithTimeout($"SELECT TOP 1 Set_Id FROM Settlement WHERE Set_PaymentMethod = @PaymentMethod" +
                                                       $" AND Set_Journal = @Journal AND Set_Intitule = @Intitule AND Sag_Id = {this.Sag_Id} AND Com_SageRefArticle = @SageRefArticle" +
                                                       $" AND Com_PourcentTTC {(Com_PourcentTTC == null ? "IS NULL" : "= " + this.Com_PourcentTTC.ToString().Replace(",","."))} AND Com_MontantFixe {(Com_MontantFixe == null ? "IS NULL" : "= " + this.Com_MontantFixe.ToString().Replace(",", "."))} ORDER BY Set_Id Desc", conn);
                // Parameters belong to a single SqlCommand, so the second command needs the four
                // text values added again before it runs.
                AddTextParameters(cmd);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                        Set_Id = (int)reader["Set_Id"];
                }
            }
        }

        /// <summary>
        /// Rewrites every column of the row with this instance's Set_Id, formatting decimals the
        /// same way as Add; a Set_Id that matches no row updates nothing and raises no error.
        /// </summary>
        public void Save()
        {
            using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                SqlCommand cmd = Global.CreateCommandWithTimeout($"UPDATE Settlement SET Set_PaymentMethod = @PaymentMethod, Set_Journal = @Journal, Set_Intitule = @Intitule," +
                                                                 $" Sag_Id = {this.Sag_Id}, Com_SageRefArticle = @SageRefArticle, Com_PourcentTTC = {(Com_PourcentTTC == null ? "NULL" : this.Com_PourcentTTC.ToString().Replace(",", "."))}," +
                                                                 $" Com_MontantFixe = {(Com_MontantFixe == null ? "NULL" : this.Com_MontantFixe.ToString().Replace(",", "."))} WHERE Set_Id = {this.Set_Id}", conn);
                AddTextParameters(cmd);
                cmd.ExecuteNonQuery();
            }
        }

        public void Delete()
        {
            using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                SqlCommand cmd = Global.CreateCommandWithTimeout($"DELETE FROM Settlement WHERE Set_Id = {this.Set_Id}", conn);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Null strings are sent as empty strings, so the row stores '' rather than NULL, even in
        /// the nullable Com_SageRefArticle column; Construct then reads '' back instead of null,
        /// which also keeps the equality test in Add's lookup working.
        /// </summary>
        private void AddTextParameters(SqlCommand cmd)
        {
            cmd.Parameters.AddWithValue("@PaymentMethod", this.Set_PaymentMethod ?? string.Empty);
            cmd.Parameters.AddWithValue("@Journal", this.Set_Journal ?? string.Empty);
            cmd.Parameters.AddWithValue("@Intitule", this.Set_Intitule ?? string.Empty);
            cmd.Parameters.AddWithValue("@SageRefArticle", this.Com_SageRefArticle ?? string.Empty);
        }
		#endregion
		#region Méthodes Statiques
		public static Settlement ReadId(int Set_Id)
        {
            using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                SqlCommand cmd = Global.CreateCommandWithTimeout($"SELECT TOP 1 * FROM Settlement WHERE Set_Id = {Set_Id}", conn);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        return Settlement.Construct(reader);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Exact match on the payment method; a null argument searches for the empty string. With
        /// several matching rows, TOP 1 without ORDER BY leaves the choice of row to the server.
        /// </summary>
        public static Settlement ReadPayment(string Set_PaymentMethod)
        {
            using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 * FROM Settlement WHERE Set_PaymentMethod = @PaymentMethod", conn);
                cmd.Parameters.AddWithValue("@PaymentMethod", Set_PaymentMethod ?? string.Empty);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        return Settlement.Construct(reader);
                    }
                }
                return null;
            }
        }

        public static Settlement ReadPaymentPartiel(string Set_PaymentMethod)
        {
            using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                // Prefix search: a % is appended, so "CB" matches both "CB" and "CB VISA". A null
                // argument becomes "%" and matches any row, and any % or _ already in the argument
                // also acts as a wildcard.
                SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 * FROM Settlement WHERE Set_PaymentMethod LIKE @PaymentMethod", conn);
                cmd.Parameters.AddWithValue("@PaymentMethod", Set_PaymentMethod + "%");
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        return Settlement.Construct(reader);
                    }
                }
                return null;
            }
        }

        public static List<Settlement> List()
        {
            List<Settlement> settlementList = new List<Settlement>();

            using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT * FROM Settlement", conn);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        settlementList.Add(Settlement.Construct(reader));
                    }
                }
            }

            return settlementList;
        }
        /// <summary>
        /// Only the three nullable columns are checked with IsDBNull; the others are cast directly,
        /// so a DBNull in any of them would throw InvalidCastException.
        /// </summary>
        public static Settlement Construct(SqlDataReader reader)
        {
            return new Settlement
            {
                Com_MontantFixe = reader.IsDBNull(reader.GetOrdinal("Com_MontantFixe")) ? null : (decimal?)reader["Com_MontantFixe"],
                Com_PourcentTTC = reader.IsDBNull(reader.GetOrdinal("Com_PourcentTTC")) ? null : (decimal?)reader["Com_PourcentTTC"],
                Com_SageRefArticle = reader.IsDBNull(reader.GetOrdinal("Com_SageRefArticle")) ? null : (string)reader["Com_SageRefArticle"],
                Sag_Id = (int)reader["Sag_Id"],
                Set_Id = (int)reader["Set_Id"],
                Set_Intitule = (string)reader["Set_Intitule"],
                Set_Journal = (string)reader["Set_Journal"],
                Set_PaymentMethod = (string)reader["Set_PaymentMethod"]
            };
        }
        #endregion
	}
}
