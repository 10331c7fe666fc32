using LinqToDB.Mapping;
using ZALTALOR.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace ZALTALOR.Model.Local
{
    /// <summary>
    /// One image of article Art_Id. ImaArt_Image is the stored file's name under the RootArticle
    /// folder; its resized copies share its name followed by "_" and a suffix. Pre_Id is the shop
    /// image (null: not sent). The row and the files are handled separately: Delete removes only
    /// the row and EraseFiles only the files.
    /// </summary>
    [Table(Name = "ArticleImage")]
    public class ArticleImage
    {
        [Column(Name = "ImaArt_Id", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        public int ImaArt_Id { get; set; }

        [Column(Name = "ImaArt_Name", DbType = "varchar(255)", CanBeNull = false)]
        public string ImaArt_Name { get; set; }

        [Column(Name = "ImaArt_Image", DbType = "varchar(255)", CanBeNull = false)]
        public string ImaArt_Image { get; set; }

        [Column(Name = "ImaArt_Position", DbType = "int", CanBeNull = false)]
        public int ImaArt_Position { get; set; }

        [Column(Name = "ImaArt_Default", DbType = "bit", CanBeNull = false)]
        public bool ImaArt_Default { get; set; }

        [Column(Name = "Art_Id", DbType = "int", CanBeNull = false)]
        public int Art_Id { get; set; }

        [Column(Name = "Pre_Id", DbType = "int", CanBeNull = true)]
        public int? Pre_Id { get; set; }

        public void Delete()
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout("DELETE FROM ArticleImage WHERE ImaArt_Id = @ImaArt_Id", connection))
                {
                    command.Parameters.Add("@ImaArt_Id", SqlDbType.Int).Value = ImaArt_Id;
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Deletes the image file and its resized copies. Missing files are skipped; errors are
        /// mailed, not thrown.
        /// </summary>
        public void EraseFiles()
        {
            try
            {
                string folder = Global.GetConfig().Folders.RootArticle;
                if (string.IsNullOrEmpty(ImaArt_Image) || !Directory.Exists(folder))
                    return;

                string file = Path.Combine(folder, ImaArt_Image);
                if (File.Exists(file))
                    File.Delete(file);
                foreach (string copy in Directory.GetFiles(folder, Path.GetFileNameWithoutExtension(ImaArt_Image) + "_*" + Path.GetExtension(ImaArt_Image)))
                    File.Delete(copy);
            }
            catch (Exception err)
            {
                Core.Error.SendMailError(err.ToString());
            }
        }

        /// <summary>
        /// Images of one article ordered by position; empty list when none.
        /// </summary>
        public static List<ArticleImage> ListArticle(int Art_Id)
        {
            List<ArticleImage> lst = new List<ArticleImage>();
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout("SELECT * FROM ArticleImage WHERE Art_Id = @Art_Id ORDER BY ImaArt_Position", connection))
                {
                    command.Parameters.Add("@Art_Id", SqlDbType.Int).Value = Art_Id;
                    using (SqlDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                            lst.Add(Construct(reader));
                }
            }
            return lst;
        }

        public static ArticleImage Construct(SqlDataReader reader)
        {
            return new ArticleImage
            {
                ImaArt_Id = (int)reader["ImaArt_Id"],
                ImaArt_Name = (string)reader["ImaArt_Name"],
                ImaArt_Image = (string)reader["ImaArt_Image"],
                ImaArt_Position = (int)reader["ImaArt_Position"],
                ImaArt_Default = (bool)reader["ImaArt_Default"],
                Art_Id = (int)reader["Art_Id"],
                Pre_Id = reader.IsDBNull(reader.GetOrdinal("Pre_Id")) ? null : (int)reader["Pre_Id"]
            };
        }
    }
}
