/*
 * Works out per-conditioning values for a product combination from the stock, tariff and
 * conditioning records: a sellable quantity, a price impact and a weight impact, plus a timed
 * wrapper around composition sync. Stock is summed over every depot in Supplies, optionally raised
 * by a free-information surplus, then divided by the conditioning quantity. Price and weight are
 * stored on the combination as differences from the base product's values. Stock mode, clamping
 * and surplus behaviour come from instance settings shared across the partial class, so these must
 * be loaded before any method here runs.
 */
using Renci.SshNet;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using System;
using System.Runtime.CompilerServices;

namespace ZALTALOR.Core.Sync
{
    public partial class SynchronisationArticle
    {
        /// <summary>
        /// Returns the stock to publish for one conditioning, in whole conditioning units.
        /// ArticleStock selects the stock formula, and 0 means no stock is computed, so the result
        /// is 0. A second figure, driven by ArticleStockCustomPresta, is written to a custom shop
        /// column as a side effect. Any exception in the main flow is mailed and the method returns
        /// 0.
        /// </summary>
        public int ReadQuantityConditioning(ZALTALOR.Model.Prestashop.PsProductAttribute PsProductAttribute, F_ARTICLE F_ARTICLE, F_CONDITION EnumereF_CONDITION)
        {
            // Quantity is the returned figure and Quantity_perso the custom-column figure. They
            // are kept apart so the two modes never mix.
            int Quantity = 0;
            int Quantity_perso = 0;
            try
            {
                if(ArticleStock != 0)
                {
                    if (ModuleGARDENIAStockActif)
                    {
                        // A fresh GARDENIA_Stock object is created for each call, so the per-depot
                        // totals below start from zero rather than adding to a previous run.
                        PsProductAttribute.GARDENIA_Stock = new PsGardeniaStock();
                    }

                    // Default divisor of 1 keeps the quantity unchanged when there is no
                    // conditioning, or its quantity is null or 0.
                    decimal Quantity_Sage = 1;

                    if (EnumereF_CONDITION != null)
                        if (EnumereF_CONDITION.EC_Quantite != null)
                            if (EnumereF_CONDITION.EC_Quantite != 0)
                                Quantity_Sage = (decimal)EnumereF_CONDITION.EC_Quantite;

                    // Counter-mark articles skip the depot calculation unless
                    // ArticleContremarqueStockActif is set. In that case the else branch uses a
                    // fixed quantity from configuration instead.
                    if (F_ARTICLE.AR_Contremarque == 0 || ArticleContremarqueStockActif)
                    {
                        // Boucle sur les dépôts pour calculer le stock
                        foreach (Supply Supply in Supplies)
                        {
                            // Each depot row is read separately. Depots with no row for this
                            // reference add nothing.
                            F_ARTSTOCK F_ARTSTOCK = F_ARTSTOCK.ReadReferenceDepot(F_ARTICLE.AR_Ref, Supply.Sag_Id);

                            if (F_ARTSTOCK != null)
                            {
                                // Null stock columns count as 0, so a partly filled row still
                                // yields a figure.
                                decimal AS_QteSto = (decimal)(F_ARTSTOCK.AS_QteSto == null ? 0 : F_ARTSTOCK.AS_QteSto);
                                decimal AS_QteCom = (decimal)(F_ARTSTOCK.AS_QteCom == null ? 0 : F_ARTSTOCK.AS_QteCom);
                                decimal AS_QteRes = (decimal)(F_ARTSTOCK.AS_QteRes == null ? 0 : F_ARTSTOCK.AS_QteRes);
                                decimal AS_QtePrepa = (decimal)(F_ARTSTOCK.AS_QtePrepa == null ? 0 : F_ARTSTOCK.AS_QtePrepa);
                                decimal AS_QteAControler = (decimal)(F_ARTSTOCK.AS_QteAControler == null ? 0 : F_ARTSTOCK.AS_QteAControler);
                                decimal AS_QteMini = (decimal)(F_ARTSTOCK.AS_QteMini == null ? 0 : F_ARTSTOCK.AS_QteMini);
                                decimal AS_QteMaxi = (decimal)(F_ARTSTOCK.AS_QteMaxi == null ? 0 : F_ARTSTOCK.AS_QteMaxi);
                                int qty_temp = 0;

                                // Each mode combines the depot columns differently. Values are
                                // truncated to int per depot before summing. Any other mode value
                                // leaves qty_temp at 0.
                                switch (ArticleStock)
                                {
                                    // Mode 1 counts incoming orders. Example: QteSto 10 + QteCom 5
                                    // − (QteRes 2 + QtePrepa 1) = 12.
                                    case 1:
                                        qty_temp = (int)(AS_QteSto + AS_QteCom - (AS_QteRes + AS_QtePrepa));
                                        break;
                                    case 2:
                                        qty_temp = (int)AS_QteSto;
                                        break;
                                    // Mode 3 ignores reservations but removes stock under
                                    // preparation and under control. Example: 10 − (1 + 2) = 7.
                                    case 3:
                                        qty_temp = (int)(AS_QteSto - (AS_QtePrepa + AS_QteAControler));
                                        break;
                                    case 4:
                                        qty_temp = (int)(AS_QteSto - (AS_QteRes + AS_QtePrepa + AS_QteAControler));
                                        break;
                                    // Mode 5 gives the net physical stock when it is positive.
                                    // When it is 0 or negative but orders are incoming it gives
                                    // −1, and otherwise it gives 0.
                                    case 5:
                                        if((int)(AS_QteSto - (AS_QtePrepa + AS_QteAControler)) > 0)
                                        {
                                            qty_temp = qty_temp + (int)(AS_QteSto - (AS_QtePrepa + AS_QteAControler));
                                        }
                                        else if((int)(AS_QteSto - (AS_QtePrepa + AS_QteAControler)) <= 0 && AS_QteCom > 0)
                                        {
                                            qty_temp = -1; //Permet d'avoir un stock en attente
                                        }
                                        else
                                        {
                                            qty_temp = 0;
                                        }
                                        break;
                                    default:
                                        break;
                                }

                                Log.WriteLog("(" + AS_QteSto + " - (" + AS_QteRes + " + " + AS_QtePrepa + " + " + AS_QteAControler + ")", false);
                                Log.WriteLog("ReadQuantityConditioning qty_temp = " + qty_temp, false);

                                // The per-depot clamp leaves mode 5 out so that its −1 marker
                                // survives the sum. Two such depots give −2.
                                if (ArticleStockNegatifZeroParDepot && ArticleStock != 5 && qty_temp < 0)
                                {
                                    qty_temp = 0;
                                }
                                    
                                

                                // Only the mode figure is summed here. The GARDENIA totals below
                                // use the raw columns.
                                Quantity = Quantity + qty_temp;

                                // GARDENIA figures take the raw depot values, before any mode or clamp.
                                // QuantityFuture always uses the mode 1 formula.
                                if (ModuleGARDENIAStockActif)
                                {
                                    PsProductAttribute.GARDENIA_Stock.Count_Supply += 1;
                                    PsProductAttribute.GARDENIA_Stock.MinimalQuantity += (int)AS_QteMini;
                                    PsProductAttribute.GARDENIA_Stock.MaximalQuantity += (int)AS_QteMaxi;
                                    PsProductAttribute.GARDENIA_Stock.QuantityReal += (int)AS_QteSto;
                                    PsProductAttribute.GARDENIA_Stock.QuantityFuture += (int)(AS_QteSto + AS_QteCom - (AS_QteRes + AS_QtePrepa));
                                }
                            }
                        }

                        // The surplus from a numeric free-information field is added after the
                        // depot loop, and only when both the switch and the field name are set.
                        if (SurStockAutoInfolibreActif && SurStockAutoInfolibreName != null)
                        {
                            decimal? qty_temp_stock = F_ARTICLE.ReadArticleInformationLibreNumerique(SurStockAutoInfolibreName, F_ARTICLE.AR_Ref);

                            // With order deduction, the incoming orders of all depots are re-read
                            // and subtracted from the surplus, which never goes below 0. Example:
                            // surplus 20, orders 5 adds 15, while surplus 3 against orders 5 adds
                            // 0.
                            if(SurStockDeductionCommande)
                            {
                                int qty_temp_stockcde = 0;
                                foreach (Supply Supply in Supplies)
                                {
                                    F_ARTSTOCK F_ARTSTOCK = F_ARTSTOCK.ReadReferenceDepot(F_ARTICLE.AR_Ref, Supply.Sag_Id);

                                    if (F_ARTSTOCK != null)
                                    {
                                        qty_temp_stockcde = qty_temp_stockcde + (int)(F_ARTSTOCK.AS_QteCom == null ? 0 : F_ARTSTOCK.AS_QteCom);
                                    }
                                }

                                // When the surplus is null, the comparison with an int is false,
                                // so 0 is added.
                                Quantity = Quantity + (int)(qty_temp_stock >= qty_temp_stockcde ? qty_temp_stock - qty_temp_stockcde : 0);

                            }
                            else
                                Quantity = Quantity + (int)(qty_temp_stock != null ? qty_temp_stock : 0);
                        }
                            

                        // The conditioning quantity is floored before use as an integer divisor.
                        // Example: 6.0 gives 6.
                        int division = Convert.ToInt32(Math.Floor(Quantity_Sage));
                        Log.WriteLog("ReadQuantityConditioning Quantity / intdivision = " + Quantity + " / " + division, false);
                        // Integer division truncates toward zero. Example: 25 / 6 = 4, and a mode
                        // 5 total of −1 divided by 6 gives 0.
                        Quantity = Quantity / division;

                        Log.WriteLog("ReadQuantityConditioning Quantity = " + Quantity, false);
                    }
                    else
                    {
                        // The configured counter-mark quantity replaces the total rather than
                        // adding to it. A missing or non-numeric value leaves Quantity at 0.
                        Config Config = Config.ReadName(Global.ConfigArticleContremarque);
                        if (Config != null && Global.IsNumeric(Config.Con_Value))
                        {
                            // Decimal division, then floor. Example: value 50 with conditioning 6
                            // gives 50 / 6 = 8.33, floored to 8.
                            Quantity = (int)Math.Floor((Convert.ToInt32(Config.Con_Value) / Quantity_Sage));
                        }
                    }

                    if (ModuleGARDENIAStockActif)
                    {
                        // The GARDENIA totals are rounded down and are not divided by the
                        // conditioning quantity, so they stay in base units.
                        PsProductAttribute.GARDENIA_Stock.MinimalQuantity = (int)Math.Floor((decimal)PsProductAttribute.GARDENIA_Stock.MinimalQuantity);
                        PsProductAttribute.GARDENIA_Stock.MaximalQuantity = (int)Math.Floor((decimal)PsProductAttribute.GARDENIA_Stock.MaximalQuantity);
                        PsProductAttribute.GARDENIA_Stock.QuantityReal = (int)Math.Floor((decimal)PsProductAttribute.GARDENIA_Stock.QuantityReal);
                        PsProductAttribute.GARDENIA_Stock.QuantityFuture = (int)Math.Floor((decimal)PsProductAttribute.GARDENIA_Stock.QuantityFuture);
                    }

                    // The global clamp runs after division and applies to every mode. A negative
                    // mode 5 result therefore becomes 0 when ArticleStockNegatifZero is set.
                    if (ArticleStockNegatifZero && Quantity < 0)
                    {
                        Quantity = 0;
                    }
                    
                }
                
                // A second, independent figure uses the ArticleStockCustomPresta mode with the
                // same formulas. It runs even when ArticleStock is 0. It never changes the
                // returned Quantity, feeds no GARDENIA data, ignores the global clamp and is written
                // straight to the shop database.
                if (ArticleStockCustomPresta != 0)
                {
                    // Without a target column name nothing is computed or written, even when a
                    // custom mode is set.
                    if (ArticleStockCustomPrestaChampAttribute != null && ArticleStockCustomPrestaChampAttribute != "")
                    {
                        // Same divisor rule as the main figure, recomputed here because this block
                        // can run when ArticleStock is 0.
                        decimal Quantity_Sage = 1;

                        if (EnumereF_CONDITION != null)
                            if (EnumereF_CONDITION.EC_Quantite != null)
                                if (EnumereF_CONDITION.EC_Quantite != 0)
                                    Quantity_Sage = (decimal)EnumereF_CONDITION.EC_Quantite;

                        // Same counter-mark rule as the main figure: the depot sum is used unless
                        // the article is counter-marked and counter-mark stock is off.
                        if (F_ARTICLE.AR_Contremarque == 0 || ArticleContremarqueStockActif)
                        {
                            // Boucle sur les dépôts pour calculer le stock
                            foreach (Supply Supply in Supplies)
                            {
                                // Each depot row is read again rather than reused from the first
                                // loop, so this block works on its own.
                                F_ARTSTOCK F_ARTSTOCK = F_ARTSTOCK.ReadReferenceDepot(F_ARTICLE.AR_Ref, Supply.Sag_Id);

                                if (F_ARTSTOCK != null)
                                {
                                    decimal AS_QteSto = (decimal)(F_ARTSTOCK.AS_QteSto == null ? 0 : F_ARTSTOCK.AS_QteSto);
                                    decimal AS_QteCom = (decimal)(F_ARTSTOCK.AS_QteCom == null ? 0 : F_ARTSTOCK.AS_QteCom);
                                    decimal AS_QteRes = (decimal)(F_ARTSTOCK.AS_QteRes == null ? 0 : F_ARTSTOCK.AS_QteRes);
                                    decimal AS_QtePrepa = (decimal)(F_ARTSTOCK.AS_QtePrepa == null ? 0 : F_ARTSTOCK.AS_QtePrepa);
                                    decimal AS_QteAControler = (decimal)(F_ARTSTOCK.AS_QteAControler == null ? 0 : F_ARTSTOCK.AS_QteAControler);
                                    decimal AS_QteMini = (decimal)(F_ARTSTOCK.AS_QteMini == null ? 0 : F_ARTSTOCK.AS_QteMini);
                                    decimal AS_QteMaxi = (decimal)(F_ARTSTOCK.AS_QteMaxi == null ? 0 : F_ARTSTOCK.AS_QteMaxi);
                                    int qty_temp = 0;

                                    // The mode switch mirrors the main one case for case, but it
                                    // is selected by ArticleStockCustomPresta. The two figures can
                                    // therefore use different formulas for the same article.
                                    switch (ArticleStockCustomPresta)
                                    {
                                        case 1:
                                            qty_temp = (int)(AS_QteSto + AS_QteCom - (AS_QteRes + AS_QtePrepa));
                                            break;
                                        case 2:
                                            qty_temp = (int)AS_QteSto;
                                            break;
                                        case 3:
                                            qty_temp = (int)(AS_QteSto - (AS_QtePrepa + AS_QteAControler));
                                            break;
                                        case 4:
                                            qty_temp = (int)(AS_QteSto - (AS_QteRes + AS_QtePrepa + AS_QteAControler));
                                            break;
                                        case 5:
                                            if ((int)(AS_QteSto - (AS_QtePrepa + AS_QteAControler)) > 0)
                                            {
                                                qty_temp = qty_temp + (int)(AS_QteSto - (AS_QtePrepa + AS_QteAControler));
                                            }
                                            else if ((int)(AS_QteSto - (AS_QtePrepa + AS_QteAControler)) <= 0 && AS_QteCom > 0)
                                            {
                                                qty_temp = -1; //Permet d'avoir un stock en attente
                                            }
                                            else
                                            {
                                                qty_temp = 0;
                                            }
                                            break;
                                        default:
                                            break;
                                    }

                                    // The per-depot clamp follows the same rule, keyed on the
                                    // custom mode, so its own mode 5 keeps the −1 marker.
                                    if (ArticleStockNegatifZeroParDepot && ArticleStockCustomPresta != 5 && qty_temp < 0)
                                    {
                                        qty_temp = 0;
                                    }

                                    Quantity_perso = Quantity_perso + qty_temp;
                                }
                            }

                            // The same surplus and order deduction are added to the custom figure.
                            // A null surplus again adds 0.
                            if (SurStockAutoInfolibreActif && SurStockAutoInfolibreName != null)
                            {
                                decimal? qty_temp_stock = F_ARTICLE.ReadArticleInformationLibreNumerique(SurStockAutoInfolibreName, F_ARTICLE.AR_Ref);

                                if (SurStockDeductionCommande)
                                {
                                    int qty_temp_stockcde = 0;
                                    foreach (Supply Supply in Supplies)
                                    {
                                        F_ARTSTOCK F_ARTSTOCK = F_ARTSTOCK.ReadReferenceDepot(F_ARTICLE.AR_Ref, Supply.Sag_Id);

                                        if (F_ARTSTOCK != null)
                                        {
                                            qty_temp_stockcde = qty_temp_stockcde + (int)(F_ARTSTOCK.AS_QteCom == null ? 0 : F_ARTSTOCK.AS_QteCom);
                                        }
                                    }

                                    Quantity_perso = Quantity_perso + (int)(qty_temp_stock >= qty_temp_stockcde ? qty_temp_stock - qty_temp_stockcde : 0);

                                }
                                else
                                    Quantity_perso = Quantity_perso + (int)(qty_temp_stock != null ? qty_temp_stock : 0);
                            }


                            // Same floor-then-integer-division as the main figure. Example: 13 / 4
                            // = 3.
                            int division = Convert.ToInt32(Math.Floor(Quantity_Sage));
                            Quantity_perso = Quantity_perso / division;

                        }
                        else
                        {
                            // The counter-mark configuration value is read again, for the custom
                            // figure.
                            Config Config = Config.ReadName(Global.ConfigArticleContremarque);
                            if (Config != null && Global.IsNumeric(Config.Con_Value))
                            {
                                Quantity_perso = (int)Math.Floor((Convert.ToInt32(Config.Con_Value) / Quantity_Sage));
                            }
                        }

                        string query = "";

                        try
                        {
                            // The column name comes from settings and the value is written
                            // unquoted, targeting one combination by product and attribute ids.
                            query = "UPDATE " + Global.PsPrefix + "product_attribute SET " + ArticleStockCustomPrestaChampAttribute + " = " + Quantity_perso + " WHERE id_product = " + PsProductAttribute.IDProduct + " AND id_product_attribute = " + PsProductAttribute.IDProductAttribute;
                            // The statement runs through the shared connection obtained from
                            // Global for each call.
                            Global.GetConnectionInfos().MySQLConnexionRequest(query);
                        }
                        catch(Exception ex) 
                        {
                            // If the unquoted write fails, the error is logged and the same value
                            // is retried as a quoted literal. This covers a text-typed target
                            // column.
                            Log.WriteLog(ex.ToString(), false);
                            try
                            {
                                query = "UPDATE " + Global.PsPrefix + "product_attribute SET " + ArticleStockCustomPrestaChampAttribute + " = \'" + Quantity_perso + "\' WHERE id_product = " + PsProductAttribute.IDProduct + " AND id_product_attribute = " + PsProductAttribute.IDProductAttribute;
                                Global.GetConnectionInfos().MySQLConnexionRequest(query);
                            }
                            catch (Exception ex2)
                            {
                                // A failure of the quoted retry is only logged, so the returned
                                // stock figure is unaffected.
                                Log.WriteLog(ex2.ToString(), false);
                            }
                        }
                    }
                }
                
                // The log and return use Quantity alone. Quantity_perso reaches the shop only
                // through the update above.
                Log.WriteLog("ReadQuantityConditioning Quantity Final = " + Quantity, false);
                return Quantity;
            }
            catch (Exception ex) 
            {
                // Any unexpected error in either computation is mailed and reported as 0 stock,
                // not rethrown.
                Error.SendMailError(ex.ToString());
                return 0;
            }
        } 

