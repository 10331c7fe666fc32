/*
 * Stores links between a tax's Sag_Id and its Pre_Id in the Tax table, whose mapping marks the
 * pair as a composite key, along with optional names and three article codes. Each method opens
 * its own connection and sends hand-built SQL. Text goes through Global.EscapeSqlString, and ids
 * are interpolated as plain numbers. Rows can be found by either id alone or by both ids together.
 * Every read goes through Construct, which maps NULL text columns to null.
 */
using LinqToDB.Mapping;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Local
{
    [Table(Name = "Tax")]
    public class Tax
    {
        [Column(Name = "Sag_Id", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        public int Sag_Id { get; set; }

        [Column(Name = "Pre_Id", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        public int Pre_Id { get; set; }

        [Column(Name = "Sag_Name", DbType = "varchar(35)", CanBeNull = true)]
        public string Sag_Name { get; set; }

        [Column(Name = "Pre_Name", DbType = "varchar(32)", CanBeNull = true)]
        public string Pre_Name { get; set; }

        [Column(Name = "Sag_ArticleRemise", DbType = "varchar(20)", CanBeNull = true)]
        public string Sag_ArticleRemise { get; set; }

        [Column(Name = "Sag_ArticleRemplacement", DbType = "varchar(20)", CanBeNull = true)]
        public string Sag_ArticleRemplacement { get; set; }

        [Column(Name = "Sag_ArticleReduction", DbType = "varchar(20)", CanBeNull = true)]
        public string Sag_ArticleReduction { get; set; }


        /// <summary>
        /// Inserts all seven columns. Each text value is written as a quoted literal, so this
        /// method never stores NULL in them, even though the columns allow it.
        /// </summary>
        public void Add()
        {
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                string sqlCmd = "INSERT INTO Tax(Sag_Id, Pre_Id, Sag_Name, Pre_Name, Sag_ArticleRemise, Sag_ArticleRemplacement, Sag_ArticleReduction)"
                                + $" VALUES({Sag_Id}, {Pre_Id}, '{Global.EscapeSqlString(Sag_Name)}', '{Global.EscapeSqlString(Pre_Name)}', '{Global.EscapeSqlString(Sag_ArticleRemise)}', "
                                + $"'{Global.EscapeSqlString(Sag_ArticleRemplacement)}', '{Global.EscapeSqlString(Sag_ArticleReduction)}')";
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, conn))
                    command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes by Sag_Id only, so every row with that Sag_Id is removed whatever its Pre_Id.
        /// For example, rows (5, 12) and (5, 40) both go when Sag_Id is 5. Nothing happens when no
        /// row matches.
        /// </summary>
        public void Delete()
        {
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                string sqlCmd = $"DELETE FROM Tax WHERE Sag_Id = {Sag_Id}";
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, conn))
                    command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Matches on Sag_Id alone. If several rows share it, TOP 1 without ORDER BY gives
        /// whichever the server yields first, and the method returns null when none match.
        /// </summary>
        public static Tax ReadSage(int Sag_Id)
        {
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                string sqlCmd = $"SELECT TOP 1 * FROM Tax WHERE Sag_Id = {Sag_Id}";
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, conn))
                    using (SqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
                            return Construct(reader);
            }
            return null;
        }

        /// <summary>
        /// Same lookup keyed on Pre_Id alone, with the same first-row and null behaviour.
        /// </summary>
        public static Tax ReadPrestashop(int Pre_Id)
        {
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                string sqlCmd = $"SELECT TOP 1 * FROM Tax WHERE Pre_Id = {Pre_Id}";
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, conn))
                    using (SqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
                            return Construct(reader);
            }
            return null;
        }

        /// <summary>
        /// Filters on both columns of the mapped key and returns null when that pair is absent.
        /// </summary>
        public static Tax ReadSagePrestashop(int Sag_Id, int Pre_Id)
        {
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                string sqlCmd = $"SELECT TOP 1 * FROM Tax WHERE Sag_Id = {Sag_Id} AND Pre_Id = {Pre_Id}";
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, conn))
                    using (SqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
                            return Construct(reader);
            }
            return null;
        }

        /// <summary>
        /// Sorted ascending by Sag_Name, where SQL Server places rows with a NULL Sag_Name first.
        /// An empty table gives an empty list.
        /// </summary>
        public static List<Tax> ListOrderBySagName()
        {
            List<Tax> tabReturn = new List<Tax>();
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                string sqlCmd = $"SELECT * FROM Tax ORDER BY Sag_Name";
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, conn))
                    using (SqlDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                            tabReturn.Add(Construct(reader));
            }
            return tabReturn;
        }

        /// <summary>
        /// Each nullable text column is checked with IsDBNull and set to null. The two ids are cast
        /// directly, since their columns are mapped as non-null. The reader must already be
        /// positioned on a row.
        /// </summary>
        public static Tax Construct(SqlDataReader reader)
        {
            return new Tax()
            {
                Pre_Name = reader.IsDBNull(reader.GetOrdinal("Pre_Name")) ? null : (string)reader["Pre_Name"],
                Pre_Id = (int)reader["Pre_Id"],
                Sag_ArticleReduction = reader.IsDBNull(reader.GetOrdinal("Sag_ArticleReduction")) ? null : (string)reader["Sag_ArticleReduction"],
                Sag_ArticleRemise = reader.IsDBNull(reader.GetOrdinal("Sag_ArticleRemise")) ? null : (string)reader["Sag_ArticleRemise"],
                Sag_ArticleRemplacement = reader.IsDBNull(reader.GetOrdinal("Sag_ArticleRemplacement")) ? null : (string)reader["Sag_ArticleRemplacement"],
                Sag_Id = (int)reader["Sag_Id"],
                Sag_Name = reader.IsDBNull(reader.GetOrdinal("Sag_Name")) ? null : (string)reader["Sag_Name"],
            };
        }
    }
}
