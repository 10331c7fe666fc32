/*
 * Maps two SQL Server tables, an archive of article rows and article-to-catalog links, to classes
 * carrying linq2db mapping attributes. The instance methods and static readers here run plain
 * ADO.NET commands, with SQL text built by string interpolation. Each call opens its own
 * SqlConnection from the settings connection string, runs one command from
 * Global.CreateCommandWithTimeout, and disposes everything before returning. No state is shared
 * between calls. The read and list methods go through each class's Construct to turn the current
 * reader row into an object.
 */
using System;
using System.Globalization;
using LinqToDB.Mapping;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

namespace ZALTALOR.Model.Local
{
    /// <summary>
    /// One archived copy of an article's data, keyed by its own identity Arch_Id, so the same
    /// Art_Id can appear in several rows.
    /// </summary>
    [Table(Name = "ArticleArchive")]
    public class ArticleArchive
    {
        /// <summary>
        /// Declared as an identity column, so the database assigns it: Add leaves it out of the
        /// INSERT and does not write the new value back into this object.
        /// </summary>
        [Column(Name = "Arch_Id", DbType = "int", IsPrimaryKey = true, CanBeNull = false, IsIdentity = true)]
        public int Arch_Id { get; set; }

        [Column(Name = "Art_Id", DbType = "int", IsPrimaryKey = false, CanBeNull = false)]
        public int Art_Id { get; set; }

        [Column(Name = "Art_Name", DbType = "varchar(128)", IsPrimaryKey = false, CanBeNull = false)]
        public string Art_Name { get; set; }

        [Column(Name = "Art_Description", DbType = "text", IsPrimaryKey = false, CanBeNull = true)]
        public string Art_Description { get; set; }

        [Column(Name = "Art_Description_Short", DbType = "text", IsPrimaryKey = false, CanBeNull = true)]
        public string Art_Description_Short { get; set; }

        [Column(Name = "Art_LinkRewrite", DbType = "varchar(128)", IsPrimaryKey = false, CanBeNull = true)]
        public string Art_LinkRewrite { get; set; }

        [Column(Name = "Art_MetaTitle", DbType = "varchar(128)", IsPrimaryKey = false, CanBeNull = true)]
        public string Art_MetaTitle { get; set; }

        [Column(Name = "Art_MetaKeyword", DbType = "varchar(255)", IsPrimaryKey = false, CanBeNull = true)]
        public string Art_MetaKeyword { get; set; }

        [Column(Name = "Art_MetaDescription", DbType = "varchar(255)", IsPrimaryKey = false, CanBeNull = true)]
        public string Art_MetaDescription { get; set; }

        [Column(Name = "Art_Ref", DbType = "varchar(19)", IsPrimaryKey = false, CanBeNull = false)]
        public string Art_Ref { get; set; }

        [Column(Name = "Art_Pack", DbType = "bit", IsPrimaryKey = false, CanBeNull = false)]
        public bool Art_Pack { get; set; }

        [Column(Name = "Art_Ean13", DbType = "varchar(13)", IsPrimaryKey = false, CanBeNull = true)]
        public string Art_Ean13 { get; set; }

        /// <summary>
        /// Nullable in both the column and the property; Add and Save write the SQL literal NULL
        /// for a null value rather than a quoted string.
        /// </summary>
        [Column(Name = "Art_Solde", DbType = "bit", IsPrimaryKey = false, CanBeNull = true)]
        public bool? Art_Solde { get; set; }

        [Column(Name = "Art_Active", DbType = "bit", IsPrimaryKey = false, CanBeNull = false)]
        public bool Art_Active { get; set; }

        [Column(Name = "Art_Sync", DbType = "bit", IsPrimaryKey = false, CanBeNull = false)]
        public bool Art_Sync { get; set; }

        [Column(Name = "Art_Date", DbType = "datetime", IsPrimaryKey = false, CanBeNull = false)]
        public DateTime Art_Date { get; set; }

