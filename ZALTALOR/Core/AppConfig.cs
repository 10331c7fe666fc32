/*
 * Exposes each application setting as a property that reads one named text value from the Config
 * table and converts it to a bool, int, enum or string, falling back to a default when the value
 * is missing or cannot be read. Values are fetched lazily through a per-instance cache, and the
 * Update methods write through to the table and refresh that cache. Working folder paths are
 * computed once from the application base directory.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using ZALTALOR.Model.Local;

namespace ZALTALOR.Core
{
    /// <summary>
    /// Paramètres de l'application, enregistrés dans la table Config de la base ZaltaLor
    /// (Con_Name = nom de la propriété, Con_Value = valeur en texte).
    /// Chaque valeur est lue à son premier accès puis gardée par l'instance : une nouvelle
    /// instance (Global.GetConfig()) relit la base.
    /// </summary>
    public class AppConfig
    {
        // Valeurs déjà lues, null quand le nom n'existe pas dans la table
        private readonly ConcurrentDictionary<string, string> values = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Only the folder paths are prepared here; no setting is read until its property is first
        /// used.
        /// </summary>
        public AppConfig()
        {
            // The base directory of the running application is the root of every working folder.
            Folders = new AppConfigFolders(AppDomain.CurrentDomain.BaseDirectory);
        }

        public AppConfigFolders Folders { get; private set; }

        #region Article

        /// <summary>
        /// Like every setting below, a missing, empty or unreadable value gives false, or 0 or ""
        /// for the other types.
        /// </summary>
        public bool ArticleQuantiteMiniActif => ReadBool(nameof(ArticleQuantiteMiniActif));
        public bool ArticleQuantiteMiniConditionnement => ReadBool(nameof(ArticleQuantiteMiniConditionnement));
        public bool ArticleQuantiteMiniUniteVente => ReadBool(nameof(ArticleQuantiteMiniUniteVente));
        public bool ArticleQuantiteMiniInfoLibre => ReadBool(nameof(ArticleQuantiteMiniInfoLibre));
        /// <summary>
        /// Missing names give an empty string rather than null, so callers can compare or split it
        /// directly.
        /// </summary>
        public string ArticleQuantiteMiniInfoLibreName => ReadString(nameof(ArticleQuantiteMiniInfoLibreName));
        public bool ArticleDeactivateActive => ReadBool(nameof(ArticleDeactivateActive));
        public bool ArticleDeactivateDispoAffPrix => ReadBool(nameof(ArticleDeactivateDispoAffPrix));
        public bool ArticleDeactivateName => ReadBool(nameof(ArticleDeactivateName));
        public bool ArticleDeactivateDescription => ReadBool(nameof(ArticleDeactivateDescription));
        public bool ArticleDeactivateReference => ReadBool(nameof(ArticleDeactivateReference));
        public bool ArticleDeactivateUpdateRedirection => ReadBool(nameof(ArticleDeactivateUpdateRedirection));
        public bool UniqueShop => ReadBool(nameof(UniqueShop));
        public bool UniqueShopAttribute => ReadBool(nameof(UniqueShopAttribute));
        // Catégorie comptable Sage (ACP_Champ / FCP_Champ) des codes taxes, la première par défaut
        public int ConfigArticleCatComptable => ReadInt(nameof(ConfigArticleCatComptable), 1);
        public bool ArticleDateDispoInfoLibreActif => ReadBool(nameof(ArticleDateDispoInfoLibreActif));
        public string ArticleDateDispoInfoLibreName => ReadString(nameof(ArticleDateDispoInfoLibreName));
        /// <summary>
        /// A stored value outside -128..127, for example 200, falls back to 0 instead of
        /// overflowing the sbyte cast.
        /// </summary>
        public sbyte ArticleDateDispoTypeInfo => (sbyte)ReadInt(nameof(ArticleDateDispoTypeInfo), 0, sbyte.MinValue, sbyte.MaxValue);
        // 1 = poids brut, 2 = poids net, autre = pas de poids
        public int ArticlePoidsType => ReadInt(nameof(ArticlePoidsType));
        // Unité de poids Prestashop, codes Sage AR_UnitePoids (2 = kilogramme, sans conversion)
        public int ArticlePoidsUnite => ReadInt(nameof(ArticlePoidsUnite), 2);
        public bool ArticleTransfertInfosFournisseurActif => ReadBool(nameof(ArticleTransfertInfosFournisseurActif));
        public bool ArticleUpdateProduitsPrestashopColumn => ReadBool(nameof(ArticleUpdateProduitsPrestashopColumn));
        public string ArticleUpdateProduitsPrestashopColumnName => ReadString(nameof(ArticleUpdateProduitsPrestashopColumnName));
        public bool ArticlePrixUnitaireInfoLibreActif => ReadBool(nameof(ArticlePrixUnitaireInfoLibreActif));
        public string ArticlePrixUnitaireInfoLibreName => ReadString(nameof(ArticlePrixUnitaireInfoLibreName));
        public string ArticleUniteInfoLibreName => ReadString(nameof(ArticleUniteInfoLibreName));
        public string ArticleInfoLibreIndicator => ReadString(nameof(ArticleInfoLibreIndicator));
        public bool ArticleSeparationPVirguleCaracteristique => ReadBool(nameof(ArticleSeparationPVirguleCaracteristique));
        public bool ArticleConditionnementToFeatureActif => ReadBool(nameof(ArticleConditionnementToFeatureActif));
        public string ArticleConditionnementToFeatureName => ReadString(nameof(ArticleConditionnementToFeatureName));
        public bool ArticleConditionnementToFeatureUnite => ReadBool(nameof(ArticleConditionnementToFeatureUnite));
        public string ArticleConditionnementToFeatureQuantity => ReadString(nameof(ArticleConditionnementToFeatureQuantity));
        public bool ArticleConditionnementSuppressionSage => ReadBool(nameof(ArticleConditionnementSuppressionSage));
        public bool ArticleConditionnementQuantiteToUPC => ReadBool(nameof(ArticleConditionnementQuantiteToUPC));
        public bool ArticleCompoSuppr => ReadBool(nameof(ArticleCompoSuppr));
        public bool ArticleCompositionSupprSommeil => ReadBool(nameof(ArticleCompositionSupprSommeil));
        public bool DeleteCatalogProductAssociation => ReadBool(nameof(DeleteCatalogProductAssociation));

        // Gammes (cbMarq) dont le poids est converti par un coefficient, liste séparée par ; ou ,
        public List<int> CombinationWithWeightConversion
        {
            get
            {
                // Recomputed on every read from the cached text; example "12; 15,x,,20" gives 12,
                // 15 and 20, since empty items are dropped and non-numbers are skipped.
                List<int> list = new List<int>();
                foreach (string item in ReadString(nameof(CombinationWithWeightConversion)).Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int value;
                    if (int.TryParse(item.Trim(), out value))
                        list.Add(value);
                }
                return list;
            }
        }

        public string InformationLibreCoefficientConversion => ReadString(nameof(InformationLibreCoefficientConversion));

        #endregion

        #region Marques et fournisseurs

        public bool ArticleArticleFamilleManufacturer => ReadBool(nameof(ArticleArticleFamilleManufacturer));
        public bool ArticleArticleFamilleManufacturerActive => ReadBool(nameof(ArticleArticleFamilleManufacturerActive));
        public bool ArticleArticleFamilleManufacturerCode => ReadBool(nameof(ArticleArticleFamilleManufacturerCode));
        public string ArticleArticleFamilleManufacturerCodeName => ReadString(nameof(ArticleArticleFamilleManufacturerCodeName));
        public bool ArticleArticleFamilleManufacturerDateLivr => ReadBool(nameof(ArticleArticleFamilleManufacturerDateLivr));
        public string ArticleArticleFamilleManufacturerDateLivrName => ReadString(nameof(ArticleArticleFamilleManufacturerDateLivrName));
        public bool MarqueAutoInfolibreActif => ReadBool(nameof(MarqueAutoInfolibreActif));
        public string MarqueAutoInfolibreName => ReadString(nameof(MarqueAutoInfolibreName));
        public bool MarqueAutoStatistiqueActif => ReadBool(nameof(MarqueAutoStatistiqueActif));
        public string MarqueAutoStatistiqueName => ReadString(nameof(MarqueAutoStatistiqueName));
        public bool FournisseurAutoInfolibreActif => ReadBool(nameof(FournisseurAutoInfolibreActif));
        public string FournisseurAutoInfolibreName => ReadString(nameof(FournisseurAutoInfolibreName));
        public bool FournisseurAutoStatistiqueActif => ReadBool(nameof(FournisseurAutoStatistiqueActif));
        public string FournisseurAutoStatistiqueName => ReadString(nameof(FournisseurAutoStatistiqueName));

        #endregion

        #region Stock et poids

        public int ArticleStock => ReadInt(nameof(ArticleStock));
        public bool ArticleStockNomenclatureLie => ReadBool(nameof(ArticleStockNomenclatureLie));
        public bool ArticleStockNomenclatureBase => ReadBool(nameof(ArticleStockNomenclatureBase));
        public bool ArticleStockNegatifZero => ReadBool(nameof(ArticleStockNegatifZero));
        public bool ArticleStockNegatifZeroParDepot => ReadBool(nameof(ArticleStockNegatifZeroParDepot));
        public int ArticleStockCustomPresta => ReadInt(nameof(ArticleStockCustomPresta));
        public string ArticleStockCustomPrestaChamp => ReadString(nameof(ArticleStockCustomPrestaChamp));
        public string ArticleStockCustomPrestaChampAttribute => ReadString(nameof(ArticleStockCustomPrestaChampAttribute));
        public bool ArticleContremarqueStockActif => ReadBool(nameof(ArticleContremarqueStockActif));
        public bool SurStockAutoInfolibreActif => ReadBool(nameof(SurStockAutoInfolibreActif));
        public string SurStockAutoInfolibreName => ReadString(nameof(SurStockAutoInfolibreName));
        public bool SurStockDeductionCommande => ReadBool(nameof(SurStockDeductionCommande));
        public bool LimiteStockConditionnement => ReadBool(nameof(LimiteStockConditionnement));
        public bool MajMultiStockPoids => ReadBool(nameof(MajMultiStockPoids));
        public string MajMultiStockPoidsChamp => ReadString(nameof(MajMultiStockPoidsChamp));
        public bool MajPoidsSynchroStock => ReadBool(nameof(MajPoidsSynchroStock));
        public bool ChronoSynchroStockPriceActif => ReadBool(nameof(ChronoSynchroStockPriceActif));

        #endregion

        #region Prix, taxes et remises

        public bool SendWholesalePrice => ReadBool(nameof(SendWholesalePrice));
        public int SendWholesalePriceType => ReadInt(nameof(SendWholesalePriceType));
        public bool PrixNoTracking => ReadBool(nameof(PrixNoTracking));
        public bool ArticleSpecificPriceLetBasePriceRule => ReadBool(nameof(ArticleSpecificPriceLetBasePriceRule));
        public bool ArticleFiltreDatePrixPrestashop => ReadBool(nameof(ArticleFiltreDatePrixPrestashop));
        /// <summary>
        /// The default applies both when the value is missing and when it names or numbers no
        /// defined member.
        /// </summary>
        public Parametres.TaxSage TaxSageTVA => ReadEnum(nameof(TaxSageTVA), Parametres.TaxSage.Empty);
        public Parametres.TaxSage TaxSageEco => ReadEnum(nameof(TaxSageEco), Parametres.TaxSage.Empty);
        public Parametres.RemiseMode ModeRemise => ReadEnum(nameof(ModeRemise), Parametres.RemiseMode.PasDeRemise);
        /// <summary>
        /// default of the enum is its zero value.
        /// </summary>
        public Parametres.RemiseConflit ConflitRemise => ReadEnum(nameof(ConflitRemise), default(Parametres.RemiseConflit));
        public Parametres.RemisePriorite ConflitPriorite1 => ReadEnum(nameof(ConflitPriorite1), Parametres.RemisePriorite.Aucun);
        public Parametres.RemisePriorite ConflitPriorite2 => ReadEnum(nameof(ConflitPriorite2), Parametres.RemisePriorite.Aucun);
        public Parametres.RemisePriorite ConflitPriorite3 => ReadEnum(nameof(ConflitPriorite3), Parametres.RemisePriorite.Aucun);
        public Parametres.RemisePriorite ConflitPriorite4 => ReadEnum(nameof(ConflitPriorite4), Parametres.RemisePriorite.Aucun);
        public Parametres.RemisePriorite ConflitPriorite5 => ReadEnum(nameof(ConflitPriorite5), Parametres.RemisePriorite.Aucun);
        public bool ConflitPrioriteCatTarif => ReadBool(nameof(ConflitPrioriteCatTarif));

        /// <summary>
        /// Stores the member name, for example "Aucun", which ReadEnum parses back regardless of
        /// case.
        /// </summary>
        public void UpdateConflitPriorite1(Parametres.RemisePriorite value)
        {
            WriteValue(nameof(ConflitPriorite1), value.ToString());
        }

        public void UpdateConflitPriorite2(Parametres.RemisePriorite value)
        {
            WriteValue(nameof(ConflitPriorite2), value.ToString());
        }

        public void UpdateConflitPriorite3(Parametres.RemisePriorite value)
        {
            WriteValue(nameof(ConflitPriorite3), value.ToString());
        }

        public void UpdateConflitPriorite4(Parametres.RemisePriorite value)
        {
            WriteValue(nameof(ConflitPriorite4), value.ToString());
        }

        public void UpdateConflitPriorite5(Parametres.RemisePriorite value)
        {
            WriteValue(nameof(ConflitPriorite5), value.ToString());
        }

        public void UpdateConflitPrioriteCatTarif(bool value)
        {
            // Booleans are stored as lowercase "true" or "false", which ReadBool reads back.
            WriteValue(nameof(ConflitPrioriteCatTarif), ToText(value));
        }

        #endregion

        #region Import

        public bool ArticleEnSommeil => ReadBool(nameof(ArticleEnSommeil));
        public bool ArticleNonPublieSurLeWeb => ReadBool(nameof(ArticleNonPublieSurLeWeb));
        public bool ImportArticleOnlyStandardProducts => ReadBool(nameof(ImportArticleOnlyStandardProducts));
        public bool ImportArticleStatutActif => ReadBool(nameof(ImportArticleStatutActif));
        public bool ArticleImportConditionnementActif => ReadBool(nameof(ArticleImportConditionnementActif));
        public bool ImportImageSearchReferenceClient => ReadBool(nameof(ImportImageSearchReferenceClient));
        public string ArticleRedirectionDefaut => ReadString(nameof(ArticleRedirectionDefaut));
        public int ArticleRedirectionDefautCatalog => ReadInt(nameof(ArticleRedirectionDefautCatalog));
        public int ArticleRedirectionDefautArticle => ReadInt(nameof(ArticleRedirectionDefautArticle));

        #endregion

        #region Clients et adresses

        public string ConfigClientNumPrefixe => ReadString(nameof(ConfigClientNumPrefixe));
        public bool ConfigClientSocieteIntituleActif => ReadBool(nameof(ConfigClientSocieteIntituleActif));
        public bool ConfigClientSocieteContactActif => ReadBool(nameof(ConfigClientSocieteContactActif));
        public bool ConfigClientAdresseTelephonePositionFixe => ReadBool(nameof(ConfigClientAdresseTelephonePositionFixe));
        public bool ConfigClientAdresseEmailChampSpe => ReadBool(nameof(ConfigClientAdresseEmailChampSpe));
        public string ConfigClientAdresseChampEmail => ReadString(nameof(ConfigClientAdresseChampEmail));
        public bool ConfigClientInfosMajusculeActif => ReadBool(nameof(ConfigClientInfosMajusculeActif));
        public bool ConfigClientNIFActif => ReadBool(nameof(ConfigClientNIFActif));
        public bool CheckBoxGroupeClientInfoLibre => ReadBool(nameof(CheckBoxGroupeClientInfoLibre));
        public string GroupeClientInfoLibre => ReadString(nameof(GroupeClientInfoLibre));
        public bool CheckBoxGroupeClientInfoLibre3 => ReadBool(nameof(CheckBoxGroupeClientInfoLibre3));
        public string GroupeClientInfoLibre3 => ReadString(nameof(GroupeClientInfoLibre3));
        public string TransfertClientSeparateurIntitule => ReadString(nameof(TransfertClientSeparateurIntitule));
        public Parametres.AliasValue TransfertAliasValue => ReadEnum(nameof(TransfertAliasValue), Parametres.AliasValue.IntituleCompteAdresse);
        public Parametres.LastNameValue TransfertLastNameValue => ReadEnum(nameof(TransfertLastNameValue), Parametres.LastNameValue.IntituleCompteAdresse);
        public Parametres.FirstNameValue TransfertFirstNameValue => ReadEnum(nameof(TransfertFirstNameValue), default(Parametres.FirstNameValue));
        public Parametres.CompanyValue TransfertCompanyValue => ReadEnum(nameof(TransfertCompanyValue), Parametres.CompanyValue.Empty);

        #endregion

        #region Commandes

        // Date au format "o" écrite par Config.SetTimestamp, null si absente ou illisible
        public DateTime? ConfigCommandeFiltreDate => Config.GetTimestamp(nameof(ConfigCommandeFiltreDate));

        #endregion

        #region Modules

        public bool ModuleGARDENIAStockActif => ReadBool(nameof(ModuleGARDENIAStockActif));
        public bool ModuleGARDENIAInvoiceHistoryArchivePDFActive => ReadBool(nameof(ModuleGARDENIAInvoiceHistoryArchivePDFActive));
        public string ModuleGARDENIAInvoiceHistoryArchivePDFFolder => ReadString(nameof(ModuleGARDENIAInvoiceHistoryArchivePDFFolder));
        public bool ModuleDWFProductGuideratesActif => ReadBool(nameof(ModuleDWFProductGuideratesActif));
        public bool ModuleDWFProductExtraFieldsActif => ReadBool(nameof(ModuleDWFProductExtraFieldsActif));
        public bool ModuleSoColissimoDeliveryActive => ReadBool(nameof(ModuleSoColissimoDeliveryActive));
        public bool ModuleSoColissimoReplaceAddressNameActive => ReadBool(nameof(ModuleSoColissimoReplaceAddressNameActive));
        public bool ModuleSoColissimoReplacePhoneActive => ReadBool(nameof(ModuleSoColissimoReplacePhoneActive));
        public bool ModulePointRelaisReplaceIntituleNomPrenomActive => ReadBool(nameof(ModulePointRelaisReplaceIntituleNomPrenomActive));
        public bool ModulePointRelaisReplacePhoneActive => ReadBool(nameof(ModulePointRelaisReplacePhoneActive));

        #endregion

        #region Synchronisations en cours

        // Lus par Config.CheckSync ; un nom absent vaut "false"
        private const string CheckSyncCommande = "CheckSyncCommande";
        /// <summary>
        /// Written as "true" or "false" by the UpdateCheckSync methods below, so other readers see
        /// the change in the table as well as in this cache.
        /// </summary>
        private const string CheckSyncArticle = "CheckSyncArticle";
        private const string CheckSyncPrice = "CheckSyncPrice";
        private const string CheckSyncClient = "CheckSyncClient";
        private const string CheckSyncAdresse = "CheckSyncAdresse";

        public void UpdateCheckSyncCommande(bool value)
        {
            WriteValue(CheckSyncCommande, ToText(value));
        }

        public void UpdateCheckSyncArticle(bool value)
        {
            WriteValue(CheckSyncArticle, ToText(value));
        }

        public void UpdateCheckSyncPrice(bool value)
        {
            WriteValue(CheckSyncPrice, ToText(value));
        }

        public void UpdateCheckSyncClient(bool value)
        {
            WriteValue(CheckSyncClient, ToText(value));
        }

        public void UpdateCheckSyncAdresse(bool value)
        {
            WriteValue(CheckSyncAdresse, ToText(value));
        }

        #endregion

        #region Lecture / écriture de la table Config

        private string ReadValue(string name)
        {
            // GetOrAdd caches null too, so a name missing at its first read stays missing for this
            // instance unless WriteValue sets it; a fresh instance reads the table again.
            return values.GetOrAdd(name, key => Config.ReadName(key)?.Con_Value);
        }

        private string ReadString(string name)
        {
            // Null is turned into "" here, so string settings never return null.
            return ReadValue(name) ?? string.Empty;
        }

        // "true"/"false" (toute casse) ou un nombre, 0 valant faux
        private bool ReadBool(string name, bool defaultValue = false)
        {
            // Examples: "TRUE" gives true, " 1 " gives true, "0" gives false, and "oui" is neither
            // a bool nor an int, so it gives the default.
            string value = ReadValue(name);
            bool result;
            int number;
            if (value == null)
                return defaultValue;
            if (bool.TryParse(value.Trim(), out result))
                return result;
            if (int.TryParse(value.Trim(), out number))
                return number != 0;
            return defaultValue;
        }

        private int ReadInt(string name, int defaultValue = 0, int minValue = int.MinValue, int maxValue = int.MaxValue)
        {
            string value = ReadValue(name);
            int result;
            // A value that parses but falls outside minValue..maxValue gives the default, not the
            // nearest bound.
            if (value != null && int.TryParse(value.Trim(), out result) && result >= minValue && result <= maxValue)
                return result;
            return defaultValue;
        }

        // Nom de la valeur (comme écrit par les Update) ou son numéro
        private T ReadEnum<T>(string name, T defaultValue) where T : struct
        {
            string value = ReadValue(name);
            T result;
            // Enum.TryParse also accepts numbers, so "2" maps to the member with value 2, while an
            // undefined number such as "99" is rejected by IsDefined and gives the default.
            if (value != null && Enum.TryParse(value.Trim(), true, out result) && Enum.IsDefined(typeof(T), result))
                return result;
            return defaultValue;
        }

        private static string ToText(bool value)
        {
            // Lowercase text so that it matches what bool.TryParse and ReadBool accept.
            return value ? "true" : "false";
        }

        // Met à jour la ligne du nom, ou la crée si elle n'existe pas
        private void WriteValue(string name, string value)
        {
            // The table is read directly rather than through the cache, so the row is found even
            // when this instance cached the name as missing.
            Config config = Config.ReadName(name);
            if (config == null)
            {
                config = new Config { Con_Name = name, Con_Value = value };
                config.Add();
            }
            else
            {
                config.Con_Value = value;
                config.Save();
            }
            // The cache is overwritten after the table write, so later reads on this instance
            // return the new value without another query.
            values[name] = value;
        }

        #endregion
    }

    /// <summary>
    /// Dossiers de travail, sous le répertoire de l'application.
    /// </summary>
    public class AppConfigFolders
    {
        /// <summary>
        /// Paths are only combined here; this code does not create or check the folders.
        /// </summary>
        public AppConfigFolders(string root)
        {
            // Path.Combine joins each folder name under root, for example root plus "CSV" for the
            // CSV exports.
            Temp = Path.Combine(root, "Temp");
            RootAttachment = Path.Combine(root, "Attachment");
            RootArticle = Path.Combine(root, "Article");
            RootCsv = Path.Combine(root, "CSV");
            RootTransfertClient = Path.Combine(root, "TransfertClient");
        }

        // Vidé au lancement de l'application
        public string Temp { get; private set; }

        // Fichiers des documents joints (Attachment.Att_File)
        public string RootAttachment { get; private set; }

        // Fichiers des images des articles (ArticleImage.ImaArt_Image)
        public string RootArticle { get; private set; }

        // Exports CSV des stocks/prix et des prix spécifiques
        public string RootCsv { get; private set; }

        // Exports CSV des transferts clients
        public string RootTransfertClient { get; private set; }
    }
}
