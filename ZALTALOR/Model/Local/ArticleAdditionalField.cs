/*
 * Maps one row of the ArticleAdditionalField table, keyed by article id and field name, and reads
 * those rows with plain ADO.NET. ListArticle opens its own connection, runs one parameterised
 * query and turns each row into an object through Construct. AffectType turns a free-form type
 * name into the enum stored in the Type column.
 */
using LinqToDB.Mapping;
using ZALTALOR.Core;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Local
{
    /// <summary>
    /// Value of one additional field (DWF product extra field or guide rate) of article Art_id.
    /// FieldValue2 holds the comment of a rate. PsId is the shop field id.
    /// </summary>
    [Table(Name = "ArticleAdditionalField")]
    public class ArticleAdditionalField
    {
        /// <summary>
        /// The numbers are what the Type column stores and what Construct casts back, so
        /// renumbering a member changes the meaning of rows already saved.
        /// </summary>
        public enum ArticleAdditionalFieldType
        {
            Text = 0,
            TextArea = 1,
            Checkbox = 2,
            Date = 3,
            Rate = 4
        }

        [Column(Name = "Art_id", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        public int Art_id { get; set; }

        /// <summary>
        /// This is the second half of the composite key with Art_id, so an article holds at most
        /// one row per field name.
        /// </summary>
        [Column(Name = "FieldName", DbType = "varchar(255)", IsPrimaryKey = true, CanBeNull = false)]
        public string FieldName { get; set; }

        [Column(Name = "FieldValue", DbType = "nvarchar(MAX)", CanBeNull = true)]
        public string FieldValue { get; set; }

        [Column(Name = "FieldValue2", DbType = "nvarchar(MAX)", CanBeNull = true)]
        public string FieldValue2 { get; set; }

        [Column(Name = "PsId", DbType = "int", CanBeNull = false)]
        public int PsId { get; set; }

        [Column(Name = "Type", DbType = "int", CanBeNull = false)]
        public ArticleAdditionalFieldType Type { get; set; }

        /// <summary>
        /// Type of a DWF extra field from its module type name; unknown names are text.
        /// </summary>
        public static ArticleAdditionalFieldType AffectType(string type)
        {
            // Null becomes empty, and the name is trimmed and lowered before matching, so " HTML "
            // gives TextArea, while null, empty or an unlisted name such as "select" falls to
            // Text.
            switch ((type ?? string.Empty).Trim().ToLower())
            {
                case "textarea":
                case "textarea_mce":
                case "html":
                    return ArticleAdditionalFieldType.TextArea;
                case "checkbox":
                case "switch":
                case "bool":
                    return ArticleAdditionalFieldType.Checkbox;
                case "date":
                case "datetime":
                    return ArticleAdditionalFieldType.Date;
                case "rate":
                    return ArticleAdditionalFieldType.Rate;
                default:
                    return ArticleAdditionalFieldType.Text;
            }
        }

        /// <summary>
        /// Fields of one article; empty list when none.
        /// </summary>
        public static List<ArticleAdditionalField> ListArticle(int Art_id)
        {
            List<ArticleAdditionalField> items = new List<ArticleAdditionalField>();
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // There is no ORDER BY, so the rows come back in whatever order the server returns
                // them.
                using (SqlCommand command = Global.CreateCommandWithTimeout("SELECT * FROM ArticleAdditionalField WHERE Art_id = @Art_id", connection))
                {
                    command.Parameters.Add("@Art_id", SqlDbType.Int).Value = Art_id;
                    using (SqlDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                            items.Add(Construct(reader));
                }
            }
            return items;
        }

        /// <summary>
        /// Expects a reader positioned on a row holding every column of the table; the two value
        /// columns become null on DBNull, while Art_id, FieldName, PsId and Type are cast directly.
        /// </summary>
        public static ArticleAdditionalField Construct(SqlDataReader reader)
        {
            // Casting the stored int to the enum does not check it, so a stored 7 is kept as an
            // unnamed Type value rather than rejected.
            return new ArticleAdditionalField
            {
                Art_id = (int)reader["Art_id"],
                FieldName = (string)reader["FieldName"],
                FieldValue = reader.IsDBNull(reader.GetOrdinal("FieldValue")) ? null : (string)reader["FieldValue"],
                FieldValue2 = reader.IsDBNull(reader.GetOrdinal("FieldValue2")) ? null : (string)reader["FieldValue2"],
                PsId = (int)reader["PsId"],
                Type = (ArticleAdditionalFieldType)(int)reader["Type"]
            };
        }
    }
}
