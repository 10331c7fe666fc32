/*
 * Maps one AttributeGroup row, which keys a Pre_Id by Sag_Id, and offers an insert and a lookup by
 * Sag_Id over plain ADO.NET. Each call opens and disposes its own connection, formats the integer
 * values straight into the SQL text, and ReadSage hands the first matching row to Construct.
 */
using System;
using LinqToDB.Mapping;
using System.Data.SqlClient;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Local
{
    [Table(Name = "AttributeGroup")]
    public class AttributeGroup
    {
        [Column(Name = "Sag_Id", DbType = "int", CanBeNull = false, IsPrimaryKey = true)]
        public Int32 Sag_Id { get; set; }
        /// <summary>
        /// Not marked as a key in the mapping, so only Sag_Id identifies a row here.
        /// </summary>
        [Column(Name = "Pre_Id", DbType = "int", CanBeNull = false, IsPrimaryKey = false)]
        public Int32 Pre_Id { get; set; }

        public void Add()
        {
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(string.Format("INSERT INTO AttributeGroup(Sag_Id, Pre_Id) VALUES({0}, {1})", Sag_Id, Pre_Id), connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Returns the first row whose Sag_Id matches, or null when none does.
        /// </summary>
        public static AttributeGroup ReadSage(int Sag_Id)
        {
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(string.Format("SELECT TOP 1 * FROM AttributeGroup WHERE Sag_Id = {0}", Sag_Id), connection))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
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
        /// Casts both columns straight to int; the reader must already be positioned on a row.
        /// </summary>
        public static AttributeGroup Construct(SqlDataReader reader)
        {
            return new AttributeGroup
            {
                Sag_Id = (int)reader["Sag_Id"],
                Pre_Id = (int)reader["Pre_Id"]
            };
        }
    }
}
