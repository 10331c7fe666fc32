/*
 * Keeps rows of the StatistiqueClient table, keyed by the Sag_StatClient text, each with an
 * Inf_Mode and a Cha_Id. Each method opens its own SqlConnection from the configured connection
 * string and builds the SQL text by hand. String values pass through Global.EscapeSqlString and
 * numbers are interpolated directly, and the text runs through Global.CreateCommandWithTimeout.
 * The LinqToDB attributes only describe the mapping and are not used by these methods. Every read
 * turns the current reader row into an object through Construct.
 */
using LinqToDB.Mapping;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Local
{
    [Table(Name = "StatistiqueClient")]
    public class StatistiqueClient
    {
        [Column(Name = "Sag_StatClient", DbType = "varchar(50)", IsPrimaryKey = true, CanBeNull = false)]       
        public string Sag_StatClient { get; set; }
        [Column(Name = "Inf_Mode", DbType = "smallint", CanBeNull = false)]       
        public short Inf_Mode { get; set; }
        [Column(Name = "Cha_Id", DbType = "int", CanBeNull = false)]       
        public int Cha_Id { get; set; }

        /// <summary>
        /// Inserts the current values as a new row; a row that already exists is changed through
        /// Save instead.
        /// </summary>
        public void Add()
        {
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                string sqlCmd = "INSERT INTO StatistiqueClient(Sag_StatClient, Inf_Mode, Cha_Id)" +
                      $" VALUES('{Global.EscapeSqlString(Sag_StatClient)}', {Inf_Mode}, {Cha_Id})";
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, conn))
                    command.ExecuteNonQuery();
            }
        }
        public void Save()
        {
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                // Updates by Sag_StatClient. If no row has that key, nothing changes and no error
                // is raised, since the affected-row count is ignored.
                string sqlCmd = $"UPDATE StatistiqueClient SET Inf_Mode = {Inf_Mode}, Cha_Id = {Cha_Id} WHERE Sag_StatClient = '{Global.EscapeSqlString(Sag_StatClient)}'";
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, conn))
                    command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the row for this key, or null when none exists.
        /// </summary>
        public static StatistiqueClient ReadStatClient(string Sag_StatClient)
        {
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                string sqlCmd = "SELECT TOP 1 * FROM StatistiqueClient WHERE Sag_StatClient = '" + Global.EscapeSqlString(Sag_StatClient) + "'";
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, conn))
                    using (SqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
                            return Construct(reader);
            }
            return null;
        }
        /// <summary>
        /// Looks up by Cha_Id rather than by key. When several rows share a Cha_Id, the one
        /// returned is whichever the server yields first, because there is no ORDER BY. Returns
        /// null when none match.
        /// </summary>
        public static StatistiqueClient ReadFeature(uint Cha_Id)
        {
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                string sqlCmd = $"SELECT TOP 1 * FROM StatistiqueClient WHERE Cha_Id = {Cha_Id}";
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, conn))
                    using (SqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
                            return Construct(reader);
            }
            return null;
        }
        /// <summary>
        /// Keeps only rows where both Inf_Mode and Cha_Id are non-zero. A row with Inf_Mode 2 and
        /// Cha_Id 0 is left out, and the list is empty when no row qualifies.
        /// </summary>
        public static IEnumerable<StatistiqueClient> ListSync()
        {
            List<StatistiqueClient> TabReturn = new List<StatistiqueClient>();
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                string sqlCmd = $"SELECT * FROM StatistiqueClient WHERE Inf_Mode != { (short)0 } AND Cha_Id != 0";
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, conn))
                    using (SqlDataReader reader = command.ExecuteReader())
                        while(reader.Read())
                            TabReturn.Add(Construct(reader));
            }
            return TabReturn;
        }

        /// <summary>
        /// Casts each of the three columns directly. The reader must be positioned on a row, and a
        /// NULL in any of these columns makes the cast throw InvalidCastException.
        /// </summary>
        public static StatistiqueClient Construct(SqlDataReader reader)
        {
            return new StatistiqueClient()
            {
                Cha_Id = (int)reader["Cha_Id"],
                Inf_Mode = (short)reader["Inf_Mode"],
                Sag_StatClient = (string)reader["Sag_StatClient"]
            };
        }
    }
}