        [Column(Name = "Art_RedirectType", DbType = "varchar(3)", IsPrimaryKey = false, CanBeNull = false)]
        public string Art_RedirectType { get; set; }
        
        [Column(Name = "Art_RedirectProduct", DbType = "int", IsPrimaryKey = false, CanBeNull = false)]
        public int Art_RedirectProduct { get; set; }

        [Column(Name = "Art_Manufacturer", DbType = "int", IsPrimaryKey = false, CanBeNull = false)]
        public int Art_Manufacturer { get; set; }

        [Column(Name = "Art_Supplier", DbType = "int", IsPrimaryKey = false, CanBeNull = false)]
        public int Art_Supplier { get; set; }

        [Column(Name = "Sag_Id", DbType = "int", IsPrimaryKey = false, CanBeNull = false)]
        public int Sag_Id { get; set; }

        /// <summary>
        /// The second nullable column; null is written as unquoted NULL and read back through an
        /// IsDBNull check in Construct.
        /// </summary>
        [Column(Name = "Pre_Id", DbType = "int", IsPrimaryKey = false, CanBeNull = true)]
        public int? Pre_Id { get; set; }

        [Column(Name = "Cat_Id", DbType = "int", IsPrimaryKey = false, CanBeNull = false)]
        public int Cat_Id { get; set; }

        [Column(Name = "Art_Type", DbType = "int", IsPrimaryKey = false, CanBeNull = false)]
        public int Art_Type { get; set; }

        [Column(Name = "Art_SyncPrice", DbType = "bit", IsPrimaryKey = false, CanBeNull = false)]
        public bool Art_SyncPrice { get; set; }

        

