/*
 * Synchronises one local article with its PrestaShop product: pack composition and pack stock,
 * unit price and free-field transfer, manufacturer and supplier links, creation defaults, saving,
 * language texts, and weight. Data mostly flows from the Sage record (F_ARTICLE) and the local
 * Article into a PsProduct, which PersistProduct then creates or updates. ExecDistantToLocal
 * reverses the flow and copies PrestaShop values back into the Article. Instance flags such as
 * ArticleStock, ArticlePoidsType and the manufacturer/supplier switches are shared state that
 * decide which branches run. Most methods catch their own exceptions and report them by log or
 * mail instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ZALTALOR.Core;
using ZALTALOR.Core.ImportPrestashop;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using ZALTALOR.Properties;

namespace ZALTALOR.Core.Sync
{
    public partial class SynchronisationArticle
    {
        /// <summary>
        /// Rebuilds the pack rows of Product from the Sage nomenclature, then may replace
        /// Product.Quantity with a stock computed from the components. The quantity is only set on
        /// the object; nothing here saves the product, so the caller must persist it afterwards.
        /// </summary>
        private void HandlePackAndStock(Article Article, F_ARTICLE F_ARTICLE, PsProduct Product, int QuantityBase)
        {
            PsProductRepository productRepository = new PsProductRepository();
            PsPackRepository packRepository = new PsPackRepository();
            // All existing pack rows are removed first, even for non-pack articles, so a product
            // that stopped being a pack loses its old component links.
            foreach (PsPack packProduct in packRepository.ListProductPack(Product.IdProduct))
            {
                packRepository.Delete(packProduct);
            }
            if (Article.Art_Pack)
            {
                // Each nomenclature line of the Sage reference is a candidate component; its
                // detail reference is resolved to a Sage article and then to the local Article
                // through cbMarq.
                foreach (F_NOMENCLAT item in F_NOMENCLAT.ListRef(F_ARTICLE.AR_Ref))
                {
                    F_ARTICLE founditem = F_ARTICLE.ReadReference(item.NO_RefDet);
                    Article article = Article.ReadSag_Id(founditem?.cbMarq ?? 0);
                    // A component is skipped if its Sage or local record is missing, it has no
                    // stock tracking (AR_SuiviStock 0), it was never linked to PrestaShop (Pre_Id
                    // null or 0), or that PrestaShop id no longer exists. Skipped lines simply do
                    // not appear in the pack.
                    if (founditem == null || article == null || founditem.AR_SuiviStock == 0 || !article.Pre_Id.HasValue || article.Pre_Id == 0 || !productRepository.ExistId((uint)article.Pre_Id.Value))
                    {
                        continue;
                    }
                    // The pack row links the pack's product id to the component's PrestaShop id,
                    // with the nomenclature quantity as the number of units per pack.
                    PsPack psPack = new PsPack
                    {
                        IDProductPack = Product.IdProduct,
                        IDProductItem = (uint)article.Pre_Id.Value,
                        Quantity = (uint)item.NO_Qte.Value
                    };
                    packRepository.Add(psPack);
                }
            }
            // Stock is only recalculated for packs, for nomenclature types 2 and 3, or for type 4
            // when ArticleStockNomenclatureLie is set; any other article keeps the quantity
            // already on Product.
            if (!Article.Art_Pack && F_ARTICLE.AR_Nomencl != 3 && F_ARTICLE.AR_Nomencl != 2 && !(F_ARTICLE.AR_Nomencl == 4 && ArticleStockNomenclatureLie))
            {
                return;
            }
            // ArticleStock equal to 0 disables the component-based stock entirely.
            if (ArticleStock != 0)
            {
                // For type 4 with ArticleStockNomenclatureBase the base quantity is passed to the
                // stock calculation; every other case uses the overload without it.
                if (F_ARTICLE.AR_Nomencl == 4 && ArticleStockNomenclatureBase)
                {
                    Product.Quantity = this.GetStockPackParComposant(Article, F_ARTICLE, QuantityBase);
                }
                else
                {
                    Product.Quantity = this.GetStockPackParComposant(Article, F_ARTICLE);
                }
            }
        }

        /// <summary>
        /// Copies the Sage free fields of reference AR_Ref onto PrestaShop product IdProduct, in
        /// two passes: fields mapped to the product table and fields mapped to the product_lang
        /// table. Failures are written to the log and not rethrown, so a caller continues even if
        /// the transfer failed.
        /// </summary>
        public static void HandleCustomFields(string AR_Ref, uint IdProduct)
        {
            try
            {
                // The column types of F_ARTICLE are loaded before the typed reads that follow.
                F_ARTICLE.ReadAllColumnTypesF_ARTICLE();
                // Each configured field list is read three times, once per value kind (numeric,
                // text, date), giving dictionaries keyed by field name.
                Dictionary<string, decimal> numericData = F_ARTICLE.ReadAllInfoLibreNumerique(AR_Ref, ArticleCustomField.ListProduct());
                Dictionary<string, string> textData = F_ARTICLE.ReadAllInfoLibreText(AR_Ref, ArticleCustomField.ListProduct());
                Dictionary<string, DateTime?> dateData = F_ARTICLE.ReadAllInfoLibreDate(AR_Ref, ArticleCustomField.ListProduct());
                Dictionary<string, decimal> numericDataLang = F_ARTICLE.ReadAllInfoLibreNumerique(AR_Ref, ArticleCustomField.ListProductLang());
                Dictionary<string, string> textDataLang = F_ARTICLE.ReadAllInfoLibreText(AR_Ref, ArticleCustomField.ListProductLang());
                Dictionary<string, DateTime?> dateDataLang = F_ARTICLE.ReadAllInfoLibreDate(AR_Ref, ArticleCustomField.ListProductLang());

                ArticleCustomField.TransfertInfoLibreGenerique(AR_Ref, IdProduct, numericData, textData, dateData, "product");
                // The language pass is written for the current language only (Global.Lang).
                ArticleCustomField.TransfertInfoLibreGenerique(AR_Ref, IdProduct, numericDataLang, textDataLang, dateDataLang, "product_lang", Global.Lang);

                Log.WriteLog($"[SUCCESS] HandleUnitCustomFields exécuté pour AR_Ref={AR_Ref}, IdProduct={IdProduct}");
            }
            catch (Exception ex)
            {
                Log.WriteLog($"[ERROR] HandleUnitCustomFields({AR_Ref}, {IdProduct}) : {ex}");
            }
        }



        /// <summary>
        /// Same free-field transfer as HandleCustomFields, preceded by an optional unit-price
        /// calculation that updates the product row immediately. Errors are logged and swallowed.
        /// </summary>
        private void HandleUnitPriceAndCustomFields(F_ARTICLE F_ARTICLE, PsProduct Product)
        {
            try
            {
                PsProductRepository productRepository = new PsProductRepository();
                string AR_Ref = F_ARTICLE.AR_Ref;
                uint IdProduct = Product.IdProduct;

                F_ARTICLE.ReadAllColumnTypesF_ARTICLE();
                Dictionary<string, decimal> numericData = F_ARTICLE.ReadAllInfoLibreNumerique(F_ARTICLE.AR_Ref, ArticleCustomField.ListProduct());
                Dictionary<string, string> textData = F_ARTICLE.ReadAllInfoLibreText(F_ARTICLE.AR_Ref, ArticleCustomField.ListProduct());
                Dictionary<string, DateTime?> dateData = F_ARTICLE.ReadAllInfoLibreDate(F_ARTICLE.AR_Ref, ArticleCustomField.ListProduct());

                Dictionary<string, decimal> numericDataLang = F_ARTICLE.ReadAllInfoLibreNumerique(F_ARTICLE.AR_Ref, ArticleCustomField.ListProductLang());
                Dictionary<string, string> textDataLang = F_ARTICLE.ReadAllInfoLibreText(F_ARTICLE.AR_Ref, ArticleCustomField.ListProductLang());
                Dictionary<string, DateTime?> dateDataLang = F_ARTICLE.ReadAllInfoLibreDate(F_ARTICLE.AR_Ref, ArticleCustomField.ListProductLang());

                // Unit price is only handled when the feature is enabled and a free field name for
                // the ratio is configured.
                if (Global.GetConfig().ArticlePrixUnitaireInfoLibreActif && !string.IsNullOrEmpty(Global.GetConfig().ArticlePrixUnitaireInfoLibreName))
                {
                    // A missing ratio value (null) leaves UnitPriceRatio and Unity untouched and
                    // skips the update.
                    decimal? UnitPriceRatio = F_ARTICLE.ReadArticleInformationLibreNumerique(Global.GetConfig().ArticlePrixUnitaireInfoLibreName, F_ARTICLE.AR_Ref);
                    if (UnitPriceRatio.HasValue)
                    {
                        // The stored ratio is price divided by the free-field value, rounded to 6
                        // decimals; for example Price 12 and value 0.75 give 16. A value of zero
                        // or below yields 0 instead of dividing.
                        Product.UnitPriceRatio = UnitPriceRatio > default(decimal) ? Math.Round(Product.Price / UnitPriceRatio.Value, 6) : 0.0m;
                        Product.Unity = F_ARTICLE.ReadArticleInformationLibreText(Global.GetConfig().ArticleUniteInfoLibreName, F_ARTICLE.AR_Ref);
                        // The product is saved here, before the free fields are transferred, so
                        // the unit price is kept even if the transfer below throws.
                        productRepository.Update(Product);
                    }
                }

                ArticleCustomField.TransfertInfoLibreGenerique(F_ARTICLE.AR_Ref, Product.IdProduct, numericData, textData, dateData, "product");
                ArticleCustomField.TransfertInfoLibreGenerique(F_ARTICLE.AR_Ref, Product.IdProduct, numericDataLang, textDataLang, dateDataLang, "product_lang", Global.Lang);

                Log.WriteLog($"[SUCCESS] HandleUnitPriceAndCustomFields exécuté pour AR_Ref={AR_Ref}, IdProduct={IdProduct}");
            }
            catch (Exception ex)
            {
                Log.WriteLog($"[ERROR] HandleUnitPriceAndCustomFields({F_ARTICLE.AR_Ref}, {Product.IdProduct}) : {ex}");
            }
        }



        /// <summary>
        /// Sets the manufacturer and supplier ids of Product from the local Article, depending on
        /// the automatic-assignment switches; with all switches off the existing ids stay as they
        /// are.
        /// </summary>
        private void AssignManufacturerSupplier(Article Article, PsProduct Product)
        {
            // With a manufacturer switch on, a nonzero id is kept only if that manufacturer exists
            // in PrestaShop, otherwise 0 is stored.
            if (Article.Art_Manufacturer != 0 && (ArticleArticleFamilleManufacturer || MarqueAutoInfolibreActif || MarqueAutoStatistiqueActif))
            {
                Product.IDManufacturer = (((new PsManufacturerRepository()).ExistId(Article.Art_Manufacturer)) ? new uint?((uint)Article.Art_Manufacturer) : new uint?(0));
            }
            else if (Article.Art_Manufacturer == 0 && (ArticleArticleFamilleManufacturer || MarqueAutoInfolibreActif || MarqueAutoStatistiqueActif))
            {
                Product.IDManufacturer = 0;
            }
            // Supplier follows the same existence check, but a zero local supplier never clears
            // the PrestaShop value.
            if (Article.Art_Supplier != 0 && (FournisseurAutoInfolibreActif || FournisseurAutoStatistiqueActif))
            {
                Product.IDSupplier = (((new PsSupplierRepository()).ExistId(Article.Art_Supplier)) ? new uint?((uint)Article.Art_Supplier) : new uint?(0));
            }
        }

        /// <summary>
        /// Fills the defaults of a product being created: orderable, price shown, out-of-stock
        /// behaviour from config, minimal quantity 1, empty text fields and the product type.
        /// </summary>
        private void InitProductOnCreate(PsProduct Product, Article Article, F_ARTICLE F_ARTICLE = null, int QuantityBase = 0)
        {
            Product.AvailableForOrder = 1;
            Product.ShowPrice = 1;
            Product.OutOfStock = (uint)OutOfStockConfig;
            Product.MinimalQuantity = 1u;
            // The minimal quantity is only read from Sage when a Sage record is given and the
            // feature is on.
            if (F_ARTICLE != null && QuantiteMiniActif)
            {
                ReadMinimalQuantity(Product, F_ARTICLE);
                // In free-field mode, an article with a nonzero AR_Condition is forced back to a
                // minimal quantity of 1, overriding the value just read.
                if (QuantiteMiniInfoLibre)
                {
                    short? condition = F_ARTICLE.AR_Condition;
                    if (condition.HasValue && condition.Value != 0)
                    {
                        Product.MinimalQuantity = 1u;
                    }
                }
            }
            // DateAdd is copied from DateUpd, so DateUpd must already be set before this call.
            Product.DateAdd = Product.DateUpd;
            Product.CacheDefaultAttribute = 0;
            Product.Unity = string.Empty;
            Product.Upc = string.Empty;
            Product.SupplierReference = string.Empty;
            Product.Location = string.Empty;
            Product.QuantityDiscount = 0;
            // Any existing attribute row or Art_Type 1 makes it a combinations product; otherwise
            // Art_Pack chooses between pack and standard.
            if ((new PsProductAttributeRepository()).List(Product.IdProduct).Count > 0 || Article.Art_Type == 1)
            {
                Product.ProductType = "combinations";
            }
            else
            {
                Product.ProductType = (Article.Art_Pack ? "pack" : "standard");
            }
        }
        /// <summary>
        /// Creates (isProduct false) or updates (isProduct true) the PrestaShop product, then
        /// writes its date in both cases. On creation the new id is stored back into Article.Pre_Id
        /// so later runs take the update path.
        /// </summary>
        private void PersistProduct(PsProduct Product, Article Article, bool isProduct, F_ARTICLE F_ARTICLE = null, F_TAXE TaxeTVA = null, int QuantityBase = 0)
        {
            PsProductRepository prestashopProductRepository = new PsProductRepository();

            // Identifier fields are normalised before any write.
            EnsureEmptyIdentifiers(Product);

            if (!isProduct)
            {
                try
                {
                    // A State of 0 is raised to 1 before saving, on both paths.
                    if (Product.State == 0u)
                    {
                        Product.State = 1u;
                    }
                    // Add returns a nullable id; reading Value throws when it is null, which the
                    // catch turns into an exception with a creation error message plus the inner
                    // error text.
                    Product.IdProduct = prestashopProductRepository.Add(Product, Global.CurrentShop.IdShop).Value;
                    if (Product.IdProduct != 0)
                    {
                        // Specific prices need the new product id, so they are applied only after
                        // the insert and only when price sync is on and a Sage record was
                        // supplied.
                        if (Article.Art_SyncPrice && F_ARTICLE != null)
                        {
                            ExecSpecificPrice(F_ARTICLE, Product, Article, null, TaxeTVA, false, out string regularPrice);
                        }
                        Article.Pre_Id = (int)Product.IdProduct;
                        Article.Save();
                        // Marks that the search index must be rebuilt after this synchronisation.
                        Temp.SyncArticle_LaunchIndex = true;
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Erreur lors de la création de l'article dans Prestashop!" + ex);
                }
            }
            else
            {
                if (Product.State == 0u)
                {
                    Product.State = 1u;
                }
                prestashopProductRepository.Update(Product);
            }
            prestashopProductRepository.WriteDate(Product.IdProduct);
        }
        /// <summary>
        /// Copies the PrestaShop product back into the local Article: language texts, reference,
        /// EAN, sale and active flags, manufacturer, supplier, availability and date, then lets
        /// ImportArticle recover child data. Any error is mailed and not rethrown.
        /// </summary>
        private void ExecDistantToLocal(PsProduct Product, Article Article)
        {
            try
            {
                PsProductLangRepository prestashopProductLangRepository = new PsProductLangRepository();
                PsProductLang Lang = new PsProductLang();
                // Texts are copied only when a language row exists for the current language and
                // shop; otherwise the Article keeps its previous texts.
                if (prestashopProductLangRepository.ExistProductLang((int)Product.IdProduct, Global.Lang, Global.CurrentShop.IdShop))
                {
                    Lang = prestashopProductLangRepository.ReadProductLang((int)Product.IdProduct, Global.Lang, Global.CurrentShop.IdShop);
                    Article.Art_Name = Lang.Name;
                    Article.Art_Description = Lang.Description;
                    Article.Art_Description_Short = Lang.DescriptionShort;
                    Article.Art_LinkRewrite = Lang.LinkRewrite;
                    Article.Art_MetaTitle = Lang.MetaTitle;
                    Article.Art_MetaDescription = Lang.MetaDescription;
                }

                // A null PrestaShop reference becomes an empty string.
                Article.Art_Ref = ((Product.Reference != null) ? Product.Reference : "");

                Article.Art_Ean13 = Product.Ean13;
                Article.Art_Solde = Convert.ToBoolean(Product.OnSale);
                Article.Art_Active = Convert.ToBoolean(Product.Active);

                Article.Art_Manufacturer = Product.IDManufacturer.HasValue ? (int)Product.IDManufacturer.Value : 0;
                Article.Art_Supplier = Product.IDSupplier.HasValue ? (int)Product.IDSupplier.Value : 0;

                // When the availability and price-display sync is deactivated, both local flags
                // are left unchanged.
                if (!ArticleDeactivateDispoAffPrix)
                {
                    Article.Art_Dispo = Product.AvailableForOrder == 1;
                    // The price counts as shown if the product is orderable or explicitly shows
                    // its price.
                    Article.Art_AffPrix = Product.AvailableForOrder == 1 || Product.ShowPrice == 1;
                }
                // Dates up to 2 January 1753 are replaced by today's date.
                Article.Art_Date = ((Product.DateUpd > new DateTime(1753, 1, 2)) ? Product.DateUpd : DateTime.Now.Date);

                // The Article is saved before child data is recovered.
                Article.Save();
                ImportArticle importArticle = new ImportArticle();
                importArticle.RecoveryChildData(Article, Product, Global: true, deleted: false);
            }
            catch (Exception ex)
            {
                Error.SendMailError(ex.ToString());
            }
        }


        /// <summary>
        /// Public entry point that only delegates to UpdateProductLangViaSql.
        /// </summary>
        public void ExecProductLang(Article Article, PsProduct Product, F_ARTICLE F_ARTICLE = null)
        {
            UpdateProductLangViaSql(Article, Product, F_ARTICLE);
        }


        /// <summary>
        /// Writes the product's language rows: the row of the current language and shop is created
        /// or updated, rows missing for active languages of linked shops are added, and the names
        /// of the two configured extra languages are taken from Sage. Errors are mailed and not
        /// rethrown.
        /// </summary>
        public void UpdateProductLangViaSql(Article Article, PsProduct Product, F_ARTICLE F_ARTICLE = null)
        {
            try
            {
                var config = Global.GetConfig();
                bool deactivateName = config.ArticleDeactivateName;
                bool deactivateDescription = config.ArticleDeactivateDescription;

                var repo = new PsProductLangRepository();
                var langRepository = new PsLangRepository();
                var productShopRepo = new PsProductShopRepository();

                var shops = PsShop.List().ToList();

                // Préchargement des langues actives par shop
                var activeLangsByShop = new Dictionary<uint, List<PsLang>>();
                // Active languages are loaded once per shop before any write, so the later loop
                // over shops issues no language queries.
                foreach (var shop in shops)
                {
                    activeLangsByShop[shop.IdShop] = langRepository
                        .ListActive(active: 1, idShop: shop.IdShop)
                        .ToList();
                }

                // With descriptions deactivated these become empty strings, which is what newly
                // created rows receive.
                string description = deactivateDescription ? "" : Article.Art_Description;
                string shortDescription = deactivateDescription ? "" : Article.Art_Description_Short;

                // Meta description, meta title and name go through RemovePurge with limits of 160,
                // 70 and 128.
                string metaDescription = Global.RemovePurge(Article.Art_MetaDescription, 160);
                string metaTitle = Global.RemovePurge(Article.Art_MetaTitle, 70);
                string name = Global.RemovePurge(Article.Art_Name, 128);

                string linkRewrite = Global.ReadLinkRewrite(Article.Art_LinkRewrite);

                var existingLang = repo.TryReadProductLang(
                    (int)Product.IdProduct,
                    Global.Lang,
                    Global.CurrentShop.IdShop
                );

                var isNew = existingLang == null;
                // A missing row for the current language and shop is built from scratch and
                // inserted instead of updated.
                if (isNew)
                {
                    existingLang = new PsProductLang();
                }

                // With descriptions deactivated, an existing row keeps its description, meta and
                // link-rewrite values.
                if (!deactivateDescription)
                {
                    existingLang.Description = description ?? "";
                    existingLang.DescriptionShort = shortDescription ?? "";
                    existingLang.MetaDescription = metaDescription ?? "";
                    existingLang.MetaTitle = metaTitle ?? "";
                    existingLang.LinkRewrite = linkRewrite ?? "";
                }

                if (!deactivateName)
                {
                    existingLang.Name = name ?? "";
                }

                existingLang.IDLang = Global.Lang;
                existingLang.IDProduct = Product.IdProduct;
                existingLang.IDShop = Global.CurrentShop.IdShop;

                // A new row may still have null fields when a deactivation flag skipped them;
                // these are filled so the insert gets a value for every text column.
                if (isNew)
                {
                    if (existingLang.Description == null) existingLang.Description = description ?? "";
                    if (existingLang.DescriptionShort == null) existingLang.DescriptionShort = shortDescription ?? "";
                    if (existingLang.MetaDescription == null) existingLang.MetaDescription = metaDescription ?? "";
                    if (existingLang.MetaTitle == null) existingLang.MetaTitle = metaTitle ?? "";
                    if (existingLang.LinkRewrite == null) existingLang.LinkRewrite = linkRewrite ?? "";
                    if (existingLang.Name == null) existingLang.Name = name ?? "";

                    repo.Add(existingLang);
                }
                else
                {
                    repo.Save(existingLang);
                }

                // Utilisation des langues actives préchargées
                foreach (var shop in shops)
                {
                    var langs = activeLangsByShop[shop.IdShop];

                    // Missing rows are only added for shops the product is linked to, and existing
                    // rows in those shops are not changed.
                    if (productShopRepo.ExistProductShop(Product.IdProduct, shop.IdShop))
                    {
                        foreach (var lang in langs)
                        {
                            if (!repo.ExistProductLang(
                                (int)Product.IdProduct,
                                lang.IDLang,
                                shop.IdShop))
                            {
                                var newLang = new PsProductLang
                                {
                                    IDShop = shop.IdShop,
                                    IDProduct = Product.IdProduct,
                                    IDLang = lang.IDLang,
                                    Description = description,
                                    DescriptionShort = shortDescription,
                                    LinkRewrite = linkRewrite,
                                    MetaDescription = metaDescription,
                                    MetaTitle = metaTitle,
                                    Name = name
                                };
                                repo.Add(newLang);
                            }
                        }
                    }
                }

                // The names for the two extra languages come from Sage only when a Sage record is
                // given; this runs even when name sync is deactivated.
                if (F_ARTICLE != null)
                {
                    var configLang1 = Config.ReadName(Global.ConfigLang1);
                    var configLang2 = Config.ReadName(Global.ConfigLang2);
                    var langIds = new List<uint>();

                    // A language takes part only if its config entry exists with a non-empty value
                    // and its language id is nonzero.
                    if (configLang1 != null && configLang1.Con_Value != "" && Global.Lang1 != 0u)
                        langIds.Add(Global.Lang1);
                    if (configLang2 != null && configLang2.Con_Value != "" && Global.Lang2 != 0u)
                        langIds.Add(Global.Lang2);

                    if (langIds.Count > 0)
                    {
                        var products = repo.ReadProductLangs(
                            (int)Product.IdProduct,
                            langIds.ToArray(),
                            Global.CurrentShop.IdShop
                        );

                        // Only rows of the current shop are read; each row's name is replaced by
                        // AR_Langue1 or AR_Langue2 according to its language id, and then saved.
                        foreach (var productLang in products)
                        {
                            if (productLang.IDLang == Global.Lang1)
                            {
                                string name1 = F_ARTICLE.AR_Langue1;
                                productLang.Name = name1;
                            }
                            else if (productLang.IDLang == Global.Lang2)
                            {
                                productLang.Name = F_ARTICLE.AR_Langue2;
                            }
                            repo.Save(productLang);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Error.SendMailError(ex.ToString());
            }
        }




        /// <summary>
        /// Returns the configured out-of-stock behaviour, limited to 0, 1 or 2. A missing entry, a
        /// non-numeric value or one outside the range gives 2; for example "1" gives 1 and "5"
        /// gives 2. A read error is mailed and also gives 2.
        /// </summary>
        public static int ReadOutOfStock()
        {
            try
            {
                Config config = Config.ReadName(Global.ConfigArticleRupture);
                int result;
                if (config != null && int.TryParse(config.Con_Value, out result) && result >= 0 && result <= 2)
                {
                    return result;
                }
                return 2;
            }
            catch (Exception ex)
            {
                Error.SendMailError(ex.ToString());
                return 2;
            }
        }


        /// <summary>
        /// Sets Product.Weight from the gross or net Sage weight, according to ArticlePoidsType,
        /// and then converts it in two steps. A type other than 1 or 2, or a null weight, gives 0,
        /// and a zero weight skips the conversion.
        /// </summary>
        public void ReadWeight(F_ARTICLE F_ARTICLE, PsProduct Product)
        {
            try
            {
                switch (ArticlePoidsType)
                {
                    case 1:
                        Product.Weight = (F_ARTICLE.AR_PoidsBrut.HasValue ? F_ARTICLE.AR_PoidsBrut.Value : 0.0m);
                        break;
                    case 2:
                        Product.Weight = (F_ARTICLE.AR_PoidsNet.HasValue ? F_ARTICLE.AR_PoidsNet.Value : 0.0m);
                        break;
                    default:
                        Product.Weight = 0.0m;
                        break;
                }
                if (Product.Weight != 0.0m)
                {
                    // First step scales by the Sage unit code: 0 multiplies by 1000, 1 by 100, 3
                    // divides by 1000, 4 by 1000000, and any other code leaves the value
                    // unchanged.
                    switch (F_ARTICLE.AR_UnitePoids)
                    {
                        case 0:
                            Product.Weight *= 1000.0m;
                            break;
                        case 1:
                            Product.Weight *= 100.0m;
                            break;
                        case 3:
                            Product.Weight /= 1000.0m;
                            break;
                        case 4:
                            Product.Weight /= 1000000.0m;
                            break;
                    }
                    // Second step applies the inverse factors for the configured target unit.
                    // Example: 2.5 with Sage code 0 becomes 2500, and a target of 0 brings it back
                    // to 2.5; with a target of 3 it would be 2500000.
                    switch (ArticlePoidsUnite)
                    {
                        case 0:
                            Product.Weight /= 1000.0m;
                            break;
                        case 1:
                            Product.Weight /= 100.0m;
                            break;
                        case 3:
                            Product.Weight *= 1000.0m;
                            break;
                        case 4:
                            Product.Weight *= 1000000.0m;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Error.SendMailError(ex.ToString());
            }
        }
        /// <summary>
        /// Reuses the product conversion through a temporary PsProduct and copies its weight onto
        /// the combination; errors inside that call are mailed there and do not reach this caller.
        /// </summary>
        public void ReadWeight(F_ARTICLE F_ARTICLE, PsProductAttribute PsProductAttribute)
        {
            PsProduct Product = new PsProduct();
            ReadWeight(F_ARTICLE, Product);
            PsProductAttribute.Weight = Product.Weight;
        }
    }
}
