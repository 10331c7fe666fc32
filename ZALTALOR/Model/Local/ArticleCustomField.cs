/*
 * Stores mappings that copy an article's free-field values into columns of MySQL tables, and
 * applies them. Mapping rows live in a SQL Server table reached through the application's
 * connection string. Add, Delete, Read and the List methods each open their own connection, and
 * Construct turns each row into an object. TransfertInfoLibreGenerique loads the mappings for one
 * target table and asks GetPreloadedValue for each value from dictionaries the caller supplies.
 * BuildSqlValue turns that value into a SQL literal, and ExecuteUpdate writes it, also to a
 * matching shop table when that table has the column. Failures on the transfer path are logged,
 * not rethrown.
 */
using System;
using System.Data;
using System.Collections.Generic;
using LinqToDB;
using LinqToDB.Mapping;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;
using System.Linq;

namespace ZALTALOR.Model.Local
{
    /// <summary>
    /// The mapping attributes describe the same table that the methods below query with
    /// hand-written SQL through SqlConnection.
    /// </summary>
    [Table(Name = "ArticleCustomField")]
    public class ArticleCustomField
    {
        /// <summary>
        /// The database assigns this identity value, so Add does not send it; Delete and Read use
        /// it as the row key.
        /// </summary>
        [Column(Name = "Arc_Id", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        public int Arc_Id { get; set; }

        /// <summary>
        /// Name of the target column; ExecuteUpdate wraps it in backticks and doubles any backtick
        /// inside it.
        /// </summary>
        [Column(Name = "Arc_ColonnePrestashop", DbType = "varchar(max)", CanBeNull = true)]
        public string Arc_ColonnePrestashop { get; set; }

        /// <summary>
        /// Target table name; ListProduct, ListProductAttribute and ListProductLang filter on
        /// exactly 'product', 'product_attribute' and 'product_lang'.
        /// </summary>
        [Column(Name = "Arc_TablePrestashop", DbType = "varchar(max)", CanBeNull = true)]
        public string Arc_TablePrestashop { get; set; }

        /// <summary>
        /// Key looked up in the preloaded dictionaries, and the column whose type
        /// ReadTypeColumnF_ARTICLE reports to choose which dictionary is read.
        /// </summary>
        [Column(Name = "Arc_ChampSage", DbType = "varchar(69)", CanBeNull = true)]
        public string Arc_ChampSage { get; set; }

        /// <summary>
        /// BuildSqlValue treats 1 as boolean mode; any other value, null included, produces a
        /// quoted string.
        /// </summary>
        [Column(Name = "Arc_TypeValeur", DbType = "tinyint", CanBeNull = true)]
        public byte? Arc_TypeValeur { get; set; }

        /// <summary>
        /// In boolean mode, a non-empty value here is compared with the source value: equal gives
        /// 1, anything else gives 0.
        /// </summary>
        [Column(Name = "Arc_ValeurSi", DbType = "varchar(69)", CanBeNull = true)]
        public string Arc_ValeurSi { get; set; }

        /// <summary>
        /// Ajoute le mapping en cours en base de données
        /// </summary>
        public void Add()
        {
            // Each call opens a fresh connection, which the using block disposes of when the
            // insert ends.
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Core.Global.CreateCommandWithTimeout("INSERT INTO ArticleCustomField(Arc_ColonnePrestashop, Arc_TablePrestashop, Arc_ChampSage, Arc_TypeValeur, Arc_ValeurSi) VALUES("
                    + "@ColonnePrestashop, "
                    + "@TablePrestashop, "
                    + "@ChampSage, "
                    + "@TypeValeur, "
                    + "@ValeurSi)", connection))
                {
                    // Null strings are stored as empty strings, so a later Read returns "" for
                    // these columns; only the byte column below keeps a real NULL.
                    command.Parameters.AddWithValue("@ColonnePrestashop", Arc_ColonnePrestashop ?? string.Empty);
                    command.Parameters.AddWithValue("@TablePrestashop", Arc_TablePrestashop ?? string.Empty);
                    command.Parameters.AddWithValue("@ChampSage", Arc_ChampSage ?? string.Empty);
                    command.Parameters.AddWithValue("@TypeValeur", Arc_TypeValeur.HasValue ? Arc_TypeValeur.Value : DBNull.Value);
                    command.Parameters.AddWithValue("@ValeurSi", Arc_ValeurSi ?? string.Empty);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Supprime le mapping en cours en base de données
        /// </summary>
        public void Delete()
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // Deletes by Arc_Id alone; when no row has that id, the affected count of 0 is
                // ignored and no error is raised.
                using (SqlCommand commandBefore = Core.Global.CreateCommandWithTimeout($"DELETE FROM ArticleCustomField WHERE Arc_Id = {Arc_Id}", connection))
                    commandBefore.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Lit Mapping en base de données
        /// </summary>
        /// <param name="Arc_Id">ID du Mapping</param>
        public static ArticleCustomField Read(int Arc_Id)
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // Arc_Id is the primary key, so at most one row comes back; with no row, control
                // falls through to the null return.
                using (SqlCommand command = Core.Global.CreateCommandWithTimeout($"SELECT TOP 1 * FROM ArticleCustomField WHERE Arc_Id = {Arc_Id}", connection))
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                        return Construct(reader);
                }
            }
            return null;
        }