        /// <summary>
        /// Inserts this object as a new archive row. Strings pass through Global.EscapeSqlString
        /// and are wrapped in single quotes, bools become 1 or 0, and ints are written as plain
        /// numbers.
        /// </summary>
        public void Add()
        {
            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                // For example, Art_Solde null gives NULL, true gives 1; Pre_Id 42 gives 42.
                // Art_Date is formatted with the invariant culture so that month and day order,
                // separators and digits do not change with the machine's locale; 250 milliseconds
                // end in ".250".
                using (SqlCommand command = Global.CreateCommandWithTimeout("INSERT INTO ArticleArchive(Art_Id, Art_Name, Art_Description, Art_Description_Short, Art_LinkRewrite, Art_MetaTitle, Art_MetaKeyword, Art_MetaDescription," +
                " Art_Ref, Art_Pack, Art_Ean13, Art_Solde, Art_Active, Art_Sync, Art_Date, Art_RedirectType, Art_RedirectProduct, Art_Manufacturer, Art_Supplier, Sag_Id, Pre_Id, Cat_Id, Art_Type, Art_SyncPrice)" +
                                    $" VALUES({Art_Id}, '{Global.EscapeSqlString(Art_Name)}', '{Global.EscapeSqlString(Art_Description)}', '{Global.EscapeSqlString(Art_Description_Short)}', '{Global.EscapeSqlString(Art_LinkRewrite)}', '{Global.EscapeSqlString(Art_MetaTitle)}', '{Global.EscapeSqlString(Art_MetaKeyword)}', '{Global.EscapeSqlString(Art_MetaDescription)}',"+
                                    $" '{Global.EscapeSqlString(Art_Ref)}', {(Art_Pack ? 1 : 0)}, '{Global.EscapeSqlString(Art_Ean13)}', {(Art_Solde != null ? $"{(((bool)Art_Solde) ? 1 : 0)}" : "NULL")}, {(Art_Active ? 1 : 0)}, {(Art_Sync ? 1 : 0)}, '{Art_Date.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture)}', '{Global.EscapeSqlString(Art_RedirectType)}',"+
                                    $" {Art_RedirectProduct}, {Art_Manufacturer}, {Art_Supplier}, {Sag_Id}, {(Pre_Id != null ? $"{(int)Pre_Id}" : "NULL")}, {Cat_Id}, {Art_Type}, {(Art_SyncPrice ? 1 : 0)})", conn))
                {
                    // The affected row count is ignored, so the caller gets no sign of how many
                    // rows were written apart from an exception on failure.
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Overwrites every non-key column of the matching archive row with this object's current
        /// values, using the same literal formatting as Add.
        /// </summary>
        public void Save()
        {
            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                // The WHERE clause needs both Arch_Id and Art_Id to match; if either was changed,
                // or Arch_Id was never read from the database (as after Add), no row is updated
                // and no error is raised.
                using (var command = Global.CreateCommandWithTimeout($@"UPDATE ArticleArchive SET Art_Name = '{Global.EscapeSqlString(Art_Name)}', Art_Description = '{Global.EscapeSqlString(Art_Description)}', Art_Description_Short = '{Global.EscapeSqlString(Art_Description_Short)}', Art_LinkRewrite = '{Global.EscapeSqlString(Art_LinkRewrite)}', Art_MetaTitle = '{Global.EscapeSqlString(Art_MetaTitle)}', Art_MetaKeyword = '{Global.EscapeSqlString(Art_MetaKeyword)}', Art_MetaDescription = '{Global.EscapeSqlString(Art_MetaDescription)}',"+
                                                             $" Art_Ref = '{Global.EscapeSqlString(Art_Ref)}', Art_Pack = {(Art_Pack ? 1 : 0)}, Art_Ean13 = '{Global.EscapeSqlString(Art_Ean13)}', Art_Solde = {(Art_Solde != null ? $"{(((bool)Art_Solde) ? 1 : 0)}" : "NULL")}, Art_Active = {(Art_Active ? 1 : 0)},"+
                                                             $" Art_Sync = {(Art_Sync ? 1 : 0)}, Art_Date = '{Art_Date.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture)}', Art_RedirectType = '{Global.EscapeSqlString(Art_RedirectType)}', Art_RedirectProduct = {Art_RedirectProduct},"+
                                                             $" Art_Manufacturer = {Art_Manufacturer}, Art_Supplier = {Art_Supplier}, Sag_Id = {Sag_Id}, Pre_Id = {(Pre_Id != null ? $"{(int)Pre_Id}" : "NULL")}, Cat_Id = {Cat_Id},"+
                                                             $" Art_Type = {Art_Type}, Art_SyncPrice = {(Art_SyncPrice ? 1 : 0)} WHERE Arch_Id = {Arch_Id} AND Art_Id = {Art_Id}", conn))
                {
                    command.ExecuteNonQuery();
                }
            }
        }


        /// <summary>
        /// Removes the archive row that matches both keys of this object; zero matching rows is not
        /// treated as an error.
        /// </summary>
        public void Delete()
        {
            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout($"DELETE FROM ArticleArchive WHERE Arch_Id = {this.Arch_Id} AND Art_Id = {this.Art_Id}", conn))
                {
                    command.ExecuteNonQuery();
                }
            }
        }


