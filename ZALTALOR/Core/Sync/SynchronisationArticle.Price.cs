/*
 * Computes the ecotax and prices that a Sage article sends to its Prestashop product or
 * combination. ReadEcoTaxe reads up to two eco-tax codes from the article's accounting record for
 * a category. When the article gives none and the product's taxe_famillesage flag is set, it reads
 * them from the family's record instead. It turns those codes into amounts without VAT, stores
 * them on the product and saves it. ReadPrice finds the Prestashop tax for the article's VAT and
 * gets the net selling price from GetHTPrice. When wholesale sending is enabled it also gets the
 * cost price from GetHTWholesalePrice, then saves the product. GetHTPrice subtracts
 * Product.ecotaxe_htsage from tax-inclusive prices, so that field must already hold the ecotax
 * when ReadPrice runs.
 */
using ZALTALOR.Model;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using ZALTALOR.Core.Parametres;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALTALOR.Core.Sync
{
    public partial class SynchronisationArticle
    {
        #region Sage to Prestashop
        /// <summary>
        /// Lire les taxes selon configuration
        /// </summary>
        /// <param name="Product">Object du produit Prestashop</param>
        /// <param name="TaxeTVA">Taxe TVA réel de l'article</param>
        /// <param name="CatCompta">Categorie comptable</param>
        /// <returns>Liste des taxes</returns>
        public List<F_TAXE> ReadEcoTaxe(F_ARTICLE F_ARTICLE, PsProduct Product, F_TAXE TaxeTVA, int CatCompta)
        {
            // The repository is only used once both ecotax fields have been set, to save the
            // product.
            var PsProductRepository = new PsProductRepository();

            // With no product, nothing is read or saved and an empty list is returned.
            if (Product != null)
            {
                // Tax records are collected in the order the switches read them. Only the first
                // two entries become ecotax, and the whole list goes back to the caller.
                List<F_TAXE> list = new List<F_TAXE>();

                // Any exception is mailed, and the list gathered up to that point is still
                // returned.
                try
                {
                    // Ecotax is reset so that the first tax sets it and the second adds to it,
                    // instead of adding to a previous run's value.
                    Product.Ecotax = 0;

                    // With category 0, no tax is looked up, Ecotax stays at the 0 just set and the
                    // product is not saved.
                    if (CatCompta != 0)
                    {
                        // Reads the article's accounting record for this reference and category.
                        // When nothing is found, only the family fallback below can supply taxes.
                        var Model = F_ARTCOMPTA.ReadReferenceChampType(F_ARTICLE.AR_Ref, CatCompta, 0);
                        if (Model != null)
                        {
                            // TaxSageEco picks which of the record's three tax code slots holds
                            // the ecotax. CodeTaxe2et3 reads two slots, so two amounts can be
                            // added together, and any other value adds nothing.
                            switch (TaxSageEco)
                            {
                                case TaxSage.CodeTaxe1:
                                    if (!string.IsNullOrEmpty(Model.ACP_ComptaCPT_Taxe1))
                                    {
                                        // The record is added exactly as ReadCode returns it. A
                                        // null first entry is what sends the code to the family
                                        // fallback below.
                                        F_TAXE Taxe = F_TAXE.ReadCode(Model.ACP_ComptaCPT_Taxe1);
                                        {
                                            list.Add(Taxe);
                                        }
                                    }
                                    break;
                                case TaxSage.CodeTaxe2:
                                    if (!string.IsNullOrEmpty(Model.ACP_ComptaCPT_Taxe2))
                                    {
                                        F_TAXE Taxe = F_TAXE.ReadCode(Model.ACP_ComptaCPT_Taxe2);
                                        {
                                            list.Add(Taxe);
                                        }
                                    }
                                    break;
                                case TaxSage.CodeTaxe3:
                                    if (!string.IsNullOrEmpty(Model.ACP_ComptaCPT_Taxe3))
                                    {
                                        F_TAXE Taxe = F_TAXE.ReadCode(Model.ACP_ComptaCPT_Taxe3);
                                        {
                                            list.Add(Taxe);
                                        }
                                    }
                                    break;
                                // Slot 2 is read before slot 3, so when both are filled slot 2
                                // becomes list[0] and slot 3 becomes list[1]. If only slot 3 is
                                // filled, it becomes list[0].
                                case TaxSage.CodeTaxe2et3:
                                    if (!string.IsNullOrEmpty(Model.ACP_ComptaCPT_Taxe2))
                                    {
                                        F_TAXE Taxe = F_TAXE.ReadCode(Model.ACP_ComptaCPT_Taxe2);
                                        {
                                            list.Add(Taxe);
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(Model.ACP_ComptaCPT_Taxe3))
                                    {
                                        F_TAXE Taxe = F_TAXE.ReadCode(Model.ACP_ComptaCPT_Taxe3);
                                        {
                                            list.Add(Taxe);
                                        }
                                    }
                                    break;
                            }
                        }

                        // The family is read only when the article gave no tax or its first tax
                        // came back null, and only when the product's taxe_famillesage flag is
                        // set.
                        if (!list.Any() || list[0] == null)
                        {
                            if (Product.taxe_famillesage)
                            {
                                // The family's accounting record for the same category is read
                                // with the same slot rules as the article.
                                var ModelFamille = F_FAMCOMPTA.ReadFamilleChampType(F_ARTICLE.FA_CodeFamille, CatCompta, 0);
                                if (ModelFamille != null)
                                {
                                    switch (TaxSageEco)
                                    {
                                        case TaxSage.CodeTaxe1:
                                            if (!string.IsNullOrEmpty(ModelFamille.FCP_ComptaCPT_Taxe1))
                                            {
                                                F_TAXE Taxe = F_TAXE.ReadCode(ModelFamille.FCP_ComptaCPT_Taxe1);
                                                {
                                                    list.Add(Taxe);
                                                }
                                            }
                                            break;
                                        case TaxSage.CodeTaxe2:
                                            if (!string.IsNullOrEmpty(ModelFamille.FCP_ComptaCPT_Taxe2))
                                            {
                                                F_TAXE Taxe = F_TAXE.ReadCode(ModelFamille.FCP_ComptaCPT_Taxe2);
                                                {
                                                    list.Add(Taxe);
                                                }
                                            }
                                            break;
                                        case TaxSage.CodeTaxe3:
                                            if (!string.IsNullOrEmpty(ModelFamille.FCP_ComptaCPT_Taxe3))
                                            {
                                                F_TAXE Taxe = F_TAXE.ReadCode(ModelFamille.FCP_ComptaCPT_Taxe3);
                                                {
                                                    list.Add(Taxe);
                                                }
                                            }
                                            break;
                                        case TaxSage.CodeTaxe2et3:
                                            if (!string.IsNullOrEmpty(ModelFamille.FCP_ComptaCPT_Taxe2))
                                            {
                                                F_TAXE Taxe = F_TAXE.ReadCode(ModelFamille.FCP_ComptaCPT_Taxe2);
                                                {
                                                    list.Add(Taxe);
                                                }
                                            }
                                            if (!string.IsNullOrEmpty(ModelFamille.FCP_ComptaCPT_Taxe3))
                                            {
                                                F_TAXE Taxe = F_TAXE.ReadCode(ModelFamille.FCP_ComptaCPT_Taxe3);
                                                {
                                                    list.Add(Taxe);
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The first tax counts only if it has a code and a rate. The configured
                        // mode wins over the tax's own type: EcoTaxeTTC treats the rate as a
                        // tax-inclusive amount and EcoTaxeHT as a net amount. With neither mode
                        // set, the Sage tax type decides.
                        if (list.Any() && list[0] != null && !string.IsNullOrEmpty(list[0].TA_Code) && list[0].TA_Taux != null)
                        {
                            // The setting is read again from the local configuration on every
                            // call.
                            var Config = ZALTALOR.Model.Local.Config.ReadName(Global.ConfigTaxeGestionEcoTaxe);
                            if (Config != null && Config.Con_Value == Global.ConfigTaxeGestionEcoTaxeEnum.EcoTaxeTTC.ToString())
                            {
                                // TA_Taux on the VAT record is a percentage. For example, an
                                // ecotax of 1.20 including 20 % VAT gives 1.20 / 1.20 = 1.00 for
                                // both fields.
                                Product.Ecotax = list[0].TA_Taux.Value / (1 + (TaxeTVA.TA_Taux.Value / 100));
                                Product.ecotaxe_htsage = list[0].TA_Taux.Value / (1 + (TaxeTVA.TA_Taux.Value / 100));
                            }
                            else if (Config != null && Config.Con_Value == Global.ConfigTaxeGestionEcoTaxeEnum.EcoTaxeHT.ToString())
                            {
                                // In net mode the rate is used unchanged for both the Prestashop
                                // ecotax and the net Sage value.
                                Product.ecotaxe_htsage = list[0].TA_Taux.Value;
                                Product.Ecotax = list[0].TA_Taux.Value;
                            }
                            else if (list[0].TA_Type == (short)TaxeType.Montant)
                            {
                                // Without a configured mode, a tax of type Montant is taken as a
                                // net amount.
                                Product.ecotaxe_htsage = list[0].TA_Taux.Value;
                                Product.Ecotax = list[0].TA_Taux.Value;
                            }
                            else if (list[0].TA_Type == (short)TaxeType.Montant_TTC)
                            {
                                // A Montant_TTC tax has VAT removed the same way as in EcoTaxeTTC
                                // mode.
                                Product.Ecotax = list[0].TA_Taux.Value / (1 + (TaxeTVA.TA_Taux.Value / 100));
                                Product.ecotaxe_htsage = list[0].TA_Taux.Value / (1 + (TaxeTVA.TA_Taux.Value / 100));
                            }
                            else if (list[0].TA_Type == (short)TaxeType.Poids && F_ARTICLE.AR_PoidsNet != null)
                            {
                                Product.Ecotax = list[0].TA_Taux.Value * F_ARTICLE.AR_PoidsNet.Value;
                                // For a weight-based tax, Ecotax is the rate times the net weight,
                                // and ecotaxe_htsage is that amount without VAT. For example, 0.50
                                // × 3 kg = 1.50, which becomes 1.25 at 20 % VAT. Without a net
                                // weight, neither field is set.
                                Product.ecotaxe_htsage = Product.Ecotax / (1 + (TaxeTVA.TA_Taux.Value / 100));
                            }
                        }

                        // The second tax goes through the same checks and is added with +=. For
                        // example, a first tax of 1.00 and a second net tax of 0.50 give 1.50 in
                        // both fields.
                        if (list.Count() > 1 && list[1] != null && !string.IsNullOrEmpty(list[1].TA_Code) && list[1].TA_Taux != null)
                        {
                            var Config = ZALTALOR.Model.Local.Config.ReadName(Global.ConfigTaxeGestionEcoTaxe);
                            if (Config != null && Config.Con_Value == Global.ConfigTaxeGestionEcoTaxeEnum.EcoTaxeTTC.ToString())
                            {
                                Product.Ecotax += list[1].TA_Taux.Value / (1 + (TaxeTVA.TA_Taux.Value / 100));
                                Product.ecotaxe_htsage += list[1].TA_Taux.Value / (1 + (TaxeTVA.TA_Taux.Value / 100));
                            }
                            else if (Config != null && Config.Con_Value == Global.ConfigTaxeGestionEcoTaxeEnum.EcoTaxeHT.ToString())
                            {
                                Product.ecotaxe_htsage += list[1].TA_Taux.Value;
                                Product.Ecotax += list[1].TA_Taux.Value;
                            }
                            else if (list[1].TA_Type == (short)TaxeType.Montant)
                            {
                                Product.ecotaxe_htsage += list[1].TA_Taux.Value;
                                Product.Ecotax += list[1].TA_Taux.Value;
                            }
                            else if (list[1].TA_Type == (short)TaxeType.Montant_TTC)
                            {
                                Product.Ecotax += list[1].TA_Taux.Value / (1 + (TaxeTVA.TA_Taux.Value / 100));
                                Product.ecotaxe_htsage += list[1].TA_Taux.Value / (1 + (TaxeTVA.TA_Taux.Value / 100));
                            }
                            else if (list[1].TA_Type == (short)TaxeType.Poids && F_ARTICLE.AR_PoidsNet != null)
                            {
                                // For weight, the full amount is added to Ecotax and the amount
                                // without VAT to ecotaxe_htsage, matching the first tax. Without a
                                // net weight, nothing is added.
                                Product.Ecotax += list[1].TA_Taux.Value * F_ARTICLE.AR_PoidsNet.Value;
                                Product.ecotaxe_htsage += list[1].TA_Taux.Value * F_ARTICLE.AR_PoidsNet.Value / (1 + (TaxeTVA.TA_Taux.Value / 100));
                            }
                        }
                        // Saved once, after both taxes have been applied, and only when a category
                        // was given.
                        PsProductRepository.Update(Product);
                    }
                }
                catch (Exception ex)
                {
                    // The exception text is mailed and not rethrown, so callers see no failure
                    // apart from the list returned.
                    string call = ex.ToString();
                    Error.SendMailError(call);
                }

                return list ?? new List<F_TAXE>();
            }
            return new List<F_TAXE>();
        }

        /// <summary>
        /// Mettre à jour le prix du produit Prestashop
        /// </summary>
        /// <param name="article">Object de l'article a mettre a jour</param>
        /// <param name="product">Object contenant les données du produit</param>
        /// <param name="taxeTVA">Taxe de la TVA</param>
        public void ReadPrice(F_ARTICLE article, PsProduct product, F_TAXE taxeTVA)
        {
            try
            {
                // The configured language Global.Lang decides the country through its ISO code,
                // and that country selects the tax rule.
                var langRepository = new PsLangRepository();

                var countryRepository = new PsCountryRepository();
                var taxRuleRepository = new PsTaxRuleRepository();
                var taxRepository = new PsTaxRepository();

                var lang = langRepository.ReadId(Global.Lang);
                var country = countryRepository.ReadIsoCode(lang.IsoCode);

                //recup taxe tva articlle
                ZALTALOR.Model.Local.Tax taxModel = ZALTALOR.Model.Local.Tax.ReadSage(taxeTVA.cbMarq);

                // PsTax stays null when the Sage VAT has no local mapping or the rule group has no
                // rule for this country. GetHTPrice then leaves tax-inclusive prices with VAT
                // still in them.
                PsTax PsTax = null;
                if (taxModel != null)
                {
                    // Pre_Id on the local mapping is used as the Prestashop tax rules group. The
                    // rule for the chosen country gives the tax whose Rate GetHTPrice uses.
                    var taxeRree = taxRuleRepository.ReadTaxesRulesGroupCountry(taxModel.Pre_Id, (int)country.IDCountry);
                    if (taxeRree != null)
                    {
                        PsTax = taxRepository.ReadTax((uint)taxeRree.IDTax);
                        // The product's tax rules group is changed only when a rule was found for
                        // the country.
                        product.IDTaxRulesGroup = (uint)taxModel.Pre_Id;
                    }
                }
                else
                {
                    // A VAT record with cbMarq 0 produces no warning. Any other unmapped VAT is
                    // logged with the article reference and the Sage tax number and label.
                    if (taxeTVA.cbMarq != 0)
                    {
                        Log.WriteLog("La taxe TVA Sage de l'article " + article.AR_Ref + " n'est pas liée correctement. Taxe de l'article dans Sage : " + taxeTVA.TA_No + " - " + taxeTVA.TA_Intitule + ".", false);
                    }
                }

                F_ARTCLIENT categorieArticle = null;

                // The price category comes from configuration. A missing setting, a value that is
                // not a number, or 0 leaves categorieArticle null, so GetHTPrice uses the
                // article's own prices.
                var cbConfigCatTarif = ZALTALOR.Model.Local.Config.ReadName(Global.ConfigArticleCatTarif);
                int cat;
                if (cbConfigCatTarif != null && int.TryParse(cbConfigCatTarif.Con_Value, out cat) && cat != 0)
                {
                    categorieArticle = F_ARTCLIENT.ReadReferenceCategorie(article.AR_Ref, cat);
                }

                // At this point Product.ecotaxe_htsage holds the value that is subtracted from
                // tax-inclusive prices.
                product.Price = GetHTPrice(article, categorieArticle, PsTax, product);

                // The cost price is sent only when the feature is enabled and a type other than 0
                // is chosen.
                if (SendWholesalePrice && SendWholesalePriceType != 0)
                {
                    product.WholesalePrice = GetHTWholesalePrice(article);
                }

                var PsProductRepository = new PsProductRepository();

                // The combination overload sets this flag, so its temporary product is never
                // saved.
                if (!priceOnlyForVariant)
                    PsProductRepository.Update(product);
            }
            catch (Exception ex)
            {
                string call = ex.ToString();
                // The exception is mailed and not rethrown. Whatever price was already set on the
                // product stays there.
                Error.SendMailError(call);
            }
        }

        //Déclinaisons
        private bool priceOnlyForVariant;

        /// <summary>
        /// Calculer le prix pour les déclinaisons
        /// </summary>
        /// <param name="F_ARTICLE"></param>
        /// <param name="ProductAttribute"></param>
        /// <param name="TaxeTva"></param>
        public void ReadPrice(F_ARTICLE F_ARTICLE, PsProductAttribute ProductAttribute, F_TAXE TaxeTva)
        {
            // A temporary product carries only the combination's ecotax, so that GetHTPrice
            // subtracts the combination's ecotax rather than the parent's.
            PsProduct Product = new PsProduct();
            Product.ecotaxe_htsage = ProductAttribute.Ecotax;

            // The flag is set only around this call. ReadPrice catches every exception, so the
            // reset on the next line always runs.
            priceOnlyForVariant = true;
            ReadPrice(F_ARTICLE, Product, TaxeTva);
            priceOnlyForVariant = false;

            // Only the computed prices are copied back, and the caller is left to save the
            // combination.
            ProductAttribute.Price = Product.Price;
            if (SendWholesalePrice && SendWholesalePriceType != 0)
            {
                ProductAttribute.WholesalePrice = Product.WholesalePrice;
            }
        }
        #endregion

        #region Price
        /// <summary>
        /// Lire le prix HT de l'article
        /// </summary>
        /// <param name="F_ARTICLE"> Article Sage </param>
        /// <param name="categorieArticle">Categorie Article Sage</param>
        /// <param name="PsTax">Taxe associé au produit/article</param>
        /// <returns>Prix HT</returns>
        public decimal GetHTPrice(F_ARTICLE F_ARTICLE, F_ARTCLIENT categorieArticle, PsTax PsTax, PsProduct Product)
        {
            // A price of 0 means "not found yet". Each later source is tried only while Price is
            // still 0, and the method returns 0 when no source gives a positive value.
            decimal Price = 0;
            // Récupérer le prix HT 
            // Priorité 1 : Catégorie Tariffaire : Prix de vente
            if (categorieArticle != null)
            {
                // First priority is the selling price set on the article's price category.
                Price = categorieArticle.AC_PrixVen ?? 0;
                if (Price == 0)
                {
                    // Next comes purchase price times the category coefficient. For example, 10.00
                    // × 1.5 = 15.00.
                    if (categorieArticle.AC_Coef != null && categorieArticle.AC_Coef > 0)
                    {
                        if (F_ARTICLE.AR_PrixAch != null && F_ARTICLE.AR_PrixAch > 0)
                        {
                            Price = (decimal)F_ARTICLE.AR_PrixAch * (decimal)categorieArticle.AC_Coef;

                            if (categorieArticle.AC_Arrondi != null && categorieArticle.AC_Arrondi != 0)
                            {
                                // The category's rounding rule is read by its number and applied
                                // only when its step AR_Valeur is positive.
                                var arrondi = P_ARRONDI.Read(categorieArticle.AC_Arrondi.Value);
                                if (arrondi.AR_Valeur > 0)
                                {
                                    // value is the price counted in rounding steps. For example,
                                    // 15.30 with a step of 0.50 gives 30.6.
                                    var value = Price / (decimal)arrondi.AR_Valeur;

                                    switch (arrondi.AR_Type)
                                    {
                                        case (short)ArrondiType.Superieur:
                                            // Superieur rounds up to the next multiple: 30.6
                                            // becomes 31, so the price is 15.50.
                                            Price = Math.Ceiling(value) * (decimal)arrondi.AR_Valeur;
                                            break;
                                        case (short)ArrondiType.Inferieur:
                                            // Inferieur rounds down to the previous multiple: 30
                                            // steps of 0.50 gives 15.00.
                                            Price = Math.Floor(value) * (decimal)arrondi.AR_Valeur;
                                            break;
                                        case (short)ArrondiType.Legislation1:
                                        case (short)ArrondiType.Legislation2:
                                        case (short)ArrondiType.LegislationStd:
                                            // The legislation types treat AR_Valeur as a price
                                            // ending added to whole units. For example, with 0.99
                                            // and a price of 15.30, floor is 15 and montantApres
                                            // is 15.99.
                                            decimal floor = Math.Floor(Price);
                                            var montantApres = floor + (decimal)arrondi.AR_Valeur;
                                            if (arrondi.AR_Type == (short)ArrondiType.Legislation1)
                                            {
                                                // Legislation1 picks the nearer of the endings just
                                                // below and just above the price, and a tie goes to
                                                // the lower one. For 15.30 the candidates are 14.99
                                                // and 15.99, at distances 0.31 and 0.69, so the
                                                // result is 14.99.
                                                var montantAvant = montantApres > Price ? floor - 1 + (decimal)arrondi.AR_Valeur : montantApres;
                                                var montantApres2 = montantApres > Price ? montantApres : floor + 1 + (decimal)arrondi.AR_Valeur;
                                                Price = Math.Abs(Price - montantAvant) <= Math.Abs(Price - montantApres2) ? montantAvant : montantApres2;
                                            }
                                            else if (arrondi.AR_Type == (short)ArrondiType.Legislation2)
                                            {
                                                // Legislation2 moves up to the next ending. 15.30
                                                // becomes 15.99, and 15.995 becomes 16.99.
                                                if (montantApres >= Price)
                                                    Price = montantApres;
                                                else
                                                    Price = floor + 1 + (decimal)arrondi.AR_Valeur;
                                            }
                                            else
                                            {
                                                // LegislationStd moves down to the previous ending:
                                                // 15.30 becomes 14.99, while 16.20 becomes 15.99.
                                                if (montantApres <= Price)
                                                    Price = montantApres;
                                                else
                                                    Price = floor - 1 + (decimal)arrondi.AR_Valeur;
                                            }
                                            break;
                                        default:
                                            // Any other type rounds to the nearest multiple, with
                                            // halves going away from zero. 15.25 with a step of
                                            // 0.50 gives 30.5, which rounds to 31, so the price is
                                            // 15.50.
                                            Price = Math.Round(value, 0, MidpointRounding.AwayFromZero) * (decimal)arrondi.AR_Valeur;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }

                if (Price == 0)
                {
                    // The category's AC_PrixDev is used only when neither the selling price nor
                    // the coefficient gave a price.
                    if (categorieArticle.AC_PrixDev != null && categorieArticle.AC_PrixDev > 0)
                    {
                        Price = (decimal)categorieArticle.AC_PrixDev;
                    }
                }

                if (Price > 0)
                {
                    // For a tax-inclusive category, VAT is removed and then the net ecotax is
                    // subtracted. For example, 24.00 at 20 % with an ecotax of 1.00 gives 20.00 −
                    // 1.00 = 19.00.
                    if (categorieArticle.AC_PrixTTC == (short)TarifTTC.TTC && PsTax != null)
                    {
                        Price = (Price / (1 + (PsTax.Rate / 100))) - Product.ecotaxe_htsage;
                    }
                }
            }

            // Priorité 2: Article : Prix de vente
            if (Price == 0)
            {
                // The article's own prices are reached when there is no category, or when the
                // category gave nothing positive.
                Price = F_ARTICLE.AR_PrixVen ?? 0;
                if (Price == 0)
                {
                    if (F_ARTICLE.AR_Coef != null && F_ARTICLE.AR_Coef > 0)
                    {
                        if (F_ARTICLE.AR_PrixAch != null && F_ARTICLE.AR_PrixAch > 0)
                        {
                            Price = (decimal)F_ARTICLE.AR_PrixAch * (decimal)F_ARTICLE.AR_Coef;


                            // The coefficient price is rounded with the category's rule, if one
                            // exists. Without a category it stays unrounded.
                            if (categorieArticle != null)
                            {
                                if (categorieArticle.AC_Arrondi != null && categorieArticle.AC_Arrondi != 0)
                                {
                                    var arrondi = P_ARRONDI.Read(categorieArticle.AC_Arrondi.Value);
                                    if (arrondi.AR_Valeur > 0)
                                    {
                                        var value = Price / (decimal)arrondi.AR_Valeur;

                                        switch (arrondi.AR_Type)
                                        {
                                            case (short)ArrondiType.Superieur:
                                                Price = Math.Ceiling(value) * (decimal)arrondi.AR_Valeur;
                                                break;
                                            case (short)ArrondiType.Inferieur:
                                                Price = Math.Floor(value) * (decimal)arrondi.AR_Valeur;
                                                break;
                                            case (short)ArrondiType.Legislation1:
                                            case (short)ArrondiType.Legislation2:
                                            case (short)ArrondiType.LegislationStd:
                                                decimal floor = Math.Floor(Price);
                                                var montantApres = floor + (decimal)arrondi.AR_Valeur;
                                                if (arrondi.AR_Type == (short)ArrondiType.Legislation1)
                                                {
                                                    var montantAvant = montantApres > Price ? floor - 1 + (decimal)arrondi.AR_Valeur : montantApres;
                                                    var montantApres2 = montantApres > Price ? montantApres : floor + 1 + (decimal)arrondi.AR_Valeur;
                                                    Price = Math.Abs(Price - montantAvant) <= Math.Abs(Price - montantApres2) ? montantAvant : montantApres2;
                                                }
                                                else if (arrondi.AR_Type == (short)ArrondiType.Legislation2)
                                                {
                                                    if (montantApres >= Price)
                                                        Price = montantApres;
                                                    else
                                                        Price = floor + 1 + (decimal)arrondi.AR_Valeur;
                                                }
                                                else
                                                {
                                                    if (montantApres <= Price)
                                                        Price = montantApres;
                                                    else
                                                        Price = floor - 1 + (decimal)arrondi.AR_Valeur;
                                                }
                                                break;
                                            default:
                                                Price = Math.Round(value, 0, MidpointRounding.AwayFromZero) * (decimal)arrondi.AR_Valeur;
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // securtiser le prix
                if (categorieArticle != null)
                {
                    // When a category exists, its AC_PrixTTC flag decides whether the article
                    // price includes tax, even though the price came from the article.
                    if (Price > 0)
                    {
                        if (categorieArticle.AC_PrixTTC == (short)TarifTTC.TTC && PsTax != null)
                        {
                            Price = (Price / (1 + (PsTax.Rate / 100))) - Product.ecotaxe_htsage;
                        }
                    }
                }
                else
                {
                    if (Price > 0)
                    {
                        // Without a category, the article's own AR_PrixTTC flag decides, with the
                        // same VAT and ecotax subtraction as above.
                        if (F_ARTICLE.AR_PrixTTC == (short)TarifTTC.TTC && PsTax != null)
                        {
                            Price = (Price / (1 + (PsTax.Rate / 100))) - Product.ecotaxe_htsage;
                        }
                    }
                }
            }

            // The price is returned without any final rounding, and it can be negative when the
            // ecotax is larger than the net price.
            return Price;
        }

        /// <summary>
        /// Lire le prix de revient HT
        /// </summary>
        /// <param name="F_ARTICLE"></param>
        /// <returns></returns>
        public decimal GetHTWholesalePrice(F_ARTICLE F_ARTICLE)
        {
            // Returns 0 when wholesale sending is disabled, the type is 0 or unknown, or no cost
            // data is found.
            decimal WholesalePrice = 0;
            if (SendWholesalePrice && SendWholesalePriceType != 0)
            {
                // Type 1 sends the article's purchase price when it is positive.
                if (SendWholesalePriceType == 1)
                {
                    if (F_ARTICLE.AR_PrixAch != null && F_ARTICLE.AR_PrixAch > 0)
                    {
                        WholesalePrice = (decimal)F_ARTICLE.AR_PrixAch;
                    }
                }
                else if (SendWholesalePriceType == 2)
                {
                    // Type 2 averages the unit cost across the depots in Supplies, where each
                    // depot's cost is stock value divided by quantity.
                    decimal prix = 0;
                    if (Supplies.Count > 0)
                    {
                        foreach (var item in Supplies)
                        {
                            // These values are reset for each depot, so a depot with no stock
                            // record or no positive quantity adds 0 to the sum.
                            var qte = 0;
                            decimal pmp = 0;
                            decimal prixCout = 0;
                            var stock = F_ARTSTOCK.ReadReferenceDepot(F_ARTICLE.AR_Ref, item.Sag_Id);
                            if (stock != null)
                            {
                                // The quantity is cut down to an int, so a stock of 2.5 counts as
                                // 2 when dividing.
                                qte = (int)(stock.AS_QteSto ?? 0);
                                pmp = stock.AS_MontSto ?? 0;
                            }
                            if (qte > 0)
                            {
                                prixCout = (pmp / qte);

                            }
                            prix += prixCout;
                        }
                        // The sum is divided by the number of depots in Supplies, counting empty
                        // ones too. A depot at 100/10 = 10.00 and an empty depot give (10 + 0) / 2
                        // = 5.00.
                        WholesalePrice = (prix / Supplies.Count);
                    }
                }
            }
            // The result is not rounded here.
            return WholesalePrice;
        }
        #endregion
    }
}
