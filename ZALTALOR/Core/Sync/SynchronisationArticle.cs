/*
 * Pushes a local article to its PrestaShop product or, when the web side is newer, pulls it back.
 * Exec compares the product's DateUpd with the article's Art_Date and picks a direction. On an
 * exact tie, Exec only repairs composition articles whose Sage components went dormant.
 * ExecLocalToDistant sends composition articles to SyncCompositionArticle and other articles that
 * have a Sage record to SyncStandardArticle. Each of those fills the PsProduct fields, persists
 * the product, then calls helpers for combinations, languages, catalog, stock and shops in a set
 * order. Most settings are copied into static fields once per process, but a few are read from
 * Global.GetConfig() at call time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using ZALTALOR.Core.Parametres;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using static ZALTALOR.Model.Prestashop.PsAttribute;
using static ZALTALOR.Model.Prestashop.PsAttributeLangRepository;
using static ZALTALOR.Model.Prestashop.PsAttributeRepository;
using static ZALTALOR.Model.Prestashop.PsProductAttributeRepository;
using static ZALTALOR.Model.Prestashop.PsProductLang;
using static ZALTALOR.Model.Sage.F_ARTICLE;
using static ZALTALOR.Model.Sage.F_DEPOT;

namespace ZALTALOR.Core.Sync
{
    public partial class SynchronisationArticle
    {
        #region Properties static

        /// <summary>
        /// Static, so one list is shared by every instance; it starts as null.
        /// </summary>
        public static List<ZALTALOR.Model.Local.Supply> Supplies { get; set; } = null;


        /// <summary>
        /// Static initialisers run in textual order, so this must stay above every field that reads
        /// GetConfig or those fields would see null. All of them run once, on first use of the
        /// class, and an exception in any of them leaves the type unusable for the rest of the
        /// process.
        /// </summary>
        private static AppConfig GetConfig = Global.GetConfig();
        /// <summary>
        /// 0 = out_of_stock
        /// 1 = Affichage de la disponibilité en cas de rupture / Afficher "En rupture et disponible à la commande" dans la disponibilité
        // Si cette paramétrage est vrai => afficher en fonction de la disponibilité et l'article n'est pas à la commande
        // Si cette paramétrage est vrai ET que l'article est à la commande en rupture de stock => Afficher "En rupture et disponible à la commande" dans la disponibilité
        /// 2 = Autorisation de commander en cas de rupture de stock / Accepter la commande d’un produit même hors stock
        /// 
        /// </summary>
        private static readonly int OutOfStockConfig = ReadOutOfStock();

        /// <summary>
        /// Together with QuantiteMiniInfoLibre, gates the minimal-quantity refresh for products
        /// that already exist in SyncStandardArticle.
        /// </summary>
        private static readonly bool QuantiteMiniActif = GetConfig.ArticleQuantiteMiniActif;
        private static readonly bool QuantiteMiniConditionnement = GetConfig.ArticleQuantiteMiniConditionnement;
        private static readonly bool QuantiteMiniUniteVente = GetConfig.ArticleQuantiteMiniUniteVente;
        private static readonly bool QuantiteMiniInfoLibre = GetConfig.ArticleQuantiteMiniInfoLibre;
        private static readonly string QuantiteMiniInfoLibreName = GetConfig.ArticleQuantiteMiniInfoLibreName;
        private static readonly bool FournisseurAutoInfolibreActif = GetConfig.FournisseurAutoInfolibreActif;
        private static readonly bool FournisseurAutoStatistiqueActif = GetConfig.FournisseurAutoStatistiqueActif;
        /// <summary>
        /// When true, both sync paths keep the product's current Active value instead of copying
        /// Art_Active.
        /// </summary>
        private static readonly bool ArticleDeactivateActive = GetConfig.ArticleDeactivateActive;
        /// <summary>
        /// When true, AvailableForOrder and ShowPrice are left untouched on both sync paths.
        /// </summary>
        private static readonly bool ArticleDeactivateDispoAffPrix = GetConfig.ArticleDeactivateDispoAffPrix;
        /// <summary>
        /// When false (several shops), both sync paths call CheckShopProduct after ExecShopProduct.
        /// </summary>
        private static readonly bool UniqueShop = GetConfig.UniqueShop;
        private static readonly bool UniqueShopAttribute = GetConfig.UniqueShopAttribute;
        /// <summary>
        /// Passed to ReadTaxe as the accounting category used to pick the Sage tax.
        /// </summary>
        private static readonly int ConfigArticleCatComptable = GetConfig.ConfigArticleCatComptable;
        /// <summary>
        /// Gates ReadDateDispo in SyncStandardArticle.
        /// </summary>
        private static readonly bool ArticleDateDispoInfoLibreActif = GetConfig.ArticleDateDispoInfoLibreActif;
        private static readonly int ArticlePoidsType = GetConfig.ArticlePoidsType;
        /// <summary>
        /// Gates ExecSupplierFull, which runs regardless of Art_Supplier.
        /// </summary>
        private static readonly bool ArticleTransfertInfosFournisseurActif = GetConfig.ArticleTransfertInfosFournisseurActif;
        /// <summary>
        /// Both this flag and a non-empty column name are required before
        /// SetArticleUpdateBoolToTrue is called.
        /// </summary>
        private static readonly bool ArticleUpdateProduitsPrestashopColumn = GetConfig.ArticleUpdateProduitsPrestashopColumn;
        private static readonly string ArticleUpdateProduitsPrestashopColumnName = GetConfig.ArticleUpdateProduitsPrestashopColumnName;
        private static readonly int ArticleStock = GetConfig.ArticleStock;
        private static readonly bool ArticleStockNomenclatureLie = GetConfig.ArticleStockNomenclatureLie;
        private static readonly bool ArticleStockNomenclatureBase = GetConfig.ArticleStockNomenclatureBase;
        private static readonly bool ArticlePrixUnitaireInfoLibreActif = GetConfig.ArticlePrixUnitaireInfoLibreActif;
        private static readonly string ArticlePrixUnitaireInfoLibreName = GetConfig.ArticlePrixUnitaireInfoLibreName;
        private static readonly string ArticleUniteInfoLibreName = GetConfig.ArticleUniteInfoLibreName;
        private static readonly bool ArticleArticleFamilleManufacturer = GetConfig.ArticleArticleFamilleManufacturer;
        private static readonly bool MarqueAutoInfolibreActif = GetConfig.MarqueAutoInfolibreActif;
        private static readonly bool MarqueAutoStatistiqueActif = GetConfig.MarqueAutoStatistiqueActif;
        private static readonly int ArticlePoidsUnite = GetConfig.ArticlePoidsUnite;
        private static readonly bool ModuleGARDENIAStockActif = GetConfig.ModuleGARDENIAStockActif;
        private static readonly bool ArticleContremarqueStockActif = GetConfig.ArticleContremarqueStockActif;
        private static readonly bool ArticleStockNegatifZeroParDepot = GetConfig.ArticleStockNegatifZeroParDepot;
        private static readonly bool SurStockAutoInfolibreActif = GetConfig.SurStockAutoInfolibreActif;
        private static readonly string SurStockAutoInfolibreName = GetConfig.SurStockAutoInfolibreName;
        private static readonly bool SurStockDeductionCommande = GetConfig.SurStockDeductionCommande;
        private static readonly bool MajMultiStockPoids = GetConfig.MajMultiStockPoids;
        private static readonly string MajMultiStockPoidsChamp = GetConfig.MajMultiStockPoidsChamp;
        private static readonly bool ArticleStockNegatifZero = GetConfig.ArticleStockNegatifZero;
        private static readonly bool SendWholesalePrice = GetConfig.SendWholesalePrice;
        private static readonly int SendWholesalePriceType = GetConfig.SendWholesalePriceType;
        private static readonly int ArticleStockCustomPresta = GetConfig.ArticleStockCustomPresta;
        private static readonly string ArticleStockCustomPrestaChamp = GetConfig.ArticleStockCustomPrestaChamp;
        private static readonly ZALTALOR.Core.Parametres.TaxSage TaxSageTVA = GetConfig.TaxSageTVA;
        private static readonly ZALTALOR.Core.Parametres.TaxSage TaxSageEco = GetConfig.TaxSageEco;
        private static readonly bool ChronoSynchroStockPriceActif = GetConfig.ChronoSynchroStockPriceActif;
        private static readonly ZALTALOR.Core.Parametres.RemiseConflit ConflitRemise = GetConfig.ConflitRemise;
        private static readonly ZALTALOR.Core.Parametres.RemiseMode ModeRemise = GetConfig.ModeRemise;
        private static readonly bool ArticleSpecificPriceLetBasePriceRule = GetConfig.ArticleSpecificPriceLetBasePriceRule;
        private static readonly bool ArticleConditionnementToFeatureActif = GetConfig.ArticleConditionnementToFeatureActif;
        private static readonly string ArticleConditionnementToFeatureName = GetConfig.ArticleConditionnementToFeatureName;
        private static readonly bool DeleteCatalogProductAssociation = GetConfig.DeleteCatalogProductAssociation;
        private static readonly bool ArticleConditionnementToFeatureUnite = GetConfig.ArticleConditionnementToFeatureUnite;
        private static readonly string ArticleConditionnementToFeatureQuantity = GetConfig.ArticleConditionnementToFeatureQuantity;
        private static readonly bool ArticleConditionnementSuppressionSage = GetConfig.ArticleConditionnementSuppressionSage;
        private static readonly string ArticleStockCustomPrestaChampAttribute = GetConfig.ArticleStockCustomPrestaChampAttribute;
        private static readonly List<int> CombinationWithWeightConversion = GetConfig.CombinationWithWeightConversion;
        //uniquement pour la création de combinaison, permet de convertir le poids d'un article associé à un condi
        private static readonly string InformationLibreCoefficientConversion = GetConfig.InformationLibreCoefficientConversion;
        private static readonly bool ArticleConditionnementQuantiteToUPC = GetConfig.ArticleConditionnementQuantiteToUPC;
        private static readonly bool LimiteStockConditionnement = GetConfig.LimiteStockConditionnement;
        private static readonly bool ArticleQuantiteMiniActif = GetConfig.ArticleQuantiteMiniActif;
        private static readonly bool ArticleCompoSuppr = GetConfig.ArticleCompoSuppr;
        /// <summary>
        /// Enables the dormant-component handling that Exec runs for composition articles when both
        /// sides carry the same date.
        /// </summary>
        private static readonly bool ArticleCompositionSupprSommeil = GetConfig.ArticleCompositionSupprSommeil;
        private static readonly sbyte ArticleDateDispoTypeInfo = GetConfig.ArticleDateDispoTypeInfo;
        private static readonly string ArticleDateDispoInfoLibreName = GetConfig.ArticleDateDispoInfoLibreName;
        private static readonly bool ModuleDWFProductGuideratesActif = GetConfig.ModuleDWFProductGuideratesActif;
        private static readonly bool ModuleDWFProductExtraFieldsActif = GetConfig.ModuleDWFProductExtraFieldsActif;

        // cache local pour les conditionnements Sage (évite les appels réseau répétés)
        private static readonly Dictionary<int, int> ConditionnementCache = new Dictionary<int, int>();
        // cache local pour les unités Sage (évite les appels réseau répétés)
        private static readonly Dictionary<int, int> UniteCache = new Dictionary<int, int>();

        // Cache local des familles Sage (chargement unique par lot de synchronisation)
        // Élimine le N+1 en remplaçant N appels .Read individuels par 1 seul .GetAll()
        private static readonly Dictionary<string, F_FAMILLE> FamillesCache = F_FAMILLE.GetAll();

        #endregion
        #region Idx structures (sharding-ready)

        // Liste auxiliaire pour permettre la suppression sûre des zones positives du shard actuel
        private List<client_key> _idxClientSource;
        // Nombre de zones insérées (uniquement zones positives ajoutées pour ce shard)
        private int _idxClientCount = 0;
        // HashSet pour tester rapidement la présence d'une zone
        private HashSet<(int InGroupId, int IdShop, uint? IdSpecificPriceRule, long day)> _idxClientContains;
        // Dictionnaire pour lecture O(1) des zones (toutes celles lues, qu'elles soient utiles ou non)
        private Dictionary<(int InGroupId, int IdShop, long day), client_key> _idxClientRead;

        // Liste auxiliaire pour permettre la suppression sûre des zones positives du shard actuel
        private List<group_key> _idxGroupSource;
        // Nombre de zones insérées (uniquement zones positives ajoutées pour ce shard)
        private int _idxGroupCount = 0;
        // Dictionnaire imbriqué pour lecture O(1) des zones (toutes celles lues, qu'elles soient utiles ou non)
        private Dictionary<(int IdShop, int IdCategory, int? IdSpecificPriceRule, long day), group_key> _idxGroup;

        #endregion
        #region Share stock cache

        /// <summary>
        /// Static, so shared by all instances; null means no value has been cached yet, while the
        /// group and the time stamp start at null and DateTime.MinValue.
        /// </summary>
        private static bool? shareStockCached = null;
        private static string shareStockCachedGroup = null;
        private static DateTime shareStockCachedAt = DateTime.MinValue;
        /// <summary>
        /// Static and readonly, so every instance locks on the same object.
        /// </summary>
        private static readonly object shareStockLock = new object();

        #endregion
        #region Public | Method | Exec
        /// <summary>
        /// Entry point for one article. Requires the article's catalog to be linked to an existing
        /// PrestaShop category, and logs and stops otherwise. pre_id returns the product id only
        /// when data went from local to web. It stays 0 on the web-to-local path, on the equal-date
        /// path and on any failure.
        /// </summary>
        public void Exec(int ArticleSend, out uint pre_id)
        {
            PsProductRepository prestaProductRepos = new PsProductRepository();
            // Assigned before the try so the out parameter is defined even when an exception is
            // caught below.
            pre_id = 0;
            // Set before any read, so Temp.Article holds this id even if reading the article
            // fails.
            Temp.Article = ArticleSend;

            try
            {
                Article currentArticle = Article.ReadArticle(ArticleSend);

                // Both failures here, a missing or unlinked catalog and a category absent on the
                // web, write the same log message.
                Catalog catalogByArticle = Catalog.ReadId(currentArticle.Cat_Id);
                if (catalogByArticle != null && catalogByArticle.Pre_Id != null && catalogByArticle.Pre_Id != 0)
                {
                    PsCategoryRepository prestaCategoryRepos = new PsCategoryRepository();
                    if (prestaCategoryRepos.ExistId((int)catalogByArticle.Pre_Id))
                    {
                        bool productExist = false;
                        PsProduct prestaProduct = new PsProduct();
                        // A null or 0 Pre_Id means the article was never linked, and the else
                        // branch creates the product instead.
                        if (currentArticle.Pre_Id != null && currentArticle.Pre_Id != 0)
                        {


                            // Removes whole milliseconds so the tick comparison below can match a
                            // DateUpd stored without them, e.g. 10:00:00.456 becomes 10:00:00.000.
                            // Ticks below one millisecond are not removed.
                            currentArticle.Art_Date = currentArticle.Art_Date.AddMilliseconds(-currentArticle.Art_Date.Millisecond);

                            // On regarde si la sortie 'Article' a changé, ou s'il faut refaire le lien de Sage vers web
                            if (prestaProductRepos.ExistId((uint)currentArticle.Pre_Id))
                            {
                                prestaProduct = prestaProductRepos.ReadId((uint)currentArticle.Pre_Id);
                                productExist = true;
                                // Web side newer: data flows back to the article. ExecFeature is
                                // not called and pre_id stays 0.
                                if (prestaProduct.DateUpd.Ticks > currentArticle.Art_Date.Ticks)
                                {
                                    ExecDistantToLocal(prestaProduct, currentArticle);
                                }
                                else if (prestaProduct.DateUpd.Ticks < currentArticle.Art_Date.Ticks)
                                {
                                    ExecLocalToDistant(currentArticle, prestaProduct, productExist);
                                    ExecFeature(currentArticle);
                                    pre_id = prestaProduct.IdProduct;
                                }
                                else
                                {
                                    // With identical dates only composition articles do work here,
                                    // and only when ArticleCompositionSupprSommeil is on.
                                    if (currentArticle.TypeArticle == Article.enum_TypeArticle.ArticleComposition && ArticleCompositionSupprSommeil)
                                    {
                                        PsProductAttributeRepository prestaProductAttributeRepository = new PsProductAttributeRepository();
                                        List<CompositionArticle> li_compo = CompositionArticle.ListArticle(currentArticle.Art_Id);

                                        // No component is active in Sage while either side is
                                        // still active. The product, its row for the current shop
                                        // and the article are all switched off. If both are
                                        // already off, nothing is written.
                                        if (!li_compo.Any(ca => ca.IsSageActive) && (currentArticle.Art_Active || prestaProduct.Active == 1))
                                        {
                                            currentArticle.Art_Active = false;
                                            prestaProduct.Active = 0;
                                            prestaProductRepos.Update(prestaProduct);
                                            PsProductShopRepository productShop = new PsProductShopRepository();
                                            if (productShop.ExistProductShop(prestaProduct.IdProduct, Global.CurrentShop.IdShop))
                                            {
                                                PsProductShop object_productShop = productShop.ReadProductShop(prestaProduct.IdProduct, Global.CurrentShop.IdShop);
                                                object_productShop.Active = prestaProduct.Active;
                                                productShop.Save(object_productShop);
                                            }
                                            currentArticle.Save();
                                        }
                                        else if (li_compo.Any(ca => ca.IsSageActive))
                                        {
                                            foreach (CompositionArticle compoArticle in li_compo)
                                            {
                                                bool activeStatus = true;

                                                // A component linked to a Sage enumeration reads its
                                                // dormant flag there; otherwise the Sage article
                                                // decides. AE_Sommeil or AR_Sommeil equal to 1 means
                                                // dormant. If neither record is found, the component
                                                // counts as active.
                                                F_ARTENUMREF F_ARTENUMREF = compoArticle.ComArt_F_ARTENUMREF_SagId == null ? null : F_ARTENUMREF.Read((int)compoArticle.ComArt_F_ARTENUMREF_SagId);

                                                if (F_ARTENUMREF != null)
                                                {
                                                    if (F_ARTENUMREF.AE_Sommeil == 1)
                                                    {
                                                        activeStatus = false;
                                                    }
                                                }
                                                else
                                                {
                                                    F_ARTICLE f_ARTICLE = F_ARTICLE.ReadArticle(compoArticle.ComArt_F_ARTICLE_SagId);

                                                    if (f_ARTICLE != null)
                                                    {
                                                        if (f_ARTICLE.AR_Sommeil == 1)
                                                        {
                                                            activeStatus = false;
                                                        }
                                                    }
                                                }

                                                // A dormant component that still has a combination
                                                // loses it, and its Pre_Id is cleared so it can be
                                                // recreated later. A dormant component without one
                                                // falls through and is ignored by the next test.
                                                if (!activeStatus)
                                                {
                                                    if (compoArticle.Pre_Id != null)
                                                    {
                                                        PsProductAttribute productAttribute = prestaProductAttributeRepository.ReadProductAttribute((uint)compoArticle.Pre_Id);
                                                        if (productAttribute != null)
                                                        {
                                                            prestaProductAttributeRepository.Delete(productAttribute);
                                                        }

                                                        compoArticle.Pre_Id = null;
                                                        compoArticle.Save();
                                                        continue;
                                                    }
                                                }

                                                // An active component with no combination yet is
                                                // passed to the three-argument
                                                // SyncCompositionArticle overload.
                                                if (activeStatus && compoArticle.Pre_Id == null)
                                                {
                                                    SyncCompositionArticle(currentArticle, prestaProduct, compoArticle);
                                                }
                                            }

                                            // Either side inactive while some component is active:
                                            // the article is set active. The product and its
                                            // current-shop row are switched back on only if the
                                            // product still exists.
                                            if (!currentArticle.Art_Active || prestaProduct.Active == 0)
                                            {
                                                currentArticle.Art_Active = true;
                                                if (currentArticle.Pre_Id != null)
                                                {
                                                    if (prestaProductRepos.ExistId((uint)currentArticle.Pre_Id))
                                                    {
                                                        prestaProduct.Active = 1;
                                                        prestaProductRepos.Update(prestaProduct);
                                                        PsProductShopRepository productShop = new PsProductShopRepository();
                                                        if (productShop.ExistProductShop(prestaProduct.IdProduct, Global.CurrentShop.IdShop))
                                                        {
                                                            PsProductShop object_productShop = productShop.ReadProductShop(prestaProduct.IdProduct, Global.CurrentShop.IdShop);
                                                            object_productShop.Active = prestaProduct.Active;
                                                            productShop.Save(object_productShop);
                                                        }
                                                    }
                                                }

                                                currentArticle.Save();
                                            }

                                            PsProductAttributeShopRepository prestaProductAttributeShopRepository = new PsProductAttributeShopRepository();
                                            // Runs only if a default combination is missing at
                                            // product level or in the current shop's combination
                                            // table. Each combination is then passed to
                                            // ExecShopProductAttribute so the shop rows follow the
                                            // product-level ones.
                                            if (!(prestaProductAttributeRepository.ExistProductAttributeDefault(prestaProduct.IdProduct) && prestaProductAttributeShopRepository.ExistProductAttributeDefault(prestaProduct.IdProduct, Global.CurrentShop.IdShop)))
                                            {
                                                PsProductAttribute first_product = prestaProductAttributeRepository.ReadFirstProduct(prestaProduct.IdProduct);

                                                // The first combination becomes the default only
                                                // when no product-level default exists and it isn't
                                                // already flagged. The matching composition row is
                                                // then marked as default too.
                                                if (first_product != null && !prestaProductAttributeRepository.ExistProductAttributeDefault(prestaProduct.IdProduct))
                                                {
                                                    if (first_product.DefaultOn == null || first_product.DefaultOn == 0)
                                                    {
                                                        first_product.DefaultOn = 1;
                                                        prestaProductAttributeRepository.Save(first_product);
                                                        CompositionArticle composition = CompositionArticle.ReadPrestaShop((int)first_product.IDProductAttribute);
                                                        if (composition != null)
                                                        {
                                                            composition.ComArt_Default = true;
                                                            composition.Save();
                                                        }
                                                    }
                                                }

                                                List<PsProductAttribute> li_attribute = prestaProductAttributeRepository.List(prestaProduct.IdProduct);
                                                foreach (PsProductAttribute attribute in li_attribute)
                                                {
                                                    ExecShopProductAttribute(attribute);
                                                }

                                            }
                                        }

                                    }
                                }
                            }
                        }
                        else
                        {
                            // Not linked yet: this creates the product. Pre_Id was null or 0 on
                            // entry, so a non-zero value afterwards means the push stored a new
                            // id. Only then are features sent and the id reported.
                            ExecLocalToDistant(currentArticle, prestaProduct, productExist);
                            if (currentArticle.Pre_Id != null && currentArticle.Pre_Id != 0)
                            {
                                ExecFeature(currentArticle);
                                pre_id = prestaProduct.IdProduct;
                            }
                        }

                        // Mise à 'O' de l'information libre Sage de l'article
                        string attributInformationLib = Global.GetConfig().ArticleInfoLibreIndicator;
                        // The indicator field name is read from the configuration at call time,
                        // and the field must exist on F_ARTICLE. It is set to "O" on every path
                        // that has a linked product, including the web-to-local one.
                        if (!string.IsNullOrEmpty(attributInformationLib) && cbSysLibre.ExistInformationLibre(attributInformationLib, cbSysLibre.CB_FileEnum.F_ARTICLE))
                        {
                            var informationLibre = cbSysLibre.ReadInformationLibre(attributInformationLib, cbSysLibre.CB_FileEnum.F_ARTICLE);
                            if (currentArticle.Pre_Id != null && currentArticle.Pre_Id != 0)
                            {
                                F_ARTICLE.UpdateArticleInformationLibreText(informationLibre.CB_Name, "O", currentArticle.Sag_Id);
                            }
                        }
                    }
                    else
                    {
                        Log.WriteLog("Le catalogue n'est pas synchronisé correctement !", false);
                    }
                }
                else
                {
                    Log.WriteLog("Le catalogue n'est pas synchronisé correctement !", false);
                }
            }
            catch (Exception e)
            {
                // The exception is mailed and not rethrown, so a caller sees a failure only as
                // pre_id 0, which other paths also return.
                Error.SendMailError(e.ToString());
            }
        }
        #endregion
        #region Private | Method | ExecLocalToDistant
        /// <summary>
        /// Chooses the sync variant from the article type. Its own catch means a failure here
        /// doesn't stop Exec from going on to ExecFeature.
        /// </summary>
        private void ExecLocalToDistant(Article Article, PsProduct Product, bool isProduct)
        {
            try
            {
                F_ARTICLE F_ARTICLE = null;
                // A Sag_Id of 0 leaves F_ARTICLE null, which blocks the standard path but not the
                // composition path.
                if (Article.Sag_Id != 0)
                {
                    F_ARTICLE = F_ARTICLE.ReadArticle(Article.Sag_Id);
                }

                Catalog Catalog = Catalog.ReadId(Article.Cat_Id);

                // Composition sync needs CanSync and license Option2, and receives F_ARTICLE even
                // when it is null.
                if (Article.TypeArticle == Article.enum_TypeArticle.ArticleComposition && Article.CanSync && UpdateVersion.License.Option2)
                {
                    SyncCompositionArticle(Article, F_ARTICLE, Product, Catalog, isProduct);
                }
                else if (F_ARTICLE != null)
                {
                    SyncStandardArticle(Article, F_ARTICLE, Product, Catalog, isProduct);
                }

                // Logged only when no exception was raised.
                Log.WriteLog(DateTime.Now.ToString() + " -  Fin ExecLocalToDistant(" + Article.Art_Id + ")", false);
            }
            catch (Exception e)
            {
                Error.SendMailError(e.ToString());
            }
        }

        /// <summary>
        /// Builds a parent product whose combinations come from the article's components. Its
        /// price, unit price ratio and quantity are zeroed on every run, and its type is forced to
        /// "combinations".
        /// </summary>
        private void SyncCompositionArticle(Article Article, F_ARTICLE F_ARTICLE, PsProduct Product, Catalog catalog, bool isProduct)
        {
            // Art_Solde must hold a value, because .Value on an empty nullable throws and the
            // caller's catch turns that into an error mail.
            Product.OnSale = Convert.ToByte(Article.Art_Solde.Value);
            Product.IDCategoryDefault = Convert.ToUInt32(catalog.Pre_Id);
            Product.Ean13 = Global.RemovePurgeEAN(Article.Art_Ean13);
            EnsureEmptyIdentifiers(Product);
            bool ArticleDeactivateReference = Global.GetConfig().ArticleDeactivateReference;
            // Same as !isProduct || !ArticleDeactivateReference: the reference is always written
            // on creation, and on update only if the setting read at call time allows it.
            if ((isProduct && !ArticleDeactivateReference) || !isProduct)
            {
                Product.Reference = Article.Art_Ref != null ? Article.Art_Ref : "";
            }

            Product.DateUpd = Article.Art_Date;
            Product.Active = ArticleDeactivateActive ? Product.Active : Convert.ToByte(Article.Art_Active);
            Product.IDShopDefault = Global.CurrentShop.IdShop;

            // When orderable, the price is always shown; otherwise ShowPrice follows Art_AffPrix.
            // Example: Art_Dispo false, Art_AffPrix true gives AvailableForOrder 0 and ShowPrice
            // 1.
            if (!ArticleDeactivateDispoAffPrix)
            {
                Product.AvailableForOrder = (sbyte)(Article.Art_Dispo == true ? 1 : 0);
                Product.ShowPrice = Article.Art_Dispo ? (sbyte)1 : (sbyte)(Article.Art_AffPrix == true ? 1 : 0);
            }

            Product.Price = 0; Product.UnitPriceRatio = 0; Product.Quantity = 0;

            if (!isProduct) // Le produit n'existe pas forcément, on le créé ici
            {
                // No Sage article and a quantity of 0 are passed, since the parent holds no stock
                // of its own.
                InitProductOnCreate(Product, Article, null, 0);
            }
            // Set after InitProductOnCreate, so it overrides whatever type creation may have set.
            Product.ProductType = "combinations";

            AssignManufacturerSupplier(Article, Product);
            PersistProduct(Product, Article, isProduct, null, null, 0);
            ExecProductLang(Article, Product, F_ARTICLE);
            AssignCatalogProduct(Article, Product);

            WriteStockAvailableProduct(Product);

            ExecCompositionArticle(Article, Product);
            ExecShopProduct(Product);
            if (!UniqueShop) CheckShopProduct(Product);
            // Redirection follows the same create-or-allowed rule as the reference, using
            // ArticleDeactivateUpdateRedirection read at call time.
            if ((isProduct && !Global.GetConfig().ArticleDeactivateUpdateRedirection) || !isProduct)
            {
                DefineRedirection(Article);
            }
        }

        /// <summary>
        /// Syncs an article backed by a Sage record. It reads weight, quantity, tax and,
        /// optionally, prices into the product. It persists the product, builds combinations from
        /// attributes and conditioning, and sets the product type from the resulting count. Then it
        /// saves again before handling stock, languages, catalog, shops and optional supplier or
        /// custom data.
        /// </summary>
        private void SyncStandardArticle(Article Article, F_ARTICLE F_ARTICLE, PsProduct Product, Catalog catalog, bool isProduct)
        {
            PsProductRepository prestaProductRepos = new PsProductRepository();

            Product.OnSale = Convert.ToByte(Article.Art_Solde.Value);
            Product.IDCategoryDefault = Convert.ToUInt32(catalog.Pre_Id);
            Product.Ean13 = Global.RemovePurgeEAN(Article.Art_Ean13);
            EnsureEmptyIdentifiers(Product);
            bool ArticleDeactivateReference = Global.GetConfig().ArticleDeactivateReference;
            if ((isProduct && !ArticleDeactivateReference) || !isProduct)
            {
                Product.Reference = Article.Art_Ref != null ? Article.Art_Ref : "";
            }
            Product.DateUpd = Article.Art_Date;
            // Written as ternaries that fall back to the current values; the rule matches the
            // composition path.
            Product.AvailableForOrder = !ArticleDeactivateDispoAffPrix ? (sbyte)(Article.Art_Dispo == true ? 1 : 0) : Product.AvailableForOrder;
            Product.ShowPrice = !ArticleDeactivateDispoAffPrix ? Article.Art_Dispo ? (sbyte)1 : (sbyte)(Article.Art_AffPrix == true ? 1 : 0) : Product.ShowPrice;
            Product.Active = ArticleDeactivateActive ? Product.Active : Convert.ToByte(Article.Art_Active);
            Product.CacheIsPack = (sbyte)(Article.Art_Pack == true ? 1 : 0);

            ReadWeight(F_ARTICLE, Product);

            // Read once and reused by InitProductOnCreate, PersistProduct and HandlePackAndStock.
            int quantity = ReadQuantity(F_ARTICLE, Product);

            int catComptable = ConfigArticleCatComptable;

            // The tax found here feeds ReadPrice, PersistProduct, ExecAttribute and
            // ExecConditioning.
            F_TAXE tax = ReadTaxe(F_ARTICLE, Product, catComptable);

            // With Art_SyncPrice off, the product keeps the prices it already had.
            if (Article.Art_SyncPrice)
            {
                ReadPrice(F_ARTICLE, Product, tax);
            }

            Product.IDShopDefault = Global.CurrentShop.IdShop;

            if (ArticleDateDispoInfoLibreActif)
            {
                ReadDateDispo(Product, F_ARTICLE);
            }

            if (!isProduct)
            {
                InitProductOnCreate(Product, Article, F_ARTICLE, quantity);
            }
            else
            {
                // On existing products the minimal quantity is refreshed only when both flags are
                // on. Any non-zero AR_Condition then forces it to 1, e.g. an info-libre value of 6
                // with AR_Condition 2 ends as 1.
                if (QuantiteMiniActif && QuantiteMiniInfoLibre)
                {
                    ReadMinimalQuantity(Product, F_ARTICLE);
                    if (F_ARTICLE.AR_Condition != null && F_ARTICLE.AR_Condition != 0)
                    {
                        Product.MinimalQuantity = 1;
                    }
                }
            }
            AssignManufacturerSupplier(Article, Product);
            PersistProduct(Product, Article, isProduct, F_ARTICLE, tax, quantity);
            ExecAttribute(Article, Product, tax, F_ARTICLE);
            ExecConditioning(Article, Product, tax, F_ARTICLE);
            // Counted after ExecAttribute and ExecConditioning, so combinations they create are
            // included. With 0 combinations, the type is "pack" or "standard" from Art_Pack.
            int attributeCount = new PsProductAttributeRepository().List(Product.IdProduct).Count;
            if (attributeCount > 0)
            {
                Product.ProductType = "combinations";
            }
            else
            {
                Product.ProductType = Article.Art_Pack ? "pack" : "standard";
            }
            // A second write is needed because PersistProduct ran before the product type was
            // known.
            prestaProductRepos.Update(Product);
            HandlePackAndStock(Article, F_ARTICLE, Product, quantity);
            ExecProductLang(Article, Product, F_ARTICLE);
            AssignCatalogProduct(Article, Product);
            WriteStockAvailableProduct(Product);
            ExecShopProduct(Product);
            if (!UniqueShop) CheckShopProduct(Product);
            ExecDWFProductExtraField(Product, Article);
            HandleUnitPriceAndCustomFields(F_ARTICLE, Product);

            // Art_Supplier 0 means no supplier, so ExecSupplier runs only with a supplier and one
            // of the two auto-supplier options.
            if (Article.Art_Supplier != 0)
            {
                if (FournisseurAutoInfolibreActif || FournisseurAutoStatistiqueActif)
                {
                    ExecSupplier(Product);
                }
            }
            if (ArticleTransfertInfosFournisseurActif)
            {
                ExecSupplierFull(Article, Product, F_ARTICLE);
            }
            if (ArticleUpdateProduitsPrestashopColumn && !string.IsNullOrEmpty(ArticleUpdateProduitsPrestashopColumnName))
            {
                // Uses the article's Pre_Id, which PersistProduct has already run for.
                PsProductRepository.SetArticleUpdateBoolToTrue(Article.Pre_Id);
            }
            // Same rule as the reference: always on creation, and on update unless
            // ArticleDeactivateUpdateRedirection is set.
            if ((isProduct && !Global.GetConfig().ArticleDeactivateUpdateRedirection) || !isProduct)
            {
                DefineRedirection(Article);
            }
        }
        #endregion

    }
}
