/*
 * Maps rows of the CompositionArticleAttributeGroup table, each pairing an article id with an
 * attribute group id, and reads and writes them with plain ADO.NET commands. Add, Delete and
 * ListArticle each open their own connection from the configured connection string, so no
 * connection or transaction is shared between calls. ListArticle turns each row into an object
 * through Construct. The PsAttributeGroupLang property then resolves the stored group id to its
 * localized attribute group in Global.Lang through the repository.
 */
using ZALTALOR.Core;
using ZALTALOR.Model.Prestashop;
using System.Collections.Generic;
using LinqToDB.Mapping;
using System.Data.SqlClient;
namespace ZALTALOR.Model.Local
{
    [Table("CompositionArticleAttributeGroup")]
    public class CompositionArticleAttributeGroup
    
    {
        #region Colonnes
        /// <summary>
        /// Forms a two-column key with Cag_AttributeGroup_PreId, and Delete matches on both
        /// columns, so both must be set before calling it.
        /// </summary>
        [Column("Cag_ArtId", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        public int Cag_ArtId
        { get; set; }
        
        [Column("Cag_AttributeGroup_PreId", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        public int Cag_AttributeGroup_PreId
        { get; set; }
        
        
        #endregion

        
        /// <summary>
        /// Inserts the two property values as a new row and does not check whether the pair is
        /// already stored.
        /// </summary>
        public void Add()
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();

                using (var cmd = Global.CreateCommandWithTimeout("INSERT INTO CompositionArticleAttributeGroup(Cag_ArtId, Cag_AttributeGroup_PreId) VALUES(@Cag_ArtId, @Cag_AttributeGroup_PreId)"
                    , connection))

                {
                    cmd.Parameters.AddWithValue("@Cag_ArtId", Cag_ArtId);
                    cmd.Parameters.AddWithValue("@Cag_AttributeGroup_PreId", Cag_AttributeGroup_PreId);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Removes only the row matching both ids; if no row matches, the command affects zero rows
        /// and nothing is thrown.
        /// </summary>
        public void Delete()
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();

                using (var cmd = Global.CreateCommandWithTimeout("DELETE FROM CompositionArticleAttributeGroup WHERE Cag_ArtId = @Cag_ArtId AND Cag_AttributeGroup_PreId = @Cag_AttributeGroup_PreId"
                    , connection))

                {
                    cmd.Parameters.AddWithValue("@Cag_ArtId", this.Cag_ArtId);
                    cmd.Parameters.AddWithValue("@Cag_AttributeGroup_PreId", this.Cag_AttributeGroup_PreId);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns every row for one article in whatever order the server yields, since the query
        /// has no ORDER BY; an article with no rows gives an empty list, not null.
        /// </summary>
        public static List<CompositionArticleAttributeGroup> ListArticle(int Cag_ArtId)
        {

            List<CompositionArticleAttributeGroup> items = new List<CompositionArticleAttributeGroup>();
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();

                using (var cmd = Global.CreateCommandWithTimeout("SELECT * FROM CompositionArticleAttributeGroup WHERE Cag_ArtId = @Cag_ArtId", connection)) 
                {
                    cmd.Parameters.AddWithValue("@Cag_ArtId", Cag_ArtId);
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                                items.Add(Construct(reader));
                        }
                    }
                }
            }
            return items;
        }

     

            /// <summary>
            /// Casts each column straight to int, so a NULL in either column would make the cast
            /// throw.
            /// </summary>
            public static CompositionArticleAttributeGroup Construct(SqlDataReader reader)
            {
                return new CompositionArticleAttributeGroup
                {
                    Cag_ArtId = (int)reader["Cag_ArtId"], Cag_AttributeGroup_PreId = (int)reader["Cag_AttributeGroup_PreId"]
                };
            }

            /// <summary>
            /// No caching: each read builds a new repository and queries again. When the group id
            /// is 0, or no translation exists in Global.Lang, the getter returns a freshly built
            /// empty PsAttributeGroupLang rather than null.
            /// </summary>
            public PsAttributeGroupLang PsAttributeGroupLang
            {
                get {
                    PsAttributeGroupLang psAttributeGroupLang  = new PsAttributeGroupLang();
                    if (Cag_AttributeGroup_PreId != 0)
                    {
                        PsAttributeGroupLangRepository Repo_psAttributeGroupLang = new PsAttributeGroupLangRepository();
                        // The existence check runs first so that the read is only attempted for a
                        // group that has a row in the current language.
                        if (Repo_psAttributeGroupLang.ExistAttributeGroupLang((uint)Cag_AttributeGroup_PreId, Global.Lang))
                            psAttributeGroupLang = Repo_psAttributeGroupLang.ReadAttributeGroupLang((uint)Cag_AttributeGroup_PreId, Global.Lang);
                    }
                    return psAttributeGroupLang;
                }
            }
    }
}
