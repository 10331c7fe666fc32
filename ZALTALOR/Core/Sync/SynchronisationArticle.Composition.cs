/*
 * Pushes an article's Sage compositions (plain article, gamme entry or conditioning) into
 * PrestaShop as product combinations. ExecCompositionArticle times ExecCompositionArticleCore,
 * which syncs every local composition, prunes combinations that no longer map to this article,
 * and, when sleeping compositions are handled, deletes or recreates combinations and toggles the
 * product's active flag. SyncCompositionArticleCore reads one composition from Sage, loads or
 * builds its product_attribute row, and computes tax, weight, stock, price and references. It then
 * writes the row, specific prices, language rows, attribute links, stock and free-information
 * fields. IsShareStock caches the shop group's stock-sharing flag behind a lock.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZALTALOR.Core.Sync
{
    public partial class SynchronisationArticle
    {
        /// <summary>
        /// Synchronisation d'un article composé (déclinaisons/attributs).
        /// </summary>
        private void SyncCompositionArticleCore(
            ZALTALOR.Model.Local.Article Article,
            ZALTALOR.Model.Prestashop.PsProduct Product,
            ZALTALOR.Model.Local.CompositionArticle item)
        {
            // Every composition branch below assigns this, and the pack/nomenclature rule may
            // replace it; WriteStockAvailableComposition receives the final value.
            int Quantity = 0;
            ZALTALOR.Model.Prestashop.PsProductRepository ProductRepository = new ZALTALOR.Model.Prestashop.PsProductRepository();
            ZALTALOR.Model.Prestashop.PsProductAttributeRepository ProductAttributeRepository = new ZALTALOR.Model.Prestashop.PsProductAttributeRepository();
            ZALTALOR.Model.Prestashop.PsSpecificPriceRepository SpecificPriceRepository = new ZALTALOR.Model.Prestashop.PsSpecificPriceRepository();

            // Sync only goes ahead when the composition has as many attributes as the article has
            // attribute groups. For example, an article with groups size and colour needs two
            // composition attributes; with only one, the whole composition is skipped without a
            // log or mail.
            bool GroupAttributeOK = ZALTALOR.Model.Local.CompositionArticleAttributeGroup.ListArticle(Article.Art_Id).Count()
                                    == ZALTALOR.Model.Local.CompositionArticleAttribute.ListCompositionArticle(item.ComArt_Id).Count();
            // perfLapComposition records the time of each step under the given label, so every Lap
            // call below only measures and changes no data.
            perfLapComposition.Lap("controle groupes/attributs (2 requetes SQL locales)");

            if (GroupAttributeOK)
            {
                // Any exception from here on is mailed and swallowed, so one failing composition
                // does not stop the loop in ExecCompositionArticleCore; the group check above runs
                // outside this try.
                try
                {
                    // The gamme and conditioning ids may be null; the Sage reader receives them as
                    // stored on the local composition.
                    ZALTALOR.Model.Sage.F_ARTICLE_Composition Composition = ZALTALOR.Model.Sage.F_ARTICLE.ReadComposition(item.ComArt_F_ARTICLE_SagId, item.ComArt_F_ARTENUMREF_SagId, item.ComArt_F_CONDITION_SagId);
                    perfLapComposition.Lap("Sage ReadComposition");
                    if (Composition != null)
                    {
                        // Align the returned composition with the local one: an id the local item
                        // does not carry is cleared on the Sage result too.
                        if (!item.ComArt_F_ARTENUMREF_SagId.HasValue) Composition.F_ARTENUMREF_SagId = null;
                        if (!item.ComArt_F_CONDITION_SagId.HasValue) Composition.F_CONDITION_SagId = null;
                        // Sleeping compositions are skipped only when
                        // ArticleCompositionSupprSommeil is set; otherwise inactive ones are
                        // synced like active ones.
                        if (!ArticleCompositionSupprSommeil || Composition.CompoActive)
                        {
                            ZALTALOR.Model.Sage.F_ARTICLE SageArticle = ZALTALOR.Model.Sage.F_ARTICLE.ReadArticle(item.ComArt_F_ARTICLE_SagId);
                            perfLapComposition.Lap("Sage ReadArticle");
                        
                            // A fresh attribute is the default; it is replaced only when Pre_Id
                            // points to a row that exists and can be read, and exist records which
                            // case applies for the write path further down.
                            ZALTALOR.Model.Prestashop.PsProductAttribute ProductAttribute = new ZALTALOR.Model.Prestashop.PsProductAttribute();
                            bool exist = false;
                            if (item.Pre_Id.HasValue)
                            {
                                if (ProductAttributeRepository.ExistProductAttribute((uint)item.Pre_Id.Value))
                                {
                                    ProductAttribute = ProductAttributeRepository.ReadProductAttribute((uint)item.Pre_Id.Value);
                                    if (ProductAttribute != null)
                                        exist = true;
                                }
                            }
                            // EnsureEmptyIdentifiers prepares the attribute in both cases, whether
                            // it was read or freshly constructed.
                            EnsureEmptyIdentifiers(ProductAttribute);
                            perfLapComposition.Lap("MySQL Exist+ReadProductAttribute");

                            if (ArticleDateDispoInfoLibreActif) ReadDateDispo(ProductAttribute, SageArticle);
                            perfLapComposition.Lap("ReadDateDispo (si actif)");

                            // Save runs here for both the read and the new attribute, before
                            // weight, price and reference are computed; the full write happens
                            // later in the exist or create branch.
                            ProductAttributeRepository.Save(ProductAttribute);
                            perfLapComposition.Lap("MySQL Save initial product_attribute");

                            // For new attributes MinimalQuantity is reset to 1 and read again
                            // later, so this call mainly affects existing ones.
                            if (ArticleQuantiteMiniActif) ReadMinimalQuantity(ProductAttribute, SageArticle);

                            // The configured accounting category feeds both the tax and the
                            // eco-tax calculation below.
                            int categorie_cpable = ConfigArticleCatComptable;

                            // Pour calculer la taxe :
                            ZALTALOR.Model.Prestashop.PsProduct ProductTaxe = item.ComArt_Default ? Product : new ZALTALOR.Model.Prestashop.PsProduct();
                            // Taxe is reused for every price calculation below, including specific
                            // prices.
                            ZALTALOR.Model.Sage.F_TAXE Taxe = ReadTaxe(SageArticle, ProductTaxe, categorie_cpable);
                            perfLapComposition.Lap("ReadMinimalQuantity + ReadTaxe");

                            // Pour calculer l'éco-taxe :
                            ZALTALOR.Model.Prestashop.PsProduct ProductFamilleSage = new ZALTALOR.Model.Prestashop.PsProduct();
                            ProductFamilleSage.taxe_famillesage = ProductTaxe.taxe_famillesage;
                            ReadEcoTaxe(SageArticle, ProductFamilleSage, Taxe, categorie_cpable);
                            ProductAttribute.Ecotax = ProductFamilleSage.Ecotax;
                            perfLapComposition.Lap("ReadEcoTaxe");

                            // Null and zero count as "no gamme" and "no conditioning". When both
                            // ids are positive, the gamme branch wins and the conditioning is
                            // ignored.
                            if ((item.ComArt_F_ARTENUMREF_SagId == null || item.ComArt_F_ARTENUMREF_SagId == 0) && (item.ComArt_F_CONDITION_SagId == null || item.ComArt_F_CONDITION_SagId == 0))
                            {
                                // Plain article: weight, stock, reference, EAN and price come
                                // straight from the Sage article onto the combination.
                                ReadWeight(SageArticle, ProductAttribute);
                                Quantity = ReadQuantity(SageArticle, ProductAttribute);
                                ProductAttribute.Reference = SageArticle.AR_Ref != null ? SageArticle.AR_Ref : "";
                                // The barcode passes through Global.RemovePurgeEAN before it is
                                // stored as the EAN13.
                                ProductAttribute.Ean13 = Global.RemovePurgeEAN(SageArticle.AR_CodeBarre);
                                if (string.IsNullOrEmpty(ProductAttribute.SupplierReference))
                                    ProductAttribute.SupplierReference = "";
                                if (Article.Art_SyncPrice) ReadPrice(SageArticle, ProductAttribute, Taxe);
                            }
                            else if (item.ComArt_F_ARTENUMREF_SagId != null && item.ComArt_F_ARTENUMREF_SagId > 0)
                            {
                                // ProductAttributeGamme gathers the base article's weight, stock
                                // and price so the gamme-specific values can be added on top of
                                // them.
                                ZALTALOR.Model.Prestashop.PsProduct ProductAttributeGamme = new ZALTALOR.Model.Prestashop.PsProduct();
                                ZALTALOR.Model.Sage.F_ARTENUMREF EnumereGamme = ZALTALOR.Model.Sage.F_ARTENUMREF.Read((int)item.ComArt_F_ARTENUMREF_SagId);
                                ReadWeight(SageArticle, ProductAttributeGamme);
                                // The return value is not kept here; the combination's quantity
                                // comes from ReadQuantityAttribute below.
                                ReadQuantity(SageArticle, ProductAttributeGamme);

                                if (Article.Art_SyncPrice)
                                    ReadPrice(SageArticle, ProductAttributeGamme, Taxe);

                                // The gamme weight is computed onto ProductAttribute and the base
                                // weight is then added, e.g. a gamme weight of 0.2 plus a base of
                                // 1.0 gives 1.2.
                                ReadWeightAttribute(ProductAttributeGamme, ProductAttribute, SageArticle, item.EnumereGamme1);
                                ProductAttribute.Weight += ProductAttributeGamme.Weight;

                                // Stock and references are resolved from both gamme entries,
                                // EnumereGamme1 and EnumereGamme2.
                                Quantity = ReadQuantityAttribute(ProductAttribute, SageArticle, item.EnumereGamme1, item.EnumereGamme2);
                                ReadRefEANAttribute(ProductAttribute, SageArticle, item.EnumereGamme1, item.EnumereGamme2);

                                if (Article.Art_SyncPrice)
                                {
                                    // A null result leaves the price as it was from the initial
                                    // read or the default.
                                    var priced = ReadPriceAttribute(ProductAttributeGamme, ProductAttribute, SageArticle, item.EnumereGamme1, item.EnumereGamme2, Taxe, EnumereGamme);
                                    // The base article price is added to the gamme price. For
                                    // example, a gamme price of 5 plus a base price of 20 gives 25.
                                    if (priced.HasValue)
                                        ProductAttribute.Price = (decimal)priced + ProductAttributeGamme.Price;
                                }
                            }
                            else if (item.ComArt_F_CONDITION_SagId != null && item.ComArt_F_CONDITION_SagId > 0)
                            {
                                // ProductConditioning plays the same role for a conditioning as
                                // ProductAttributeGamme does for a gamme: it holds the base
                                // article values.
                                ZALTALOR.Model.Prestashop.PsProduct ProductConditioning = new ZALTALOR.Model.Prestashop.PsProduct();
                                ReadWeight(SageArticle, ProductConditioning);
                                ReadQuantity(SageArticle, ProductConditioning);

                                if (Article.Art_SyncPrice)
                                    ReadPrice(SageArticle, ProductConditioning, Taxe);

                                // As with gammes, the conditioning weight is computed first and
                                // the base weight is added on top.
                                ReadWeightConditioning(ProductConditioning, ProductAttribute, item.EnumereF_CONDITION);
                                ProductAttribute.Weight += ProductConditioning.Weight;

                                Quantity = ReadQuantityConditioning(ProductAttribute, SageArticle, item.EnumereF_CONDITION);

                                // The conditioning reference overrides the article reference only
                                // when it is not empty; otherwise AR_Ref is used, or an empty
                                // string when that is null.
                                if (!string.IsNullOrEmpty(item.EnumereF_CONDITION.CO_Ref))
                                    ProductAttribute.Reference = item.EnumereF_CONDITION.CO_Ref;
                                else
                                    ProductAttribute.Reference = SageArticle.AR_Ref != null ? SageArticle.AR_Ref : "";

                                // SupplierReference is set to an empty string when it is null, and
                                // an existing value is kept.
                                if (string.IsNullOrEmpty(ProductAttribute.SupplierReference))
                                    ProductAttribute.SupplierReference = "";

                                // The EAN follows the same fallback: the conditioning barcode if
                                // present, otherwise the article barcode, both purged by
                                // RemovePurgeEAN.
                                if (!string.IsNullOrEmpty(item.EnumereF_CONDITION.CO_CodeBarre))
                                    ProductAttribute.Ean13 = Global.RemovePurgeEAN(item.EnumereF_CONDITION.CO_CodeBarre);
                                else
                                    ProductAttribute.Ean13 = Global.RemovePurgeEAN(SageArticle.AR_CodeBarre);

                                // A conditioning price is added only when CO_No is set and
                                // non-zero; otherwise the combination keeps its current price.
                                if (Article.Art_SyncPrice && item.EnumereF_CONDITION.CO_No != null && item.EnumereF_CONDITION.CO_No != 0)
                                {
                                    ReadPriceConditioning(ProductConditioning, ProductAttribute, SageArticle, item.EnumereF_CONDITION, Taxe);
                                    ProductAttribute.Price += ProductConditioning.Price;
                                }

                                // calcul upc
                                var cd = item.EnumereF_CONDITION.EC_Quantite;
                                // "0.####" keeps up to four decimals and the comma is swapped for
                                // a dot, so 12.5 gives "12.5" even under a comma culture and 3
                                // gives "3". With the flag off or no quantity, the UPC is emptied.
                                var upcstring = (cd != null && ArticleConditionnementQuantiteToUPC) ? cd.Value.ToString("0.####").Replace(',', '.') : string.Empty;
                                ProductAttribute.Upc = upcstring;
                            }

                            // On ajoute une ligne vide dans product_attribut_lang vu que tous les shops n'ont pas forcément la même langue
                            ZALTALOR.Model.Prestashop.PsProductAttributeLangRepository ProductAttributeLangRepository = new ZALTALOR.Model.Prestashop.PsProductAttributeLangRepository();
                            // One row per language active in the current shop; the Exist check
                            // makes reruns add nothing twice.
                            foreach (ZALTALOR.Model.Prestashop.PsLang lang in new ZALTALOR.Model.Prestashop.PsLangRepository().ListActive(1, Global.CurrentShop.IdShop))
                            {
                                if (!ProductAttributeLangRepository.Exist(ProductAttribute.IDProductAttribute, lang.IDLang))
                                {
                                    ProductAttributeLangRepository.Add(new ZALTALOR.Model.Prestashop.PsProductAttributeLang { IdLang = lang.IDLang, IdProductAttribute = ProductAttribute.IDProductAttribute, AvailableNow = "", AvailableLater = "" });
                                }
                            }
                            perfLapComposition.Lap("lecture poids/stock/prix/reference (Sage) selon type de composition");

                            // DefaultOn is 1 or null, never 0, for compositions written here.
                            ProductAttribute.DefaultOn = item.ComArt_Default ? 1 : null;
                            // EraseDefault receives the product id and this combination's id only
                            // when the composition is flagged as default.
                            if (item.ComArt_Default)
                                ProductAttributeRepository.EraseDefault(ProductAttribute.IDProduct, ProductAttribute.IDProductAttribute);

                            if (exist)
                            {
                                // Si l'id_product de la déclinaison est incohérent avec le produit courant, on le réaligne
                                if (Product.IdProduct != 0 && ProductAttribute.IDProduct != Product.IdProduct)
                                {
                                    ZALTALOR.Core.Log.WriteLog(string.Format(
                                        "SyncCompositionArticle : correction id_product de la déclinaison {0} (était {1}, doit être {2}) pour l'article Art_Id={3} (Sag_Id={4}), composant ComArt_Id={5}.",
                                        ProductAttribute.IDProductAttribute, ProductAttribute.IDProduct, Product.IdProduct, Article.Art_Id, Article.Sag_Id, item.ComArt_Id), false);
                                    ProductAttribute.IDProduct = Product.IdProduct;
                                }

                                if (Article.Art_SyncPrice)
                                {
                                    // The scratch product takes the combination's prices and the
                                    // parent product id before the product's specific prices are
                                    // removed and rebuilt by ExecSpecificPrice.
                                    ProductFamilleSage.Price = ProductAttribute.Price;
                                    ProductFamilleSage.WholesalePrice = ProductAttribute.WholesalePrice;
                                    ProductFamilleSage.IdProduct = Product.IdProduct;
                                    SpecificPriceRepository.DeleteFromProductAttribute(Product.IdProduct, 0);
                                    string sError = null;
                                    ExecSpecificPrice(SageArticle, ProductFamilleSage, Article, item, Taxe, false, out sError);
                                }

                                // The combination is saved again with the realigned product id and
                                // all computed fields, then its per-shop row is handled.
                                ProductAttributeRepository.Save(ProductAttribute);
                                ExecShopProductAttribute(ProductAttribute);
                                // The extra shop check runs whenever either single-shop flag is
                                // false.
                                if (!UniqueShop || !UniqueShopAttribute)
                                {
                                    CheckShopProductAttribute(ProductAttribute);
                                }

                                // && binds tighter than ||, so ArticleStockNomenclatureLie only
                                // gates AR_Nomencl 4. Kinds 2 and 3 and packs always qualify, and
                                // ArticleStock != 0 applies to all of them. For example,
                                // AR_Nomencl 2 with ArticleStock 1 recomputes the stock whatever
                                // the Lie flag is.
                                if ((Article.Art_Pack || SageArticle.AR_Nomencl == 3 || SageArticle.AR_Nomencl == 2 || SageArticle.AR_Nomencl == 4 && ArticleStockNomenclatureLie) && ArticleStock != 0)
                                {
                                    // With the base option, the quantity computed above is passed
                                    // in as the base; otherwise the pack stock is computed from
                                    // its components alone.
                                    if (SageArticle.AR_Nomencl == 4 && ArticleStockNomenclatureBase)
                                        Quantity = GetStockPackParComposant(Article, SageArticle, Quantity);
                                    else
                                        Quantity = GetStockPackParComposant(Article, SageArticle);
                                }
                            }
                            else
                            {
                                // Creating a combination without a parent id would leave an orphan
                                // row, so the sync of this composition stops here after mailing.
                                if (Product.IdProduct == 0)
                                {
                                    ZALTALOR.Core.Error.SendMailError(string.Format(
                                        "SyncCompositionArticle : Product.IdProduct = 0 pour l'article Art_Id={0} (Sag_Id={1}), composant ComArt_Id={2} - création de la déclinaison annulée pour éviter un id_product orphelin.",
                                        Article.Art_Id, Article.Sag_Id, item.ComArt_Id));
                                    return;
                                }

                                ProductAttribute.IDProduct = Product.IdProduct;
                                // Default of 1, replaced by the Sage value when minimal quantities
                                // are synced.
                                ProductAttribute.MinimalQuantity = 1;
                                if (ArticleQuantiteMiniActif) ReadMinimalQuantity(ProductAttribute, SageArticle);

                                if (Article.Art_SyncPrice)
                                {
                                    ProductFamilleSage.Price = ProductAttribute.Price;
                                    ProductFamilleSage.WholesalePrice = ProductAttribute.WholesalePrice;
                                    ProductFamilleSage.IdProduct = Product.IdProduct;

                                    SpecificPriceRepository.DeleteFromProductAttribute(Product.IdProduct, 0);
                                    string sError = null;
                                    ExecSpecificPrice(SageArticle, ProductFamilleSage, Article, item, Taxe, false, out sError);
                                }

                                // Add returns the stored attribute, so from here on
                                // ProductAttribute carries the id it assigned.
                                if (!ProductAttributeRepository.ExistProductAttribute(ProductAttribute.IDProductAttribute))
                                    ProductAttribute = ProductAttributeRepository.Add(ProductAttribute, Global.CurrentShop.IdShop);

                                // On ajoute une ligne vide dans product_attribut_lang vu que tous les shops n'ont pas forcément la même langue
                                foreach (ZALTALOR.Model.Prestashop.PsLang lang in new ZALTALOR.Model.Prestashop.PsLangRepository().ListActive(1, Global.CurrentShop.IdShop))
                                {
                                    if (!ProductAttributeLangRepository.Exist(ProductAttribute.IDProductAttribute, lang.IDLang))
                                    {
                                        ProductAttributeLangRepository.Add(new ZALTALOR.Model.Prestashop.PsProductAttributeLang { IdLang = lang.IDLang, IdProductAttribute = ProductAttribute.IDProductAttribute, AvailableNow = "", AvailableLater = "" });
                                    }
                                }
                                // Storing the new id on the local composition links it to this
                                // row, so the next run reads it back through Pre_Id instead of
                                // creating another one.
                                item.Pre_Id = (int)ProductAttribute.IDProductAttribute;
                                item.Save();

                                if (!UniqueShop || !UniqueShopAttribute)
                                {
                                    CheckShopProductAttribute(ProductAttribute);
                                }
                            }
                            perfLapComposition.Lap("ecriture product_attribute + prix specifiques + stock (MySQL/Sage)");

                            if (item.ComArt_Default)
                            {
                                // The parent product's cached default combination follows the
                                // composition flagged as default.
                                Product.CacheDefaultAttribute = ProductAttribute.IDProductAttribute;
                                ProductRepository.Update(Product);
                            }
                            perfLapComposition.Lap("MySQL update produit (default)");

                            ZALTALOR.Model.Prestashop.PsProductAttributeCombinationRepository ProductAttributeCombinationRepository = new ZALTALOR.Model.Prestashop.PsProductAttributeCombinationRepository();
                            // Attribute links are rebuilt from scratch: every existing link of the
                            // combination is removed, then one link is added per local composition
                            // attribute.
                            ProductAttributeCombinationRepository.DeleteAll(ProductAttributeCombinationRepository.ListProductAttribute(ProductAttribute.IDProductAttribute));

                            foreach (ZALTALOR.Model.Local.CompositionArticleAttribute item_A in ZALTALOR.Model.Local.CompositionArticleAttribute.ListCompositionArticle(item.ComArt_Id))
                            {
                                // This check keeps a duplicate attribute id in the local list from
                                // producing two identical links.
                                if (ProductAttributeCombinationRepository.ExistAttributeProductAttribute((uint)item_A.Caa_Attribute_PreId, ProductAttribute.IDProductAttribute) == false)
                                {
                                    ZALTALOR.Model.Prestashop.PsProductAttributeCombination ProductAttributeCombination = new ZALTALOR.Model.Prestashop.PsProductAttributeCombination();
                                    ProductAttributeCombination.IDAttribute = (uint)item_A.Caa_Attribute_PreId;
                                    ProductAttributeCombination.IDProductAttribute = ProductAttribute.IDProductAttribute;
                                    ProductAttributeCombination = ProductAttributeCombinationRepository.Add(ProductAttributeCombination);
                                }
                            }
                            perfLapComposition.Lap("MySQL liens declinaison-attributs");

                            // Written after the combination exists, so the stock row has a valid
                            // combination id.
                            WriteStockAvailableComposition(Product, ProductAttribute, Quantity);
                            perfLapComposition.Lap("WriteStockAvailableComposition");

                            // Prix unitaire
                            if (ArticlePrixUnitaireInfoLibreActif && ArticlePrixUnitaireInfoLibreName != null)
                            {
                                // The unit price impact comes from a numeric Sage free field on
                                // the article; a null value leaves the impact unchanged and skips
                                // the extra save.
                                decimal? value = ZALTALOR.Model.Sage.F_ARTICLE.ReadArticleInformationLibreNumerique(ArticlePrixUnitaireInfoLibreName, SageArticle.AR_Ref);
                                if (value != null)
                                {
                                    ProductAttribute.UnitPriceImpact = (decimal)value;
                                    ProductAttributeRepository.Save(ProductAttribute);
                                    ZALTALOR.Core.Log.WriteLog("Savegarde -> Produit " + Product.IdProduct.ToString() + " - Attribut = " + ProductAttribute.IDProductAttribute + ":  UnitPriceImpact = " + ProductAttribute.UnitPriceImpact.ToString(), false);
                                }

                                // The unit label is stored on the parent product, not on the
                                // combination, so every composition of the article writes the same
                                // field.
                                string uniteinfolibre = ZALTALOR.Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ArticleUniteInfoLibreName, SageArticle.AR_Ref);
                                if (!string.IsNullOrEmpty(uniteinfolibre))
                                {
                                    Product.Unity = uniteinfolibre;
                                    ProductRepository.Update(Product);
                                    ZALTALOR.Core.Log.WriteLog("sauvegardé -> Produit " + Product.IdProduct.ToString() + " - Attribut = " + ProductAttribute.IDProductAttribute + " :  Unity = " + Product.Unity, false);
                                }
                            }
                            perfLapComposition.Lap("prix unitaire info libre");

                            if (ArticleTransfertInfosFournisseurActif)
                            {
                                // Supplier data is passed along with the Sage composition read at
                                // the start.
                                ExecSupplierComposition(item, Product, Composition, ProductAttribute);
                            }
                            perfLapComposition.Lap("ExecSupplierComposition");

                            // Custom fields need a PrestaShop id, so they are skipped for
                            // compositions that have none.
                            if (item.Pre_Id != null && item.Pre_Id != 0)
                            {
                                // Champs personnalisé
                                var floatinfolibre_A = ZALTALOR.Model.Sage.F_ARTICLE.ReadAllInfoLibreNumerique(SageArticle.AR_Ref, ZALTALOR.Model.Local.ArticleCustomField.ListProductAttribute());
                                // The same field list is read three times, once each for numeric,
                                // text and date values, and all three go to one generic transfer.
                                var textinfolibre_A = ZALTALOR.Model.Sage.F_ARTICLE.ReadAllInfoLibreText(SageArticle.AR_Ref, ZALTALOR.Model.Local.ArticleCustomField.ListProductAttribute());
                                var dateinfolibre_A = ZALTALOR.Model.Sage.F_ARTICLE.ReadAllInfoLibreDate(SageArticle.AR_Ref, ZALTALOR.Model.Local.ArticleCustomField.ListProductAttribute());

                                ZALTALOR.Model.Local.ArticleCustomField.TransfertInfoLibreGenerique(SageArticle.AR_Ref, (uint)item.Pre_Id, floatinfolibre_A, textinfolibre_A, dateinfolibre_A, "product_attribute");

                                // The second pass uses the product_lang field list and passes
                                // Global.Lang, with the combination id still as the key.
                                var floatinfolibre_L = ZALTALOR.Model.Sage.F_ARTICLE.ReadAllInfoLibreNumerique(SageArticle.AR_Ref, ZALTALOR.Model.Local.ArticleCustomField.ListProductLang());
                                var textinfolibre_L = ZALTALOR.Model.Sage.F_ARTICLE.ReadAllInfoLibreText(SageArticle.AR_Ref, ZALTALOR.Model.Local.ArticleCustomField.ListProductLang());
                                var dateinfolibre_L = ZALTALOR.Model.Sage.F_ARTICLE.ReadAllInfoLibreDate(SageArticle.AR_Ref, ZALTALOR.Model.Local.ArticleCustomField.ListProductLang());

                                ZALTALOR.Model.Local.ArticleCustomField.TransfertInfoLibreGenerique(SageArticle.AR_Ref, (uint)item.Pre_Id, floatinfolibre_L, textinfolibre_L, dateinfolibre_L, "product_lang", Global.Lang);
                            }
                            perfLapComposition.Lap("champs personnalises (6 lectures info libre Sage + 2 transferts)");
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // The exception is reported by mail only; the caller goes on with the next
                    // composition.
                    ZALTALOR.Core.Error.SendMailError(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Synchronisation des compositions d'un article, avec mesure de performance globale.
        /// </summary>
        public void ExecCompositionArticle(ZALTALOR.Model.Local.Article Article, ZALTALOR.Model.Prestashop.PsProduct Product)
        {
            // The Perf scope is disposed when the block ends, even on an exception, so the total
            // time covers the whole core run.
            using (ZALTALOR.Core.Log.Perf("ExecCompositionArticle TOTAL Art_Id=" + Article.Art_Id.ToString()))
            {
                ExecCompositionArticleCore(Article, Product);
            }
        }

        private void ExecCompositionArticleCore(ZALTALOR.Model.Local.Article Article, ZALTALOR.Model.Prestashop.PsProduct Product)
        {
            // The repository is shared by the pruning, sleep and default-repair steps below.
            ZALTALOR.Model.Prestashop.PsProductAttributeRepository ProductAttributeRepository = new ZALTALOR.Model.Prestashop.PsProductAttributeRepository();
            List<ZALTALOR.Model.Prestashop.PsProductAttribute> productAttributeList;

            foreach (ZALTALOR.Model.Local.CompositionArticle item in ZALTALOR.Model.Local.CompositionArticle.ListArticle(Article.Art_Id))
            {
                // Each composition is synced first, so the pruning below sees every combination
                // created or repaired in this run.
                SyncCompositionArticle(Article, Product, item);
            }

            // The list is taken after syncing and before any deletion, so every combination of the
            // product is examined once.
            productAttributeList = ProductAttributeRepository.List(Product.IdProduct);
            if (ArticleCompoSuppr)
            {
                foreach (ZALTALOR.Model.Prestashop.PsProductAttribute item in productAttributeList)
                {
                    // A combination with no local composition pointing to it is deleted.
                    if (ZALTALOR.Model.Local.CompositionArticle.ReadPrestaShop((int)item.IDProductAttribute) == null)
                    {
                        ProductAttributeRepository.Delete(item);
                    }
                    else if (Article.Art_Id != ZALTALOR.Model.Local.CompositionArticle.ReadPrestaShop((int)item.IDProductAttribute).ComArt_ArtId)
                    {
                        ProductAttributeRepository.Delete(item);

                        ZALTALOR.Model.Local.CompositionArticle compositionArticle = ZALTALOR.Model.Local.CompositionArticle.ReadPrestaShop((int)item.IDProductAttribute);
                        compositionArticle.Pre_Id = null;
                        compositionArticle.Save();
                    }
                }
            }

            if (ArticleCompositionSupprSommeil)
            {
                ZALTALOR.Model.Prestashop.PsProductRepository productRepository = new ZALTALOR.Model.Prestashop.PsProductRepository();
                List<ZALTALOR.Model.Local.CompositionArticle> compositionList = ZALTALOR.Model.Local.CompositionArticle.ListArticle(Article.Art_Id);
                // When no composition is active in Sage, the product is switched off, in product
                // and in product_shop for the current shop, only if either side is still active.
                // An empty composition list also counts as "none active".
                if (!compositionList.Any(ca => ca.IsSageActive) && (Article.Art_Active || Product.Active == 1))
                {
                    Article.Art_Active = false;
                    Product.Active = 0;
                    productRepository.Update(Product);

                    ZALTALOR.Model.Prestashop.PsProductShopRepository repositoryPS = new ZALTALOR.Model.Prestashop.PsProductShopRepository();
                    if (repositoryPS.ExistProductShop(Product.IdProduct, Global.CurrentShop.IdShop))
                    {
                        ZALTALOR.Model.Prestashop.PsProductShop produitShop = repositoryPS.ReadProductShop(Product.IdProduct, Global.CurrentShop.IdShop);
                        produitShop.Active = Product.Active;
                        repositoryPS.Save(produitShop);
                    }

                    // The local article is saved last, after both PrestaShop updates, so it
                    // records the inactive state.
                    Article.Save();
                }
                else if (compositionList.Any(ca => ca.IsSageActive))
                {
                    foreach (ZALTALOR.Model.Local.CompositionArticle item in compositionList)
                    {
                        bool compoactive = true;
                        // A composition with a gamme entry is judged by that entry's sleep flag;
                        // one without, or whose entry cannot be read, falls back to the Sage
                        // article's AR_Sommeil.
                        ZALTALOR.Model.Sage.F_ARTENUMREF artenum = item.ComArt_F_ARTENUMREF_SagId.HasValue ? ZALTALOR.Model.Sage.F_ARTENUMREF.Read(item.ComArt_F_ARTENUMREF_SagId.Value) : null;
                        if (artenum != null)
                        {
                            if (artenum.AE_Sommeil == 1)
                                compoactive = false;
                        }
                        else
                        {
                            ZALTALOR.Model.Sage.F_ARTICLE F_ARTICLE = ZALTALOR.Model.Sage.F_ARTICLE.ReadArticle(item.ComArt_F_ARTICLE_SagId);
                            if (F_ARTICLE != null) if (F_ARTICLE.AR_Sommeil == 1) compoactive = false;
                        }

                        // A sleeping composition loses its PrestaShop combination and its Pre_Id,
                        // so it can be recreated once it wakes up.
                        if (!compoactive && item.Pre_Id.HasValue)
                        {
                            ZALTALOR.Model.Prestashop.PsProductAttribute productAttribute = ProductAttributeRepository.ReadProductAttribute((uint)item.Pre_Id.Value);
                            if (productAttribute != null)
                            {
                                ProductAttributeRepository.Delete(productAttribute);
                            }
                            item.Pre_Id = null;
                            item.Save();
                        }
                        else if (compoactive && !item.Pre_Id.HasValue)
                        {
                            SyncCompositionArticle(Article, Product, item);
                        }
                    }

                    ZALTALOR.Model.Prestashop.PsProductAttributeShopRepository shopRepository = new ZALTALOR.Model.Prestashop.PsProductAttributeShopRepository();
                    // The default is repaired when either the product_attribute table or the
                    // current shop's product_attribute_shop table lacks one.
                    if (!ProductAttributeRepository.ExistProductAttributeDefault(Product.IdProduct) || !shopRepository.ExistProductAttributeDefault(Product.IdProduct, Global.CurrentShop.IdShop))
                    {
                        ZALTALOR.Model.Prestashop.PsProductAttribute productAttribute = ProductAttributeRepository.ReadFirstProduct(Product.IdProduct);
                        // DefaultOn is set only when product_attribute itself has no default; a
                        // gap that exists only in the shop table is covered by the per-shop pass
                        // below.
                        if (productAttribute != null && !ProductAttributeRepository.ExistProductAttributeDefault(Product.IdProduct))
                        {
                            if (productAttribute.DefaultOn == null || productAttribute.DefaultOn == 0)
                            {
                                productAttribute.DefaultOn = 1;
                                ProductAttributeRepository.Save(productAttribute);
                                // The local composition of the chosen combination is flagged as
                                // default, so later runs keep the same default.
                                ZALTALOR.Model.Local.CompositionArticle compoArt = ZALTALOR.Model.Local.CompositionArticle.ReadPrestaShop((int)productAttribute.IDProductAttribute);
                                if (compoArt != null)
                                {
                                    compoArt.ComArt_Default = true;
                                    compoArt.Save();
                                }

                            }
                        }

                        // Every combination's shop row is processed so the new default also
                        // reaches product_attribute_shop.
                        foreach (ZALTALOR.Model.Prestashop.PsProductAttribute item in ProductAttributeRepository.List(Product.IdProduct))
                        {
                            ExecShopProductAttribute(item);
                        }
                    }

                    // Reactivation mirrors the deactivation above: with at least one active
                    // composition, an inactive article or product is turned back on.
                    if (!Article.Art_Active || Product.Active == 0)
                    {
                        Article.Art_Active = true;

                        // The product is reactivated only when the article's PrestaShop id still
                        // exists; the local article is set active and saved in either case.
                        if (Article.Pre_Id.HasValue && productRepository.ExistId((uint)Article.Pre_Id.Value))
                        {
                            Product.Active = 1;
                            productRepository.Update(Product);
                            ZALTALOR.Model.Prestashop.PsProductShopRepository repository = new ZALTALOR.Model.Prestashop.PsProductShopRepository();
                            if (repository.ExistProductShop(Product.IdProduct, Global.CurrentShop.IdShop))
                            {
                                ZALTALOR.Model.Prestashop.PsProductShop produitShop = repository.ReadProductShop(Product.IdProduct, Global.CurrentShop.IdShop);
                                produitShop.Active = Product.Active;
                                repository.Save(produitShop);
                            }
                        }

                        Article.Save();
                    }


                }
            }
            // Runs at the end of every call, whatever the sleep and deletion settings were.
            ProductAttributeRepository.WriteDate(Product.IdProduct);
        }

        /// <summary>
        /// État de partage des stocks de la boutique courante (PsShopGroup.ShareStock == 1).
        /// Le résultat est mis en cache 5 minutes et invalidé si le groupe de la boutique change.
        /// </summary>
        private static bool IsShareStock()
        {
            // The lock keeps concurrent callers from reading the three cache fields while another
            // thread is updating them.
            lock (shareStockLock)
            {
                // The group id is compared as a string, so moving the current shop to another
                // group forces a fresh read.
                string currentGroup = Global.CurrentShop.IdShopGroup.ToString();
                // The cache is refreshed when empty, when the group differs, or when it is older
                // than five minutes. For example, a value cached at 10:00 UTC is still used at
                // 10:04 and read again at 10:06.
                if (!shareStockCached.HasValue
                    || shareStockCachedGroup != currentGroup
                    || (System.DateTime.UtcNow - shareStockCachedAt).TotalMinutes > 5)
                {
                    // Only a ShareStock value of exactly 1 counts as shared; any other value gives
                    // false.
                    shareStockCached = new ZALTALOR.Model.Prestashop.PsShopGroupRepository().Get(Global.CurrentShop.IdShopGroup).ShareStock == 1;
                    shareStockCachedGroup = currentGroup;
                    // UtcNow keeps the age check unaffected by local clock changes such as
                    // daylight saving time.
                    shareStockCachedAt = System.DateTime.UtcNow;
                }
                return shareStockCached.Value;
            }
        }
	}
}
