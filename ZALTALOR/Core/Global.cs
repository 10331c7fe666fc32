using System;
using System.Collections.Concurrent;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Properties;

namespace ZALTALOR.Core
{
    /// <summary>
    /// Données et méthodes communes à toute l'application
    /// </summary>
    public static partial class Global
    {
        #region Constantes

        // Délai par défaut des requêtes SQL Server, en secondes
        private const int CommandTimeoutDefault = 120;

        // Noms des lignes de la table Config lues directement par Config.ReadName
        public static string ConfigArticleCatTarif { get; set; } = "ConfigArticleCatTarif";
        public static string ConfigArticleContremarque { get; set; } = "ConfigArticleContremarque";
        public static string ConfigArticleRupture { get; set; } = "ConfigArticleRupture";
        public static string ConfigClientCompteCentralisateur { get; set; } = "ConfigClientCompteCentralisateur";
        public static string ConfigClientIntituleAdresse { get; set; } = "ConfigClientIntituleAdresse";
        public static string ConfigClientModeExpedition { get; set; } = "ConfigClientModeExpedition";
        public static string ConfigClientConditionLivraison { get; set; } = "ConfigClientConditionLivraison";
        public static string ConfigClientDevise { get; set; } = "ConfigClientDevise";
        public static string ConfigCommandeSouche { get; set; } = "ConfigCommandeSouche";
        public static string ConfigTaxeGestionEcoTaxe { get; set; } = "ConfigTaxeGestionEcoTaxe";
        // Identifiant Prestashop de la langue des champs AR_Langue1 / AR_Langue2 de Sage
        public static string ConfigLang1 { get; set; } = "ConfigLang1";
        public static string ConfigLang2 { get; set; } = "ConfigLang2";

        // Valeurs de la ligne ConfigClientIntituleAdresse
        public enum ConfigClientIntituleAdresseEnum
        {
            IntituleSage,
            NomPrenomPrestashop
        }

        // Valeurs de la ligne ConfigTaxeGestionEcoTaxe
        public enum ConfigTaxeGestionEcoTaxeEnum
        {
            EcoTaxeTTC,
            EcoTaxeHT
        }

        #endregion

        #region Préfixes des tables

        // Schéma des tables et fonctions de la base Sage
        public static string prefixtableSage { get; set; } = "dbo.";

        // Préfixe des tables Prestashop (paramètre Prestashop_Prefix)
        public static string PsPrefix { get; set; } = Settings.Default.Prestashop_Prefix ?? string.Empty;

        #endregion

        #region Boutique et langues Prestashop

        private static readonly object lockShop = new object();
        private static PsShop currentShop;
        private static uint? currentLang;

        /// <summary>
        /// Boutique Prestashop du paramètre PRESTASHOPIdShop, lue à la première utilisation
        /// </summary>
        public static PsShop CurrentShop
        {
            get
            {
                lock (lockShop)
                {
                    // Relue tant que la lecture échoue (null)
                    if (currentShop == null)
                        currentShop = PsShop.GetCurrentShop(Settings.Default.PRESTASHOPIdShop);
                    return currentShop;
                }
            }
            set
            {
                lock (lockShop)
                {
                    currentShop = value;
                }
            }
        }

        /// <summary>
        /// Langue par défaut de la boutique (PS_LANG_DEFAULT), null tant qu'elle n'a pu être lue
        /// </summary>
        public static uint? lang
        {
            get
            {
                lock (lockShop)
                {
                    if (currentLang == null)
                        currentLang = ReadLangDefault();
                    return currentLang;
                }
            }
            set
            {
                lock (lockShop)
                {
                    currentLang = value;
                }
            }
        }

        public static uint Lang
        {
            get { return lang ?? 0; }
            set { lang = value; }
        }

        // Relues à chaque appel, comme la ligne Config correspondante
        public static uint Lang1
        {
            get { return ReadConfigLang(ConfigLang1); }
        }

        public static uint Lang2
        {
            get { return ReadConfigLang(ConfigLang2); }
        }

        private static uint? ReadLangDefault()
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(Settings.Default.PRESTASHOPConnectionString))
                {
                    connection.Open();
                    // La valeur propre à la boutique passe avant la valeur générale (id_shop NULL)
                    using (MySqlCommand command = new MySqlCommand("SELECT value FROM " + PsPrefix + "configuration WHERE name = 'PS_LANG_DEFAULT' AND (id_shop = @idShop OR id_shop IS NULL) ORDER BY id_shop DESC LIMIT 1", connection))
                    {
                        command.Parameters.AddWithValue("@idShop", Settings.Default.PRESTASHOPIdShop);
                        object value = command.ExecuteScalar();
                        uint result;
                        if (value != null && value != DBNull.Value && uint.TryParse(value.ToString(), out result))
                            return result;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLogError(ex, false);
            }
            return null;
        }

        // 0 quand la ligne est absente ou ne contient pas un identifiant
        private static uint ReadConfigLang(string Con_Name)
        {
            Config config = Config.ReadName(Con_Name);
            uint result;
            if (config != null && uint.TryParse(config.Con_Value.Trim(), out result))
                return result;
            return 0;
        }

