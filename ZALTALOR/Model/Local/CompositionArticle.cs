/*
 * Maps the components of composed articles to the local database, saves them there, and reads the
 * Sage records each component points to when they are first needed. Every CRUD and read method
 * opens its own SqlConnection from the ZALTALORConnectionString setting and builds its command
 * through Global.CreateCommandWithTimeout, so no connection or transaction is shared between
 * calls. Add and Save share AddParameters, which sends null ids as DBNull. All static readers go
 * through Construct, so the column names in the SQL text, the parameters and the reader must stay
 * aligned. The Sage properties only read through F_ARTENUMREF, F_ARTGAMME, F_CONDITION and
 * F_ARTICLE and never write back.
 */
using LinqToDB.Mapping;
using ZALTALOR.Core;
using ZALTALOR.Model.Sage;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Local
{
    /// <summary>
    /// One component of a composed article (ComArt_ArtId): a Sage article, optionally narrowed to
    /// one enumerated reference (gamme) or one conditionnement. Pre_Id is the shop combination
    /// (product_attribute) built from it; null means not yet created.
    /// </summary>
    [Table(Name = "CompositionArticle")]
    public class CompositionArticle
    {
        #region Colonnes
        /// <summary>
        /// Zero on a new instance until Add reads back the generated value; Save and Delete find
        /// the row by it.
        /// </summary>
        [Column(Name = "ComArt_Id", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        public int ComArt_Id { get; set; }

        /// <summary>
        /// The composed article that owns this component; ListArticle filters on this column.
        /// </summary>
        [Column(Name = "ComArt_ArtId", DbType = "int", CanBeNull = false)]
        public int ComArt_ArtId { get; set; }

        [Column(Name = "ComArt_F_ARTICLE_SagId", DbType = "int", CanBeNull = false)]
        public int ComArt_F_ARTICLE_SagId { get; set; }

        /// <summary>
        /// EnumereF_ARTENUMREF treats both null and 0 as no enumerated reference, while
        /// IsSageActive skips the Sage read only when this is null.
        /// </summary>
        [Column(Name = "ComArt_F_ARTENUMREF_SagId", DbType = "int", CanBeNull = true)]
        public int? ComArt_F_ARTENUMREF_SagId { get; set; }

        /// <summary>
        /// As with the enumerated reference, both null and 0 leave EnumereF_CONDITION null.
        /// </summary>
        [Column(Name = "ComArt_F_CONDITION_SagId", DbType = "int", CanBeNull = true)]
        public int? ComArt_F_CONDITION_SagId { get; set; }

        [Column(Name = "ComArt_Quantity", DbType = "int", CanBeNull = false)]
        public int ComArt_Quantity { get; set; }

        [Column(Name = "ComArt_Active", DbType = "bit", CanBeNull = false)]
        public bool ComArt_Active { get; set; }

        [Column(Name = "ComArt_Sync", DbType = "bit", CanBeNull = false)]
        public bool ComArt_Sync { get; set; }

        [Column(Name = "ComArt_Default", DbType = "bit", CanBeNull = false)]
        public bool ComArt_Default { get; set; }

        [Column(Name = "Pre_Id", DbType = "int", CanBeNull = true)]
        public int? Pre_Id { get; set; }
        #endregion

        #region Sage
        // Lus dans Sage au premier accès
        private F_ARTENUMREF _EnumereF_ARTENUMREF;
        /// <summary>
        /// Caches for the lazy properties. A null result from Sage is not kept, so the next access
        /// queries Sage again.
        /// </summary>
        private F_CONDITION _EnumereF_CONDITION;

        public F_ARTENUMREF EnumereF_ARTENUMREF
        {
            get
            {
                // Sage is read only when nothing is cached yet and the id is set and non-zero;
                // otherwise the cached value, or null, is returned.
                if (_EnumereF_ARTENUMREF == null && ComArt_F_ARTENUMREF_SagId.HasValue && ComArt_F_ARTENUMREF_SagId != 0)
                    _EnumereF_ARTENUMREF = F_ARTENUMREF.Read(ComArt_F_ARTENUMREF_SagId.Value);
                return _EnumereF_ARTENUMREF;
            }
        }

        /// <summary>
        /// Gamme values of the enumerated reference; null when the component has no enumerated
        /// reference or no second gamme.
        /// </summary>
        public F_ARTGAMME EnumereGamme1
        {
            // The gamme itself is not cached: each access calls F_ARTGAMME.Read again. AG_No1
            // being null or 0 gives null without a read.
            get { return (EnumereF_ARTENUMREF != null && EnumereF_ARTENUMREF.AG_No1.HasValue && EnumereF_ARTENUMREF.AG_No1 != 0) ? F_ARTGAMME.Read(EnumereF_ARTENUMREF.AG_No1.Value) : null; }
        }

        public F_ARTGAMME EnumereGamme2
        {
            // Same rule as EnumereGamme1, applied to AG_No2.
            get { return (EnumereF_ARTENUMREF != null && EnumereF_ARTENUMREF.AG_No2.HasValue && EnumereF_ARTENUMREF.AG_No2 != 0) ? F_ARTGAMME.Read(EnumereF_ARTENUMREF.AG_No2.Value) : null; }
        }

        public F_CONDITION EnumereF_CONDITION
        {
            get
            {
                // Uses F_CONDITION.ReadId with the same caching rule as the enumerated reference.
                if (_EnumereF_CONDITION == null && ComArt_F_CONDITION_SagId.HasValue && ComArt_F_CONDITION_SagId != 0)
                    _EnumereF_CONDITION = F_CONDITION.ReadId(ComArt_F_CONDITION_SagId.Value);
                return _EnumereF_CONDITION;
            }
        }

        /// <summary>
        /// False when the Sage side is asleep: the enumerated reference when there is one,
        /// otherwise the article. A missing Sage record counts as active.
        /// </summary>
        public bool IsSageActive
        {
            get
            {
                // Reads Sage again on every call and does not use _EnumereF_ARTENUMREF, so a
                // change of the sleep flag is seen at once; only a null id skips this read.
                F_ARTENUMREF enumere = ComArt_F_ARTENUMREF_SagId == null ? null : F_ARTENUMREF.Read(ComArt_F_ARTENUMREF_SagId.Value);
                // When the enumerated reference exists, its flag alone decides and the article is
                // never read: AE_Sommeil 1 gives false even if AR_Sommeil is 0.
                if (enumere != null)
                    return enumere.AE_Sommeil != 1;
                F_ARTICLE article = F_ARTICLE.ReadArticle(ComArt_F_ARTICLE_SagId);
                // Only AR_Sommeil equal to 1 counts as asleep; any other value, or no article
                // found, gives true.
                return article == null || article.AR_Sommeil != 1;
            }
        }
        #endregion

        #region CRUD
        /// <summary>
        /// Inserts the row and reads back the identity into ComArt_Id.
        /// </summary>
        public void Add()
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // SCOPE_IDENTITY returns a decimal, hence the CAST in SQL, so that the unboxing to
                // int after ExecuteScalar succeeds; it yields the identity inserted by this same
                // batch.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("INSERT INTO CompositionArticle(ComArt_ArtId, ComArt_F_ARTICLE_SagId, ComArt_F_ARTENUMREF_SagId, ComArt_F_CONDITION_SagId, ComArt_Quantity, ComArt_Active, ComArt_Sync, ComArt_Default, Pre_Id)"
                    + " VALUES(@ComArt_ArtId, @ComArt_F_ARTICLE_SagId, @ComArt_F_ARTENUMREF_SagId, @ComArt_F_CONDITION_SagId, @ComArt_Quantity, @ComArt_Active, @ComArt_Sync, @ComArt_Default, @Pre_Id);"
                    + " SELECT CAST(SCOPE_IDENTITY() AS int)", connection))
                {
                    AddParameters(cmd);
                    // Writing the identity back lets the same instance be saved or deleted
                    // afterwards.
                    ComArt_Id = (int)cmd.ExecuteScalar();
                }
            }
        }

        public void Save()
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // Rewrites every column from the instance; a ComArt_Id that matches no row updates
                // nothing and raises no error.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("UPDATE CompositionArticle SET ComArt_ArtId = @ComArt_ArtId, ComArt_F_ARTICLE_SagId = @ComArt_F_ARTICLE_SagId, ComArt_F_ARTENUMREF_SagId = @ComArt_F_ARTENUMREF_SagId,"
                    + " ComArt_F_CONDITION_SagId = @ComArt_F_CONDITION_SagId, ComArt_Quantity = @ComArt_Quantity, ComArt_Active = @ComArt_Active, ComArt_Sync = @ComArt_Sync, ComArt_Default = @ComArt_Default, Pre_Id = @Pre_Id"
                    + " WHERE ComArt_Id = @ComArt_Id", connection))
                {
                    AddParameters(cmd);
                    // @ComArt_Id is added here and not in AddParameters, because the INSERT shares
                    // that method and has no such parameter.
                    cmd.Parameters.Add("@ComArt_Id", SqlDbType.Int).Value = ComArt_Id;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public void Delete()
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // Only the CompositionArticle row is removed; rows in other tables that hold this
                // ComArt_Id are not touched by this statement.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("DELETE FROM CompositionArticle WHERE ComArt_Id = @ComArt_Id", connection))
                {
                    cmd.Parameters.Add("@ComArt_Id", SqlDbType.Int).Value = ComArt_Id;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Fills the nine column parameters used by both the INSERT and the UPDATE, so their names
        /// must match both SQL texts. Null ids are sent as DBNull, so the column stores NULL.
        /// </summary>
        private void AddParameters(SqlCommand cmd)
        {
            cmd.Parameters.Add("@ComArt_ArtId", SqlDbType.Int).Value = ComArt_ArtId;
            cmd.Parameters.Add("@ComArt_F_ARTICLE_SagId", SqlDbType.Int).Value = ComArt_F_ARTICLE_SagId;
            cmd.Parameters.Add("@ComArt_F_ARTENUMREF_SagId", SqlDbType.Int).Value = (object)ComArt_F_ARTENUMREF_SagId ?? System.DBNull.Value;
            cmd.Parameters.Add("@ComArt_F_CONDITION_SagId", SqlDbType.Int).Value = (object)ComArt_F_CONDITION_SagId ?? System.DBNull.Value;
            cmd.Parameters.Add("@ComArt_Quantity", SqlDbType.Int).Value = ComArt_Quantity;
            cmd.Parameters.Add("@ComArt_Active", SqlDbType.Bit).Value = ComArt_Active;
            cmd.Parameters.Add("@ComArt_Sync", SqlDbType.Bit).Value = ComArt_Sync;
            cmd.Parameters.Add("@ComArt_Default", SqlDbType.Bit).Value = ComArt_Default;
            cmd.Parameters.Add("@Pre_Id", SqlDbType.Int).Value = (object)Pre_Id ?? System.DBNull.Value;
        }
        #endregion

        #region Lectures
        /// <summary>
        /// Components of one composed article; empty list when it has none.
        /// </summary>
        public static List<CompositionArticle> ListArticle(int ComArt_ArtId)
        {
            List<CompositionArticle> items = new List<CompositionArticle>();
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // SELECT * brings every column, and Construct picks them by name, so extra columns
                // are ignored while a renamed one makes Construct throw.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT * FROM CompositionArticle WHERE ComArt_ArtId = @ComArt_ArtId", connection))
                {
                    cmd.Parameters.Add("@ComArt_ArtId", SqlDbType.Int).Value = ComArt_ArtId;
                    using (SqlDataReader reader = cmd.ExecuteReader())
                        while (reader.Read())
                            items.Add(Construct(reader));
                }
            }
            return items;
        }

        /// <summary>
        /// First component built on this Sage article (cbMarq), or null.
        /// </summary>
        public static CompositionArticle ReadSage(int ComArt_F_ARTICLE_SagId)
        {
            return ReadFirst("SELECT TOP 1 * FROM CompositionArticle WHERE ComArt_F_ARTICLE_SagId = @Value", ComArt_F_ARTICLE_SagId);
        }

        /// <summary>
        /// Component linked to this shop combination, or null.
        /// </summary>
        public static CompositionArticle ReadPrestaShop(int Pre_Id)
        {
            return ReadFirst("SELECT TOP 1 * FROM CompositionArticle WHERE Pre_Id = @Value", Pre_Id);
        }

        private static CompositionArticle ReadFirst(string sqlCmd, int value)
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand cmd = Global.CreateCommandWithTimeout(sqlCmd, connection))
                {
                    cmd.Parameters.Add("@Value", SqlDbType.Int).Value = value;
                    using (SqlDataReader reader = cmd.ExecuteReader())
                        if (reader.Read())
                            return Construct(reader);
                }
            }
            return null;
        }

        /// <summary>
        /// Builds an instance from the current reader row. The nullable columns are tested with
        /// IsDBNull first, so a NULL in any other column would fail its unboxing cast. The lazy
        /// Sage caches start empty.
        /// </summary>
        public static CompositionArticle Construct(SqlDataReader reader)
        {
            return new CompositionArticle
            {
                ComArt_Id = (int)reader["ComArt_Id"],
                ComArt_ArtId = (int)reader["ComArt_ArtId"],
                ComArt_F_ARTICLE_SagId = (int)reader["ComArt_F_ARTICLE_SagId"],
                ComArt_F_ARTENUMREF_SagId = reader.IsDBNull(reader.GetOrdinal("ComArt_F_ARTENUMREF_SagId")) ? null : (int)reader["ComArt_F_ARTENUMREF_SagId"],
                ComArt_F_CONDITION_SagId = reader.IsDBNull(reader.GetOrdinal("ComArt_F_CONDITION_SagId")) ? null : (int)reader["ComArt_F_CONDITION_SagId"],
                ComArt_Quantity = (int)reader["ComArt_Quantity"],
                ComArt_Active = (bool)reader["ComArt_Active"],
                ComArt_Sync = (bool)reader["ComArt_Sync"],
                ComArt_Default = (bool)reader["ComArt_Default"],
                Pre_Id = reader.IsDBNull(reader.GetOrdinal("Pre_Id")) ? null : (int)reader["Pre_Id"]
            };
        }
        #endregion
    }
}
