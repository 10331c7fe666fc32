/*
 * Maps the CompositionArticleImage table, which links a composition article id to an image id, and
 * provides insert, delete and several read paths over it. Every method opens and closes its own
 * SqlConnection from the configured connection string. Reads can filter by one composition
 * article, by a list of composition articles in a single query, by one image, or by the exact
 * pair. All of them build objects through Construct. The lookups by a single id return lists,
 * while the pair lookup returns one object or null.
 */
using ZALTALOR.Core;
using System.Collections.Generic;
using LinqToDB.Mapping;
using System.Data.SqlClient;
namespace ZALTALOR.Model.Local
{
    [Table("CompositionArticleImage")]
    public class CompositionArticleImage
    
    {
        #region Colonnes
        /// <summary>
        /// Part of the two-column key with ImaArt_Id, so one image can be linked to several
        /// composition articles and one article to several images.
        /// </summary>
        [Column("ComArt_Id", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        public int ComArt_Id
        { get; set; }
        
        [Column("ImaArt_Id", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        public int ImaArt_Id
        { get; set; }
        
        #endregion

        
        /// <summary>
        /// Inserts the pair exactly as set on the two properties, with no check for an existing
        /// link.
        /// </summary>
        public void Add()
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();

                using (var cmd = Global.CreateCommandWithTimeout("INSERT INTO CompositionArticleImage(ComArt_Id, ImaArt_Id) VALUES(@ComArt_Id, @ImaArt_Id)"
                    , connection))

                {
                    cmd.Parameters.AddWithValue("@ComArt_Id", this.ComArt_Id);
                    cmd.Parameters.AddWithValue("@ImaArt_Id", this.ImaArt_Id);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Deletes only the row matching both ids; when none matches, zero rows are affected and no
        /// error is raised.
        /// </summary>
        public void Delete()
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();

                using (var cmd = Global.CreateCommandWithTimeout("DELETE FROM CompositionArticleImage WHERE ComArt_Id = @ComArt_Id AND ImaArt_Id = @ImaArt_Id"
                    , connection))

                {
                    cmd.Parameters.AddWithValue("@ComArt_Id", this.ComArt_Id);
                    cmd.Parameters.AddWithValue("@ImaArt_Id", this.ImaArt_Id);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Although typed as IEnumerable, the result is a fully filled List built before returning,
        /// so the connection is already closed when the caller enumerates it. A composition article
        /// with no images gives an empty list.
        /// </summary>
        public static IEnumerable<CompositionArticleImage> ListCompositionArticle(int ComArt_Id)
        {

            List<CompositionArticleImage> items = new List<CompositionArticleImage>();
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();

                using (var cmd = Global.CreateCommandWithTimeout("SELECT * FROM CompositionArticleImage WHERE ComArt_Id = @ComArt_Id", connection)) 
                {
                    cmd.Parameters.AddWithValue("@ComArt_Id", ComArt_Id);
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
        /// Fetches the links for many composition articles in one IN query instead of one round
        /// trip per id. Null or empty input returns an empty list without opening a connection,
        /// which also avoids sending an invalid "IN ()" clause. Rows come back in server order, not
        /// input order, and a duplicated id still matches each row only once.
        /// </summary>
        public static List<CompositionArticleImage> ListCompositionArticles(List<int> ComArt_Ids)
        {
            var items = new List<CompositionArticleImage>();
            if (ComArt_Ids == null || ComArt_Ids.Count == 0)
                return items;

            // Example: ids [5, 9] give the names @ComArt_Id0 and @ComArt_Id1, so the SQL reads
            // "WHERE ComArt_Id IN (@ComArt_Id0,@ComArt_Id1)". Only these generated names are
            // concatenated into the text; the values stay parameters.
            string[] parameterNames = new string[ComArt_Ids.Count];
            for (int i = 0; i < ComArt_Ids.Count; i++)
                parameterNames[i] = "@ComArt_Id" + i;

            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();

                // Each id adds one parameter, and SQL Server accepts at most 2100 parameters per
                // command.
                using (var cmd = Global.CreateCommandWithTimeout("SELECT * FROM CompositionArticleImage WHERE ComArt_Id IN (" + string.Join(",", parameterNames) + ")", connection))
                {
                    // Binds each value to the name built at the same index, so this loop and the
                    // name loop must stay in step.
                    for (int i = 0; i < ComArt_Ids.Count; i++)
                        cmd.Parameters.AddWithValue(parameterNames[i], ComArt_Ids[i]);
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
        /// Reverse lookup: every composition article linked to one image, fully read before
        /// returning.
        /// </summary>
        public static IEnumerable<CompositionArticleImage> ListImageArticle(int ImaArt_Id)
        {

            List<CompositionArticleImage> items = new List<CompositionArticleImage>();
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();

                using (var cmd = Global.CreateCommandWithTimeout("SELECT * FROM CompositionArticleImage WHERE ImaArt_Id = @ImaArt_Id", connection)) 
                {
                    cmd.Parameters.AddWithValue("@ImaArt_Id", ImaArt_Id);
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
        /// TOP 1 yields at most one row, and null is returned when the pair is not linked, so
        /// callers can use this as an existence test.
        /// </summary>
        public static CompositionArticleImage ReadCompositionArticleImage(int ComArt_Id, int ImaArt_Id)
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();

                using (var cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 * FROM CompositionArticleImage WHERE ComArt_Id = @ComArt_Id AND ImaArt_Id = @ImaArt_Id", connection)) 
                {
                    cmd.Parameters.AddWithValue("@ComArt_Id", ComArt_Id);
                    cmd.Parameters.AddWithValue("@ImaArt_Id", ImaArt_Id);
                    using (var reader = cmd.ExecuteReader())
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
            /// Casts both columns to int, so the reader must contain both columns, as the SELECT *
            /// queries above provide.
            /// </summary>
            public static CompositionArticleImage Construct(SqlDataReader reader)
            {
                return new CompositionArticleImage
                {
                    ComArt_Id = (int)reader["ComArt_Id"], ImaArt_Id = (int)reader["ImaArt_Id"]
                };
            }
    }
}
