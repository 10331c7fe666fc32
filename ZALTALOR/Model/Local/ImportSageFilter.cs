/*
 * Maps the local ImportSageFilter table to a plain object and loads the active rules from it over
 * SqlClient. ListActive opens its own connection, runs one query and hands each row to Construct,
 * which copies the columns by name. Nothing is cached, so every call reads the table again.
 */
using LinqToDB.Mapping;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Local
{
    /// <summary>
    /// Rule excluding Sage records from the import. Imp_TargetData says which records it applies
    /// to, Imp_TypeSearchValue how Imp_Value is compared (see FiltreImportSage), Sag_Infolibre the
    /// information libre tested by the codes 20 to 26.
    /// </summary>
    [Table(Name = "ImportSageFilter")]
    public class ImportSageFilter
    {
        /// <summary>
        /// Identity key that the database assigns on insert; Construct copies it like any other
        /// column.
        /// </summary>
        [Column(Name = "Imp_Id", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        public int Imp_Id { get; set; }

        [Column(Name = "Imp_Value", DbType = "varchar(255)", CanBeNull = false)]
        public string Imp_Value { get; set; }

        [Column(Name = "Imp_TypeSearchValue", DbType = "int", CanBeNull = false)]
        public int Imp_TypeSearchValue { get; set; }

        [Column(Name = "Imp_TargetData", DbType = "int", CanBeNull = false)]
        public int Imp_TargetData { get; set; }

        [Column(Name = "Sag_Infolibre", DbType = "varchar(255)", CanBeNull = true)]
        public string Sag_Infolibre { get; set; }

        [Column(Name = "Imp_Active", DbType = "bit", CanBeNull = false)]
        public bool Imp_Active { get; set; }

        /// <summary>
        /// Active rules only; an empty list when there are none.
        /// </summary>
        public static List<ImportSageFilter> ListActive()
        {
            List<ImportSageFilter> tabReturn = new List<ImportSageFilter>();
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                // The connection stays open until the reader has been fully read, because
                // Construct runs inside the loop, one row at a time.
                using (SqlCommand command = Global.CreateCommandWithTimeout("SELECT * FROM ImportSageFilter WHERE Imp_Active = 1", conn))
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        tabReturn.Add(Construct(reader));
            }
            return tabReturn;
        }

        /// <summary>
        /// Reads the row the reader is on by column name, so the column order returned by SELECT *
        /// does not matter. The non-null columns are cast directly, and a NULL in one of them would
        /// make its cast throw. Only Sag_Infolibre is tested with IsDBNull first, and it becomes
        /// null in that case.
        /// </summary>
        public static ImportSageFilter Construct(SqlDataReader reader)
        {
            return new ImportSageFilter()
            {
                Imp_Id = (int)reader["Imp_Id"],
                Imp_Value = (string)reader["Imp_Value"],
                Imp_TypeSearchValue = (int)reader["Imp_TypeSearchValue"],
                Imp_TargetData = (int)reader["Imp_TargetData"],
                Sag_Infolibre = reader.IsDBNull(reader.GetOrdinal("Sag_Infolibre")) ? null : (string)reader["Sag_Infolibre"],
                Imp_Active = (bool)reader["Imp_Active"]
            };
        }
    }
}
