/*
 * Maps the Supply table: a named entry with an active flag and a Sag_Id, identified by the
 * database-generated Sup_Id. Add inserts and then reloads Sup_Id, Save and Delete reach the row by
 * Sup_Id, and the static readers return one row or lists, all built by Construct. Each method
 * opens and disposes its own connection; the name goes through Global.EscapeSqlString and is
 * quoted, while the flag is written as 1 or 0. Sup_Id must come from Add or a reader before Save
 * or Delete can reach a row.
 */
namespace ZALTALOR.Model.Local
{
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using LinqToDB.Mapping;
    using ZALTALOR.Core;

    [Table("Supply")]
	public class Supply
	{
        /// <summary>
        /// Returns only the name, so anything that shows a Supply through ToString displays
        /// Sup_Name.
        /// </summary>
        public override string ToString()
        {
            return Sup_Name;
        }

        #region Properties
        [Column("Sup_Id", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
		public int Sup_Id { get; set; }

        [Column("Sup_Name", DbType = "varchar(35)", CanBeNull = false)]
        public string Sup_Name { get; set; }

        [Column("Sup_Active", DbType = "bit", CanBeNull = false)]
        public bool Sup_Active { get; set; }

        [Column("Sag_Id", DbType = "int", CanBeNull = false)]
        public int Sag_Id { get; set; }

        #endregion

        #region Méthodes
        /// <summary>
        /// Inserts the row, then recovers its identity by matching name, flag and Sag_Id and
        /// sorting by Sup_Id descending, so the newest of any identical rows wins; if no row is
        /// read, Sup_Id keeps its old value.
        /// </summary>
        public void Add()
        {
            using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                SqlCommand cmd = Global.CreateCommandWithTimeout($"INSERT INTO Supply(Sup_Name, Sup_Active, Sag_Id) VALUES('{Global.EscapeSqlString(Sup_Name)}', {(Sup_Active ? 1 : 0)}, {Sag_Id})", conn);
                cmd.ExecuteNonQuery();

                cmd = Global.CreateCommandWithTimeout($"SELECT TOP 1 Sup_Id FROM Supply WHERE Sup_Name = '{Global.EscapeSqlString(Sup_Name)}' AND Sup_Active = {(Sup_Active ? 1 : 0)} AND Sag_Id = {Sag_Id} ORDER BY Sup_Id Desc", conn);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                        Sup_Id = (int)reader["Sup_Id"];
                }
            }
        }

        /// <summary>
        /// Rewrites all three data columns of the row with this Sup_Id; an unmatched Sup_Id updates
        /// nothing and raises no error.
        /// </summary>
        public void Save()
        {
            using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                SqlCommand cmd = Global.CreateCommandWithTimeout($"UPDATE Supply SET Sup_Name = '{Global.EscapeSqlString(Sup_Name)}', Sup_Active = {(Sup_Active ? 1 : 0)}, Sag_Id = {Sag_Id} WHERE Sup_Id = {Sup_Id}", conn);
                cmd.ExecuteNonQuery();
            }
        }

        public void Delete()
        {
            using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                SqlCommand cmd = Global.CreateCommandWithTimeout($"DELETE FROM Supply WHERE Sup_Id = {Sup_Id}", conn);
                cmd.ExecuteNonQuery();
            }
        }
        #endregion
        #region Méthodes Statiques
        /// <summary>
        /// Returns a supply linked to the given Sag_Id, or null; with several such rows, no ORDER
        /// BY fixes which one comes back.
        /// </summary>
        public static Supply ReadSage(int Sag_Id)
        {
            using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                SqlCommand cmd = Global.CreateCommandWithTimeout($"SELECT TOP 1 * FROM Supply WHERE Sag_Id = {Sag_Id}", conn);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        return Supply.Construct(reader);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Exact name lookup that returns the first match or null when no row has this name.
        /// </summary>
        public static Supply ReadName(string Sup_Name)
        {
            using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                SqlCommand cmd = Global.CreateCommandWithTimeout($"SELECT TOP 1 * FROM Supply WHERE Sup_Name = '{Global.EscapeSqlString(Sup_Name)}'", conn);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        return Supply.Construct(reader);
                    }
                }
                return null;
            }
        }

        public static List<Supply> List()
        {
            List<Supply> supllyList = new List<Supply>();

            using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT * FROM Supply", conn);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        supllyList.Add(Supply.Construct(reader));
                    }
                }
            }

            return supllyList;
        }

        /// <summary>
        /// Same rows as List, sorted by Sup_Name according to the column's collation.
        /// </summary>
        public static List<Supply> ListOrderByName()
        {
            List<Supply> supllyList = new List<Supply>();

            using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT * FROM Supply ORDER BY Sup_Name", conn);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        supllyList.Add(Supply.Construct(reader));
                    }
                }
            }

            return supllyList;
        }

        /// <summary>
        /// The boolean is turned into 1 or 0 to compare with the bit column: true returns the
        /// active supplies, false the inactive ones.
        /// </summary>
        public static List<Supply> ListActive(bool Sup_Active)
        {
            List<Supply> supplyList = new List<Supply>();
            using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                SqlCommand cmd = Global.CreateCommandWithTimeout($"SELECT * FROM Supply WHERE Sup_Active = {(Sup_Active ? 1 : 0)}", conn);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        supplyList.Add(Supply.Construct(reader));
                    }
                }
            }
            return supplyList;
        }

        /// <summary>
        /// All four columns are non-nullable and are cast directly; Sup_Active unboxes as bool
        /// because SqlDataReader returns bit columns as Boolean.
        /// </summary>
        public static Supply Construct(SqlDataReader reader)
        {
            return new Supply
            {
                Sag_Id = (int)reader["Sag_Id"],
                Sup_Active = (bool)reader["Sup_Active"],
                Sup_Id = (int)reader["Sup_Id"],
                Sup_Name = (string)reader["Sup_Name"]
            };
        }
		#endregion
	}
}