        /// <summary>
        /// Sets the combination's price impact for one conditioning, optionally refreshes the
        /// product's wholesale price, then saves the product. The impact is the conditioning price,
        /// made tax-exclusive when needed, minus the base product price. Only Product is persisted
        /// here.
        /// </summary>
        public void ReadPriceConditioning(PsProduct Product, ZALTALOR.Model.Prestashop.PsProductAttribute PsProductAttribute, F_ARTICLE F_ARTICLE, F_CONDITION EnumereF_CONDITION, F_TAXE TaxeTVA)
        {
            PsProductRepository psp = new PsProductRepository();

            try
            {
                Log.WriteLog("ReadPriceConditioning", false);

                decimal Price = 0;
                bool TTC = false;
                F_TARIFCOND F_TARIFCOND = null;

                // A configured tariff category is tried first. Without it, the price falls back to
                // quantity × base price below.
                if (!string.IsNullOrEmpty(Global.ConfigArticleCatTarif))
                {
                    Config Config = ZALTALOR.Model.Local.Config.ReadName(Global.ConfigArticleCatTarif);
                    if (Config != null)
                    {
                        // The configuration value is parsed as an integer. A non-numeric value
                        // throws and is caught by the outer handler.
                        int CatTarif = int.Parse(Config.Con_Value);

                        F_ARTCLIENT F_ARTCLIENT = F_ARTCLIENT.ReadReferenceCategorie(F_ARTICLE.AR_Ref, CatTarif);

                        if (F_ARTCLIENT != null)
                        {
                            // The tax-inclusive flag comes from the article/category link. When
                            // there is no link, TTC stays false.
                            TTC = (F_ARTCLIENT.AC_PrixTTC == (short)Parametres.TarifTTC.TTC);
                        }

                        // The category code is "a" plus a two-digit number. Example: category 3
                        // gives "a03", and category 12 gives "a12".
                        string cat = "a";

                        if (CatTarif < 10)
                        {
                            cat = cat + "0";
                        }

                        cat = cat + CatTarif;

                        F_TARIFCOND = F_TARIFCOND.ReadReferenceCategorieConditionnement(F_ARTICLE.AR_Ref, cat, EnumereF_CONDITION.CO_No.Value);

                        if (F_TARIFCOND != null)
                        {
                            // A conditioning tariff row supplies the price directly. A row whose
                            // TC_Prix is null throws and is caught by the outer handler.
                            Price = F_TARIFCOND.TC_Prix.Value;
                        }
                    }
                }

                // Fallback when no conditioning tariff exists: the base price times the
                // conditioning quantity, always treated as tax-exclusive. Example: 6 × 2.50 =
                // 15.00.
                if (F_TARIFCOND == null && EnumereF_CONDITION != null)
                {
                    if (EnumereF_CONDITION.EC_Quantite.HasValue)
                    {
                        Price = EnumereF_CONDITION.EC_Quantite.Value * Product.Price;
                        TTC = false;
                    }
                }

                // --- Normaliser le prix en HT, comme attendu par PS (venant de syncArticle)
                if (Price > 0 & TTC)
                {
                    // The tax-inclusive price is converted using the shop tax linked to the source
                    // tax record. If any link is missing, the price is left as it is.
                    ZALTALOR.Model.Local.Tax Tax = ZALTALOR.Model.Local.Tax.ReadSage(TaxeTVA.cbMarq);

                    if (Tax != null)
                    {
                        PsTaxRuleRepository psTaxRuleRepo = new PsTaxRuleRepository();
                        PsTaxRepository psTaxRepo = new PsTaxRepository();

                        if (psTaxRuleRepo.GetTaxRule(Tax.Pre_Id) != null)
                        {
                            PsTaxRule psTaxRule = psTaxRuleRepo.GetTaxRule(Tax.Pre_Id);

                            if (psTaxRule.IDTax != 0)
                            {
                                PsTax psTax = psTaxRepo.ReadTax((uint)psTaxRule.IDTax);

                                // Removes tax, then the ecotax. Example: 12.00 / (1 + 20 / 100) =
                                // 10.00, minus 0.50 ecotax gives 9.50.
                                decimal HT = (Price / (1 + (psTax.Rate / 100))) - Product.ecotaxe_htsage;
                                Log.WriteLog("Price TTC = ( " + Price + " / (1 + (" + psTax.Rate + " / 100))) - " + Product.ecotaxe_htsage + ")", false);
                                Price = HT;
                            }
                        }
                    }
                }

                // A zero price is kept as 0, meaning no impact, rather than becoming a negative
                // base price.
                if (Price != 0) 
                {
                    // Converts to an impact. Example: 15.00 − 2.50 = 12.50 is added on top of the
                    // base price.
                    Price = Price - Product.Price;
                }


                PsProductAttribute.Price = Price;

                if (SendWholesalePrice && SendWholesalePriceType != 0)
                {
                    // The wholesale price is set on the product, not the combination, and is only
                    // saved by the update below.
                    Product.WholesalePrice = GetHTWholesalePrice(F_ARTICLE);
                }

                Log.WriteLog("Price = " + Price + ", Product.Price = " + Product.Price, false);

                // The product is saved even when no price was found. The combination's new Price
                // is left for the caller to persist.
                psp.Update(Product);
            }
            catch (Exception ex)
            {
                // Failures are mailed with the identifiers involved. The null-conditional
                // operators keep the message from throwing on a missing conditioning or tax.
                Error.SendMailError(ex.ToString() + "/nProduct = " + Product.IdProduct + ", PsProductAttribute = " + PsProductAttribute.IDProductAttribute + ", F_ARTICLE = " + F_ARTICLE.AR_Ref + ", EnumereF_CONDITION.CO_No = " + EnumereF_CONDITION?.CO_No + ", TaxeTVA.cbMarq = " + TaxeTVA?.cbMarq + ".");
            }
        }

