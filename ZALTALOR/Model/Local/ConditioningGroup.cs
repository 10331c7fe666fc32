/*
 * Stores and looks up rows of the ConditioningGroup table, each pairing a Pre_Id with a Sag_Id.
 * Each method opens its own connection from the ZALTALORConnectionString setting and builds its
 * command with Global.CreateCommandWithTimeout. Both the connection and the command are disposed
 * before it returns. The LinqToDB attributes describe the columns, but the methods themselves use
 * plain SqlClient.
 */
using LinqToDB.Mapping;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Local
{
    [Table(Name = "ConditioningGroup")]
    public class ConditioningGroup
    {
        [Column(Name = "Pre_Id", DbType = "int", CanBeNull = false)]
        public int Pre_Id { get; set; }

        /// <summary>
        /// Marked as the primary key, which is why ReadSage can fetch a row by Sag_Id alone.
        /// </summary>
        [Column(Name = "Sag_Id", DbType = "int", CanBeNull = false, IsPrimaryKey = true)]
        public int Sag_Id { get; set; }

        public void Add()
        {
            using (SqlConnection sqlConn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConn.Open();
                using (SqlCommand sqlComm = Global.CreateCommandWithTimeout(string.Format("INSERT INTO ConditioningGroup(Pre_Id, Sag_Id) VALUES({0}, {1})", Pre_Id, Sag_Id), sqlConn))
                    sqlComm.ExecuteNonQuery();
            }
        }

        public static ConditioningGroup ReadSage(int Sag_Id)
        {
            using (SqlConnection sqlConn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConn.Open();
                // Both ids are ints, so formatting them straight into the SQL text gives plain
                // numeric literals.
                using (SqlCommand sqlComm = Global.CreateCommandWithTimeout(string.Format("SELECT TOP 1 * FROM ConditioningGroup WHERE Sag_Id = {0}", Sag_Id), sqlConn))
                {
                    using (SqlDataReader reader = sqlComm.ExecuteReader())
                    {
                        if (reader.Read()) { return ConditioningGroup.Construct(reader); }
                    }
                }
            }
            // Reached when no row has this Sag_Id, so callers must handle null.
            return null;
        }

        /// <summary>
        /// The casts rely on both columns being non-null ints, as CanBeNull = false states; a
        /// DBNull value would throw InvalidCastException.
        /// </summary>
        public static ConditioningGroup Construct(SqlDataReader reader)
        {
            return new ConditioningGroup
            {
                Pre_Id = (int)reader["Pre_Id"],
                Sag_Id = (int)reader["Sag_Id"],
            };
        }
    }
}
