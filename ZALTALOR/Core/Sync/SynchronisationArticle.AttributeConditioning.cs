/*
 * Fills PrestaShop combination records from Sage article data. ReadRefEANAttribute sets a
 * combination's reference and barcode from the Sage record for its two range values, falling back
 * to the article's own values. ReadWeightAttribute derives a combination weight from the first
 * range's enumerated value, scaled by an optional free-info coefficient and stored relative to the
 * product weight. ExecConditioning creates or updates one combination per valid packaging entry of
 * the article, with its attribute link, stock, price, languages and free info. It then optionally
 * deletes combinations no longer matched by any entry and finally calls WriteDate; errors are
 * caught and passed to Error.SendMailError rather than rethrown.
 */
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALTALOR.Core.Sync
{
    /// <summary>
    /// Gestion des articles ZALTALOR
    /// </summary>
    public partial class SynchronisationArticle
    {
        #region EAN/Référence

        public void ReadRefEANAttribute(PsProductAttribute PsProductAttribute, F_ARTICLE F_ARTICLE, F_ARTGAMME EnumereGamme1, F_ARTGAMME EnumereGamme2)
        {
            // Called before the try block, so it runs even if the Sage lookup below fails.
            EnsureEmptyIdentifiers(PsProductAttribute);

            try
            {
                string strRef = string.Empty;
                string strEAN = string.Empty;

                // Looks up the record for the article reference and both range numbers; when none
                // is found both strings stay empty and every value falls back to the article
                // itself.
                var ArtEnumRef = F_ARTENUMREF.ReadReferenceGamme1Gamme2(F_ARTICLE.AR_Ref, EnumereGamme1.AG_No.Value, EnumereGamme2.AG_No.Value);
                if (ArtEnumRef != null)
                {
                    strRef = ArtEnumRef.AE_Ref;
                    strEAN = ArtEnumRef.AE_CodeBarre;
                }

                // EAN
                if (!string.IsNullOrEmpty(strEAN))
                {
                    // The range-specific barcode takes precedence, and both branches pass through
                    // Global.RemovePurgeEAN, so the article barcode is treated the same way as the
                    // range one.
                    PsProductAttribute.Ean13 = Global.RemovePurgeEAN(strEAN);
                }
                else
                {
                    PsProductAttribute.Ean13 = Global.RemovePurgeEAN(F_ARTICLE.AR_CodeBarre);
                }

                // Référence
                if (!string.IsNullOrEmpty(strRef))
                {
                    PsProductAttribute.Reference = strRef;
                }
                else
                {
                    // A null article reference becomes an empty string, so Reference is never left
                    // null here.
                    PsProductAttribute.Reference = F_ARTICLE.AR_Ref != null ? F_ARTICLE.AR_Ref : "";
                }

                // A null or empty supplier reference is normalised to an empty string, so it is
                // never null after this call.
                if (string.IsNullOrEmpty(PsProductAttribute.SupplierReference))
                {
                    PsProductAttribute.SupplierReference = "";
                }
            }
            catch (Exception err)
            {
                // An exception from the lookup is passed on and not rethrown, so the attribute
                // keeps whatever fields were already set.
                Error.SendMailError(err.ToString());
            }
        }

        #endregion

        #region Poids

        /// <summary>
        /// The weight is only computed when the article's first range number is listed in
        /// CombinationWithWeightConversion; otherwise only the subtraction of the product weight at
        /// the end can change the combination.
        /// </summary>
        public void ReadWeightAttribute(PsProduct Product, PsProductAttribute PsProductAttribute, F_ARTICLE F_ARTICLE, F_ARTGAMME EnumereGamme1)
        {
            decimal decWeight = 0;
            decimal conversionCoefficient = 1;

            try
            {
                bool isNumeric;

                if (CombinationWithWeightConversion.Contains(Convert.ToInt32(F_ARTICLE.AR_Gamme1)))
                {
                    try
                    {
                        // The free-info field is optional; when it is not configured the
                        // coefficient stays at 1.
                        if(!string.IsNullOrEmpty(InformationLibreCoefficientConversion))
                        {
                            var infoLibre = cbSysLibre.ReadInformationLibre(InformationLibreCoefficientConversion, cbSysLibre.CB_FileEnum.F_ARTICLE);
                            // The declared type of the free-info field decides whether it is read
                            // as a number or as text.
                            switch (infoLibre == null ? 0 : infoLibre.CB_Type)
                            {
                                case (int)cbSysLibre.CB_TypeEnum.SageValeur:
                                case (int)cbSysLibre.CB_TypeEnum.SageMontant:
                                    decimal? conversionCoefficientNullable = F_ARTICLE.ReadArticleInformationLibreNumerique(InformationLibreCoefficientConversion, F_ARTICLE.AR_Ref);
                                    // A null or zero coefficient is ignored and 1 is kept, so a
                                    // missing value cannot zero the weight.
                                    if (conversionCoefficientNullable != null && conversionCoefficientNullable != 0)
                                    {
                                        conversionCoefficient = conversionCoefficientNullable.Value;
                                    }
                                    break;
                                case (int)cbSysLibre.CB_TypeEnum.SageTable:
                                case (int)cbSysLibre.CB_TypeEnum.SageText:
                                    string strInfoLibreVal = F_ARTICLE.ReadArticleInformationLibreText(InformationLibreCoefficientConversion, F_ARTICLE.AR_Ref);
                                    if (!string.IsNullOrWhiteSpace(strInfoLibreVal))
                                    {
                                        if (Global.IsNumeric(strInfoLibreVal.Trim(), out isNumeric))
                                        {
                                            // When IsNumeric's out flag is true, dots become
                                            // commas before decimal.Parse with the current
                                            // culture, so "2.5" is parsed as "2,5".
                                            conversionCoefficient = decimal.Parse(isNumeric ? strInfoLibreVal.Trim().Replace('.', ',') : strInfoLibreVal.Trim());
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        // A failure while reading the coefficient is only reported; the weight
                        // below is still computed with the coefficient read so far, 1 by default.
                        Error.SendMailError("[ReadWeightAttribute]" + err.ToString());
                    }
                }

                if (CombinationWithWeightConversion.Contains(Convert.ToInt32(F_ARTICLE.AR_Gamme1)))
                {
                    if (EnumereGamme1 != null && !string.IsNullOrEmpty(EnumereGamme1.EG_Enumere))
                    {
                        if (Global.IsNumeric(EnumereGamme1.EG_Enumere.Trim(), out isNumeric))
                        {
                            // The first range's enumerated value is taken as the raw weight, with
                            // the same dot-to-comma handling as the coefficient; for example "500"
                            // gives 500.
                            decWeight = decimal.Parse(isNumeric ? EnumereGamme1.EG_Enumere.Trim().Replace('.', ',') : EnumereGamme1.EG_Enumere.Trim());
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Error.SendMailError("[ReadWeightAttribute]" + err.ToString());
            }


            // On écrase si le poids sur l'article est supérieur à zéro
            // ou si c'est un article sur lequel on retire le poids de la colonne 1 au poids indiqué sur l'article
            if(decWeight != 0 || CombinationWithWeightConversion.Contains(Convert.ToInt32(F_ARTICLE.AR_Gamme1)))
            {
                // decWeight is only set inside the list branch, so this test reduces to list
                // membership, and for listed articles a zero weight is written too. Example:
                // enumerated value 500 with coefficient 0.001 gives 0.5.
                PsProductAttribute.Weight = decWeight * conversionCoefficient;
            }

            if (PsProductAttribute.Weight != 0 && Product.Weight != 0)
            {
                // The combination weight is stored as the difference from the product weight:
                // continuing the example with a product weight of 0.2, the combination gets 0.3.
                // This also applies to an existing nonzero weight on articles outside the list.
                PsProductAttribute.Weight = PsProductAttribute.Weight - Product.Weight;
            }
        }

        #endregion

        #region Conditionnement

        public void ExecConditioning(Article Article, PsProduct PsProduct, F_TAXE TaxeTVA, F_ARTICLE F_ARTICLE)
        {
            PsProductRepository productRepository = new PsProductRepository();
            try
            {
                if (F_ARTICLE == null)
                {
                    // The Sage article may be passed as null, in which case it is read again by
                    // the local article's Sag_Id.
                    F_ARTICLE = F_ARTICLE.ReadArticle(Article.Sag_Id);
                }

                PsAttributeGroupRepository attributeGroupRepository = new PsAttributeGroupRepository();
                PsProductAttributeRepository productAttributeRepository = new PsProductAttributeRepository();
                PsProductAttributeCombinationRepository productAttributeCombinationRepository = new PsProductAttributeCombinationRepository();

                // Groupe de gamme à utiliser pour le conditionnement
                var configGroupe = ConditioningGroup.ReadSage(F_ARTICLE.AR_Condition ?? 0);

                // S'il n'y a pas de conditionnement, ou qu'il est impossible de trouver le groupe de gamme PrestaShop qui lui est associé alors le script s'arrête
                if (!F_ARTICLE.AR_Condition.HasValue || F_ARTICLE.AR_Condition == 0 || configGroupe == null || !attributeGroupRepository.ExistAttributeGroup((uint)configGroupe.Pre_Id)) return;

                // Liste des conditionnements de l'article
                List<ConditioningArticle> listConditioningArticle = ConditioningArticle.ListArticleSync(Article.Art_Id, true);

                // S'il y a un conditionnement par défaut alors on retire tous les conditionnements par défaut pour y appliquer ses paramètres
                ConditioningArticle.CheckDefaultConditioningArticle(listConditioningArticle, PsProduct);

                // Reached only when the article has a nonzero packaging group whose configured
                // attribute group exists. Existing combinations are indexed by id so each
                // packaging entry's Pre_Id can be matched; a duplicate id would make ToDictionary
                // throw and end the method in the catch.
                Dictionary<int, PsProductAttribute> ProductAttributeIndexed = productAttributeRepository.List(PsProduct.IdProduct).ToDictionary(a => (int)a.IDProductAttribute, a => a);

                // Init des informations libres si actif
                Dictionary<string, decimal> infoLibreNumericsAttribute = null;
                Dictionary<string, decimal> infoLibreNumericsLang = null;
                Dictionary<string, string> infoLibreTextsAttribute = null;
                Dictionary<string, string> infoLibreTextsLang = null;
                Dictionary<string, DateTime?> infoLibreDatesAttribute = null;
                Dictionary<string, DateTime?> infoLibreDatesLang = null;

                // Lazy loader: free-info values are read from Sage once, on the first entry that
                // needs them, and the numeric dictionary being non-null serves as the loaded flag.
                void LoadInfoLibreArticle()
                {
                    if (infoLibreNumericsAttribute != null) return;
                    IEnumerable<ArticleCustomField> listCFAttribute = ArticleCustomField.ListProductAttribute();
                    IEnumerable<ArticleCustomField> listCFLang = ArticleCustomField.ListProductLang();
                    infoLibreNumericsAttribute = F_ARTICLE.ReadAllInfoLibreNumerique(F_ARTICLE.AR_Ref, listCFAttribute);
                    infoLibreTextsAttribute = F_ARTICLE.ReadAllInfoLibreText(F_ARTICLE.AR_Ref, listCFAttribute);
                    infoLibreDatesAttribute = F_ARTICLE.ReadAllInfoLibreDate(F_ARTICLE.AR_Ref, listCFAttribute);
                    infoLibreNumericsLang = F_ARTICLE.ReadAllInfoLibreNumerique(F_ARTICLE.AR_Ref, listCFLang);
                    infoLibreTextsLang = F_ARTICLE.ReadAllInfoLibreText(F_ARTICLE.AR_Ref, listCFLang);
                    infoLibreDatesLang = F_ARTICLE.ReadAllInfoLibreDate(F_ARTICLE.AR_Ref, listCFLang);
                }

                // Highest packaging quantity seen so far; the product quantity is only ever raised
                // to it during the loop.
                int maxQuantity = 0;
                foreach (ConditioningArticle ConArt in listConditioningArticle)
                {
                    // si c'est un conditionnement valide
                    if (ConArt.EnumereF_CONDITION != null)
                    {
                        // An entry reuses a combination only if its Pre_Id is nonzero and still
                        // belongs to the product; otherwise a new combination is built and added
                        // below.
                        bool existingAttribute = ConArt.Pre_Id != null && ConArt.Pre_Id != 0 && ProductAttributeIndexed.ContainsKey(ConArt.Pre_Id.Value);
                        PsProductAttribute PsProductAttribute = existingAttribute
                            ? ProductAttributeIndexed[ConArt.Pre_Id.Value] : new PsProductAttribute();

                        EnsureEmptyIdentifiers(PsProductAttribute);

                        // Reference falls back from the packaging reference to the local article
                        // reference, then to an empty string.
                        PsProductAttribute.Reference = !string.IsNullOrEmpty(ConArt.EnumereF_CONDITION.CO_Ref) ? ConArt.EnumereF_CONDITION.CO_Ref : Article.Art_Ref != null ? Article.Art_Ref : "";

                        if (string.IsNullOrEmpty(PsProductAttribute.SupplierReference))
                        {
                            PsProductAttribute.SupplierReference = "";
                        }

                        // The packaging barcode goes through RemovePurgeEAN, while the local
                        // article's Art_Ean13 fallback is used unchanged.
                        PsProductAttribute.Ean13 = !string.IsNullOrEmpty(ConArt.EnumereF_CONDITION.CO_CodeBarre) ? Global.RemovePurgeEAN(ConArt.EnumereF_CONDITION.CO_CodeBarre) : Article.Art_Ean13;

                        // With the option on, the UPC holds the packaging quantity with up to four
                        // decimals and a dot separator, e.g. 2.5 gives "2.5" and 6 gives "6". With
                        // the option off, or no quantity, an empty string replaces any existing
                        // UPC.
                        var upc = ConArt.EnumereF_CONDITION.EC_Quantite.HasValue && ArticleConditionnementQuantiteToUPC
                            ? ConArt.EnumereF_CONDITION.EC_Quantite.Value.ToString("0.####").Replace(',', '.') : string.Empty;
                        PsProductAttribute.Upc = upc;

                        ReadWeightConditioning(PsProduct, PsProductAttribute, ConArt.EnumereF_CONDITION);
                        // Only the default entry gets 1; others get null rather than 0.
                        PsProductAttribute.DefaultOn = ConArt.ConArt_Default ? 1 : null;

                        if (ConArt.ConArt_Default)
                        {
                            productAttributeRepository.EraseDefault(PsProduct.IdProduct, PsProductAttribute.IDProductAttribute);
                        }

                        int intQuantityConditioning = 0;
                        // With ArticleStock at zero the quantity stays 0, and that 0 is what
                        // WriteStockAvailableProductAttribute writes later.
                        if (ArticleStock != 0)
                        {
                            intQuantityConditioning = ReadQuantityConditioning(PsProductAttribute, F_ARTICLE, ConArt.EnumereF_CONDITION);

                            // Limitation du stock 
                            if (LimiteStockConditionnement)
                            {
                                // Because the test is >=, quantities 10, 4 and 24 set the product
                                // quantity to 10 then 24, saving the product on each new maximum.
                                if (intQuantityConditioning >= maxQuantity)
                                {
                                    maxQuantity = intQuantityConditioning;
                                    PsProduct.Quantity = maxQuantity;
                                    productRepository.Update(PsProduct);
                                }
                            }
                        }

                        // Prices are only synchronised when the local article allows it and the
                        // packaging entry has a nonzero CO_No.
                        if (Article.Art_SyncPrice && ConArt.EnumereF_CONDITION.CO_No != null && ConArt.EnumereF_CONDITION.CO_No != 0)
                        {
                            ReadPriceConditioning(PsProduct, PsProductAttribute, F_ARTICLE, ConArt.EnumereF_CONDITION, TaxeTVA);
                        }

                        // ---- Sauvegarde de la déclinaison ----
                        if (existingAttribute)
                        {
                            // Avant la sauvegarde : forcer l'id_product correct s'il a dérivé
                            if (PsProduct.IdProduct != 0 && PsProductAttribute.IDProduct != PsProduct.IdProduct)
                            {
                                Log.WriteLog($"ExecConditioning : correction id_product de la déclinaison {PsProductAttribute.IDProductAttribute} (était {PsProductAttribute.IDProduct}, doit être {PsProduct.IdProduct}) pour l'article Art_Id={Article.Art_Id} (Sag_Id={Article.Sag_Id}).");
                                PsProductAttribute.IDProduct = PsProduct.IdProduct;
                            }

                            // Minimal quantity of an existing combination only changes when both
                            // options are on: the entry with Sag_Id 0 takes the Sage article's
                            // minimum, every other entry is reset to 1.
                            if (QuantiteMiniActif && QuantiteMiniInfoLibre)
                            {
                                // Si c'est le PG, alors on prend la quantité minimale de l'article Sage
                                if (ConArt.Sag_Id == 0)
                                {
                                    // Quand c'est un conditionnement
                                    ReadMinimalQuantity(PsProductAttribute, F_ARTICLE);
                                }
                                else
                                {
                                    PsProductAttribute.MinimalQuantity = 1;
                                }
                            }

                            // Existing combinations are saved and their shop data refreshed
                            // through ExecShopProductAttribute, unlike new ones, which go through
                            // CheckShopProductAttribute.
                            productAttributeRepository.Save(PsProductAttribute);
                            ExecShopProductAttribute(PsProductAttribute);
                        }
                        else
                        {
                            // Garde-fou : ne jamais créer une déclinaison avec id_product = 0
                            if (PsProduct.IdProduct == 0)
                            {
                                // The continue skips language rows, the attribute link, stock and
                                // free info for this entry, so nothing is written for it until the
                                // product has an id.
                                Error.SendMailError($"ExecConditioning : PsProduct.IdProduct = 0 pour l'article Art_Id={Article.Art_Id} (Sag_Id={Article.Sag_Id}) - création de la déclinaison annulée pour éviter un id_product orphelin.");
                                continue;
                            }

                            // Add
                            PsProductAttribute.IDProduct = PsProduct.IdProduct;

                            // New combinations start at 1 whatever the options, and only the
                            // Sag_Id 0 entry is overwritten when both options are on.
                            PsProductAttribute.MinimalQuantity = 1;
                            // Si c'est le PG, alors on prend la quantité minimale de l'article Sage
                            if (QuantiteMiniActif && QuantiteMiniInfoLibre && ConArt.Sag_Id == 0)
                            {
                                // Quand c'est un conditionnement                                
                                ReadMinimalQuantity(PsProductAttribute, F_ARTICLE);
                            }

                            // The returned object replaces the local one so the following steps
                            // use the id given by the repository.
                            PsProductAttribute = productAttributeRepository.Add(PsProductAttribute, Global.CurrentShop.IdShop); // Ajout


                            // The new id is written back to the packaging entry and saved, so the
                            // next run finds the combination through Pre_Id and the cleanup below
                            // keeps it.
                            ConArt.Pre_Id = (int)PsProductAttribute.IDProductAttribute;
                            ConArt.Save();

                            // The shop link is only added when the shop or the combination shop
                            // data is not in unique mode.
                            if (!UniqueShop || !UniqueShopAttribute)
                            {
                                CheckShopProductAttribute(PsProductAttribute); // Ajout du magasin
                            }
                        }

                        var productAttributeLangRepository = new PsProductAttributeLangRepository();
                        // Each active language of the current shop gets an empty language row if
                        // the combination has none yet.
                        foreach (PsLang Lang in new PsLangRepository().ListActive(active: 1, idShop: Global.CurrentShop.IdShop))
                        {
                            if (!productAttributeLangRepository.Exist(PsProductAttribute.IDProductAttribute, Lang.IDLang))
                            {
                                productAttributeLangRepository.Add(new PsProductAttributeLang()
                                {
                                    IdLang = Lang.IDLang,
                                    IdProductAttribute = PsProductAttribute.IDProductAttribute,
                                    AvailableNow = "",
                                    AvailableLater = ""
                                });
                            }
                        }

                        //Ajoute le conditionnement par défaut sur la fiche produit
                        if (ConArt.ConArt_Default)
                        {
                            // The default entry's combination is also recorded on the product as
                            // its cached default combination and saved at once.
                            PsProduct.CacheDefaultAttribute = PsProductAttribute.IDProductAttribute;
                            productRepository.Update(PsProduct);
                        }
                        // ---- Ajout de l'attribut pour le conditionnement si nécessaire ----
                        if (!productAttributeCombinationRepository.ExistAttributeProductAttribute(ConArt.Con_Id, PsProductAttribute.IDProductAttribute))
                        {
                            // Links the packaging entry's Con_Id attribute to the combination
                            // once; an existing link is left as it is.
                            productAttributeCombinationRepository.Add(new PsProductAttributeCombination()
                            {
                                IDAttribute = ConArt.Con_Id,
                                IDProductAttribute = PsProductAttribute.IDProductAttribute
                            });
                        }

                        // ---- Stock ----
                        WriteStockAvailableProductAttribute(PsProduct, PsProductAttribute, intQuantityConditioning);

                        // ---- Info libres ----
                        if (ConArt.Pre_Id != null && ConArt.Pre_Id != 0)
                        {
                            // Runs for reused and new entries alike, since new ones received a
                            // Pre_Id above; the first call loads every free-info dictionary.
                            LoadInfoLibreArticle();

                            // Combination-level and language-level free info are transferred
                            // separately, the latter with Global.Lang.
                            ArticleCustomField.TransfertInfoLibreGenerique(F_ARTICLE.AR_Ref, (uint)(ConArt.Pre_Id ?? 0), infoLibreNumericsAttribute,
                                infoLibreTextsAttribute, infoLibreDatesAttribute, "product_attribute");

                            ArticleCustomField.TransfertInfoLibreGenerique(F_ARTICLE.AR_Ref, (uint)(ConArt.Pre_Id ?? 0), infoLibreNumericsLang,
                                infoLibreTextsLang, infoLibreDatesLang, "product_lang", Global.Lang);
                        }
                    }
                }

                // Nettoyage auto des conditionnements supprimés dans Sage si le paramètre est actif (valeur par défaut)
                if (ArticleConditionnementSuppressionSage)
                {
                    // The index is built from every packaging entry, including those skipped in
                    // the loop for lacking EnumereF_CONDITION, so their combinations are kept.
                    List<PsProductAttribute> listProductAttribute = productAttributeRepository.List(PsProduct.IdProduct);
                    // Packs sharing a key, such as two still without a shop id (both 0), are
                    // indexed once under that key.
                    Dictionary<int, ConditioningArticle> listConArtIdIndexed = listConditioningArticle.GroupBy(a => a.Pre_Id ?? 0).ToDictionary(g => g.Key, g => g.First());
                    foreach (PsProductAttribute ProductAttribute in listProductAttribute)
                    {
                        // Example: entries with Pre_Id 12 and 15 and combinations 12, 15 and 18
                        // lead to 18 being deleted.
                        if (!listConArtIdIndexed.ContainsKey((int)ProductAttribute.IDProductAttribute))
                        {
                            productAttributeRepository.Delete(ProductAttribute);
                        }
                    }
                }

                // Runs only after the loop and the cleanup finish without an exception.
                productAttributeRepository.WriteDate(PsProduct.IdProduct);
            }
            catch (Exception err)
            {
                // Any failure ends the method; work saved before it stays in place and the date is
                // not written.
                Error.SendMailError(err.ToString());
            }
        }

        #endregion
    }
}
