/*
 * Keeps one row per Sag_StatArt value in the StatistiqueArticle table, holding an Inf_Mode and a
 * Cha_Id for it. Add and Save write the instance, ReadStatArticle loads a single row and ListSync
 * loads the rows whose two numbers are both non-zero, each built through Construct. Every call
 * uses its own connection; the key goes through Global.EscapeSqlString and is quoted, while the
 * two numbers are written into the SQL text directly.
 */
namespace ZALTALOR.Model.Local
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using LinqToDB.Mapping;
    using ZALTALOR.Core;

    [Table("StatistiqueArticle")]
	public class StatistiqueArticle
	{
		#region Properties
		[Column("Sag_StatArt", DbType = "varchar(50)", IsPrimaryKey = true, CanBeNull = false)]
		public string Sag_StatArt { get; set; }

        [Column("Inf_Mode", DbType = "smallint", CanBeNull = false)]
        public short Inf_Mode { get; set; }

        [Column("Cha_Id", DbType = "int", CanBeNull = false)]
        public int Cha_Id { get; set; }

		#endregion
		#region Méthodes
		/// <summary>
		/// Inserts a new row; the key is supplied by the caller, so nothing is read back from the
		/// database.
		/// </summary>
		public void Add()
        {
            using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                SqlCommand cmd = Global.CreateCommandWithTimeout($"INSERT INTO StatistiqueArticle(Sag_StatArt, Inf_Mode, Cha_Id) VALUES('{Global.EscapeSqlString(Sag_StatArt)}', {Inf_Mode}, {Cha_Id})", conn);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Updates Inf_Mode and Cha_Id for the row with this key; the key itself cannot be changed
        /// here, and a key with no row changes nothing.
        /// </summary>
        public void Save()
        {
            using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                SqlCommand cmd = Global.CreateCommandWithTimeout($"UPDATE StatistiqueArticle SET Inf_Mode = {Inf_Mode}, Cha_Id = {Cha_Id} WHERE Sag_StatArt = '{Global.EscapeSqlString(Sag_StatArt)}'", conn);
                cmd.ExecuteNonQuery();
            }
        }
		#endregion
		#region Méthodes Statiques
		public static StatistiqueArticle ReadStatArticle(string Sag_StatArt)
        {
            using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 * FROM StatistiqueArticle WHERE Sag_StatArt = '" + Global.EscapeSqlString(Sag_StatArt) + "'", conn);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        return StatistiqueArticle.Construct(reader);
                    }
                }
                return null;
            }
        }

        public static IEnumerable<StatistiqueArticle> ListSync()
        {
            List<StatistiqueArticle> supllyList = new List<StatistiqueArticle>();

            using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                // A row with Inf_Mode 0 or Cha_Id 0 is left out: mode 2 with Cha_Id 0 is skipped,
                // while mode 2 with Cha_Id 5 is returned.
                SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT * FROM StatistiqueArticle WHERE Inf_Mode != 0 AND Cha_Id != 0", conn);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        supllyList.Add(StatistiqueArticle.Construct(reader));
                    }
                }
            }

            return supllyList;
        }

        /// <summary>
        /// Inf_Mode is unboxed as Int16, matching the smallint column; unboxing it as int instead
        /// would throw InvalidCastException.
        /// </summary>
        public static StatistiqueArticle Construct(SqlDataReader reader)
        {
            return new StatistiqueArticle
            {
                Cha_Id = (int)reader["Cha_Id"]
                , Inf_Mode = (Int16)reader["Inf_Mode"]
                , Sag_StatArt = (string)reader["Sag_StatArt"]
            };
        }
        #endregion
	}
}