        /// <summary>
        /// Retourne l'ensemble des mapping existants
        /// </summary>
        public static List<ArticleCustomField> List()
        {
            // Reads every mapping with no ORDER BY, so the list order is whatever the server
            // returns.
            List<ArticleCustomField> listRetour = new List<ArticleCustomField>();
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Core.Global.CreateCommandWithTimeout($"SELECT * FROM ArticleCustomField", connection))
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        listRetour.Add(Construct(reader));
                }
            }

            return listRetour;
        }

        /// <summary>
        ///  Retourne les mapping Product en base de données
        /// </summary>
        public static List<ArticleCustomField> ListProduct()
        {
            List<ArticleCustomField> listRetour = new List<ArticleCustomField>();
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // These three methods differ only in this literal, which matches one of the table
                // names TransfertInfoLibreGenerique accepts.
                using (SqlCommand command = Core.Global.CreateCommandWithTimeout("SELECT * FROM ArticleCustomField WHERE Arc_TablePrestashop = 'product'", connection))
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        listRetour.Add(Construct(reader));
                }
            }

            return listRetour;
        }

        /// <summary>
        /// Retourne les mapping ProductAttribute en base de données
        /// </summary>
        public static List<ArticleCustomField> ListProductAttribute()
        {
            List<ArticleCustomField> listRetour = new List<ArticleCustomField>();
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Core.Global.CreateCommandWithTimeout("SELECT * FROM ArticleCustomField WHERE Arc_TablePrestashop = 'product_attribute'", connection))
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        listRetour.Add(Construct(reader));
                }
            }

            return listRetour;
        }

        /// <summary>
        ///  Retourne les mapping ProductLang en base de données
        /// </summary>
        public static List<ArticleCustomField> ListProductLang()
        {
            List<ArticleCustomField> listRetour = new List<ArticleCustomField>();
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Core.Global.CreateCommandWithTimeout("SELECT * FROM ArticleCustomField WHERE Arc_TablePrestashop = 'product_lang'", connection))
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        listRetour.Add(Construct(reader));
                }
            }

            return listRetour;
        }

        // ==========================================
        // TRANSFERT GÉNÉRIQUE — Pré-chargement valeurs
        // ==========================================

        /// <summary>
        /// Transférer les informations libres de Sage vers PrestaShop
        /// Version préchargée : les valeurs proviennent des dictionnaires fournis
        /// </summary>
        public static void TransfertInfoLibreGenerique(
            string AR_Ref, 
            uint Id, 
            Dictionary<string, decimal> preloadedNumerics, 
            Dictionary<string, string> preloadedText, 
            Dictionary<string, DateTime?> preloadedDate, 
            string tableName = "product", 
            uint? idLang = null)
        {
            // Exceptions from loading mappings are caught below and logged with the reference, id
            // and table; ExecuteUpdate and GetPreloadedValue also catch their own exceptions, so
            // the caller never sees a failure.
            try
            {
                IEnumerable<ArticleCustomField> listCustomField = null;

                // Mappings are reloaded from SQL Server on every call; an unrecognized table name
                // gives an empty list and an immediate return.
                if (tableName == "product")
                    listCustomField = ArticleCustomField.ListProduct();
                else if (tableName == "product_attribute")
                    listCustomField = ArticleCustomField.ListProductAttribute();
                else if (tableName == "product_lang")
                    listCustomField = ArticleCustomField.ListProductLang();
                else
                    listCustomField = new List<ArticleCustomField>();

                if (listCustomField == null || !listCustomField.Any())
                    return;

                foreach (var field in listCustomField)
                {
                    // Null dictionaries are replaced by empty ones, so lookups simply miss; a null
                    // result, from an unknown type or a missing key, skips the field.
                    string valueSage = GetPreloadedValue(field, preloadedNumerics ?? new Dictionary<string, decimal>(), preloadedText ?? new Dictionary<string, string>(), preloadedDate ?? new Dictionary<string, DateTime?>());
                    if (valueSage == null)
                        continue;

                    // Préparer l'UPDATE en conservant la logique de transformation
                    string updateSql = BuildSqlValue(field, valueSage);

                    // idLang only reaches this update; for product_lang it narrows the WHERE
                    // clause to one language.
                    ExecuteUpdate(tableName, Id, new Dictionary<string, string> { { field.Arc_ColonnePrestashop, updateSql } }, idLang);

                    // Only product and product_attribute get a second write to a shop table;
                    // product_lang updates only its own table.
                    string shopTable = null;
                    if (tableName == "product") shopTable = "product_shop";
                    else if (tableName == "product_attribute") shopTable = "product_attribute_shop";
                    // The shop write runs only when ExistModuleColumns finds the column in the
                    // prefixed shop table, and it reuses the same literal without idLang. Example:
                    // product_attribute becomes product_attribute_shop, keyed on
                    // id_product_attribute because the name contains "attribute".
                    if (!string.IsNullOrEmpty(shopTable) 
                        && Core.Global.ExistModuleColumns(Core.Global.PsPrefix + shopTable, new string[] { field.Arc_ColonnePrestashop }))
                    ExecuteUpdate(shopTable, Id, 
                        new Dictionary<string, string> { { field.Arc_ColonnePrestashop, updateSql } });
                }
            }
            catch (Exception ex)
            {
                Core.Log.WriteLog($"[ERROR] TransfertInfoLibreGenerique({AR_Ref}, {Id}, {tableName}) : {ex}");
            }
        }

        /// <summary>
        /// Retrouve la valeur Sage pour un champ en fonction du type détecté, depuis les dictionnaires préchargés
        /// </summary>
        private static string GetPreloadedValue(
            ArticleCustomField field, 
            Dictionary<string, decimal> numerics, 
            Dictionary<string, string> texts, 
            Dictionary<string, DateTime?> dates)
        {
            try
            {
                // An empty or null type returns null, so the caller skips the field.
                string typeSage = Model.Sage.F_ARTICLE.ReadTypeColumnF_ARTICLE(field.Arc_ChampSage)?.ToLower();
                if (string.IsNullOrEmpty(typeSage)) 
                    return null;

                switch (typeSage)
                {
                    // Date fields always yield a value: a missing, null or not-later-than
                    // 1900-01-01 date becomes the marker "0000-00-00".
                    case "datetime":
                    case "smalldatetime":
                        if (dates.TryGetValue(field.Arc_ChampSage, out var d) && d.HasValue)
                            return d.Value > new DateTime(1900, 1, 1) ? d.Value.ToString("yyyy-MM-dd HH:mm:ss") : "0000-00-00";
                        return "0000-00-00";
                    case "smallint":
                    case "int":
                    case "numeric":
                    case "decimal":
                        // Invariant culture keeps a dot as the decimal separator, so 12.5m becomes
                        // "12.5"; a missing key returns null and the field is skipped.
                        return numerics.TryGetValue(field.Arc_ChampSage, out var n) ? n.ToString(System.Globalization.CultureInfo.InvariantCulture) : null;
                    case "varchar":
                    // varchar and every unlisted type read the text dictionary; a missing key, or
                    // a key whose stored value is null, returns null.
                    default:
                        return texts.TryGetValue(field.Arc_ChampSage, out var t) ? t : null;
                }
            }
            catch (Exception ex)
            {
                // On failure the field yields null and the caller skips it.
                Core.Log.WriteLog($"[ERROR] GetPreloadedValue champ {field.Arc_ChampSage} : {ex}");
                return null;
            }
        }

        /// <summary>
        /// Construit la valeur SQL (avec quotes / logique TypeValeur) pour un UPDATE
        /// </summary>
        private static string BuildSqlValue(ArticleCustomField field, string value)
        {
            try
            {
                if (field.Arc_TypeValeur == 1) // Booléen
                {
                    // The comparison is ordinal and case-sensitive: with Arc_ValeurSi "Oui", the
                    // value "Oui" gives "1" and "oui" gives "0".
                    if (!string.IsNullOrEmpty(field.Arc_ValeurSi))
                        return (value == field.Arc_ValeurSi) ? "1" : "0";

                    // With no reference value, an empty source value counts as false.
                    if (string.IsNullOrEmpty(value))
                        return "0";

                    // Commas become dots before parsing, so "1,5" parses to 1.5 and is written as
                    // 1.5; text that does not parse falls through to a quoted string.
                    if (decimal.TryParse(value.Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out decimal result))
                        return result.ToString(System.Globalization.CultureInfo.InvariantCulture);

                    return $"'{MySqlConnector.MySqlHelper.EscapeString(value)}'";
                }
                else
                {
                    // An empty value sets the column to an empty string.
                    if (string.IsNullOrEmpty(value))
                        return "''";

                    // The zero-date marker produced by GetPreloadedValue is written as a quoted
                    // literal.
                    if (value == "0000-00-00") // Cas spécifique date
                        return "'0000-00-00'";

                    // EscapeString escapes quotes and backslashes, so the value can sit inside
                    // single quotes as a MySQL string literal.
                    return $"'{MySqlConnector.MySqlHelper.EscapeString(value)}'";
                }
            }
            catch (Exception ex)
            {
                // After a failure the column is set to an empty string instead of skipping the
                // update.
                Core.Log.WriteLog($"[ERROR] BuildSqlValue champ {field.Arc_ColonnePrestashop} : {ex}");
                return "''";
            }
        }

        /// <summary>
        /// Exécute l'UPDATE sur la table cible
        /// </summary>
        private static void ExecuteUpdate(string tableName, uint Id, Dictionary<string, string> updates, uint? idLang = null)
        {
            string updatePsSQL = "";
            try
            {
                if (updates == null || updates.Count == 0)
                    return;

                // Values go in verbatim because BuildSqlValue has already formed them as literals;
                // only the column names are escaped here.
                var setClauses = string.Join(", ", updates.Select(kv => $"`{kv.Key.Replace("`", "``")}` = {kv.Value}"));
                
                string whereClause;
                // product_lang without idLang falls to the general branch, so the update hits
                // every language row of the product.
                if (tableName == "product_lang" && idLang.HasValue)
                    whereClause = $"WHERE id_product = {Id} AND id_lang = {idLang.Value}";
                else
                    whereClause = $"WHERE {(tableName.Contains("attribute") ? "id_product_attribute" : "id_product")} = {Id}";
                
                // Example: table product_attribute_shop, Id 42, column weight, value 1.5 gives
                // UPDATE PsPrefix+product_attribute_shop SET `weight` = 1.5 WHERE
                // id_product_attribute = 42.
                updatePsSQL = "UPDATE " + Core.Global.PsPrefix + tableName + " SET " + setClauses + " " + whereClause;

                // A failure is logged together with the statement and not rethrown, so the
                // caller's loop moves on to the next field.
                Core.Global.GetConnectionInfos().MySQLConnexionRequest(updatePsSQL);
            }
            catch (Exception e)
            {
                Core.Log.WriteLog(updatePsSQL + " : " + e.ToString());
            }
        }

        /// <summary>
        /// Builds an object from the reader's current row, so the caller must already have had Read
        /// return true. Nullable columns are checked with IsDBNull first, and the casts need the
        /// column types to match, with tinyint read as byte and Arc_Id as int.
        /// </summary>
        public static ArticleCustomField Construct(SqlDataReader reader)
        {
            return new ArticleCustomField
            {
                Arc_ChampSage = reader.IsDBNull(reader.GetOrdinal("Arc_ChampSage")) ? null : (string)reader["Arc_ChampSage"],
                Arc_ColonnePrestashop = reader.IsDBNull(reader.GetOrdinal("Arc_ColonnePrestashop")) ? null : (string)reader["Arc_ColonnePrestashop"],
                Arc_Id = (int)reader["Arc_Id"],
                Arc_TablePrestashop = reader.IsDBNull(reader.GetOrdinal("Arc_TablePrestashop")) ? null : (string)reader["Arc_TablePrestashop"],
                Arc_TypeValeur = reader.IsDBNull(reader.GetOrdinal("Arc_TypeValeur")) ? null : (byte)reader["Arc_TypeValeur"],
                Arc_ValeurSi = reader.IsDBNull(reader.GetOrdinal("Arc_ValeurSi")) ? null : (string)reader["Arc_ValeurSi"]
            };
        }
    }
}
