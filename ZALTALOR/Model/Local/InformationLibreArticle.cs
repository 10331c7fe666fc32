/*
 * Maps the local InformationLibreArticle table, where each row ties the string
 * Sag_InfoLibreArticle to an Inf_Catalogue number, an optional Inf_Parent, an Inf_IsStat flag and
 * an optional Inf_Stat. Unlike the neighbouring tables, it has no Inf_Mode, no Cha_Id and no Save.
 * Rows are written with Add and removed with Delete by name and catalogue. They are fetched one at
 * a time by name plus either Inf_IsStat or Inf_Catalogue, or all at once with List. Each method
 * opens and closes its own connection, and every read goes through Construct, the only place that
 * handles the nullable columns.
 */
using LinqToDB.Mapping;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Local
{
    /// <summary>
    /// Sag_InfoLibreArticle
    /// 
    /// AR_RefArt
    /// </summary>
    [Table(Name = "InformationLibreArticle")]
    public class InformationLibreArticle
    {
        [Column(Name = "Sag_InfoLibreArticle", DbType = "varchar(50)", CanBeNull = false, IsPrimaryKey = true)]
        public string Sag_InfoLibreArticle { get; set; }

        [Column(Name = "Inf_Catalogue", DbType = "int", CanBeNull = false)]
        public int Inf_Catalogue { get; set; }

        [Column(Name = "Inf_Parent", DbType = "varchar(128)", CanBeNull = true)]
        public string Inf_Parent { get; set; }

        [Column(Name = "Inf_IsStat", DbType = "bit", CanBeNull = false)]
        public bool Inf_IsStat { get; set; }

        [Column(Name = "Inf_Stat", DbType = "int", CanBeNull = true)]
        public int? Inf_Stat { get; set; }

        /// <summary>
        /// Nullable values are written in different ways. A null Inf_Parent is still placed inside
        /// quotes, so it is stored as '' rather than NULL, while a null Inf_Stat becomes the
        /// unquoted keyword NULL. Inf_IsStat is written as 1 or 0 for the bit column; for example,
        /// Inf_IsStat true with Inf_Stat 7 ends the values list with 1, 7.
        /// </summary>
        public void Add()
        {
            using (SqlConnection cn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                cn.Open();

                using (SqlCommand cmd = Global.CreateCommandWithTimeout($"INSERT INTO InformationLibreArticle(Sag_InfoLibreArticle, Inf_Catalogue, Inf_Parent, Inf_IsStat, Inf_Stat)" +
                    $" VALUES('{Sag_InfoLibreArticle?.Replace("'", "''")}', {Inf_Catalogue}, '{Inf_Parent?.Replace("'", "''")}', {(Inf_IsStat ? 1 : 0)}, {(Inf_Stat.HasValue ? $"{Inf_Stat}" : "NULL")})", cn, 60))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Removes only the row that has both this Sag_InfoLibreArticle and this Inf_Catalogue, so
        /// rows with the same name under another catalogue remain. Nothing happens when no row
        /// matches.
        /// </summary>
        public void Delete()
        {
            using (SqlConnection cn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                cn.Open();

                using (SqlCommand cmd = Global.CreateCommandWithTimeout($"DELETE FROM InformationLibreArticle WHERE Sag_InfoLibreArticle = '{Sag_InfoLibreArticle?.Replace("'", "''")}' AND Inf_Catalogue = {Inf_Catalogue}", cn, 60))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns the first row with this name and Inf_IsStat value, or null. Because there is no
        /// ORDER BY, which row comes back is not fixed when several match.
        /// </summary>
        public static InformationLibreArticle ReadInfoLibre(string Sag_InfoLibreArticle, bool Inf_IsStat)
        {
            using (SqlConnection cn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                cn.Open();

                using (SqlCommand cmd = Global.CreateCommandWithTimeout($"SELECT TOP 1 * FROM InformationLibreArticle WHERE Sag_InfoLibreArticle = '{Sag_InfoLibreArticle?.Replace("'", "''")}' AND Inf_IsStat = {(Inf_IsStat ? 1 : 0)}", cn, 60))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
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
        /// Performs the same lookup but filters on Inf_Catalogue instead of Inf_IsStat; returns
        /// null when no row matches.
        /// </summary>
        public static InformationLibreArticle ReadInfoLibre(string Sag_InfoLibreArticle, int Inf_Catalogue)
        {
            using (SqlConnection cn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                cn.Open();

                using (SqlCommand cmd = Global.CreateCommandWithTimeout($"SELECT TOP 1 * FROM InformationLibreArticle WHERE Sag_InfoLibreArticle = '{Sag_InfoLibreArticle?.Replace("'", "''")}' AND Inf_Catalogue = {Inf_Catalogue}", cn, 60))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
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
        /// Loads every row with no filter, unlike the ListSync methods of the other tables, so the
        /// whole table is held in memory at once.
        /// </summary>
        public static List<InformationLibreArticle> List()
        {
            List<InformationLibreArticle> toReturn = new List<InformationLibreArticle>();

            using (SqlConnection cn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                cn.Open();

                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT * FROM InformationLibreArticle", cn, 60))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            toReturn.Add(Construct(reader));
                        }
                    }
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Inf_Parent and Inf_Stat are checked with IsDBNull first because they are the nullable
        /// columns, and a direct cast of DBNull would throw. The other three columns are NOT NULL
        /// and are cast directly.
        /// </summary>
        public static InformationLibreArticle Construct(SqlDataReader reader)
        {
            return new InformationLibreArticle()
            {
                Inf_Catalogue = (int)reader["Inf_Catalogue"],
                Inf_IsStat = (bool)reader["Inf_IsStat"],
                Inf_Parent = reader.IsDBNull(reader.GetOrdinal("Inf_Parent")) ? null : (string)reader["Inf_Parent"],
                Inf_Stat = reader.IsDBNull(reader.GetOrdinal("Inf_Stat")) ? null : (int?)reader["Inf_Stat"],
                Sag_InfoLibreArticle = (string)reader["Sag_InfoLibreArticle"],
            };
        }
    }
}
