/*
 * Stores text substitution pairs in the Replacement table, one row per OriginText, which is mapped
 * as the primary key. Every instance and static method opens its own SqlConnection from the
 * ZALTALORConnectionString setting, runs one command and disposes the connection, so no state is
 * shared between calls. Text values go through Global.EscapeSqlString and are then placed between
 * single quotes in the SQL text. ReadOrigin and List turn result rows into objects through
 * Construct.
 */
namespace ZALTALOR.Model.Local
{
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using LinqToDB.Mapping;
    using ZALTALOR.Core;

    [Table("Replacement")]
	public class Replacement
	{
		#region Properties
		[Column("OriginText", DbType = "varchar(500)", IsPrimaryKey = true, CanBeNull = false)]
		public string OriginText { get; set; }

        [Column("ReplacementText", DbType = "varchar(1000)", CanBeNull = false)]
        public string ReplacementText { get; set; }

		#endregion
		#region Méthodes
		/// <summary>
		/// Inserts the current pair as a new row; the key is the caller-supplied OriginText, so
		/// unlike identity-based tables nothing has to be read back afterwards.
		/// </summary>
		public void Add()
        {
            using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                SqlCommand cmd = Global.CreateCommandWithTimeout("INSERT INTO Replacement(OriginText, ReplacementText) VALUES('" + Global.EscapeSqlString(OriginText) + "', '" + Global.EscapeSqlString(ReplacementText) + "')", conn);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes the row whose OriginText equals this instance's value; ReplacementText plays no
        /// part in the match, and when nothing matches ExecuteNonQuery simply affects zero rows.
        /// </summary>
        public void Delete()
        {
            using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                SqlCommand cmd = Global.CreateCommandWithTimeout("DELETE FROM Replacement WHERE OriginText = '" + Global.EscapeSqlString(OriginText) + "'", conn);
                cmd.ExecuteNonQuery();
            }
        }
		#endregion
		#region Méthodes Statiques
		public static Replacement ReadOrigin(string OriginText)
        {
            using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 * FROM Replacement WHERE OriginText = '" + Global.EscapeSqlString(OriginText) + "'", conn);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first row is read; when no row matches, the reader is disposed and
                    // control falls through to return null, so callers must check for null.
                    if (reader.Read())
                    {
                        return Replacement.Construct(reader);
                    }
                }
                return null;
            }
        }

        public static List<Replacement> List()
        {
            List<Replacement> replacementList = new List<Replacement>();

            using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                SqlCommand cmd = Global.CreateCommandWithTimeout($"SELECT * FROM Replacement", conn);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        replacementList.Add(Replacement.Construct(reader));
                    }
                }
            }

            return replacementList;
        }

        /// <summary>
        /// Expects the reader to be positioned on a row that has both columns; a DBNull in either
        /// column would make the string cast throw InvalidCastException.
        /// </summary>
        public static Replacement Construct(SqlDataReader reader)
        {
            return new Replacement
            {
                OriginText = (string)reader["OriginText"]
                , ReplacementText = (string)reader["ReplacementText"]
            };
        }
        #endregion
	}
}