        #endregion

        #region Configuration et connexions

        /// <summary>
        /// Nouvelle instance à chaque appel : les valeurs sont relues dans la table Config
        /// </summary>
        public static AppConfig GetConfig()
        {
            return new AppConfig();
        }

        internal static ConnectionInfos GetConnectionInfos()
        {
            return new ConnectionInfos();
        }

        public static SqlCommand CreateCommandWithTimeout(string request, SqlConnection connection)
        {
            return CreateCommandWithTimeout(request, connection, CommandTimeoutDefault);
        }

        public static SqlCommand CreateCommandWithTimeout(string request, SqlConnection connection, int timeout)
        {
            return new SqlCommand(request, connection) { CommandTimeout = timeout };
        }

        /// <summary>
        /// Texte placé entre apostrophes dans une requête SQL
        /// </summary>
        public static string EscapeSqlString(string value)
        {
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Requête de mise à jour sur la base Prestashop, les erreurs remontent à l'appelant
        /// </summary>
        public static void CustomMySQLRequest(string request)
        {
            using (MySqlConnection connection = new MySqlConnection(Settings.Default.PRESTASHOPConnectionString))
            {
                connection.Open();
                using (MySqlCommand command = new MySqlCommand(request, connection))
                    command.ExecuteNonQuery();
            }
        }

        public static int GetMaximumThreadCount()
        {
            return Environment.ProcessorCount;
        }

        #endregion

        #region Modules Prestashop

        // Résultats déjà lus, par table (et colonnes)
        private static readonly ConcurrentDictionary<string, bool> ExistingTables = new ConcurrentDictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Indique si la table Prestashop existe et contient toutes les colonnes
        /// </summary>
        public static bool ExistModuleColumns(string table, string[] columns)
        {
            string key = table + "|" + string.Join("|", columns);
            bool exist;
            if (ExistingTables.TryGetValue(key, out exist))
                return exist;

            try
            {
                using (MySqlConnection connection = new MySqlConnection(Settings.Default.PRESTASHOPConnectionString))
                {
                    connection.Open();
                    exist = true;
                    foreach (string column in columns)
                    {
                        using (MySqlCommand command = new MySqlCommand("SELECT COUNT(*) FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @table AND COLUMN_NAME = @column", connection))
                        {
                            command.Parameters.AddWithValue("@table", table);
                            command.Parameters.AddWithValue("@column", column);
                            if (Convert.ToInt32(command.ExecuteScalar()) == 0)
                            {
                                exist = false;
                                break;
                            }
                        }
                    }
                }
                ExistingTables[key] = exist;
                return exist;
            }
            catch (Exception ex)
            {
                // Non mémorisé : la vérification sera refaite
                Log.WriteLogError(ex, false);
                return false;
            }
        }

        private static bool ExistModuleTable(string table)
        {
            bool exist;
            if (ExistingTables.TryGetValue(table, out exist))
                return exist;

            try
            {
                using (MySqlConnection connection = new MySqlConnection(Settings.Default.PRESTASHOPConnectionString))
                {
                    connection.Open();
                    using (MySqlCommand command = new MySqlCommand("SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @table", connection))
                    {
                        command.Parameters.AddWithValue("@table", PsPrefix + table);
                        exist = Convert.ToInt32(command.ExecuteScalar()) > 0;
                    }
                }
                ExistingTables[table] = exist;
                return exist;
            }
            catch (Exception ex)
            {
                Log.WriteLogError(ex, false);
                return false;
            }
        }

        // Module "Custom Registration Fields" (FMM), version actuelle : id_custom_field
        public static bool ExistFMMModule()
        {
            return ExistModuleColumns(PsPrefix + "fmm_registration_fields", new string[] { "id_custom_field" });
        }

        // Première version du module FMM : id_fmm_registration_fields
        public static bool ExistFMMModuleV1()
        {
            return ExistModuleColumns(PsPrefix + "fmm_registration_fields", new string[] { "id_fmm_registration_fields" });
        }

        public static bool ExistSoColissimoDeliveryModule()
        {
            return ExistModuleTable("so_delivery");
        }

        public static bool ExistColissimoDeliveryModule()
        {
            return ExistModuleTable("colissimo_cart_pickup_point") && ExistModuleTable("colissimo_order");
        }

        public static bool ExistMondialrelayDeliveryModule()
        {
            return ExistModuleTable("mondialrelay_selected_relay");
        }

        public static bool ExistDPDDeliveryModule()
        {
            return ExistModuleTable("dpdfrance_shipping");
        }

        public static bool ExistGLSDeliveryModule()
        {
            return ExistModuleTable("gls_cart_carrier");
        }

        public static bool ExistGARDENIAStockModule()
        {
            return ExistModuleTable("gardenia_stock");
        }

        #endregion

        #region Contrôle des valeurs

        // Entier (Convert.ToInt32 réussit ensuite)
        public static bool IsNumeric(string value)
        {
            int result;
            return !string.IsNullOrWhiteSpace(value) && int.TryParse(value, NumberStyles.Integer, CultureInfo.CurrentCulture, out result);
        }

        /// <summary>
        /// Nombre décimal ; PointToComma indique que le point doit être remplacé par une virgule
        /// avant decimal.Parse (séparateur décimal de la culture)
        /// </summary>
        public static bool IsNumeric(string value, out bool PointToComma)
        {
            PointToComma = false;
            if (string.IsNullOrWhiteSpace(value))
                return false;

            PointToComma = value.Contains('.') && CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",";
            decimal result;
            return decimal.TryParse(PointToComma ? value.Replace('.', ',') : value, NumberStyles.Number, CultureInfo.CurrentCulture, out result);
        }

        // Chiffres seuls (int.Parse réussit ensuite)
        public static bool IsNumericSimple(string value)
        {
            int result;
            return !string.IsNullOrEmpty(value) && value.All(char.IsDigit) && int.TryParse(value, out result);
        }

        public static bool IsDate(string value)
        {
            DateTime result;
            return !string.IsNullOrWhiteSpace(value) && DateTime.TryParse(value, out result);
        }

        #endregion

        #region Nettoyage des textes envoyés à Prestashop

        // Caractères refusés par Prestashop (Validate::isCatalogName)
        public static string RemovePurge(string value, int length)
        {
            return Cut(Regex.Replace(value ?? string.Empty, "[<>;=#{}]", string.Empty).Trim(), length);
        }

        // Caractères refusés par Prestashop (Validate::isGenericName)
        public static string RemovePurgeMeta(string value, int length)
        {
            return Cut(Regex.Replace(value ?? string.Empty, "[<>={}]", string.Empty).Trim(), length);
        }

        // EAN13 : chiffres seuls, 13 au plus (Validate::isEan13), vide sinon
        public static string RemovePurgeEAN(string value)
        {
            if (value == null)
                return null;
            string digits = new string(value.Where(char.IsDigit).ToArray());
            return digits.Length <= 13 ? digits : string.Empty;
        }

        /// <summary>
        /// Texte d'URL Prestashop (Validate::isLinkRewrite) : minuscules sans accent,
        /// lettres, chiffres et tirets, 128 caractères au plus
        /// </summary>
        public static string ReadLinkRewrite(string value)
        {
            string text = RemoveDiacritics(value ?? string.Empty).ToLowerInvariant();
            text = Regex.Replace(text, "[^a-z0-9_]+", "-");
            text = Regex.Replace(text, "-{2,}", "-").Trim('-');
            return Cut(text, 128).Trim('-');
        }

        // Validate::isAddress
        public static string CleanAddress(string value)
        {
            return Regex.Replace(value ?? string.Empty, "[!<>?=+@{}_$%]", string.Empty).Trim();
        }

        // Validate::isCityName
        public static string CleanCityName(string value)
        {
            return Regex.Replace(value ?? string.Empty, "[!<>;?=+@#\"°{}_$%]", string.Empty).Trim();
        }

        // Validate::isPostCode : lettres, chiffres, espaces et tirets
        public static string CleanPostCode(string value)
        {
            return Regex.Replace(value ?? string.Empty, "[^a-zA-Z0-9 \\-]", string.Empty).Trim();
        }

        // Validate::isPhoneNumber : chiffres, +, point, espace, parenthèses, / et -
        public static string CleanPhoneNumber(string value)
        {
            return Regex.Replace(value ?? string.Empty, "[^+0-9. ()/\\-]", string.Empty).Trim();
        }

        // Validate::isGenericName
        public static string CleanGenericName(string value)
        {
            return Regex.Replace(value ?? string.Empty, "[<>={}]", string.Empty).Trim();
        }

        /// <summary>
        /// Validate::isCustomerName : ni chiffre ni caractère spécial, un point seulement
        /// devant un espace ou en fin de texte
        /// </summary>
        public static string CleanCustomerName(string value)
        {
            string text = Regex.Replace(value ?? string.Empty, "[0-9!<>,;?=+()/\\\\@#\"°*`{}_^$%:¤\\[\\]|]", string.Empty);
            text = Regex.Replace(text, "[.。](?!\\s|$)", string.Empty);
            return Regex.Replace(text, "\\s{2,}", " ").Trim();
        }

        /// <summary>
        /// Texte de remplacement de la table Replacement, sinon le texte d'origine
        /// </summary>
        public static string SageValueReplacement(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            Replacement replacement = Replacement.ReadOrigin(value);
            return replacement != null ? replacement.ReplacementText : value;
        }

        /// <summary>
        /// Texte tel qu'enregistré en ISO-8859-1 (caractères absents remplacés par ?)
        /// </summary>
        public static string ConvertUnicodeToISO_8859_1(string value)
        {
            if (value == null)
                return null;
            Encoding iso = Encoding.GetEncoding("ISO-8859-1");
            return iso.GetString(iso.GetBytes(value));
        }

        private static string RemoveDiacritics(string value)
        {
            StringBuilder builder = new StringBuilder();
            foreach (char c in value.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    builder.Append(c);
            }
            return builder.ToString().Normalize(NormalizationForm.FormC);
        }

        private static string Cut(string value, int length)
        {
            return value.Length > length ? value.Substring(0, length) : value;
        }

        #endregion
    }
}
