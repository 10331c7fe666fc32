/*
 * Pulls statistic and free-information fields of a Sage article into the local article record and
 * into the Prestashop shop. Exec loads the local Article and resolves its Sage F_ARTICLE, through
 * the composition list when the article is a composition. It calls ImportValues and saves only
 * when the Sage modification date is newer or force is set. ImportValues syncs features, then sets
 * the manufacturer and the supplier from the sources enabled in configuration. CreateManufacturer
 * and CreateSupplier find a Prestashop row by name or create it, waiting on shared name lists in
 * Temp. Errors are mailed through Error.SendMailError rather than rethrown.
 */
#region using

using ZALTALOR.Core.Sync;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

#endregion using

namespace ZALTALOR.Core.ImportSage
{
    /// <summary>
    /// Declares no fields, so every call reads its state from Temp, Global and the repositories.
    /// </summary>
    public class ImportStatInfoLibreArticle
    {
        #region NotifySync

        /// <summary>
        /// Discards the hasChanged flag and otherwise returns and saves exactly as the
        /// three-argument overload does.
        /// </summary>
        public Article Exec(int ArticleSend, bool force = false)
        {
            return Exec(ArticleSend, out _, force);
        }

        /// <summary>
        /// Returns the local Article, saved or not, when it is found, and null when it is not found
        /// or when any exception is caught. hasChanged becomes true as soon as the import branch
        /// runs, so it can be true while null is returned if Save throws.
        /// </summary>
        public Article Exec(int ArticleSend, out bool hasChanged, bool force = false)
        {
            hasChanged = false;
            try
            {
                Article Article = Article.ReadArticle(ArticleSend);
                if (Article != null)
                {
                    F_ARTICLE SageArticle = null;
                    string SageRef = "";
                    if (Article.TypeArticle == Article.enum_TypeArticle.ArticleComposition)
                    {
                        // c'est une composition
                        IEnumerable<CompositionArticle> cmpArticles = CompositionArticle.ListArticle(Article.Art_Id);

                        if (cmpArticles.Any())
                        {
                            // The composition rows are sorted by ComArt_Default descending and the
                            // first Sage id is taken, so the highest default value wins; Any
                            // guarantees a row exists.
                            SageArticle = F_ARTICLE.ReadLight(cmpArticles
                                .OrderByDescending((Table) => Table.ComArt_Default)
                                .Select((Table) => Table.ComArt_F_ARTICLE_SagId)
                                .FirstOrDefault());
                        }
                    }
                    else
                    {
                        // A plain article maps to its Sage article directly through Sag_Id.
                        SageArticle = F_ARTICLE.ReadArticle(Article.Sag_Id);
                    }
                    if (SageArticle != null)
                    {
                        // Either flag is enough, so a composition target marked only
                        // ExistComposition is still imported.
                        if (SageArticle.Exist || SageArticle.ExistComposition)
                        {
                            // Ticks are compared strictly: with a Sage modification at tick 200
                            // and Art_Date at tick 100 the import runs; at equal ticks it is
                            // skipped unless force is set.
                            if (force || SageArticle.cbModification.Ticks > Article.Art_Date.Ticks)
                            {
                                Log.WriteLog(DateTime.Now.ToString() + " - Import informations libres pour article "
                                    + Article.Art_Id.ToString() + " AR_Ref = " + SageArticle.AR_Ref
                                    + "; Date Modif Sage = " + SageArticle.cbModification.Ticks.ToString()
                                    + "; Date Modif Presta = " + Article.Art_Date.Ticks.ToString());
                                SageRef = SageArticle.AR_Ref;
                                // ImportValues rereads the Sage article by AR_Ref and saves
                                // Article itself; its return value is ignored and hasChanged is
                                // set regardless.
                                ImportValues(Article, SageRef);
                                hasChanged = true;
                                // Moving Art_Date to now makes the next run compare Sage against
                                // this import time; with the flag off, Art_Date stays and a later
                                // run imports again while Sage is still newer.
                                if (Temp.UpdateDateActive)
                                {
                                    Article.Art_Date = DateTime.Now;
                                }
                                // This save persists the date change, and the return skips the
                                // diagnostic log below.
                                Article.Save();
                                return Article;
                            }
                        }
                    }
                    // Reached when no Sage article was found, when it is not flagged as existing,
                    // or when it is not newer. The message picks the first matching case in order:
                    // null, Exist false, force, Sage date older, otherwise a generic error, as
                    // with equal ticks.
                    Log.WriteLog("article " + Article.Art_Id.ToString() + " F_ARTICLE  "
                        + (SageArticle == null ? " introuvable !"
                        : !SageArticle.Exist ? "n'existe pas!"
                        : force ? " Erreur : Ecrasement impossible!"
                        : SageArticle.cbModification.Ticks < Article.Art_Date.Ticks ? "Erreur: " + SageArticle.cbModification.Ticks.ToString() + " < " + Article.Art_Date.Ticks.ToString()
                        : "Erreur!"));
                }
                return Article;
            }
            catch (Exception ex)
            {
                // The exception text is mailed and null signals failure to the caller.
                Error.SendMailError(ex.ToString());
                return null;
            }
        }

