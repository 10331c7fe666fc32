/*
 * Keeps named string settings in the Config table and reads or writes them by name or by id,
 * opening a fresh connection for each statement. String values pass through Global.EscapeSqlString
 * and are quoted into the SQL text. SetTimestamp and GetTimestamp store a DateTime as round-trip
 * text under a name, looking the name up first to choose between insert and update.
 */
using LinqToDB.Mapping;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System;
using System.Data.SqlClient;
using System.Globalization;

namespace ZALTALOR.Model.Local
{
    [Table(Name = "Config")]
    public class Config
    {
        /// <summary>
        /// The database assigns this identity value and Add does not send it, so Save and Delete
        /// act on the intended row only for an instance read back from the table.
        /// </summary>
        [Column(Name = "Con_Id", DbType = "int", CanBeNull = false, IsPrimaryKey = true, IsIdentity = true)]
        public int Con_Id { get; set; }

        [Column(Name = "Con_Name", DbType = "varchar(100)", CanBeNull = false)]
        public string Con_Name { get; set; }

        [Column(Name = "Con_Value", DbType = "nvarchar(MAX)", CanBeNull = false)]
        public string Con_Value { get; set; }

        public void Add()
        {
            using (SqlConnection sqlConn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConn.Open();
                // A null name or value becomes an empty string, so the insert still fits the NOT
                // NULL columns.
                using (SqlCommand sqlComm = Global.CreateCommandWithTimeout("INSERT INTO Config(Con_Name, Con_Value) VALUES('" + Global.EscapeSqlString(Con_Name ?? string.Empty) + "', '" + Global.EscapeSqlString(Con_Value ?? string.Empty) + "')", sqlConn))
                    sqlComm.ExecuteNonQuery();
            }
        }

        public void Save()
        {
            using (SqlConnection sqlConn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConn.Open();
                using (SqlCommand sqlComm = Global.CreateCommandWithTimeout(string.Format("UPDATE Config SET Con_Name = '{0}', Con_Value = '{1}' WHERE Con_Id = {2}", Global.EscapeSqlString(Con_Name), Global.EscapeSqlString(Con_Value), Con_Id), sqlConn))
                    sqlComm.ExecuteNonQuery();
            }
        }

        public void Delete()
        {
            using (SqlConnection sqlConn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConn.Open();
                using (SqlCommand sqlComm = Global.CreateCommandWithTimeout(string.Format("DELETE FROM Config WHERE Con_Id = {0}", Con_Id), sqlConn))
                    sqlComm.ExecuteNonQuery();
            }
        }

        public static Config ReadName(string Con_Name)
        {
            using (SqlConnection sqlConn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConn.Open();
                // With no ORDER BY, TOP 1 returns an arbitrary row when several rows share a name.
                using (SqlCommand sqlComm = Global.CreateCommandWithTimeout("SELECT TOP 1 * FROM Config WHERE Con_Name = '" + Global.EscapeSqlString(Con_Name) + "'", sqlConn))
                {
                    using (SqlDataReader reader = sqlComm.ExecuteReader())
                    {
                        if (reader.Read()) { return Config.Construct(reader); }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the stored text unchanged, or "false" when the name is absent, so a missing
        /// entry reads the same as a stored "false".
        /// </summary>
        public static string CheckSync(string Con_Name)
        {
            using (SqlConnection sqlConn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConn.Open();
                using (SqlCommand sqlComm = Global.CreateCommandWithTimeout("SELECT TOP 1 Con_Value FROM Config WHERE Con_Name = '" + Global.EscapeSqlString(Con_Name ?? string.Empty) + "'", sqlConn))
                {
                    using (SqlDataReader reader = sqlComm.ExecuteReader())
                    {
                        if (reader.Read()) { return (string)reader["Con_Value"]; }
                    }
                }
            }
            return "false";
        }

        public static void SetTimestamp(string Con_Name, DateTime value)
        {
            Config cfg = ReadName(Con_Name);
            // The "o" format keeps full precision and the DateTimeKind: a UTC value ends in Z and
            // a local one carries its offset, which GetTimestamp's RoundtripKind parse restores.
            string roundtrip = value.ToString("o");

            // With no row of that name yet, insert one; otherwise update the found row through its
            // Con_Id.
            if (cfg == null)
            {
                cfg = new Config { Con_Name = Con_Name, Con_Value = roundtrip };
                cfg.Add();
            }
            else
            {
                cfg.Con_Value = roundtrip;
                cfg.Save();
            }
        }

        public static DateTime? GetTimestamp(string Con_Name)
        {
            Config cfg = ReadName(Con_Name);
            DateTime parsed;
            // Null comes back both for an absent name and for stored text that does not parse as a
            // date.
            if (cfg != null && DateTime.TryParse(cfg.Con_Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out parsed))
                return parsed;
            return null;
        }

        /// <summary>
        /// The casts need all three columns to be non-null; a DBNull value would throw
        /// InvalidCastException.
        /// </summary>
        public static Config Construct(SqlDataReader reader)
        {
            return new Config
            {
                Con_Id = (int)reader["Con_Id"],
                Con_Name = (string)reader["Con_Name"],
                Con_Value = (string)reader["Con_Value"],
            };
        }
    }
}
