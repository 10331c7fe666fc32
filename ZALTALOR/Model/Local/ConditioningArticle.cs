/*
 * Maps the conditionnements of an article to the local database, saves them there, and reads the
 * matching Sage F_CONDITION when it is first needed. Each method opens its own connection, and Add
 * and Save share AddParameters, so the SQL text and parameter names must stay aligned. Both list
 * methods go through one private List helper, which adds @ConArt_Sync only when a filter value is
 * given. CheckDefaultConditioningArticle works on a list that has already been read and calls
 * Save, so that exactly one of its rows stays flagged as default.
 */
using LinqToDB.Mapping;
using ZALTALOR.Core;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace ZALTALOR.Model.Local
{
    /// <summary>
    /// One conditionnement of article Art_Id. Sag_Id is the Sage conditionnement (F_CONDITION
    /// cbMarq), Con_Id the shop attribute linked to it, Pre_Id the shop combination (null: not yet
    /// created).
    /// </summary>
    [Table(Name = "ConditioningArticle")]
    public class ConditioningArticle
    {
        #region Colonnes
        /// <summary>
        /// Zero until Add reads back the identity; Save and Delete match on it.
        /// </summary>
        [Column(Name = "ConArt_Id", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        public int ConArt_Id { get; set; }

        [Column(Name = "Art_Id", DbType = "int", CanBeNull = false)]
        public int Art_Id { get; set; }

        [Column(Name = "Sag_Id", DbType = "int", CanBeNull = false)]
        public int Sag_Id { get; set; }

        [Column(Name = "Pre_Id", DbType = "int", CanBeNull = true)]
        public int? Pre_Id { get; set; }

        /// <summary>
        /// Kept as uint in code but stored in an int column: AddParameters casts it to int and
        /// Construct casts it back, so values that fit in int survive the round trip unchanged.
        /// </summary>
        [Column(Name = "Con_Id", DbType = "int", CanBeNull = false)]
        public uint Con_Id { get; set; }

        [Column(Name = "ConArt_Default", DbType = "bit", CanBeNull = false)]
        public bool ConArt_Default { get; set; }

        // Un nouveau conditionnement est synchronisé
        [Column(Name = "ConArt_Sync", DbType = "bit", CanBeNull = false)]
        public bool ConArt_Sync { get; set; } = true;
        #endregion

        #region Sage
        /// <summary>
        /// Cache for EnumereF_CONDITION. A null result is not kept, so Sage is queried again on the
        /// next access.
        /// </summary>
        private F_CONDITION _EnumereF_CONDITION;

        // Lu dans Sage au premier accès
        public F_CONDITION EnumereF_CONDITION
        {
            get
            {
                // Sag_Id 0 means no Sage conditionnement and returns null without a read.
                if (_EnumereF_CONDITION == null && Sag_Id != 0)
                    _EnumereF_CONDITION = F_CONDITION.ReadId(Sag_Id);
                return _EnumereF_CONDITION;
            }
        }
        #endregion

        #region CRUD
        /// <summary>
        /// Inserts the row and reads back the identity into ConArt_Id.
        /// </summary>
        public void Add()
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // The CAST turns the decimal from SCOPE_IDENTITY into an int, so the unboxing
                // after ExecuteScalar succeeds.
                using (SqlCommand command = Global.CreateCommandWithTimeout("INSERT INTO ConditioningArticle(Art_Id, Sag_Id, Pre_Id, Con_Id, ConArt_Default, ConArt_Sync)"
                    + " VALUES(@Art_Id, @Sag_Id, @Pre_Id, @Con_Id, @ConArt_Default, @ConArt_Sync); SELECT CAST(SCOPE_IDENTITY() AS int)", connection))
                {
                    AddParameters(command);
                    ConArt_Id = (int)command.ExecuteScalar();
                }
            }
        }

        public void Save()
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // Rewrites every column, including ConArt_Default, which
                // CheckDefaultConditioningArticle depends on; a ConArt_Id matching no row updates
                // nothing.
                using (SqlCommand command = Global.CreateCommandWithTimeout("UPDATE ConditioningArticle SET Art_Id = @Art_Id, Sag_Id = @Sag_Id, Pre_Id = @Pre_Id, Con_Id = @Con_Id,"
                    + " ConArt_Default = @ConArt_Default, ConArt_Sync = @ConArt_Sync WHERE ConArt_Id = @ConArt_Id", connection))
                {
                    AddParameters(command);
                    command.Parameters.Add("@ConArt_Id", SqlDbType.Int).Value = ConArt_Id;
                    command.ExecuteNonQuery();
                }
            }
        }

        public void Delete()
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout("DELETE FROM ConditioningArticle WHERE ConArt_Id = @ConArt_Id", connection))
                {
                    command.Parameters.Add("@ConArt_Id", SqlDbType.Int).Value = ConArt_Id;
                    command.ExecuteNonQuery();
                }
            }
        }

        private void AddParameters(SqlCommand command)
        {
            command.Parameters.Add("@Art_Id", SqlDbType.Int).Value = Art_Id;
            command.Parameters.Add("@Sag_Id", SqlDbType.Int).Value = Sag_Id;
            command.Parameters.Add("@Pre_Id", SqlDbType.Int).Value = (object)Pre_Id ?? System.DBNull.Value;
            command.Parameters.Add("@Con_Id", SqlDbType.Int).Value = (int)Con_Id;
            command.Parameters.Add("@ConArt_Default", SqlDbType.Bit).Value = ConArt_Default;
            command.Parameters.Add("@ConArt_Sync", SqlDbType.Bit).Value = ConArt_Sync;
        }
        #endregion

        #region Lectures
        public static List<ConditioningArticle> ListArticle(int Art_Id)
        {
            return List("SELECT * FROM ConditioningArticle WHERE Art_Id = @Art_Id", Art_Id, null);
        }

        /// <summary>
        /// Conditionnements of the article whose sync flag equals ConArt_Sync.
        /// </summary>
        public static List<ConditioningArticle> ListArticleSync(int Art_Id, bool ConArt_Sync)
        {
            return List("SELECT * FROM ConditioningArticle WHERE Art_Id = @Art_Id AND ConArt_Sync = @ConArt_Sync", Art_Id, ConArt_Sync);
        }

        private static List<ConditioningArticle> List(string sqlCmd, int Art_Id, bool? ConArt_Sync)
        {
            List<ConditioningArticle> items = new List<ConditioningArticle>();
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, connection))
                {
                    command.Parameters.Add("@Art_Id", SqlDbType.Int).Value = Art_Id;
                    if (ConArt_Sync.HasValue)
                        command.Parameters.Add("@ConArt_Sync", SqlDbType.Bit).Value = ConArt_Sync.Value;
                    using (SqlDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                            items.Add(Construct(reader));
                }
            }
            return items;
        }

        /// <summary>
        /// Leaves exactly one default conditionnement in the list: the one linked to the product's default
        /// combination when there is one, otherwise the first flagged, otherwise the first. Changed
        /// rows are saved.
        /// </summary>
        public static void CheckDefaultConditioningArticle(List<ConditioningArticle> ConditioningArticles, PsProduct Product)
        {
            // A null or empty list has nothing to choose from, so nothing is saved.
            if (ConditioningArticles == null || ConditioningArticles.Count == 0)
                return;

            // Three-step choice. Example: rows A (Pre_Id 10), B (Pre_Id 20, flagged) and C
            // (flagged). With CacheDefaultAttribute 10, A wins. If it is null, 0 or matches no
            // Pre_Id, B wins as the first flagged row. If no row is flagged, A wins as the first
            // row. The Product test sits inside the lambda, so a null Product just skips the first
            // step.
            ConditioningArticle byDefault = ConditioningArticles.FirstOrDefault(a => Product != null && Product.CacheDefaultAttribute.HasValue && Product.CacheDefaultAttribute != 0 && a.Pre_Id == (int)Product.CacheDefaultAttribute.Value)
                ?? ConditioningArticles.FirstOrDefault(a => a.ConArt_Default)
                ?? ConditioningArticles.First();

            foreach (ConditioningArticle conditioningArticle in ConditioningArticles)
            {
                // Compared by reference, so byDefault is always one of these instances. With A
                // chosen, A is set true and B and C false, each written by its own Save; rows
                // already correct are not written.
                bool isDefault = conditioningArticle == byDefault;
                if (conditioningArticle.ConArt_Default != isDefault)
                {
                    conditioningArticle.ConArt_Default = isDefault;
                    conditioningArticle.Save();
                }
            }
        }

        /// <summary>
        /// Con_Id is read as int and cast to uint, and ConArt_Sync from the row replaces the true
        /// set by the property initializer.
        /// </summary>
        public static ConditioningArticle Construct(SqlDataReader reader)
        {
            return new ConditioningArticle
            {
                ConArt_Id = (int)reader["ConArt_Id"],
                Art_Id = (int)reader["Art_Id"],
                Sag_Id = (int)reader["Sag_Id"],
                Pre_Id = reader.IsDBNull(reader.GetOrdinal("Pre_Id")) ? null : (int)reader["Pre_Id"],
                Con_Id = (uint)(int)reader["Con_Id"],
                ConArt_Default = (bool)reader["ConArt_Default"],
                ConArt_Sync = (bool)reader["ConArt_Sync"]
            };
        }
        #endregion
    }
}