        #endregion NotifySync

        #region Functions

        /// <summary>
        /// Returns true only when the manufacturer or supplier id of Article really changed; the
        /// feature step never sets it. Any exception is mailed and the flag gathered so far is
        /// returned.
        /// </summary>
        public bool ImportValues(Article Article, string AR_Ref)
        {
            Log.WriteLog("début Import valeurs libres article " + Article.Art_Id.ToString());
            bool isUpdate = false;
            // When no Sage article matches AR_Ref this is null, and the first branch below that
            // reads its fields throws into the catch at the end.
            F_ARTICLE SageArticle = F_ARTICLE.ReadReference(AR_Ref);
            try
            {
                // Features
                if (Article.Pre_Id.HasValue && new PsProductRepository().ExistId((uint)Article.Pre_Id.Value))
                {
                    new PsFeatureValueRepository();
                    new PsFeatureValueLangRepository();
                    PsFeatureProductRepository _psFeatureProductRepository = new PsFeatureProductRepository();
                    _psFeatureProductRepository.List((uint)Article.Pre_Id.Value);
                    new PsFeatureRepository();
                    // The feature values themselves are synchronised by
                    // SynchronisationArticle.ExecFeature.
                    new SynchronisationArticle().ExecFeature(Article);
                }
                else
                {
                    Log.WriteLog("Transfert Feature Article : Article Prestashop Id " + Article.Pre_Id.ToString() + " indisponible.");
                }

                // Marque
                if (Global.GetConfig().ArticleArticleFamilleManufacturer && !string.IsNullOrEmpty(SageArticle.FA_CodeFamille))
                {
                    Log.WriteLog("Modification Marque par famille pour article " + Article.Art_Id.ToString());
                    F_FAMILLE SageFamille = F_FAMILLE.Read(SageArticle.FA_CodeFamille);
                    PsManufacturerRepository psManufacturerRepository = new PsManufacturerRepository();
                    int oldValue = Article.Art_Manufacturer;
                    // The family title, publish flag, code and delay are passed so
                    // CreateManufacturer can also update the active, code and delay columns.
                    int manufID = CreateManufacturer(Global.SageValueReplacement(SageFamille.FA_Intitule), SageFamille.FA_Publie, SageFamille.FA_CodeFamille, SageFamille.FA_Delai);
                    // CreateManufacturer returns 0 when it caught an exception, so the id is read
                    // again by the family title.
                    if (manufID == 0)
                    {
                        manufID = (int)psManufacturerRepository.Read(Global.SageValueReplacement(SageFamille.FA_Intitule)).IDManufacturer;
                    }
                    Article.Art_Manufacturer = manufID;
                    Article.Save();
                    if (oldValue != manufID)
                        isUpdate = true;
                }
                else if (Global.GetConfig().MarqueAutoStatistiqueActif && Temp.TaskImportStatInfoLibreFilter == null)
                {
                    // The statistic route only runs when Temp.TaskImportStatInfoLibreFilter is
                    // null.
                    P_INTSTATART statList = P_INTSTATART.ReadStatArt(Global.GetConfig().MarqueAutoStatistiqueName);
                    if (statList != null)
                    {
                        string intitule = null;
                        // cbMarq chooses one of the five statistic columns; for example cbMarq 3
                        // reads AR_Stat03, and any value outside 1 to 5 leaves intitule null.
                        switch (statList.cbMarq)
                        {
                            case 1:
                                intitule = SageArticle.AR_Stat01;
                                break;
                            case 2:
                                intitule = SageArticle.AR_Stat02;
                                break;
                            case 3:
                                intitule = SageArticle.AR_Stat03;
                                break;
                            case 4:
                                intitule = SageArticle.AR_Stat04;
                                break;
                            case 5:
                                intitule = SageArticle.AR_Stat05;
                                break;
                        }
                        if (!string.IsNullOrWhiteSpace(intitule))
                        {
                            int oldValue = Article.Art_Manufacturer;
                            // Defaults apply here: active 1, empty code, delay 0.
                            Article.Art_Manufacturer = CreateManufacturer(Global.SageValueReplacement(intitule));
                            Article.Save();
                            if (oldValue != Article.Art_Manufacturer)
                                isUpdate = true;
                        }
                        else
                        {
                            // A blank statistic value, or an unmatched column, clears the
                            // manufacturer to 0.
                            int oldValue = Article.Art_Manufacturer;
                            Article.Art_Manufacturer = 0;
                            Article.Save();
                            if (oldValue != Article.Art_Manufacturer)
                                isUpdate = true;
                        }
                    }
                }
                else if (Global.GetConfig().MarqueAutoInfolibreActif)
                {
                    Log.WriteLog("Modification Marque par famille pour article " + Article.Art_Id.ToString() + " (Information Libre)");
                    // A missing free-information definition yields type 0, and only text or table
                    // types are handled.
                    cbSysLibre.CB_TypeEnum cB_TypeT = (cbSysLibre.CB_TypeEnum)(cbSysLibre.ReadInformationLibre(Global.GetConfig().MarqueAutoInfolibreName, cbSysLibre.CB_FileEnum.F_ARTICLE)?.CB_Type ?? 0);
                    if (cB_TypeT == cbSysLibre.CB_TypeEnum.SageText || cB_TypeT == cbSysLibre.CB_TypeEnum.SageTable)
                    {
                        // The value is passed through SageValueReplacement before the blank test.
                        string Intitule = Global.SageValueReplacement(F_ARTICLE.ReadArticleInformationLibreText(Global.GetConfig().MarqueAutoInfolibreName, AR_Ref));
                        if (!string.IsNullOrWhiteSpace(Intitule))
                        {
                            int oldValue = Article.Art_Manufacturer;
                            Article.Art_Manufacturer = CreateManufacturer(Intitule);
                            Log.WriteLog("Marque par famille pour article " + Article.Art_Id.ToString() + " (Information Libre) : " + Article.Art_Manufacturer.ToString());
                            Article.Save();
                            if (oldValue != Article.Art_Manufacturer)
                                isUpdate = true;
                        }
                        else if (String.IsNullOrEmpty(F_ARTICLE.ReadArticleInformationLibreText(Global.GetConfig().MarqueAutoInfolibreName, AR_Ref)))
                        {
                            int oldValue = Article.Art_Manufacturer;
                            Article.Art_Manufacturer = 0;
                            Log.WriteLog("Marque par famille pour article " + Article.Art_Id.ToString() + " (Information Libre) : " + Article.Art_Manufacturer.ToString());
                            Article.Save();
                            if (oldValue != Article.Art_Manufacturer)
                                isUpdate = true;
                        }
                    }
                }
                // Founisseur
                if (Global.GetConfig().FournisseurAutoStatistiqueActif && Temp.TaskImportStatInfoLibreFilter == null)
                {
                    // The supplier chain is independent of the manufacturer chain and again needs
                    // the filter to be null for the statistic route.
                    P_INTSTATART statList = P_INTSTATART.ReadStatArt(Global.GetConfig().FournisseurAutoStatistiqueName);
                    if (statList != null)
                    {
                        string intitule = null;
                        // Same column mapping as for the manufacturer: cbMarq 1 to 5 selects
                        // AR_Stat01 to AR_Stat05.
                        switch (statList.cbMarq)
                        {
                            case 1:
                                intitule = SageArticle.AR_Stat01;
                                break;
                            case 2:
                                intitule = SageArticle.AR_Stat02;
                                break;
                            case 3:
                                intitule = SageArticle.AR_Stat03;
                                break;
                            case 4:
                                intitule = SageArticle.AR_Stat04;
                                break;
                            case 5:
                                intitule = SageArticle.AR_Stat05;
                                break;
                        }
                        // Unlike the manufacturer, a blank statistic leaves Art_Supplier
                        // unchanged.
                        if (!string.IsNullOrWhiteSpace(intitule))
                        {
                            int oldValue = Article.Art_Supplier;
                            Article.Art_Supplier = CreateSupplier(Global.SageValueReplacement(intitule));
                            Article.Save();
                            if (oldValue != Article.Art_Supplier)
                                isUpdate = true;
                        }
                    }
                }
                else if (Global.GetConfig().FournisseurAutoInfolibreActif)
                {
                    // The same type check as for the manufacturer; other field types leave the
                    // supplier untouched.
                    cbSysLibre.CB_TypeEnum cB_TypeF = (cbSysLibre.CB_TypeEnum)(cbSysLibre.ReadInformationLibre(Global.GetConfig().FournisseurAutoInfolibreName, cbSysLibre.CB_FileEnum.F_ARTICLE)?.CB_Type ?? 0);
                    if (cB_TypeF == cbSysLibre.CB_TypeEnum.SageText || cB_TypeF == cbSysLibre.CB_TypeEnum.SageTable)
                    {
                        string Intitule = Global.SageValueReplacement(F_ARTICLE.ReadArticleInformationLibreText(Global.GetConfig().FournisseurAutoInfolibreName, AR_Ref));
                        // A blank free-information value keeps the current supplier.
                        if (!string.IsNullOrWhiteSpace(Intitule))
                        {
                            int oldValue = Article.Art_Supplier;
                            Article.Art_Supplier = CreateSupplier(Intitule);
                            Article.Save();
                            if (oldValue != Article.Art_Supplier)
                                isUpdate = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Error.SendMailError(ex.ToString());
            }
            return isUpdate;
        }

        /// <summary>
        /// Returns the Prestashop id of the manufacturer named SageValue, creating it if needed, or
        /// 0 if an exception was caught before the id was read. The active, code and delay
        /// arguments only reach the database when the family-manufacturer options are enabled.
        /// </summary>
        private int CreateManufacturer(string SageValue, short? active = 1, string code = "", short? delay = 0)
        {
            int Result = 0;
            try
            {
                // Temp.ListManufacturerLocked is both the lock object and the list of names in
                // progress; the name is added on entry and removed in the finally block.
                lock (Temp.ListManufacturerLocked)
                {
                    while (Temp.ListManufacturerLocked.Contains(SageValue))
                        Thread.Sleep(20);
                    Temp.ListManufacturerLocked.Add(SageValue);
                    try
                    {
                    PsManufacturerRepository psManufacturerRepository = new PsManufacturerRepository();
                    if (psManufacturerRepository.Exist(SageValue))
                    {
                        Result = (int)psManufacturerRepository.Read(SageValue).IDManufacturer;
                    }
                    else
                    {
                        // marque inexistante
                        PsManufacturer psManufacturer = new PsManufacturer()
                        {
                            Name = SageValue,   // nom
                            DateAdd = DateTime.Now,
                            DateUpd = DateTime.Now,
                            Active = 1
                        };
                        // Add returns the entity whose IDManufacturer is used for the language
                        // rows, while Result is read back by name.
                        psManufacturer = new PsManufacturerRepository().Add(psManufacturer, Global.CurrentShop.IdShop);
                        Result = (int)psManufacturerRepository.Read(SageValue).IDManufacturer;

                        // One language row per active language of the current shop, each filled
                        // with the name as its texts.
                        List<PsLang> psLangs = new PsLangRepository().ListActive(1, Global.CurrentShop.IdShop);
                        foreach (PsLang psLang in psLangs)
                        {
                            new PsManufacturerLangRepository().Add(new PsManufacturerLang()
                            {
                                IDLang = psLang.IDLang,
                                IDManufacturer = psManufacturer.IDManufacturer,
                                Description = SageValue,
                                ShortDescription = SageValue,
                                MetaDescription = SageValue,
                                MetaTitle = SageValue
                            });
                        }
                    }
                    // The active column is written as a quoted value; a null active concatenates
                    // as an empty string.
                    if (Global.GetConfig().ArticleArticleFamilleManufacturer && Global.GetConfig().ArticleArticleFamilleManufacturerActive)
                    {
                        try
                        {
                            // Errors in these optional updates are only logged, so the id is still
                            // returned.
                            Global.CustomMySQLRequest("UPDATE " + Global.PsPrefix + "manufacturer SET active = '" + active + "' WHERE id_manufacturer = " + Result.ToString());
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex.ToString());
                        }
                    }
                    if (Global.GetConfig().ArticleArticleFamilleManufacturer && Global.GetConfig().ArticleArticleFamilleManufacturerCode && !string.IsNullOrEmpty(Global.GetConfig().ArticleArticleFamilleManufacturerCodeName))
                    {
                        try
                        {
                            // Backslashes and single quotes are doubled before the code goes into
                            // the quoted literal; a null code becomes empty.
                            string escapedCode = (code ?? "").Replace("\\", "\\\\").Replace("'", "''");
                            Global.CustomMySQLRequest("UPDATE " + Global.PsPrefix + "manufacturer SET " + Global.GetConfig().ArticleArticleFamilleManufacturerCodeName + " = '" + escapedCode + "' WHERE id_manufacturer = " + Result.ToString());
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex.ToString());
                        }
                    }
                    if (Global.GetConfig().ArticleArticleFamilleManufacturer && Global.GetConfig().ArticleArticleFamilleManufacturerDateLivr && !string.IsNullOrEmpty(Global.GetConfig().ArticleArticleFamilleManufacturerDateLivrName))
                    {
                        try
                        {
                            // The delay is first written unquoted and, if that fails, retried as a
                            // quoted string; both errors are logged only if the retry fails too.
                            Global.CustomMySQLRequest("UPDATE " + Global.PsPrefix + "manufacturer SET " + Global.GetConfig().ArticleArticleFamilleManufacturerDateLivrName + " = " + delay + " WHERE id_manufacturer = " + Result.ToString());
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                Global.CustomMySQLRequest("UPDATE " + Global.PsPrefix + "manufacturer SET " + Global.GetConfig().ArticleArticleFamilleManufacturerDateLivrName + " = '" + delay + "' WHERE id_manufacturer = " + Result.ToString());
                            }
                            catch (Exception ex2)
                            {
                                Log.WriteLog(ex.ToString());
                                Log.WriteLog(ex2.ToString());
                            }
                        }
                    }
                    }
                    finally
                    {
                        // Removing the name in finally releases it even when creation throws.
                        Temp.ListManufacturerLocked.Remove(SageValue);
                    }
                }
            }
            catch (Exception ex)
            {
                // Result keeps any id already read before the failure.
                Error.SendMailError(ex.ToString());
            }
            return Result;
        }