        /// <summary>
        /// Returns the first archive row for the given Art_Id, or null when there is none.
        /// </summary>
        public static ArticleArchive ReadArticleArchive(int Art_Id)
        {
            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                // When several archive rows share this Art_Id, the query sets no ORDER BY, so SQL
                // Server decides which row TOP 1 returns.
                using (SqlCommand command = Global.CreateCommandWithTimeout($"SELECT TOP 1 * FROM ArticleArchive WHERE Art_Id = {Art_Id}", conn))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Returning here still disposes the reader, the command and the
                            // connection, because each sits in a using block.
                            return Construct(reader);
                        }
                    }
                }
            }
            // Reached only when the query returned no row.
            return null;
        }

        /// <summary>
        /// Same as ReadArticleArchive but matches on Art_Ref, which is escaped and quoted like the
        /// string values in Add.
        /// </summary>
        public static ArticleArchive ReadArticleArchiveByRef(string Art_Ref)
        {
            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout($"SELECT TOP 1 * FROM ArticleArchive WHERE Art_Ref = '{Global.EscapeSqlString(Art_Ref)}'", conn))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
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
        /// Builds an object from the reader's current row; the caller must already have called Read
        /// and got true.
        /// </summary>
        public static ArticleArchive Construct(SqlDataReader reader)
        {

            // Only Art_Solde and Pre_Id are checked with IsDBNull and become null; every other
            // field is cast directly from the reader's value.
            var _ArticleArchive = new ArticleArchive()
            {
                Arch_Id = (int)reader["Arch_Id"],
                Art_Active = (bool)reader["Art_Active"],
                Art_Date = (DateTime)reader["Art_Date"],
                Art_Description = (string)reader["Art_Description"],
                Art_Description_Short = (string)reader["Art_Description_Short"],
                Art_Ean13 = (string)reader["Art_Ean13"],
                Art_Id = (int)reader["Art_Id"],
                Art_LinkRewrite = (string)reader["Art_LinkRewrite"],
                Art_Manufacturer = (int)reader["Art_Manufacturer"],
                Art_MetaDescription = (string)reader["Art_MetaDescription"],
                Art_MetaKeyword = (string)reader["Art_MetaKeyword"],
                Art_MetaTitle = (string)reader["Art_MetaTitle"],
                Art_Name = (string)reader["Art_Name"],
                Art_Pack = (bool)reader["Art_Pack"],
                Art_RedirectProduct = (int)reader["Art_RedirectProduct"],
                Art_RedirectType = (string)reader["Art_RedirectType"],
                Art_Ref = (string)reader["Art_Ref"],
                Art_Solde = reader.IsDBNull(reader.GetOrdinal("Art_Solde")) ? null : (bool)reader["Art_Solde"],
                Art_Supplier = (int)reader["Art_Supplier"],
                Art_Sync = (bool)reader["Art_Sync"],
                Art_SyncPrice = (bool)reader["Art_SyncPrice"],
                Art_Type = (int)reader["Art_Type"],
                Cat_Id = (int)reader["Cat_Id"],
                Pre_Id = reader.IsDBNull(reader.GetOrdinal("Pre_Id")) ? null : (int)reader["Pre_Id"],
                Sag_Id = (int)reader["Sag_Id"]
            };

            return _ArticleArchive;
        }


    }


    /// <summary>
    /// One link between an article and a catalog; the mapping marks the pair Art_Id and Cat_Id
    /// together as the primary key.
    /// </summary>
    [Table(Name = "ArticleCatalog")]
    public class ArticleCatalog
    {
        [Column(Name = "Art_Id", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        public int Art_Id { get; set; }

        [Column(Name = "Cat_Id", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        public int Cat_Id { get; set; }

        /// <summary>
        /// Inserts the link pair as given. Whether inserting a pair that already exists raises an
        /// exception depends on the table's constraints.
        /// </summary>
        public void Add()
        {
            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout($"INSERT INTO ArticleCatalog(Art_Id, Cat_Id) VALUES({Art_Id}, {Cat_Id})", conn))
                {
                    command.ExecuteNonQuery();
                }
            }
        }


        /// <summary>
        /// Deletes the link that matches both ids; a missing link deletes nothing and raises no
        /// error.
        /// </summary>
        public void Delete()
        {
            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout($"DELETE FROM ArticleCatalog WHERE Art_Id = {Art_Id} AND Cat_Id = {Cat_Id}", conn))
                {
                    command.ExecuteNonQuery();
                }
            }
        }


        /// <summary>
        /// Looks up one specific link and returns it, or null when that pair is not in the table.
        /// </summary>
        public static ArticleCatalog ReadArticleCatalog(int Art_Id, int Cat_Id)
        {
            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout($"SELECT TOP 1 * FROM ArticleCatalog WHERE Art_Id = {Art_Id} AND Cat_Id = {Cat_Id}", conn))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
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
        /// Returns the distinct catalog ids linked to any of the given article ids. An empty list
        /// returns an empty result without touching the database, and a null list throws on the
        /// Count access.
        /// </summary>
        public static List<int> ListCataloguesArticles(List<int> Articles)
        {
            List<int> CatIdList = new List<int>();
            string artIds = "";


            if (Articles.Count > 0)
            {
                foreach (int Id in Articles)
                {
                    // Each id is followed by ", ", so the ids 3 and 7 build "3, 7, ".
                    artIds += (Id.ToString() + ", ");
                }
                if (artIds.Length > 2)
                {
                    // Drops the trailing ", ", turning "3, 7, " into "3, 7" so the IN list is
                    // valid SQL.
                    artIds = artIds.Substring(0, artIds.Length - 2);
                }
                // The query selects Cat_id while the loop reads "Cat_Id"; SqlDataReader's name
                // lookup falls back to a case-insensitive match, so both refer to the same column.
                string query = @"SELECT DISTINCT Cat_id FROM ArticleCatalog WHERE Art_ID IN (" + artIds + ")";

                using (var conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
                {
                    conn.Open();
                    using (SqlCommand command = Core.Global.CreateCommandWithTimeout(query, conn))
                    {
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read()) CatIdList.Add((int)reader["Cat_Id"]);
                            // Closes the reader explicitly even though the enclosing using block
                            // would also dispose it.
                            reader.Close();
                        }
                    }
                }

                CatIdList = CatIdList.Distinct().ToList();
            }
            return CatIdList;
        }

        /// <summary>
        /// Single-article form of ListCataloguesArticles: returns the distinct catalog ids linked
        /// to one article, or an empty list when it has no links.
        /// </summary>
        public static List<int> ListCataloguesArticle(int article)
        {
            List<int> CatIdList = new List<int>();
            // The article id is an int formatted into the text, so the query holds only the digits
            // of the number.
            string query = string.Format(@"SELECT DISTINCT Cat_id FROM ArticleCatalog WHERE Art_ID = {0}", article);

            using (var conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                using (SqlCommand command = Core.Global.CreateCommandWithTimeout(query, conn))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read()) CatIdList.Add((int)reader["Cat_Id"]);
                        reader.Close();
                    }
                }
            }

            return CatIdList;
        }

        /// <summary>
        /// Returns every link row for one article as full objects, in whatever order the server
        /// returns them, and an empty list when there are none.
        /// </summary>
        public static List<ArticleCatalog> ListArticle(int Art_Id)
        {
            List<ArticleCatalog> acl = new List<ArticleCatalog>();
            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout($"SELECT * FROM ArticleCatalog WHERE Art_Id = {Art_Id}", conn))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            acl.Add(Construct(reader));
                        }
                    }
                }
            }
            return acl;
        }


        /// <summary>
        /// Returns every link row for one catalog. The result is a List filled before the
        /// connection closes, so enumerating it later runs no further database work.
        /// </summary>
        public static IEnumerable<ArticleCatalog> ListCatalog(int Cat_Id)
        {
            List<ArticleCatalog> acl = new List<ArticleCatalog>();
            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout($"SELECT * FROM ArticleCatalog WHERE Cat_Id = {Cat_Id}", conn))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            acl.Add(Construct(reader));
                        }
                    }
                }
            }
            return acl;
        }


        /// <summary>
        /// Reads only the two key columns from the current row; the caller must already have
        /// positioned the reader with a successful Read.
        /// </summary>
        public static ArticleCatalog Construct(SqlDataReader reader)
        {
            var _ArticleCatalog = new ArticleCatalog()
            {
                Art_Id = (int)reader["Art_Id"],
                Cat_Id = (int)reader["Cat_Id"]
            };

            return _ArticleCatalog;
        }

    }

}
