/*
 * Maps the local article table and reads and writes it with parameterized SQL, opening a new
 * connection on each call. Add, Save and Delete act on one row by Art_Id. Add and Save share
 * AddParameters, which binds every column the same way for insert and update. Construct turns a
 * reader row back into an instance, and the static readers go through ReadFirst for a single row
 * or ListId for id lists. TypeArticle and CanSync derive from Sag_Id and the composition rows, and
 * prestashopProduct queries the shop on each read.
 */
using LinqToDB.Mapping;
using ZALTALOR.Core;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace ZALTALOR.Model.Local
{
    /// <summary>
    /// Local product row. Sag_Id links it to the Sage article (0 for a composition, which has no
    /// Sage article of its own); Pre_Id links it to the shop product, and null means no link.
    /// ArticleArchive and Article_Light read the same columns under the same names.
    /// </summary>
    [Table(Name = "Article")]
    public class Article
    {
        /// <summary>
        /// Values produced by TypeArticle from Sag_Id, not stored in any column.
        /// </summary>
        public enum enum_TypeArticle
        {
            ArticleStandard = 0,
            ArticleComposition = 1
        }

        #region Colonnes
        /// <summary>
        /// Identity key set by the database on Add and read back. Until then it holds 0, so Save or
        /// Delete on a new instance target Art_Id 0.
        /// </summary>
        [Column(Name = "Art_Id", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        public int Art_Id { get; set; }

        /// <summary>
        /// Declared non-null: AddParameters writes an empty string for null, and Construct casts
        /// without a DBNull check.
        /// </summary>
        [Column(Name = "Art_Name", DbType = "varchar(128)", CanBeNull = false)]
        public string Art_Name { get; set; }

        [Column(Name = "Art_Description", DbType = "text", CanBeNull = true)]
        public string Art_Description { get; set; }

        [Column(Name = "Art_Description_Short", DbType = "text", CanBeNull = true)]
        public string Art_Description_Short { get; set; }

        [Column(Name = "Art_LinkRewrite", DbType = "varchar(128)", CanBeNull = true)]
        public string Art_LinkRewrite { get; set; }

        [Column(Name = "Art_MetaTitle", DbType = "varchar(128)", CanBeNull = true)]
        public string Art_MetaTitle { get; set; }

        [Column(Name = "Art_MetaKeyword", DbType = "varchar(255)", CanBeNull = true)]
        public string Art_MetaKeyword { get; set; }

        [Column(Name = "Art_MetaDescription", DbType = "varchar(255)", CanBeNull = true)]
        public string Art_MetaDescription { get; set; }

        /// <summary>
        /// Non-null like Art_Name, with null written as empty. ReadReference and the pack transfer
        /// look articles up by this column.
        /// </summary>
        [Column(Name = "Art_Ref", DbType = "varchar(19)", CanBeNull = false)]
        public string Art_Ref { get; set; }

        /// <summary>
        /// ListIdSyncPack selects on this flag set to 1.
        /// </summary>
        [Column(Name = "Art_Pack", DbType = "bit", CanBeNull = false)]
        public bool Art_Pack { get; set; }

        [Column(Name = "Art_Ean13", DbType = "varchar(13)", CanBeNull = true)]
        public string Art_Ean13 { get; set; }

        /// <summary>
        /// The only nullable flag: null is stored as NULL and read back as null.
        /// </summary>
        [Column(Name = "Art_Solde", DbType = "bit", CanBeNull = true)]
        public bool? Art_Solde { get; set; }

        [Column(Name = "Art_Active", DbType = "bit", CanBeNull = false)]
        public bool Art_Active { get; set; }

        [Column(Name = "Art_Dispo", DbType = "bit", CanBeNull = false)]
        public bool Art_Dispo { get; set; }

        [Column(Name = "Art_AffPrix", DbType = "bit", CanBeNull = false)]
        public bool Art_AffPrix { get; set; }

        /// <summary>
        /// Filter column for ListIdSync and ListIdSyncPack.
        /// </summary>
        [Column(Name = "Art_Sync", DbType = "bit", CanBeNull = false)]
        public bool Art_Sync { get; set; }

        [Column(Name = "Art_SyncPrice", DbType = "bit", CanBeNull = false)]
        public bool Art_SyncPrice { get; set; }

        /// <summary>
        /// Unlike the two sync dates, it is never turned into NULL on write.
        /// </summary>
        [Column(Name = "Art_Date", DbType = "datetime", CanBeNull = false)]
        public DateTime Art_Date { get; set; }

        // Dernier envoi du stock et du prix; NULL (DateTime.MinValue) tant qu'aucun envoi n'a eu lieu
        [Column(Name = "Art_DateSyncStock", DbType = "datetime", CanBeNull = true)]
        public DateTime Art_DateSyncStock { get; set; }

        /// <summary>
        /// Follows the same NULL and DateTime.MinValue convention as Art_DateSyncStock, in
        /// AddParameters and in Construct.
        /// </summary>
        [Column(Name = "Art_DateSyncPrice", DbType = "datetime", CanBeNull = true)]
        public DateTime Art_DateSyncPrice { get; set; }

        /// <summary>
        /// Non-null string; null is written as empty.
        /// </summary>
        [Column(Name = "Art_RedirectType", DbType = "varchar(20)", CanBeNull = false)]
        public string Art_RedirectType { get; set; }

        [Column(Name = "Art_RedirectCatalog", DbType = "int", CanBeNull = false)]
        public int Art_RedirectCatalog { get; set; }

        [Column(Name = "Art_RedirectProduct", DbType = "int", CanBeNull = false)]
        public int Art_RedirectProduct { get; set; }

        [Column(Name = "Art_Manufacturer", DbType = "int", CanBeNull = false)]
        public int Art_Manufacturer { get; set; }

        [Column(Name = "Art_Supplier", DbType = "int", CanBeNull = false)]
        public int Art_Supplier { get; set; }

        /// <summary>
        /// Key to the Sage article. A value of 0 makes TypeArticle report a composition.
        /// </summary>
        [Column(Name = "Sag_Id", DbType = "int", CanBeNull = false)]
        public int Sag_Id { get; set; }

        /// <summary>
        /// The only nullable link. ListPrestashop returns its non-null values, and
        /// prestashopProduct treats 0 like null.
        /// </summary>
        [Column(Name = "Pre_Id", DbType = "int", CanBeNull = true)]
        public int? Pre_Id { get; set; }

        [Column(Name = "Cat_Id", DbType = "int", CanBeNull = false)]
        public int Cat_Id { get; set; }

        // 1 : article à déclinaisons (non virtuel)
        [Column(Name = "Art_Type", DbType = "int", CanBeNull = false)]
        public int Art_Type { get; set; }
        #endregion

        #region Propriétés
        /// <summary>
        /// A composition has no Sage article of its own (Sag_Id 0): it is built from its
        /// CompositionArticle rows.
        /// </summary>
        public enum_TypeArticle TypeArticle
        {
            // Sag_Id 0 gives ArticleComposition; any other value gives ArticleStandard.
            get { return Sag_Id == 0 ? enum_TypeArticle.ArticleComposition : enum_TypeArticle.ArticleStandard; }
        }

        /// <summary>
        /// True when at least one component of the composition is active and flagged for sync.
        /// Components are created inactive until their attributes are set.
        /// </summary>
        public bool CanSync
        {
            // Runs a query on each read. An article with no composition rows gives false.
            get { return CompositionArticle.ListArticle(Art_Id).Any(c => c.ComArt_Active && c.ComArt_Sync); }
        }

        /// <summary>
        /// Summary of the linked shop product, read at each access; null when there is no link or
        /// the product no longer exists in the shop.
        /// </summary>
        public ProductResume prestashopProduct
        {
            get
            {
                // 0 is treated like null, so no shop query runs.
                if (Pre_Id == null || Pre_Id == 0)
                    return null;
                // Loads the whole resume list and filters it in memory, and every read repeats
                // that query and scan.
                return new PsProductRepository().ListResume().FirstOrDefault(p => p.id_product == (uint)Pre_Id.Value);
            }
        }
        #endregion

        #region CRUD
        /// <summary>
        /// Inserts the row and reads back the identity into Art_Id.
        /// </summary>
        public void Add()
        {
            // Each call opens its own connection, which the using block closes even when the
            // command throws.
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                // SCOPE_IDENTITY in the same batch returns the id generated by this insert, not
                // one from triggers or other sessions. The CAST makes ExecuteScalar return an int
                // instead of a decimal, so the unboxing cast below succeeds.
                string sqlCmd = "INSERT INTO Article(Art_Name, Art_Description, Art_Description_Short, Art_LinkRewrite, Art_MetaTitle, Art_MetaKeyword, Art_MetaDescription, Art_Ref, Art_Pack, Art_Ean13, Art_Solde,"
                    + " Art_Active, Art_Dispo, Art_AffPrix, Art_Sync, Art_SyncPrice, Art_Date, Art_DateSyncStock, Art_DateSyncPrice, Art_RedirectType, Art_RedirectCatalog, Art_RedirectProduct, Art_Manufacturer, Art_Supplier, Sag_Id, Pre_Id, Cat_Id, Art_Type)"
                    + " VALUES(@Art_Name, @Art_Description, @Art_Description_Short, @Art_LinkRewrite, @Art_MetaTitle, @Art_MetaKeyword, @Art_MetaDescription, @Art_Ref, @Art_Pack, @Art_Ean13, @Art_Solde,"
                    + " @Art_Active, @Art_Dispo, @Art_AffPrix, @Art_Sync, @Art_SyncPrice, @Art_Date, @Art_DateSyncStock, @Art_DateSyncPrice, @Art_RedirectType, @Art_RedirectCatalog, @Art_RedirectProduct, @Art_Manufacturer, @Art_Supplier, @Sag_Id, @Pre_Id, @Cat_Id, @Art_Type);"
                    + " SELECT CAST(SCOPE_IDENTITY() AS int)";
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, conn))
                {
                    AddParameters(command);
                    // Art_Id changes only once the insert has succeeded; on an exception it keeps
                    // its previous value.
                    Art_Id = (int)command.ExecuteScalar();
                }
            }
        }

        /// <summary>
        /// Rewrites every column of the row with this Art_Id.
        /// </summary>
        public void Save()
        {
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                // Every column is rewritten, so an instance with unset properties overwrites the
                // stored values with its defaults.
                string sqlCmd = "UPDATE Article SET Art_Name = @Art_Name, Art_Description = @Art_Description, Art_Description_Short = @Art_Description_Short, Art_LinkRewrite = @Art_LinkRewrite,"
                    + " Art_MetaTitle = @Art_MetaTitle, Art_MetaKeyword = @Art_MetaKeyword, Art_MetaDescription = @Art_MetaDescription, Art_Ref = @Art_Ref, Art_Pack = @Art_Pack, Art_Ean13 = @Art_Ean13,"
                    + " Art_Solde = @Art_Solde, Art_Active = @Art_Active, Art_Dispo = @Art_Dispo, Art_AffPrix = @Art_AffPrix, Art_Sync = @Art_Sync, Art_SyncPrice = @Art_SyncPrice, Art_Date = @Art_Date,"
                    + " Art_DateSyncStock = @Art_DateSyncStock, Art_DateSyncPrice = @Art_DateSyncPrice, Art_RedirectType = @Art_RedirectType, Art_RedirectCatalog = @Art_RedirectCatalog,"
                    + " Art_RedirectProduct = @Art_RedirectProduct, Art_Manufacturer = @Art_Manufacturer, Art_Supplier = @Art_Supplier, Sag_Id = @Sag_Id, Pre_Id = @Pre_Id, Cat_Id = @Cat_Id, Art_Type = @Art_Type"
                    + " WHERE Art_Id = @Art_Id";
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, conn))
                {
                    AddParameters(command);
                    // Added here because AddParameters is shared with the insert, which has no key
                    // parameter.
                    command.Parameters.Add("@Art_Id", SqlDbType.Int).Value = Art_Id;
                    command.ExecuteNonQuery();
                }
            }
        }

        public void Delete()
        {
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                // Removes only this article row; rows in other tables that refer to it are not
                // touched here.
                using (SqlCommand command = Global.CreateCommandWithTimeout("DELETE FROM Article WHERE Art_Id = @Art_Id", conn))
                {
                    command.Parameters.Add("@Art_Id", SqlDbType.Int).Value = Art_Id;
                    command.ExecuteNonQuery();
                }
            }
        }

        // Null texts and nullable ids are sent as DBNull; a sync date never set is stored as NULL
        private void AddParameters(SqlCommand command)
        {
            // Name, reference and redirect type are non-null columns, so null becomes an empty
            // string instead of DBNull.
            command.Parameters.AddWithValue("@Art_Name", (object)Art_Name ?? string.Empty);
            command.Parameters.AddWithValue("@Art_Description", (object)Art_Description ?? DBNull.Value);
            command.Parameters.AddWithValue("@Art_Description_Short", (object)Art_Description_Short ?? DBNull.Value);
            command.Parameters.AddWithValue("@Art_LinkRewrite", (object)Art_LinkRewrite ?? DBNull.Value);
            command.Parameters.AddWithValue("@Art_MetaTitle", (object)Art_MetaTitle ?? DBNull.Value);
            command.Parameters.AddWithValue("@Art_MetaKeyword", (object)Art_MetaKeyword ?? DBNull.Value);
            command.Parameters.AddWithValue("@Art_MetaDescription", (object)Art_MetaDescription ?? DBNull.Value);
            command.Parameters.AddWithValue("@Art_Ref", (object)Art_Ref ?? string.Empty);
            command.Parameters.Add("@Art_Pack", SqlDbType.Bit).Value = Art_Pack;
            command.Parameters.AddWithValue("@Art_Ean13", (object)Art_Ean13 ?? DBNull.Value);
            // The cast to object lets a null bool? fall through to DBNull.
            command.Parameters.Add("@Art_Solde", SqlDbType.Bit).Value = (object)Art_Solde ?? DBNull.Value;
            command.Parameters.Add("@Art_Active", SqlDbType.Bit).Value = Art_Active;
            command.Parameters.Add("@Art_Dispo", SqlDbType.Bit).Value = Art_Dispo;
            command.Parameters.Add("@Art_AffPrix", SqlDbType.Bit).Value = Art_AffPrix;
            command.Parameters.Add("@Art_Sync", SqlDbType.Bit).Value = Art_Sync;
            command.Parameters.Add("@Art_SyncPrice", SqlDbType.Bit).Value = Art_SyncPrice;
            command.Parameters.Add("@Art_Date", SqlDbType.DateTime).Value = Art_Date;
            // MinValue stands in memory for NULL, and Construct maps NULL back to it, so a date
            // never sent stays NULL across a read and a save.
            command.Parameters.Add("@Art_DateSyncStock", SqlDbType.DateTime).Value = Art_DateSyncStock == DateTime.MinValue ? DBNull.Value : Art_DateSyncStock;
            command.Parameters.Add("@Art_DateSyncPrice", SqlDbType.DateTime).Value = Art_DateSyncPrice == DateTime.MinValue ? DBNull.Value : Art_DateSyncPrice;
            command.Parameters.AddWithValue("@Art_RedirectType", (object)Art_RedirectType ?? string.Empty);
            command.Parameters.Add("@Art_RedirectCatalog", SqlDbType.Int).Value = Art_RedirectCatalog;
            command.Parameters.Add("@Art_RedirectProduct", SqlDbType.Int).Value = Art_RedirectProduct;
            command.Parameters.Add("@Art_Manufacturer", SqlDbType.Int).Value = Art_Manufacturer;
            command.Parameters.Add("@Art_Supplier", SqlDbType.Int).Value = Art_Supplier;
            command.Parameters.Add("@Sag_Id", SqlDbType.Int).Value = Sag_Id;
            // Null keeps the article unlinked, and ListPrestashop skips such rows.
            command.Parameters.Add("@Pre_Id", SqlDbType.Int).Value = (object)Pre_Id ?? DBNull.Value;
            command.Parameters.Add("@Cat_Id", SqlDbType.Int).Value = Cat_Id;
            command.Parameters.Add("@Art_Type", SqlDbType.Int).Value = Art_Type;
        }
        #endregion

        #region Lectures
        public static Article ReadArticle(int Art_Id)
        {
            // Null when no row has this id.
            return ReadFirst("SELECT TOP 1 * FROM Article WHERE Art_Id = @Value", Art_Id);
        }

        /// <summary>
        /// Returns the first article linked to this Sage cbMarq, or null.
        /// </summary>
        public static Article ReadSag_Id(int Sag_Id)
        {
            // TOP 1 without ORDER BY: when several articles share a Sag_Id, the server picks which
            // one is returned.
            return ReadFirst("SELECT TOP 1 * FROM Article WHERE Sag_Id = @Value", Sag_Id);
        }

        public static Article ReadReference(string Art_Ref)
        {
            // A null reference is searched as an empty string.
            return ReadFirst("SELECT TOP 1 * FROM Article WHERE Art_Ref = @Value", (object)Art_Ref ?? string.Empty);
        }

        /// <summary>
        /// Reads every row with all columns through Construct.
        /// </summary>
        public static List<Article> List()
        {
            List<Article> tabReturn = new List<Article>();
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout("SELECT * FROM Article", conn))
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        tabReturn.Add(Construct(reader));
            }
            return tabReturn;
        }

        /// <summary>
        /// Ids only. True gives the articles flagged for sync, false the others.
        /// </summary>
        public static List<int> ListIdSync(bool Art_Sync)
        {
            return ListId("SELECT Art_Id FROM Article WHERE Art_Sync = @Art_Sync", Art_Sync);
        }

        /// <summary>
        /// Same as ListIdSync, restricted to the articles marked as packs.
        /// </summary>
        public static List<int> ListIdSyncPack(bool Art_Sync)
        {
            return ListId("SELECT Art_Id FROM Article WHERE Art_Sync = @Art_Sync AND Art_Pack = 1", Art_Sync);
        }

        /// <summary>
        /// Shop product ids already linked to a local article.
        /// </summary>
        public static List<int> ListPrestashop()
        {
            List<int> tabReturn = new List<int>();
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                // The WHERE clause filters out NULL, which lets the direct int cast below work; a
                // DBNull value would throw on that cast.
                using (SqlCommand command = Global.CreateCommandWithTimeout("SELECT Pre_Id FROM Article WHERE Pre_Id IS NOT NULL", conn))
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        tabReturn.Add((int)reader["Pre_Id"]);
            }
            return tabReturn;
        }

        private static List<int> ListId(string sqlCmd, bool Art_Sync)
        {
            List<int> tabReturn = new List<int>();
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, conn))
                {
                    command.Parameters.Add("@Art_Sync", SqlDbType.Bit).Value = Art_Sync;
                    using (SqlDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                            tabReturn.Add((int)reader["Art_Id"]);
                }
            }
            return tabReturn;
        }

        private static Article ReadFirst(string sqlCmd, object value)
        {
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, conn))
                {
                    // AddWithValue takes the parameter type from the argument, so an int id binds
                    // as int and a string reference as nvarchar.
                    command.Parameters.AddWithValue("@Value", value);
                    using (SqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
                            return Construct(reader);
                }
            }
            // Reached when the query returns no row.
            return null;
        }

        /// <summary>
        /// Nullable columns map DBNull to null (empty date: DateTime.MinValue); the others are cast
        /// directly.
        /// </summary>
        public static Article Construct(SqlDataReader reader)
        {
            // Non-null columns are unboxed directly, so a NULL in one of them throws
            // InvalidCastException. The readers all use SELECT *, which provides every column
            // named here.
            return new Article()
            {
                Art_Id = (int)reader["Art_Id"],
                Art_Name = (string)reader["Art_Name"],
                Art_Description = reader.IsDBNull(reader.GetOrdinal("Art_Description")) ? null : (string)reader["Art_Description"],
                Art_Description_Short = reader.IsDBNull(reader.GetOrdinal("Art_Description_Short")) ? null : (string)reader["Art_Description_Short"],
                Art_LinkRewrite = reader.IsDBNull(reader.GetOrdinal("Art_LinkRewrite")) ? null : (string)reader["Art_LinkRewrite"],
                Art_MetaTitle = reader.IsDBNull(reader.GetOrdinal("Art_MetaTitle")) ? null : (string)reader["Art_MetaTitle"],
                Art_MetaKeyword = reader.IsDBNull(reader.GetOrdinal("Art_MetaKeyword")) ? null : (string)reader["Art_MetaKeyword"],
                Art_MetaDescription = reader.IsDBNull(reader.GetOrdinal("Art_MetaDescription")) ? null : (string)reader["Art_MetaDescription"],
                Art_Ref = (string)reader["Art_Ref"],
                Art_Pack = (bool)reader["Art_Pack"],
                Art_Ean13 = reader.IsDBNull(reader.GetOrdinal("Art_Ean13")) ? null : (string)reader["Art_Ean13"],
                Art_Solde = reader.IsDBNull(reader.GetOrdinal("Art_Solde")) ? null : (bool)reader["Art_Solde"],
                Art_Active = (bool)reader["Art_Active"],
                Art_Dispo = (bool)reader["Art_Dispo"],
                Art_AffPrix = (bool)reader["Art_AffPrix"],
                Art_Sync = (bool)reader["Art_Sync"],
                Art_SyncPrice = (bool)reader["Art_SyncPrice"],
                Art_Date = (DateTime)reader["Art_Date"],
                Art_DateSyncStock = reader.IsDBNull(reader.GetOrdinal("Art_DateSyncStock")) ? DateTime.MinValue : (DateTime)reader["Art_DateSyncStock"],
                Art_DateSyncPrice = reader.IsDBNull(reader.GetOrdinal("Art_DateSyncPrice")) ? DateTime.MinValue : (DateTime)reader["Art_DateSyncPrice"],
                Art_RedirectType = (string)reader["Art_RedirectType"],
                Art_RedirectCatalog = (int)reader["Art_RedirectCatalog"],
                Art_RedirectProduct = (int)reader["Art_RedirectProduct"],
                Art_Manufacturer = (int)reader["Art_Manufacturer"],
                Art_Supplier = (int)reader["Art_Supplier"],
                Sag_Id = (int)reader["Sag_Id"],
                Pre_Id = reader.IsDBNull(reader.GetOrdinal("Pre_Id")) ? null : (int)reader["Pre_Id"],
                Cat_Id = (int)reader["Cat_Id"],
                Art_Type = (int)reader["Art_Type"]
            };
        }
        #endregion
    }
}
