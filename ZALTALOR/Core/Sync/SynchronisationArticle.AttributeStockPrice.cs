/*
 * Computes the stock quantity and the price figures that are sent for one product variation, which
 * is identified by a pair of range entries (EnumereGamme1, EnumereGamme2), from Sage range stock
 * and range tariff rows. ReadQuantityAttribute adds up a per-depot quantity over Supplies using
 * the mode in ArticleStock and returns that total. A second pass uses ArticleStockCustomPresta as
 * the mode and writes its total straight into a custom product_attribute column.
 * ReadPriceAttribute finds the range tariff for the configured price category, turns a
 * tax-inclusive price into a pre-tax one, returns its offset from Product.Price, and fills the
 * wholesale price through GetHTWholesalePriceAttribute. Stock rows come from preloadedStocks when
 * that list is given, and otherwise from one read per depot.
 */
using ZALTALOR.Core;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALTALOR.Core.Sync
{
    public partial class SynchronisationArticle
    {
        /// <summary>
        /// Lecture de la quantité en stock
        /// </summary>
        /// <param name="PsProductAttribute"></param>
        /// <param name="F_ARTICLE"></param>
        /// <param name="EnumereGamme1"></param>
        /// <param name="EnumereGamme2"></param>
        /// <returns></returns>
        public int ReadQuantityAttribute(PsProductAttribute PsProductAttribute, F_ARTICLE F_ARTICLE, F_ARTGAMME EnumereGamme1, F_ARTGAMME EnumereGamme2, List<F_GAMSTOCK> preloadedStocks = null)
        {
            // Any exception anywhere in the method, including the custom-column pass, is mailed
            // through Error.SendMailError and makes the method return 0. A caller therefore cannot
            // tell a failure from an empty stock.
            try
            {
                // <summary>Stock basés sur les stocks Sage</summary>
                int quantity1 = 0, quantity2 = 0;

                // When ArticleStock is 0 the whole first pass is skipped, so quantity1 stays 0 and
                // the return value is 0 whatever the stock rows hold. The custom pass below still
                // runs on its own settings.
                if (ArticleStock != 0)
                {
                    // Envoi du Stock réel comme info
                    if (ModuleGARDENIAStockActif)
                    {
                        // A new PsGardeniaStock replaces any previous one on each call, so the
                        // totals below start from zero for this variation. The same module flag
                        // guards the accumulation in the loop, so the object is never null there.
                        PsProductAttribute.GARDENIA_Stock = new PsGardeniaStock();
                    }

                    // Articles with a nonzero AR_Contremarque use per-depot stock only when
                    // ArticleContremarqueStockActif is set. Otherwise the else branch takes a
                    // fixed quantity from the configuration instead.
                    if (F_ARTICLE.AR_Contremarque == 0 || ArticleContremarqueStockActif)
                    {
                        // Each entry of Supplies is one depot, matched to stock rows through
                        // Sag_Id. An empty Supplies list leaves quantity1 at 0 before the
                        // free-information step.
                        foreach (var Supply in Supplies)
                        {
                            // This instance is replaced at once by the lookup below, which may
                            // return null when the depot has no row for this variation.
                            F_GAMSTOCK GAMSTOCK = new F_GAMSTOCK();
                         
                            /// INITIALISATION ET RÉCUPÉRATION DU STOCK
                            // GS_QteSto = QuantiteStock
                            int GS_QteSto = 0;
                            // GS_QteCom = QuantiteCommande
                            int GS_QteCom = 0;
                            // GS_QteRes = QuantiteReservation
                            int GS_QteRes = 0;
                            // GS_QtePrepa = QuantiteEnPreparation
                            int GS_QtePrepa = 0;
                            // GS_QteAControler = Quantité à contrôler
                            int GS_QteAControler = 0;
                            // GS_QteMini = QuantiteMimimum
                            int GS_QteMini = 0;
                            // GS_QteMaxi = QuantiteMaximum
                            int GS_QteMaxi = 0;

                            // quantityDepot stays 0 when no row exists for this depot or when
                            // ArticleStock is not one of the five cases handled by the switch.
                            int quantityDepot = 0;

                            // The preloaded filter compares only the two range numbers and the
                            // depot, not AR_Ref as the per-depot read does, so the list must hold
                            // rows of this article only. A null AG_No on either range entry throws
                            // here, and the outer catch then returns 0.
                            if (preloadedStocks != null)
                                GAMSTOCK = preloadedStocks.FirstOrDefault(s => s.AG_No1 == EnumereGamme1.AG_No.Value && s.AG_No2 == EnumereGamme2.AG_No.Value && s.DE_No == Supply.Sag_Id);
                            else
                                GAMSTOCK = F_GAMSTOCK.ReadReferenceGamme1Gamme2Depot(F_ARTICLE.AR_Ref, EnumereGamme1.AG_No.Value, EnumereGamme2.AG_No.Value, Supply.Sag_Id);

                            if (GAMSTOCK != null)
                            {
                                // Missing figures count as 0. The cast to int drops any fractional
                                // part toward zero, so a stored 2.7 becomes 2.
                                GS_QteSto = (int)(GAMSTOCK.GS_QteSto.HasValue ? GAMSTOCK.GS_QteSto.Value : 0);
                                GS_QteCom = (int)(GAMSTOCK.GS_QteCom.HasValue ? GAMSTOCK.GS_QteCom.Value : 0);
                                GS_QteRes = (int)(GAMSTOCK.GS_QteRes.HasValue ? GAMSTOCK.GS_QteRes.Value : 0);
                                GS_QtePrepa = (int)(GAMSTOCK.GS_QtePrepa.HasValue ? GAMSTOCK.GS_QtePrepa.Value : 0);
                                GS_QteAControler = (int)(GAMSTOCK.GS_QteAControler.HasValue ? GAMSTOCK.GS_QteAControler.Value : 0);
                                GS_QteMini = (int)(GAMSTOCK.GS_QteMini.HasValue ? GAMSTOCK.GS_QteMini.Value : 0);
                                GS_QteMaxi = (int)(GAMSTOCK.GS_QteMaxi.HasValue ? GAMSTOCK.GS_QteMaxi.Value : 0);

                                // A trace with Sto 10, Com 4, Res 2, Prepa 1 and AControler 3
                                // gives: mode 1 → 10 + 4 - 3 = 11; mode 2 → 10; mode 3 → 10 - 4 =
                                // 6; mode 4 → 10 - 6 = 4.
                                switch (ArticleStock)
                                {
                                    // STOCK PHYSIQUE + COMMANDE
                                    case 1: quantityDepot = GS_QteSto + GS_QteCom - (GS_QteRes + GS_QtePrepa); break;
                                    // STOCK PHYSIQUE
                                    case 2: quantityDepot = GS_QteSto; break;
                                    // STOCK PHYSIQUE - (A CONTROLER) - (PRÉPARATION)
                                    case 3: quantityDepot = GS_QteSto - (GS_QtePrepa + GS_QteAControler); break;
                                    // STOCK PHYSIQUE - (RÉSERVATION) - (PRÉPARATION) - (A CONTROLER)
                                    case 4: quantityDepot = GS_QteSto - (GS_QteRes + GS_QtePrepa + GS_QteAControler); break;
                                    // STOCK RÉEL STOCK RÉEL DEDUIT DES COMMANDES
                                    case 5:
                                        // Mode 5 uses Sto - (Prepa + AControler) when that is
                                        // positive. When it is not positive but orders are
                                        // pending, it yields -1, and otherwise 0. For example, Sto
                                        // 2, Prepa 2, AControler 0 and Com 5 give -1.
                                        if (GS_QteSto - (GS_QtePrepa + GS_QteAControler) > 0)
                                        {
                                            quantityDepot += (GS_QteSto - (GS_QtePrepa + GS_QteAControler));
                                        }
                                        else if (GS_QteSto - (GS_QtePrepa + GS_QteAControler) <= 0 && GS_QteCom > 0)
                                        {
                                            quantityDepot = -1;
                                        }
                                        else
                                        {
                                            quantityDepot = 0;
                                        }

                                        break;
                                }
                            }

                            // The per-depot clamp skips mode 5, so its -1 marker always reaches
                            // the sum. For example, depots giving -1 and 3 add up to 2.
                            if (ArticleStockNegatifZeroParDepot && ArticleStock != 5 && quantityDepot < 0)
                            {
                                quantityDepot = 0;
                            }

                            // Without the per-depot clamp, a depot with a negative quantity lowers
                            // the total for the other depots.
                            quantity1 += quantityDepot;

                            // The GARDENIA totals take the raw figures of each depot whatever the mode
                            // or clamp. Depots without a stock row still increment Count_Supply.
                            if (ModuleGARDENIAStockActif)
                            {
                                PsProductAttribute.GARDENIA_Stock.Count_Supply += 1;
                                PsProductAttribute.GARDENIA_Stock.MinimalQuantity += GS_QteMini;
                                PsProductAttribute.GARDENIA_Stock.MaximalQuantity += GS_QteMaxi;
                                PsProductAttribute.GARDENIA_Stock.QuantityReal += GS_QteSto;
                                // QuantityFuture uses the mode 1 formula for every depot. With the
                                // trace figures above it adds 10 + 4 - (2 + 1) = 11.
                                PsProductAttribute.GARDENIA_Stock.QuantityFuture += GS_QteSto + GS_QteCom - (GS_QteRes + GS_QtePrepa);
                            }
                        }

                        // The free-information number is added once per call, not once per depot.
                        // It is read by field name for the article reference, so every variation
                        // of the article receives the same amount on top of its own stock.
                        if (SurStockAutoInfolibreActif && SurStockAutoInfolibreName != null)
                        {
                            decimal? article_info_num = F_ARTICLE.ReadArticleInformationLibreNumerique(SurStockAutoInfolibreName, F_ARTICLE.AR_Ref);

                            // With deduction on, a second loop reads each depot row again (from
                            // the list or the database) only to sum the pending order quantity
                            // across all depots.
                            if (SurStockDeductionCommande)
                            {
                                int quantiteCommande = 0;
                                foreach (var Supply in Supplies)
                                {
                                    F_GAMSTOCK GAMSTOCK_load;
                                    if (preloadedStocks != null)
                                        GAMSTOCK_load = preloadedStocks.FirstOrDefault(s => s.AG_No1 == EnumereGamme1.AG_No.Value && s.AG_No2 == EnumereGamme2.AG_No.Value && s.DE_No == Supply.Sag_Id);
                                    else
                                        GAMSTOCK_load = F_GAMSTOCK.ReadReferenceGamme1Gamme2Depot(F_ARTICLE.AR_Ref, EnumereGamme1.AG_No.Value, EnumereGamme2.AG_No.Value, Supply.Sag_Id);

                                    if (GAMSTOCK_load != null)
                                    {
                                        quantiteCommande += (int)(GAMSTOCK_load.GS_QteCom.HasValue ? GAMSTOCK_load.GS_QteCom.Value : 0);
                                    }
                                }

                                // A null free-information value makes the comparison false, so
                                // nothing is added. For example, info 20 and orders 7 add 13,
                                // while info 5 and orders 7 add 0. The cast drops any fraction.
                                quantity1 += article_info_num >= quantiteCommande ? (int)(article_info_num - quantiteCommande) : 0;
                            }
                            else
                            {
                                // Without deduction a null value counts as 0, and a negative
                                // stored value is added as it is, lowering the total.
                                quantity1 += (int)(article_info_num.HasValue ? article_info_num.Value : 0);
                            }
                        }
                    }
                    else
                    {
                        // The fixed quantity comes from the configuration entry named by
                        // Global.ConfigArticleContremarque. A missing or non-numeric entry leaves
                        // quantity1 at 0. The free-information amount is never added on this path.
                        Config Config_Value = ZALTALOR.Model.Local.Config.ReadName(Global.ConfigArticleContremarque);
                        if (Config_Value != null)
                        {
                            if (Global.IsNumeric(Config_Value.Con_Value))
                            {
                                quantity1 = Convert.ToInt32(Config_Value.Con_Value);
                            }
                        }

                    }

                    // The final clamp runs after every branch, including the fixed-quantity path
                    // and sums of mode-5 markers. A total of -1 becomes 0 here.
                    if (ArticleStockNegatifZero && quantity1 < 0)
                    {
                        quantity1 = 0;
                    }
                }

                // <summary>Stock basés sur un masque de quantité</summary>
                if (ArticleStockCustomPresta != 0 && !string.IsNullOrEmpty(ArticleStockCustomPrestaChampAttribute))
                {
                    // The second pass repeats the same rules using ArticleStockCustomPresta as the
                    // mode, with no GARDENIA totals. Its result goes only to the custom column.
                    if (F_ARTICLE.AR_Contremarque == 0 || ArticleContremarqueStockActif)
                    {
                        // This pass does not depend on ArticleStock, so it runs even when the
                        // first pass was skipped. It keeps its own total in quantity2 and adds no
                        // GARDENIA figures.
                        foreach (var Supply in Supplies)
                        {
                            F_GAMSTOCK GAMSTOCK = new F_GAMSTOCK();
                            
                            /// INITIALISATION ET RÉCUPÉRATION DU STOCK
                            // GS_QteSto = QuantiteStock
                            int GS_QteSto = 0;
                            // GS_QteCom = QuantiteCommande
                            int GS_QteCom = 0;
                            // GS_QteRes = QuantiteReservation
                            int GS_QteRes = 0;
                            // GS_QtePrepa = QuantiteEnPreparation
                            int GS_QtePrepa = 0;
                            // GS_QteAControler = Quantité à contrôler
                            int GS_QteAControler = 0;
                            // GS_QteMini = QuantiteMimimum
                            int GS_QteMini = 0;
                            // GS_QteMaxi = QuantiteMaximum
                            int GS_QteMaxi = 0;

                            int quantityDepot = 0;

                            // Rows are looked up again exactly as in the first pass, so the same
                            // article-only rule applies to preloadedStocks.
                            if (preloadedStocks != null)
                                GAMSTOCK = preloadedStocks.FirstOrDefault(s => s.AG_No1 == EnumereGamme1.AG_No.Value && s.AG_No2 == EnumereGamme2.AG_No.Value && s.DE_No == Supply.Sag_Id);
                            else
                                GAMSTOCK = F_GAMSTOCK.ReadReferenceGamme1Gamme2Depot(F_ARTICLE.AR_Ref, EnumereGamme1.AG_No.Value, EnumereGamme2.AG_No.Value, Supply.Sag_Id);

                            if (GAMSTOCK != null)
                            {
                                GS_QteSto = (int)(GAMSTOCK.GS_QteSto.HasValue ? GAMSTOCK.GS_QteSto.Value : 0);
                                GS_QteCom = (int)(GAMSTOCK.GS_QteCom.HasValue ? GAMSTOCK.GS_QteCom.Value : 0);
                                GS_QteRes = (int)(GAMSTOCK.GS_QteRes.HasValue ? GAMSTOCK.GS_QteRes.Value : 0);
                                GS_QtePrepa = (int)(GAMSTOCK.GS_QtePrepa.HasValue ? GAMSTOCK.GS_QtePrepa.Value : 0);
                                GS_QteAControler = (int)(GAMSTOCK.GS_QteAControler.HasValue ? GAMSTOCK.GS_QteAControler.Value : 0);
                                GS_QteMini = (int)(GAMSTOCK.GS_QteMini.HasValue ? GAMSTOCK.GS_QteMini.Value : 0);
                                GS_QteMaxi = (int)(GAMSTOCK.GS_QteMaxi.HasValue ? GAMSTOCK.GS_QteMaxi.Value : 0);

                                // The five cases compute the same formulas as the first pass, and
                                // the trace above gives the same numbers when this setting has the
                                // same value.
                                switch (ArticleStockCustomPresta)
                                {
                                    // STOCK PHYSIQUE + COMMANDE
                                    case 1: quantityDepot = GS_QteSto + GS_QteCom - (GS_QteRes + GS_QtePrepa); break;
                                    // STOCK PHYSIQUE
                                    case 2: quantityDepot = GS_QteSto; break;
                                    // STOCK PHYSIQUE - (A CONTROLER) - (PRÉPARATION)
                                    case 3: quantityDepot = GS_QteSto - (GS_QtePrepa + GS_QteAControler); break;
                                    // STOCK PHYSIQUE - (RÉSERVATION) - (PRÉPARATION) - (A CONTROLER)
                                    case 4: quantityDepot = GS_QteSto - (GS_QteRes + GS_QtePrepa + GS_QteAControler); break;
                                    // STOCK RÉEL STOCK RÉEL DEDUIT DES COMMANDES
                                    case 5:
                                        if (GS_QteSto - (GS_QtePrepa + GS_QteAControler) > 0)
                                        {
                                            quantityDepot += (GS_QteSto - (GS_QtePrepa + GS_QteAControler));
                                        }
                                        else if (GS_QteSto - (GS_QtePrepa + GS_QteAControler) <= 0 && GS_QteCom > 0)
                                        {
                                            quantityDepot = -1;
                                        }
                                        else
                                        {
                                            quantityDepot = 0;
                                        }

                                        break;
                                }
                            }

                            // The per-depot clamp flag is shared with the first pass, but the
                            // mode-5 exemption is checked against ArticleStockCustomPresta.
                            if (ArticleStockNegatifZeroParDepot && ArticleStockCustomPresta != 5 && quantityDepot < 0)
                            {
                                quantityDepot = 0;
                            }

                            // Only quantity2 is fed from this loop, so the value returned by the
                            // method is unaffected by this pass.
                            quantity2 += quantityDepot;
                        }

                        if (SurStockAutoInfolibreActif && SurStockAutoInfolibreName != null)
                        {
                            decimal? article_info_num = F_ARTICLE.ReadArticleInformationLibreNumerique(SurStockAutoInfolibreName, F_ARTICLE.AR_Ref);

                            if (SurStockDeductionCommande)
                            {
                                int quantiteCommande = 0;
                                foreach (var Supply in Supplies)
                                {
                                    F_GAMSTOCK GAMSTOCK_load;
                                    if (preloadedStocks != null)
                                        GAMSTOCK_load = preloadedStocks.FirstOrDefault(s => s.AG_No1 == EnumereGamme1.AG_No.Value && s.AG_No2 == EnumereGamme2.AG_No.Value && s.DE_No == Supply.Sag_Id);
                                    else
                                        GAMSTOCK_load = F_GAMSTOCK.ReadReferenceGamme1Gamme2Depot(F_ARTICLE.AR_Ref, EnumereGamme1.AG_No.Value, EnumereGamme2.AG_No.Value, Supply.Sag_Id);

                                    if (GAMSTOCK_load != null)
                                    {
                                        quantiteCommande += (int)(GAMSTOCK_load.GS_QteCom.HasValue ? GAMSTOCK_load.GS_QteCom.Value : 0);
                                    }
                                }

                                // This uses the same rule as the first pass: a null value or
                                // orders above the free-information value add 0.
                                quantity2 += article_info_num >= quantiteCommande ? (int)(article_info_num - quantiteCommande) : 0;
                            }
                            else
                            {
                                quantity2 += (int)(article_info_num.HasValue ? article_info_num.Value : 0);
                            }
                        }
                    }
                    else
                    {
                        Config Config_Value = ZALTALOR.Model.Local.Config.ReadName(Global.ConfigArticleContremarque);
                        if (Config_Value != null)
                        {
                            if (Global.IsNumeric(Config_Value.Con_Value))
                            {
                                quantity2 = Convert.ToInt32(Config_Value.Con_Value);
                            }
                        }
                    }

                    // This is the same final clamp flag as the first pass, applied to quantity2
                    // before it is written.
                    if (ArticleStockNegatifZero && quantity2 < 0)
                    {
                        quantity2 = 0;
                    }

                    // The configured column name is quoted as a MySQL identifier, with each
                    // embedded backtick doubled, so a name a`b becomes `a``b`.
                    var champ = "`" + ArticleStockCustomPrestaChampAttribute.Replace("`", "``") + "`";
                    var sql = "";

                    try
                    {
                        // The quantity is first written as an unquoted number. The WHERE clause
                        // limits the update to this single variation by both id_product and
                        // id_product_attribute in the prefixed product_attribute table.
                        sql = "UPDATE " + Global.PsPrefix + "product_attribute SET " + champ + " = " + quantity2.ToString() + " WHERE id_product = " + PsProductAttribute.IDProduct.ToString() + " AND id_product_attribute = " + PsProductAttribute.IDProductAttribute.ToString();

                        Global.GetConnectionInfos().MySQLConnexionRequest(sql);

                    }
                    catch (Exception ex)
                    {
                        // A failed first update is logged and retried with the value as a quoted
                        // string literal. A second failure is only logged, so the method still
                        // returns quantity1 normally.
                        Log.WriteLog(ex.ToString(), false);
                        try
                        {
                            sql = "UPDATE " + Global.PsPrefix + "product_attribute SET " + champ + " = '" + quantity2.ToString() + "' WHERE id_product = " + PsProductAttribute.IDProduct.ToString() + " AND id_product_attribute = " + PsProductAttribute.IDProductAttribute.ToString();

                            Global.GetConnectionInfos().MySQLConnexionRequest(sql);
                        }
                        catch (Exception ex2)
                        {
                            Log.WriteLog(ex2.ToString(), false);
                        }
                    }
                }

                // Only the first-pass total is returned. quantity2 only reaches the database
                // column.
                return quantity1;
            }
            catch (Exception ex)
            {
                Error.SendMailError(ex.ToString());
                // This returns 0 after the error mail, whichever pass failed.
                return 0;
            }
        }

        public decimal? ReadPriceAttribute(PsProduct Product, PsProductAttribute PsProductAttribute, F_ARTICLE F_ARTICLE, F_ARTGAMME EnumereGamme1, F_ARTGAMME EnumereGamme2, F_TAXE TaxeTVA, F_ARTENUMREF F_ARTENUMREF = null, List<F_TARIFGAM> preloadedTarifs = null, List<F_GAMSTOCK> preloadedStocks = null, string preloadedCategorieTarifaire = null, bool? preloadedIsTTC = null)
        {
            // Unlike the stock method, a caught exception here returns null, so callers can tell a
            // failure from an offset of 0.
            try
            {
                decimal PrixTTCAttribute = 0;
                bool ArticleCategoryPricesWithTaxes = false;

                // Récupération de la catégorie tarifaire et de si il faut prendre en compte le prix HT ou le prix TTC
                string CategorieTarifaire = null;
                // A preloaded category skips both the configuration read and the F_ARTCLIENT read.
                // A null preloadedIsTTC then means prices are treated as pre-tax.
                if (preloadedCategorieTarifaire != null)
                {
                    CategorieTarifaire = preloadedCategorieTarifaire;
                    ArticleCategoryPricesWithTaxes = preloadedIsTTC ?? false;
                }
                else
                {
                    Config ConfigArticleCatTarif = ZALTALOR.Model.Local.Config.ReadName(Global.ConfigArticleCatTarif);

                    if (ConfigArticleCatTarif != null)
                    {
                        // The configuration value is converted before the IsNumeric check below. A
                        // non-numeric value therefore throws, and the catch returns null.
                        var F_ARTCLIENT = ZALTALOR.Model.Sage.F_ARTCLIENT.ReadReferenceCategorie(F_ARTICLE.AR_Ref, Convert.ToInt32(ConfigArticleCatTarif.Con_Value));
                        if (F_ARTCLIENT != null)
                        {
                            // Prices count as tax-inclusive only when the article has a
                            // client-category row flagged TTC. With no row they stay pre-tax.
                            ArticleCategoryPricesWithTaxes = F_ARTCLIENT.AC_PrixTTC == (short)Parametres.TarifTTC.TTC;
                        }

                        if (Global.IsNumeric(ConfigArticleCatTarif.Con_Value))
                        {
                            // The key is "a" followed by the category number padded to two digits,
                            // so 3 gives "a03" and 12 gives "a12".
                            CategorieTarifaire = "a";

                            int categoryNumber = Convert.ToInt32(ConfigArticleCatTarif.Con_Value);
                            if (categoryNumber < 10)
                            {
                                CategorieTarifaire += "0";
                            }

                            CategorieTarifaire += categoryNumber.ToString();
                        }
                    }
                }

                // Récupération du tarif par gamme
                F_TARIFGAM F_TARIFGAM = null;
                // Without a category no tariff row is looked up. PrixTTCAttribute then stays 0,
                // both later steps are skipped, and the method returns 0.
                if (CategorieTarifaire != null)
                {
                    // Like the stock list, the preloaded tariff filter does not compare the
                    // article reference. It matches only the category key and the two range
                    // numbers.
                    if (preloadedTarifs != null)
                        F_TARIFGAM = preloadedTarifs.FirstOrDefault(t => t.TG_RefCF == CategorieTarifaire && t.AG_No1 == EnumereGamme1.AG_No.Value && t.AG_No2 == EnumereGamme2.AG_No.Value);
                    else
                        F_TARIFGAM = F_TARIFGAM.ReadReferenceCategorieGamme1Gamme2(F_ARTICLE.AR_Ref, CategorieTarifaire, EnumereGamme1.AG_No.Value, EnumereGamme2.AG_No.Value);
                }

                if (F_TARIFGAM != null)
                {
                    // A tariff row with a null TG_Prix throws here, and the method returns null
                    // through the catch.
                    PrixTTCAttribute = F_TARIFGAM.TG_Prix.Value;
                }

                // Prix TTC
                if (PrixTTCAttribute > 0 && ArticleCategoryPricesWithTaxes)
                {
                    // The Sage tax is mapped through the local Tax table by cbMarq to a PrestaShop
                    // tax id (Pre_Id). With no mapping the price stays tax-inclusive and goes
                    // straight to the offset step.
                    var Tax = ZALTALOR.Model.Local.Tax.ReadSage(TaxeTVA.cbMarq);
                    if (Tax != null)
                    {
                        if (TaxeTVA != null)
                            Log.WriteLog("Tax.Pre_Id = " + Tax.Pre_Id.ToString(), false);

                        // Règles de taxe Prestashop
                        var TaxRuleRepository = new PsTaxRuleRepository();

                        // Taux de TVA Prestashop
                        var TaxRepository = new PsTaxRepository();

                        // If there is no tax rule for Pre_Id, or the rule has IDTax 0, the price
                        // is left as read from the tariff.
                        if (TaxRuleRepository.GetTaxRule(Tax.Pre_Id) != null)
                        {
                            var TaxRule = TaxRuleRepository.GetTaxRule(Tax.Pre_Id);
                            if (TaxRule.IDTax != 0)
                            {
                                var TaxDetails = TaxRepository.ReadTax((uint)TaxRule.IDTax);

                                // Rate is a percentage. For example, a price of 120 at rate 20
                                // with ecotaxe_htsage 2 gives 120 / 1.2 - 2 = 98.
                                var newPrixTTC = ((PrixTTCAttribute / (1m + (Convert.ToDecimal(TaxDetails.Rate) / 100))) - Product.ecotaxe_htsage);
                                Log.WriteLog("Price TTC = ( " + PrixTTCAttribute.ToString() + " / (1 + (" + TaxDetails.Rate.ToString() + " / 100))) - " + Product.ecotaxe_htsage.ToString() + ")", false);
                                PrixTTCAttribute = newPrixTTC;
                            }
                        }
                    }
                }

                // The result is an offset from the product base price, so 98 against a
                // Product.Price of 90 returns 8. A tariff price of 0 returns 0 rather than
                // -Product.Price.
                if (F_TARIFGAM != null && PrixTTCAttribute != 0)
                {
                    PrixTTCAttribute = PrixTTCAttribute - Product.Price;
                }

                // Prix d'achat
                if (SendWholesalePrice && SendWholesalePriceType != 0)
                {
                    // The wholesale price is set as a side effect whether or not a tariff row was
                    // found. The called method repeats the same flag check.
                    PsProductAttribute.WholesalePrice = GetHTWholesalePriceAttribute(F_ARTICLE, Product, PsProductAttribute, EnumereGamme1, EnumereGamme2, F_ARTENUMREF, preloadedStocks);
                }

                Log.WriteLog("Price = " + PrixTTCAttribute.ToString() + ", Product.Price = " + Product.Price.ToString(), false);
                return PrixTTCAttribute;
            }
            catch (Exception ex)
            {
                Error.SendMailError(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Lecture du prix d'achat déclinaison
        /// </summary>
        /// <param name="Product"></param>
        /// <param name="PsProductAttribute"></param>
        /// <param name="F_ARTICLE"></param>
        /// <param name="EnumereGamme1"></param>
        /// <param name="EnumereGamme2"></param>
        /// <returns></returns>
        public decimal GetHTWholesalePriceAttribute(F_ARTICLE F_ARTICLE, PsProduct Product, PsProductAttribute PsProductAttribute, F_ARTGAMME EnumereGamme1, F_ARTGAMME EnumereGamme2, F_ARTENUMREF F_ARTENUMREF = null, List<F_GAMSTOCK> preloadedStocks = null)
        {
            // WholesalePrice stays 0 when sending is disabled, the type is neither 1 nor 2, or no
            // usable data is found.
            decimal WholesalePrice = 0;

            if (SendWholesalePrice && SendWholesalePriceType != 0)
            {
                // Type 1 takes the variation's own purchase price from F_ARTENUMREF, and only when
                // it is positive. The same value is also written onto PsProductAttribute here, and
                // ReadPriceAttribute then assigns it again.
                if (SendWholesalePriceType == 1)
                {
                    if (F_ARTENUMREF != null)
                    {
                        if (F_ARTENUMREF.AE_PrixAch > 0)
                        {
                            PsProductAttribute.WholesalePrice = F_ARTENUMREF.AE_PrixAch;
                            WholesalePrice = F_ARTENUMREF.AE_PrixAch;
                        }
                    }
                }
                else if (SendWholesalePriceType == 2)
                {
                    // Type 2 takes a simple average of per-depot unit values (stock amount divided
                    // by quantity), not weighted by quantity. For example, 100 / 10 = 10 in one
                    // depot and an empty second depot give (10 + 0) / 2 = 5.
                    F_GAMSTOCK F_GAMSTOCK = new F_GAMSTOCK();
                    decimal PMPTotal = 0;

                    // This check keeps the division at the end from running on zero depots.
                    if (Supplies.Count > 0)
                    {
                        foreach (var Supply in Supplies)
                        {
                            F_GAMSTOCK = new F_GAMSTOCK();
                            int stock = 0;
                            decimal montant = 0;
                            decimal ValeurPMPUnit = 0;

                            // This lookup uses the same source choice as the stock method: the
                            // preloaded list when given, otherwise one read per depot.
                            F_GAMSTOCK = preloadedStocks != null
                                ? preloadedStocks.FirstOrDefault(s => s.AG_No1 == EnumereGamme1.AG_No.Value && s.AG_No2 == EnumereGamme2.AG_No.Value && s.DE_No == Supply.Sag_Id)
                                : F_GAMSTOCK.ReadReferenceGamme1Gamme2Depot(F_ARTICLE.AR_Ref, EnumereGamme1.AG_No.Value, EnumereGamme2.AG_No.Value, Supply.Sag_Id);

                            if (F_GAMSTOCK != null)
                            {
                                stock = (int)(F_GAMSTOCK.GS_QteSto.HasValue ? F_GAMSTOCK.GS_QteSto.Value : 0);
                                montant = F_GAMSTOCK.GS_MontSto.HasValue ? F_GAMSTOCK.GS_MontSto.Value : 0;

                                // A zero or negative stock leaves the unit value at 0. This avoids
                                // a division by zero and still counts that depot in the average.
                                if (stock > 0)
                                {
                                    ValeurPMPUnit = montant / stock;
                                }
                            }

                            PMPTotal += ValeurPMPUnit;
                        }
                        WholesalePrice = PMPTotal / Supplies.Count;
                    }
                }
            }

            return WholesalePrice;
        }

        /// <summary>
        /// Replaces null Isbn, Upc and Mpn with empty strings and leaves existing values unchanged.
        /// A null product is ignored.
        /// </summary>
        public static void EnsureEmptyIdentifiers(PsProduct Product)
        {
            if (Product == null)
                return;

            if (Product.Isbn == null)
                Product.Isbn = string.Empty;

            if (Product.Upc == null)
                Product.Upc = string.Empty;

            if (Product.Mpn == null)
                Product.Mpn = string.Empty;
        }

        /// <summary>
        /// Does the same for a variation: null identifiers become empty strings, and a null
        /// argument is ignored.
        /// </summary>
        public static void EnsureEmptyIdentifiers(PsProductAttribute PsProductAttribute)
        {
            if (PsProductAttribute == null)
                return;

            if (PsProductAttribute.Isbn == null)
                PsProductAttribute.Isbn = string.Empty;

            if (PsProductAttribute.Upc == null)
                PsProductAttribute.Upc = string.Empty;

            if (PsProductAttribute.Mpn == null)
                PsProductAttribute.Mpn = string.Empty;
        }
    }
}