        /// <summary>
        /// Sets the combination's weight impact so that base weight plus impact equals the weight
        /// of the whole conditioning.
        /// </summary>
        public void ReadWeightConditioning(PsProduct Product, ZALTALOR.Model.Prestashop.PsProductAttribute PsProductAttribute, F_CONDITION F_CONDITION)
        {
            // The impact is reset first, so a missing or zero quantity, a zero base weight or an
            // exception leaves an impact of 0.
            PsProductAttribute.Weight = 0;
            try
            {
                if (F_CONDITION != null)
                {
                    if (F_CONDITION.EC_Quantite != null)
                    {
                        if (F_CONDITION.EC_Quantite != 0 && Product.Weight != 0)
                        {
                            // Base weight × quantity minus base weight. Example: 0.5 × 6 − 0.5 =
                            // 2.5, giving 3.0 in total.
                            PsProductAttribute.Weight = (Product.Weight * (decimal)F_CONDITION.EC_Quantite) - Product.Weight;

                        }
                    }
                }
            }
            catch(Exception ex)
            {
                Error.SendMailError(ex.ToString());
            }
        }

        /// <summary>
        /// Times one composition sync. The lap is held both in the shared perfLapComposition field
        /// and the local, and it is disposed when the using block exits, even on exception.
        /// </summary>
        public void SyncCompositionArticle(Article Article, PsProduct Product, CompositionArticle item)
        {
            using (var lap = perfLapComposition = new Log.PerfLap(
       $"SyncCompositionArticle Art_Id={Article.Art_Id} ComArt_Id={item.ComArt_Id}"))
            {
                SyncCompositionArticleCore(Article, Product, item);
            }
        }
    }
}
