/*
 * Maps one row of a link table that pairs an AttArt_Id with an ImaArt_Id, and reads and writes
 * those rows through plain ADO.NET rather than a LinqToDB context. Each method opens its own
 * connection from the application settings string and formats the integer key values straight into
 * the SQL text. It runs that text through Global.CreateCommandWithTimeout and disposes the
 * connection, command and reader on exit. The two list methods and the single-row read all hand
 * the current reader row to Construct, so no state is kept between calls and calls can come in any
 * order.
 */
using System;
using System.Collections.Generic;
using LinqToDB.Mapping;
using System.Data.SqlClient;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Local
{
    [Table(Name = "AttributeArticleImage")]
    public class AttributeArticleImage
    {
        /// <summary>
        /// Both columns carry IsPrimaryKey, so the mapping treats the pair together as the key;
        /// neither value alone identifies a row.
        /// </summary>
        [Column(Name = "AttArt_Id", DbType = "int", CanBeNull = false, IsPrimaryKey = true)]
        public Int32 AttArt_Id { get; set; }
        [Column(Name = "ImaArt_Id", DbType = "int", CanBeNull = false, IsPrimaryKey = true)]
        public Int32 ImaArt_Id { get; set; }

        /// <summary>
        /// Inserts the current pair as a new row with no prior existence check, so what happens for
        /// a pair already stored depends only on the table's own constraints; any failure comes out
        /// as the exception from ExecuteNonQuery.
        /// </summary>
        public void Add()
        {
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(string.Format("INSERT INTO AttributeArticleImage(AttArt_Id, ImaArt_Id) VALUES({0}, {1})", AttArt_Id, ImaArt_Id), connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Removes the row matching both key values; when nothing matches, ExecuteNonQuery affects
        /// zero rows and no error is raised.
        /// </summary>
        public void Delete()
        {
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(string.Format("DELETE FROM AttributeArticleImage WHERE AttArt_Id = {0} AND ImaArt_Id = {1}", AttArt_Id, ImaArt_Id), connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Returns every row for one AttArt_Id, in whatever order the server yields since there is
        /// no ORDER BY; an id with no rows gives an empty list, never null.
        /// </summary>
        public static IEnumerable<AttributeArticleImage> ListAttributeArticle(int AttArt_Id)
        {
            List<AttributeArticleImage> lst = new List<AttributeArticleImage>();
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(string.Format("SELECT * FROM AttributeArticleImage WHERE AttArt_Id = {0}", AttArt_Id), connection))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            lst.Add(Construct(reader));
                        }
                    }
                }
            }
            return lst;
        }
        /// <summary>
        /// Same pattern as ListAttributeArticle but filtered on ImaArt_Id, so the two together let
        /// a caller walk the link from either side.
        /// </summary>
        public static IEnumerable<AttributeArticleImage> ListImageArticle(int ImaArt_Id)
        {
            List<AttributeArticleImage> lst = new List<AttributeArticleImage>();
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(string.Format("SELECT * FROM AttributeArticleImage WHERE ImaArt_Id = {0}", ImaArt_Id), connection))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            lst.Add(Construct(reader));
                        }
                    }
                }
            }
            return lst;
        }
        /// <summary>
        /// Looks up one exact pair and returns null when it is absent; TOP 1 plus a single Read
        /// means at most one instance is built, and returning inside the using blocks still
        /// disposes reader, command and connection.
        /// </summary>
        public static AttributeArticleImage ReadAttributeArticleImage(int AttArt_Id, int ImaArt_Id)
        {
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(string.Format("SELECT TOP 1 * FROM AttributeArticleImage WHERE AttArt_Id = {0} AND ImaArt_Id = {1}", AttArt_Id, ImaArt_Id), connection))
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
        /// Reads both columns by name and casts each to int, so a NULL or non-int value throws
        /// InvalidCastException; the reader must already sit on a row, as the callers ensure with
        /// Read.
        /// </summary>
        public static AttributeArticleImage Construct(SqlDataReader reader)
        {
            return new AttributeArticleImage
            {
                AttArt_Id = (int)reader["AttArt_Id"],
                ImaArt_Id = (int)reader["ImaArt_Id"]
            };
        }
    }
}