        /// <summary>
        /// Returns the Prestashop id of the supplier named SageValue, creating it with one language
        /// row per active language if needed, or 0 on an early exception.
        /// </summary>
        private int CreateSupplier(string SageValue)
        {
            int Result = 0;
            try
            {
                // Temp.ListSupplierLocked plays the same role for supplier names as the
                // manufacturer list does above.
                lock (Temp.ListSupplierLocked)
                {
                    while (Temp.ListSupplierLocked.Contains(SageValue))
                        Thread.Sleep(20);
                    Temp.ListSupplierLocked.Add(SageValue);
                    try
                    {
                    PsSupplierRepository psSupplierRepository = new PsSupplierRepository();
                    if (psSupplierRepository.Exist(SageValue))
                    {
                        Result = (int)psSupplierRepository.Read(SageValue).IDSupplier;
                    }
                    else
                    {
                        // fournisseur inexistant
                        PsSupplier psSupplier = new PsSupplier()
                        {
                            Name = SageValue,   // nom
                            DateAdd = DateTime.Now,
                            DateUpd = DateTime.Now,
                            Active = 1
                        };
                        psSupplier = new PsSupplierRepository().Add(psSupplier, Global.CurrentShop.IdShop);
                        // Here the id comes straight from the entity returned by Add instead of a
                        // second read by name.
                        Result = (int)psSupplier.IDSupplier;

                        // The supplier language rows get no short description, only description
                        // and meta fields.
                        List<PsLang> psLangs = new PsLangRepository().ListActive(1, Global.CurrentShop.IdShop);
                        foreach (PsLang psLang in psLangs)
                        {
                            new PsSupplierLangRepository().Add(new PsSupplierLang()
                            {
                                IDLang = psLang.IDLang,
                                IDSupplier = psSupplier.IDSupplier,
                                Description = SageValue,
                                MetaDescription = SageValue,
                                MetaTitle = SageValue
                            });
                        }
                    }
                    }
                    finally
                    {
                        // The name is released in finally so a failed creation does not leave it
                        // in the list.
                        Temp.ListSupplierLocked.Remove(SageValue);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are mailed and the id read so far, or 0, is returned.
                Error.SendMailError(ex.ToString());
            }
            return Result;
        }

        #endregion Functions
    }
}
