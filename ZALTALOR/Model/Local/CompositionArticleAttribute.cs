/*
 * Stores and reads the attribute values chosen for the components of composed articles, one row
 * per component and attribute group. Each call opens its own connection and builds its command
 * through Global.CreateCommandWithTimeout. Add inserts the three columns as they are set on the
 * instance. ListCompositionArticle returns every row of one component, each built by Construct.
 */
using ZALTALOR.Core;
using System.Collections.Generic;
using LinqToDB.Mapping;
using System.Data.SqlClient;
namespace ZALTALOR.Model.Local
{
    /// <summary>
    /// Attribute value (Caa_Attribute_PreId) of one attribute group given to one component of a
    /// composed article. The component and the group together form the key.
    /// </summary>
    [Table("CompositionArticleAttribute")]
    public class CompositionArticleAttribute
    {
        #region Colonnes
        /// <summary>
        /// Holds a CompositionArticle.ComArt_Id, which is only known after that component's Add has
        /// read back its identity.
        /// </summary>
        [Column("Caa_ComArtId", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        public int Caa_ComArtId
        { get; set; }

        [Column("Caa_AttributeGroup_PreId", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        public int Caa_AttributeGroup_PreId
        { get; set; }

        [Column("Caa_Attribute_PreId", DbType = "int", CanBeNull = false)]
        public int Caa_Attribute_PreId
        { get; set; }
        #endregion

        /// <summary>
        /// Plain INSERT with no existence check; AddWithValue infers the int type from each value.
        /// Nothing here merges a second row for the same component and group.
        /// </summary>
        public void Add()
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();

                using (var cmd = Global.CreateCommandWithTimeout("INSERT INTO CompositionArticleAttribute(Caa_ComArtId, Caa_AttributeGroup_PreId, Caa_Attribute_PreId) VALUES(@Caa_ComArtId, @Caa_AttributeGroup_PreId, @Caa_Attribute_PreId)"
                    , connection))
                {
                    cmd.Parameters.AddWithValue("@Caa_ComArtId", Caa_ComArtId);
                    cmd.Parameters.AddWithValue("@Caa_AttributeGroup_PreId", Caa_AttributeGroup_PreId);
                    cmd.Parameters.AddWithValue("@Caa_Attribute_PreId", Caa_Attribute_PreId);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Attributes of one component; empty list when none.
        /// </summary>
        public static List<CompositionArticleAttribute> ListCompositionArticle(int comArt_Id)
        {
            List<CompositionArticleAttribute> items = new List<CompositionArticleAttribute>();
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();

                // The rows come back in whatever order the server returns them, because the query
                // has no ORDER BY.
                using (var cmd = Global.CreateCommandWithTimeout("SELECT * FROM CompositionArticleAttribute WHERE Caa_ComArtId = @Caa_ComArtId", connection))
                {
                    cmd.Parameters.AddWithValue("@Caa_ComArtId", comArt_Id);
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
        /// Reads the three int columns by name. None of them is tested for NULL, so a NULL value
        /// would fail its cast.
        /// </summary>
        public static CompositionArticleAttribute Construct(SqlDataReader reader)
        {
            return new CompositionArticleAttribute
            {
                Caa_ComArtId = (int)reader["Caa_ComArtId"],
                Caa_AttributeGroup_PreId = (int)reader["Caa_AttributeGroup_PreId"],
                Caa_Attribute_PreId = (int)reader["Caa_Attribute_PreId"]
            };
        }
    }
}
