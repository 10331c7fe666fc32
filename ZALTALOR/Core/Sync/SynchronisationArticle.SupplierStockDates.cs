/*
 * Pushes supplier links, advanced stock, availability dates and minimum order quantities from Sage
 * records onto PrestaShop products and their combinations. For each Sage supplier row, the Sage
 * account is resolved to a PrestaShop supplier id through the local Supplier mapping, and the
 * product-supplier link is then inserted or has its reference refreshed. The principal supplier is
 * also written onto the product. The date and minimum-quantity readers work on a PsProduct, and
 * their combination overloads run them on a throwaway PsProduct and copy the result, so both paths
 * share one reading logic. Settings fields of the class choose which Sage source is read, and two
 * cache dictionaries keep conditioning and unit lookups across calls.
 */
using System;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using System.Collections.Generic;
using System.Linq;

namespace ZALTALOR.Core.Sync
{
    public partial class SynchronisationArticle
    {
        #region Gestion Fournisseur Produit
        /// <summary>
        /// Valide la mise à jour du Fournisseur pour un article PrestaShop et Attribut
        /// </summary>
        /// <param name="Article">Article local</param>
        /// <param name="Product">PrestaShopProduct Paramètrage</param>
        /// <param name="F_ARTICLE">Article Sage</param>
        private void ExecSupplierFull(Article Article, PsProduct Product, F_ARTICLE F_ARTICLE)
        {
            // Any exception stops the remaining suppliers and is only mailed, so rows already
            // written for earlier suppliers stay saved.
            try
            {
                PsProductRepository PSProductRepo = new PsProductRepository();
                PsSupplierRepository PsSupplierDB = new PsSupplierRepository();
                // Combinations of the PrestaShop product are loaded on first need and then reused
                // for every later supplier in the loop.
                List<PsProductAttribute> PsProductAttributeExisting = null;
                // Each F_ARTFOURNISS row is one supplier of the Sage article and is handled on its
                // own.
                foreach (F_ARTFOURNISS F_ARTFOURNISS in F_ARTFOURNISS.ListArticle(F_ARTICLE.AR_Ref))
                {
                    F_COMPTET F_COMPTET = F_COMPTET.ReadComptet(F_ARTFOURNISS.CT_Num);
                    // When the account is missing, 0 is passed here, and the check below skips the
                    // row anyway.
                    Supplier Supplier = Supplier.ReadSag_Id(F_COMPTET?.cbMarq ?? 0);
                    // A row is kept only if its supplier maps to a PrestaShop supplier id that
                    // still exists in PrestaShop.
                    if (F_COMPTET == null || Supplier == null || Supplier.Pre_Id == null || !PsSupplierDB.ExistId((int)Supplier.Pre_Id))
                    {
                        continue;
                    }

                    PsProductSupplierRepository PsProductSupplier = new PsProductSupplierRepository();
                    //Le produit peut avoir plusieurs fournisseurs
                    if (!PsProductSupplier.ExistProductSupplier(Product.IdProduct, (uint)Supplier.Pre_Id))
                    {
                        // This is the product-level link, with combination id 0, currency 0 and a
                        // zero price. Only the supplier reference comes from Sage.
                        PsProductSupplier.Add(new ZALTALOR.Model.Prestashop.PsProductSupplier()
                        {
                            IDCurrency = 0,
                            IDProduct = Product.IdProduct,
                            IDProductAttribute = 0, //Sans attribut
                            IDSupplier = (uint)Supplier.Pre_Id,
                            ProductSupplierPriceTe = 0,
                            ProductSupplierReference = F_ARTFOURNISS.AF_RefFourniss
                        });
                    }
                    else
                    {
                        // For an existing link only the reference is replaced, so the price and
                        // currency already stored in PrestaShop are kept.
                        var productSupplier = PsProductSupplier.ReadProductSupplier(Product.IdProduct, (uint)Supplier.Pre_Id);
                        productSupplier.ProductSupplierReference = F_ARTFOURNISS.AF_RefFourniss;
                        PsProductSupplier.Save(productSupplier);
                    }

                    // Mise à jour du fournisseur par défaut
                    if (F_ARTFOURNISS.AF_Principal != null && F_ARTFOURNISS.AF_Principal == 1)
                    {
                        // Each principal row overwrites the default supplier and saves the
                        // product, so with several principal rows the last one in list order wins.
                        // A null Sage reference becomes an empty string here, while the link row
                        // above stores it as is.
                        Product.IDSupplier = (uint)Supplier.Pre_Id;
                        Product.SupplierReference = F_ARTFOURNISS.AF_RefFourniss != null ? F_ARTFOURNISS.AF_RefFourniss : "";
                        PSProductRepo.Update(Product);
                    }

                    // Mise à jour du Fournisseur pour les attributs PrestaShop
                    if (F_ARTICLE.AR_Gamme1 != null && F_ARTICLE.AR_Gamme1 != 0
                        && ZALTALOR.Model.Sage.F_TARIFGAM.ReadReferenceFournisseur(F_ARTICLE.AR_Ref, F_ARTFOURNISS.CT_Num) != null)
                    {
                        // This block runs only for articles with a first range whose supplier has
                        // a range price reference in Sage.
                        if (PsProductAttributeExisting == null)
                        {
                            PsProductAttributeExisting = new PsProductAttributeRepository().List(Product.IdProduct);
                        }
                        // Only local attribute articles already mapped to a combination that
                        // exists in PrestaShop are processed. Unmapped ones wait for a later sync.
                        foreach (AttributeArticle localattributeArticle in AttributeArticle.ListArticle(Article.Art_Id).Where(_ => _.Pre_Id != null && PsProductAttributeExisting.Exists(x => x.IDProductAttribute == _.Pre_Id)))
                        {
                            F_ARTENUMREF EnumereF_ARTENUMREF = localattributeArticle.EnumereF_ARTENUMREF;
                            // An enumeration without a first range number cannot be matched to a
                            // range price row, so it is skipped.
                            if (EnumereF_ARTENUMREF.AG_No1 == null || EnumereF_ARTENUMREF.AG_No1 == 0)
                            {
                                continue;
                            }
                            int No1 = (int)EnumereF_ARTENUMREF.AG_No1;
                            // A single-range article has no second number, and 0 is used instead.
                            // Example: AG_No1 3 and AG_No2 null give a lookup on (AR_Ref, CT_Num,
                            // 3, 0).
                            int No2 = EnumereF_ARTENUMREF.AG_No2 != null
                                ? (int)EnumereF_ARTENUMREF.AG_No2 : 0;
                            F_TARIFGAM F_TARIFGAM =
                                ZALTALOR.Model.Sage.F_TARIFGAM.ReadReferenceCategorieGamme1Gamme2(
                                    F_ARTICLE.AR_Ref, F_ARTFOURNISS.CT_Num, No1, No2);
                            // When a combination has no range price row for this supplier, its
                            // link is left as it is.
                            if (F_TARIFGAM == null)
                            {
                                continue;
                            }
                            // This is the same insert-or-refresh as the product-level link, but
                            // keyed on the combination, with the range row's TG_Ref as the
                            // reference.
                            if (!PsProductSupplier.ExistProductAttributeSupplier(Product.IdProduct, (uint)Supplier.Pre_Id,
                                (uint)localattributeArticle.Pre_Id))
                            {
                                PsProductSupplier.Add(new ZALTALOR.Model.Prestashop.PsProductSupplier()
                                {
                                    IDCurrency = 0,
                                    IDProduct = Product.IdProduct,
                                    IDProductAttribute = (uint)localattributeArticle.Pre_Id,
                                    IDSupplier = (uint)Supplier.Pre_Id,
                                    ProductSupplierPriceTe = 0,
                                    ProductSupplierReference = F_TARIFGAM.TG_Ref
                                });
                            }
                            else
                            {
                                var PsProductSupplierTemp = PsProductSupplier.ReadProductAttributeSupplier(
                                    Product.IdProduct, (uint)Supplier.Pre_Id, (uint)localattributeArticle.Pre_Id);
                                PsProductSupplierTemp.ProductSupplierReference = F_TARIFGAM.TG_Ref;
                                PsProductSupplier.Save(PsProductSupplierTemp);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The error is mailed and not rethrown, so the caller's synchronisation carries
                // on.
                Error.SendMailError(e.ToString());
            }
        }

        /// <summary>
        /// Mise à jour du fournisseur pour la table PsProductSupplier pour la Composition
        /// </summary>
        /// <param name="CompositionArticle">Composition local</param>
        /// <param name="Product">PrestaShopProduct Paramètrage</param>
        /// <param name="F_ARTICLE_Composition">Composition Sage</param>
        /// <param name="PsProductAttributeComposition"></param>
        private void ExecSupplierComposition(CompositionArticle CompositionArticle, PsProduct Product, F_ARTICLE_Composition F_ARTICLE_Composition, PsProductAttribute PsProductAttributeComposition)
        {
            // Any exception ends the loop and is mailed. Links saved before the failure remain.
            try
            {
                PsProductRepository PSProductRepo = new PsProductRepository();
                PsSupplierRepository PsSupplierDB = new PsSupplierRepository();

                // Suppliers are resolved as in ExecSupplierFull, but from the component's own Sage
                // reference.
                foreach (F_ARTFOURNISS F_ARTFOURNISS in F_ARTFOURNISS.ListArticle(F_ARTICLE_Composition.AR_Ref))
                {
                    F_COMPTET F_COMPTET = F_COMPTET.ReadComptet(F_ARTFOURNISS.CT_Num);
                    Supplier Supplier = Supplier.ReadSag_Id(F_COMPTET?.cbMarq ?? 0);
                    if (F_COMPTET == null || Supplier == null || Supplier.Pre_Id == null || !PsSupplierDB.ExistId((int)Supplier.Pre_Id))
                    {
                        continue;
                    }

                    PsProductSupplierRepository PsProductSupplier = new PsProductSupplierRepository();
                    //Le produit peut avoir plusieurs fournisseurs
                    if (!PsProductSupplier.ExistProductAttributeSupplier(Product.IdProduct, (uint)Supplier.Pre_Id,
                        PsProductAttributeComposition.IDProductAttribute))
                    {
                        // A new link is tied to the composition's combination. An existing
                        // link for that combination only gets its reference refreshed.
                        PsProductSupplier.Add(new ZALTALOR.Model.Prestashop.PsProductSupplier()
                        {
                            IDCurrency = 0,
                            IDProduct = Product.IdProduct,
                            IDProductAttribute = PsProductAttributeComposition.IDProductAttribute,
                            IDSupplier = (uint)Supplier.Pre_Id,
                            ProductSupplierPriceTe = 0,
                            ProductSupplierReference = F_ARTFOURNISS.AF_RefFourniss
                        });
                    }
                    else
                    {
                        var productSupplier = PsProductSupplier.ReadProductAttributeSupplier(
                            Product.IdProduct, (uint)Supplier.Pre_Id, PsProductAttributeComposition.IDProductAttribute);
                        productSupplier.ProductSupplierReference = F_ARTFOURNISS.AF_RefFourniss;
                        PsProductSupplier.Save(productSupplier);
                    }

                    // Mise à jour du fournisseur par défaut
                    if (F_ARTFOURNISS.AF_Principal != null && F_ARTFOURNISS.AF_Principal == 1)
                    {
                        // A later call for another component of the same product can overwrite
                        // this default supplier, because each principal row saves the parent
                        // product again.
                        Product.IDSupplier = (uint)Supplier.Pre_Id;
                        Product.SupplierReference = F_ARTFOURNISS.AF_RefFourniss != null ? F_ARTFOURNISS.AF_RefFourniss : "";
                        PSProductRepo.Update(Product);
                    }
                }
            }
            catch (Exception e)
            {
                // The error is mailed and not rethrown.
                Error.SendMailError(e.ToString());
            }
        }
        #endregion

        #region GestionStockAvancé

        /// <summary>
        /// Creates or loads the GARDENIA stock row keyed by the stock_available id, then copies the
        /// product's computed quantities into it. There is no exception handling here, so failures
        /// reach the caller.
        /// </summary>
        public void WriteAdvancedStock(PsProduct Product, uint IDStockAvailable)
        {
            PsGardeniaStock PsGardeniaStock;
            PsGARDENIAStockRepository PsGARDENIAStockRepo = new PsGARDENIAStockRepository();
            if (PsGARDENIAStockRepo.Exist(IDStockAvailable))
            {
                PsGardeniaStock = PsGARDENIAStockRepo.Read(IDStockAvailable);
            }
            else
            {
                PsGardeniaStock = new PsGardeniaStock();
                PsGardeniaStock.IDStockAvailable = IDStockAvailable;
                // The object returned by Add replaces the local one, so the Save below works on
                // the stored row.
                PsGardeniaStock = PsGARDENIAStockRepo.Add(PsGardeniaStock);
            }

            // Min and max are divided by Count_Supply only when it is positive. Example: 12 and 40
            // with Count_Supply 4 become 3 and 10. With 0, the row keeps its previous min and max,
            // or a new row's defaults.
            if (Product.GARDENIA_Stock.Count_Supply > 0)
            {
                PsGardeniaStock.MinimalQuantity = Product.GARDENIA_Stock.MinimalQuantity / Product.GARDENIA_Stock.Count_Supply;
                PsGardeniaStock.MaximalQuantity = Product.GARDENIA_Stock.MaximalQuantity / Product.GARDENIA_Stock.Count_Supply;
            }
            // Real and future quantities are copied with no division, whatever Count_Supply is.
            PsGardeniaStock.QuantityReal = Product.GARDENIA_Stock.QuantityReal;
            PsGardeniaStock.QuantityFuture = Product.GARDENIA_Stock.QuantityFuture;
            PsGARDENIAStockRepo.Save(PsGardeniaStock);
        }
        /// <summary>
        /// Works like the product overload, but is fed from the combination's GARDENIA stock
        /// values.
        /// </summary>
        public void WriteAdvancedStock(PsProductAttribute PsProductAttribute, uint IDStockAvailable)
        {
            PsGardeniaStock PsGardeniaStock;
            PsGARDENIAStockRepository PsGARDENIAStockRepo = new PsGARDENIAStockRepository();
            if (PsGARDENIAStockRepo.Exist(IDStockAvailable))
            {
                PsGardeniaStock = PsGARDENIAStockRepo.Read(IDStockAvailable);
            }
            else
            {
                PsGardeniaStock = new PsGardeniaStock();
                PsGardeniaStock.IDStockAvailable = IDStockAvailable;
                PsGardeniaStock = PsGARDENIAStockRepo.Add(PsGardeniaStock);
            }

            // The same guard applies: a Count_Supply of 0 leaves min and max as stored.
            if (PsProductAttribute.GARDENIA_Stock.Count_Supply > 0)
            {
                PsGardeniaStock.MinimalQuantity = PsProductAttribute.GARDENIA_Stock.MinimalQuantity / PsProductAttribute.GARDENIA_Stock.Count_Supply;
                PsGardeniaStock.MaximalQuantity = PsProductAttribute.GARDENIA_Stock.MaximalQuantity / PsProductAttribute.GARDENIA_Stock.Count_Supply;
            }
            PsGardeniaStock.QuantityReal = PsProductAttribute.GARDENIA_Stock.QuantityReal;
            PsGardeniaStock.QuantityFuture = PsProductAttribute.GARDENIA_Stock.QuantityFuture;
            PsGARDENIAStockRepo.Save(PsGardeniaStock);
        }

        /// <summary>
        /// AvailableDate is set only when a usable date is found. Otherwise the product keeps its
        /// current value. Nothing is read while ArticleDateDispoInfoLibreActif is off.
        /// </summary>
        public void ReadDateDispo(PsProduct Product, F_ARTICLE F_ARTICLE)
        {
            try
            {
                if (ArticleDateDispoInfoLibreActif)
                {
                    // Type 1 reads the supplier forecast date. Any other type reads the free
                    // information field named in ArticleDateDispoInfoLibreName.
                    if (ArticleDateDispoTypeInfo == 1)
                    {
                        var DateDispo = (DateTime?)null;
                        DateDispo = F_ARTICLE.GetDateTimePrevFournisseur(F_ARTICLE.AR_Ref);
                        // A null or DateTime.MinValue result counts as no date.
                        if (DateDispo != null && DateDispo > DateTime.MinValue)
                        {
                            Product.AvailableDate = DateDispo;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(ArticleDateDispoInfoLibreName))
                        {
                            var DateDispo = (DateTime?)null;
                            // The field's definition on F_ARTICLE gives its Sage type, which
                            // decides how the value is read. When the definition is missing, 0 is
                            // switched on instead of a type.
                            var CBSysLibre = cbSysLibre.ReadInformationLibre(ArticleDateDispoInfoLibreName, cbSysLibre.CB_FileEnum.F_ARTICLE);
                            switch ((CBSysLibre != null ? (cbSysLibre.CB_TypeEnum)CBSysLibre.CB_Type : 0))
                            {

                                // A small date falls through to the date case and is read the same
                                // way.
                                case cbSysLibre.CB_TypeEnum.SageSmallDate:

                                case cbSysLibre.CB_TypeEnum.SageDate:
                                    //Val Information Libre Article: lecture Date variable type date
                                    DateDispo = F_ARTICLE.ReadArticleInformationLibreDate(ArticleDateDispoInfoLibreName, F_ARTICLE.AR_Ref);
                                    break;

                                case cbSysLibre.CB_TypeEnum.SageText:
                                case cbSysLibre.CB_TypeEnum.SageTable:
                                    string dateToParse;
                                    //Val Information Libre Article: lecture Date en Text
                                    dateToParse = F_ARTICLE.ReadArticleInformationLibreText(ArticleDateDispoInfoLibreName, F_ARTICLE.AR_Ref);
                                    // Text is trimmed and checked with Global.IsDate before
                                    // DateTime.Parse, which reads it in the current thread
                                    // culture.
                                    if (!string.IsNullOrWhiteSpace(dateToParse)
                                        && Global.IsDate(dateToParse.Trim()))
                                    {
                                        DateDispo = DateTime.Parse(dateToParse.Trim());
                                    }
                                    break;
                            }

                            // Field types with no case leave DateDispo null, so the product's date
                            // is not touched.
                            if (DateDispo != null)
                            {
                                Product.AvailableDate = DateDispo;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Error.SendMailError("[ReadDateDispo]" + e.ToString());
            }
        }

        /// <summary>
        /// Mettre à jour La disponibilité date pour le produit Prestashop
        /// </summary>
        /// <param name="ProductAttribute">Produit Prestashop</param>
        /// <param name="F_ARTICLE">Produit Sage</param>
        public void ReadDateDispo(PsProductAttribute ProductAttribute, F_ARTICLE F_ARTICLE)
        {
            // The product reader runs on a fresh PsProduct, so the combination only gets a date
            // read from Sage now, never one left on the parent product.
            PsProduct PsProduct = new PsProduct();
            this.ReadDateDispo(PsProduct, F_ARTICLE);
            // A missing date, or one not after 1753-01-01, clears the combination's date instead
            // of keeping its old value.
            if (PsProduct.AvailableDate != null && PsProduct.AvailableDate > new DateTime(1753, 1, 1))
            {
                ProductAttribute.AvailableDate = (DateTime)PsProduct.AvailableDate;
            }
            else
            {
                ProductAttribute.AvailableDate = null;
            }
        }

        /// <summary>
        /// Derives the minimum order quantity from one Sage source, chosen by the settings in
        /// priority order: conditioning, then sales unit, then a free information field. If an
        /// enabled branch's Sage code is null, the next enabled branch is tried.
        /// </summary>
        public void ReadMinimalQuantity(PsProduct Product, F_ARTICLE F_ARTICLE)
        {
            try
            {
                // While the option is off, Product.MinimalQuantity is left as it is.
                if (!QuantiteMiniActif)
                {
                    return;
                }
                int DServiceA = 0;
                if (QuantiteMiniConditionnement && F_ARTICLE.AR_Condition != null)
                {
                    int Condition = (int)F_ARTICLE.AR_Condition;
                    // Each conditioning code is looked up once and cached, including a 0 for
                    // non-numeric text, so that code does not hit Sage again. Example: text " 6 "
                    // trims to 6.
                    if (!ConditionnementCache.TryGetValue(Condition, out DServiceA))
                    {
                        var pCondition = ZALTALOR.Model.Sage.P_CONDITIONNEMENT.ReadConditionnement(Condition);
                        if (pCondition != null && !string.IsNullOrWhiteSpace(pCondition.P_Conditionnement) && Global.IsNumericSimple(pCondition.P_Conditionnement.Trim()))
                        {
                            DServiceA = int.Parse(pCondition.P_Conditionnement.Trim());
                        }
                        ConditionnementCache[Condition] = DServiceA;
                    }
                }
                else if (QuantiteMiniUniteVente && F_ARTICLE.AR_UniteVen != null)
                {
                    int uniteVente = (int)F_ARTICLE.AR_UniteVen;
                    // Unit codes are cached the same way, and the unit label must be a plain
                    // number. Example: a label of "12" gives 12, and "Piece" gives 0.
                    if (!UniteCache.TryGetValue(uniteVente, out DServiceA))
                    {
                        var pUnite = ZALTALOR.Model.Sage.P_UNITE.ReadUnite(uniteVente);
                        if (pUnite != null && !string.IsNullOrWhiteSpace(pUnite.U_Intitule) && Global.IsNumericSimple(pUnite.U_Intitule.Trim()))
                        {
                            DServiceA = int.Parse(pUnite.U_Intitule.Trim());
                        }
                        UniteCache[uniteVente] = DServiceA;
                    }
                }
                else if (QuantiteMiniInfoLibre && !string.IsNullOrEmpty(QuantiteMiniInfoLibreName))
                {
                    // The Sage type of the named field decides whether a number or a text is read.
                    var cbInfoLibre = cbSysLibre.ReadInformationLibre(QuantiteMiniInfoLibreName, cbSysLibre.CB_FileEnum.F_ARTICLE);
                    int typeInfo = cbInfoLibre != null ? cbInfoLibre.CB_Type : 0;
                    switch ((cbSysLibre.CB_TypeEnum)typeInfo)
                    {
                        case cbSysLibre.CB_TypeEnum.SageValeur:
                        case cbSysLibre.CB_TypeEnum.SageMontant:
                            decimal? numeriqueInfoLibre;
                            numeriqueInfoLibre = F_ARTICLE.ReadArticleInformationLibreNumerique(QuantiteMiniInfoLibreName, F_ARTICLE.AR_Ref);
                            // Positive values are floored, so 2.7 gives 2. Zero or negative values
                            // leave 0.
                            if (numeriqueInfoLibre != null && numeriqueInfoLibre > 0)
                            {
                                DServiceA = (int)Math.Floor((decimal)numeriqueInfoLibre);
                            }
                            break;

                        case cbSysLibre.CB_TypeEnum.SageText:
                        case cbSysLibre.CB_TypeEnum.SageTable:
                            string texteInfoLibre = F_ARTICLE.ReadArticleInformationLibreText(QuantiteMiniInfoLibreName, F_ARTICLE.AR_Ref);
                            if (!string.IsNullOrWhiteSpace(texteInfoLibre)
                                && Global.IsNumericSimple(texteInfoLibre.Trim()))
                            {
                                // Numeric text is parsed as an int after trimming.
                                DServiceA = int.Parse(texteInfoLibre.Trim());
                            }
                            break;
                    }
                }

                // A result of 0, from an unreadable source or no matching branch, becomes 1, so
                // the product always ends up with at least 1.
                Product.MinimalQuantity = (uint)(DServiceA > 0 ? DServiceA : 1);
            }
            catch (Exception e)
            {
                // If a parse or read throws, the error is mailed and Product.MinimalQuantity keeps
                // its earlier value.
                Error.SendMailError("[ReadMinimalQuantity] " + e.ToString());
            }
        }

        /// <summary>
        /// Mettre à jour La Quantité Minimum à commander pour le produit Prestashop
        /// </summary>
        /// <param name="ProductAttribute">Produit Prestashop</param>
        /// <param name="F_ARTICLE">Produit Sage</param>
        public void ReadMinimalQuantity(PsProductAttribute ProductAttribute, F_ARTICLE F_ARTICLE)
        {
            // A fresh PsProduct is used, so when the option is off or the read fails, the
            // combination receives the value of a newly built PsProduct.
            PsProduct PsProduct = new PsProduct();
            this.ReadMinimalQuantity(PsProduct, F_ARTICLE);
            if (PsProduct.MinimalQuantity >= 0)
            {
                ProductAttribute.MinimalQuantity = PsProduct.MinimalQuantity;
            }
            // A zero is raised to 1, so the combination never keeps a minimum of 0.
            if (ProductAttribute.MinimalQuantity == 0)
            {
                ProductAttribute.MinimalQuantity = 1;
            }
        }

        #endregion
    }
}
