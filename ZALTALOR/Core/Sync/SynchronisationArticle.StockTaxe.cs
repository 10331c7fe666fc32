/*
 * Works out the stock quantity for one article and saves it on a product, writes the matching
 * stock_available rows, and picks the product's tax rules group. ReadQuantity goes through every
 * depot in Supplies, reads its F_ARTSTOCK row and applies the formula chosen by ArticleStock, then
 * adds an optional free-field supplement and an optional weight-unit conversion. It stores the
 * total in Product.Quantity and, when the module is active, in Product.GARDENIA_Stock.
 * WriteStockAvailableProduct later reads both of these values, so it has to run after ReadQuantity
 * on the same product object. All methods share the class's configuration fields and
 * Global.CurrentShop.
 */
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using System;

namespace ZALTALOR.Core.Sync
{
    public partial class SynchronisationArticle
    {
        #region Fonctions de quantité

        /// <summary>
        /// Returns the article's total quantity and, when ArticleStock is not 0, saves it with the
        /// wholesale price on Product through PsProductRepository.Update. Separately, it may write
        /// a second total into a custom product column when ArticleStockCustomPresta is set. The
        /// two totals use the same per-depot logic but can use different formulas. Any exception is
        /// mailed and 0 is returned.
        /// </summary>
        public int ReadQuantity(F_ARTICLE F_ARTICLE, PsProduct Product)
        {
            var ProductRepository = new PsProductRepository();
            var Quantity = 0;
            // Running total for the custom column only. It never feeds Quantity, so the two totals
            // cannot interfere with each other.
            var QuantityContremarque = 0;
            try
            {
                // With ArticleStock at 0 this whole block is skipped. Product is not updated and 0
                // is returned, but the custom-column block below still runs.
                if (ArticleStock != 0)
                {
                    if (ModuleGARDENIAStockActif)
                    {
                        // A fresh PsGardeniaStock on each call makes the advanced totals start from
                        // zero instead of adding to a previous run.
                        Product.GARDENIA_Stock = new PsGardeniaStock();
                    }

                    // On calcul seulement la quantité quand c'est un article propre
                    if (F_ARTICLE.AR_Contremarque == 0 || ArticleContremarqueStockActif)
                    {
                        // Sums one value per depot. The order of Supplies does not change the
                        // result, because each depot only adds its own value.
                        foreach (var supply in Supplies)
                        {
                            // The counters are reset on every pass. A depot with no F_ARTSTOCK row
                            // adds 0 to the total but still counts in Count_Supply below.
                            var QuantityStock = 0;
                            var QuantityOrder = 0;
                            var QuantityReserved = 0;
                            var QuantityPreparation = 0;
                            var QuantityCheckout = 0;
                            var QuantityMinimal = 0;
                            var QuantityMaximal = 0;
                            var QuantityDisponible = 0;

                            // Looks up the stock row for this article reference in this depot,
                            // keyed by the depot's Sag_Id.
                            var F_ArtStock = F_ARTSTOCK.ReadReferenceDepot(F_ARTICLE.AR_Ref, supply.Sag_Id);
                            if (F_ArtStock != null)
                            {
                                // A null column counts as 0, and the cast to int truncates toward
                                // zero, so 7.9 becomes 7 and -2.5 becomes -2.
                                QuantityStock = (int)(F_ArtStock.AS_QteSto ?? decimal.Zero);
                                QuantityOrder = (int)(F_ArtStock.AS_QteCom ?? decimal.Zero);
                                QuantityReserved = (int)(F_ArtStock.AS_QteRes ?? decimal.Zero);
                                QuantityPreparation = (int)(F_ArtStock.AS_QtePrepa ?? decimal.Zero);
                                QuantityCheckout = (int)(F_ArtStock.AS_QteAControler ?? decimal.Zero);
                                QuantityMinimal = (int)(F_ArtStock.AS_QteMini ?? decimal.Zero);
                                QuantityMaximal = (int)(F_ArtStock.AS_QteMaxi ?? decimal.Zero);
                                // Worked example with stock 10, ordered 4, reserved 2, in
                                // preparation 1 and to check 3. Mode 1 gives 11, mode 2 gives 10,
                                // mode 3 gives 6 and mode 4 gives 4. Any mode value outside 1 to 5
                                // leaves this depot at 0.
                                switch (ArticleStock)
                                {
                                case 1:
                                    // Counts incoming ordered stock as available and removes what
                                    // is already reserved or being prepared: 10 + 4 - (2 + 1) =
                                    // 11.
                                    QuantityDisponible = QuantityStock + QuantityOrder - (QuantityReserved + QuantityPreparation);
                                    break;
                                case 2:
                                    QuantityDisponible = QuantityStock;
                                    break;
                                case 3:
                                    // Removes only the quantities in preparation or waiting to be
                                    // checked: 10 - (1 + 3) = 6.
                                    QuantityDisponible = QuantityStock - (QuantityPreparation + QuantityCheckout);
                                    break;
                                case 4:
                                    // The strictest formula, removing reserved, preparation and
                                    // check quantities together: 10 - (2 + 1 + 3) = 4.
                                    QuantityDisponible = QuantityStock - (QuantityReserved + QuantityPreparation + QuantityCheckout);
                                    break;
                                case 5:
                                    // Mode 5 returns the positive free stock if there is any.
                                    // Otherwise it returns -1 when orders are pending and 0 when
                                    // none are. For example, stock 3 with preparation 1 and check
                                    // 3 gives -1 here, so mode 5 is never clamped below.
                                    if (QuantityStock - (QuantityPreparation + QuantityCheckout) > 0)
                                    {
                                        // QuantityDisponible is still 0 at this point, so the +=
                                        // simply assigns the difference.
                                        QuantityDisponible += QuantityStock - (QuantityPreparation + QuantityCheckout);
                                    }
                                    else if (QuantityStock - (QuantityPreparation + QuantityCheckout) <= 0 && QuantityOrder > 0)
                                    {
                                        QuantityDisponible = -1;
                                    }
                                    else
                                    {
                                        QuantityDisponible = 0;
                                    }
                                    break;
                                }
                            }
                            // Per-depot clamp. With depot A at -3 and depot B at 5 the total
                            // becomes 5 instead of 2. Mode 5 is excluded so that its -1 marker
                            // survives.
                            if (ArticleStockNegatifZeroParDepot && ArticleStock != 5 && QuantityDisponible < 0)
                            {
                                QuantityDisponible = 0;
                            }
                            Quantity = Quantity + QuantityDisponible;
                            // Advanced-stock totals add up raw per-depot figures. QuantityFuture
                            // always uses the mode-1 formula, whatever ArticleStock is set to.
                            if (ModuleGARDENIAStockActif)
                            {
                                Product.GARDENIA_Stock.Count_Supply += 1;
                                Product.GARDENIA_Stock.MinimalQuantity = Product.GARDENIA_Stock.MinimalQuantity + QuantityMinimal;
                                Product.GARDENIA_Stock.MaximalQuantity = Product.GARDENIA_Stock.MaximalQuantity + QuantityMaximal;
                                Product.GARDENIA_Stock.QuantityReal = Product.GARDENIA_Stock.QuantityReal + QuantityStock;
                                Product.GARDENIA_Stock.QuantityFuture = Product.GARDENIA_Stock.QuantityFuture + QuantityStock + QuantityOrder - (QuantityReserved + QuantityPreparation);
                            }
                        }

                        // Adds a supplement read from a numeric free field of the article. The
                        // field name is configurable, and a null name skips the step.
                        if (SurStockAutoInfolibreActif && SurStockAutoInfolibreName != null)
                        {
                            var SupplementStock = F_ARTICLE.ReadArticleInformationLibreNumerique(SurStockAutoInfolibreName, F_ARTICLE.AR_Ref);

                            // Mode 1 is excluded because its per-depot formula already adds
                            // AS_QteCom. The deduction only applies to the other modes.
                            if (SurStockDeductionCommande && ArticleStock != 1)
                            {
                                // Makes a second pass over the depots to total the ordered
                                // quantity across all of them.
                                var QuantityCommand = 0;
                                foreach (var supply in Supplies)
                                {
                                    var F_ArtStock = F_ARTSTOCK.ReadReferenceDepot(F_ARTICLE.AR_Ref, supply.Sag_Id);
                                    if (F_ArtStock != null)
                                    {
                                        QuantityCommand = QuantityCommand + (int)(F_ArtStock.AS_QteCom ?? decimal.Zero);
                                    }
                                }
                                
                                int SupplementStockCalcul = 0;
                                // With supplement 10 and orders 4 the total grows by 6. With
                                // supplement 3 and orders 4 it grows by 0 and never drops. A null
                                // supplement makes the comparison false, so nothing is added.
                                if (SupplementStock >= QuantityCommand)
                                {
                                    SupplementStockCalcul = (int)(SupplementStock - QuantityCommand);
                                }
                                Quantity = Quantity + SupplementStockCalcul;
                            }
                            else
                            {
                                // Without deduction the whole supplement is added after
                                // truncation, and a null value counts as 0.
                                Quantity += (int)(SupplementStock ?? 0);
                            }
                        }

                        // Converts the total, which is taken as kilograms, into the article's own
                        // weight unit. It also writes that unit's name into a configured product
                        // column.
                        if (MajMultiStockPoids && !string.IsNullOrEmpty(MajMultiStockPoidsChamp))
                        {
                            var UnitePoids = "";
                            // For example, 3 with unit 0 becomes 3000, and 2500 with unit 3
                            // becomes 2 because of integer division. Any other unit value leaves
                            // Quantity unchanged and UnitePoids at its initial value.
                            switch (F_ARTICLE.AR_UnitePoids)
                            {
                                case 0:
                                    Quantity = Quantity * 1000;
                                    UnitePoids = "Tonne";
                                    break;
                                case 1:
                                    Quantity = Quantity * 100;
                                    UnitePoids = "Quintal";
                                    break;
                                case 2:
                                    UnitePoids = "Kilogramme";
                                    break;
                                case 3:
                                    Quantity = Quantity / 1000;
                                    UnitePoids = "Gramme";
                                    break;
                                case 4:
                                    Quantity = Quantity / 1000000;
                                    UnitePoids = "Milligramme";
                                    break;
                            }

                            // The column is written only if it exists in the product table. It
                            // receives the unit name as quoted text, not the quantity.
                            if (PsProductRepository.ColumnExists(MajMultiStockPoidsChamp))
                            {
                                var Query = "";
                                try
                                {
                                    Query = "UPDATE " + Global.PsPrefix + "product SET " + MajMultiStockPoidsChamp + " = '" + UnitePoids + "' WHERE id_product = " + Product.IdProduct.ToString();
                                    var ConnectionInfos = Global.GetConnectionInfos();
                                    ConnectionInfos.MySQLConnexionRequest(Query);

                                    // Si le shop possède un multishop, on met à jour aussi les informations dans la table associée au shop
                                    var PsProductShopRepository = new PsProductShopRepository();
                                    // On multishop installations the same column in product_shop
                                    // also gets the unit name, but only if that column exists
                                    // there.
                                    if (PsProductShopRepository.ColumnExists(MajMultiStockPoidsChamp))
                                    {
                                        var QueryShop = "";
                                        try
                                        {
                                            QueryShop = "UPDATE " + Global.PsPrefix + "product_shop SET " + MajMultiStockPoidsChamp + " = '" + UnitePoids + "' WHERE id_product = " + Product.IdProduct.ToString();
                                            ConnectionInfos.MySQLConnexionRequest(QueryShop);
                                        }
                                        catch (Exception ex)
                                        {
                                            // A failure on the shop table is only logged, and the
                                            // product table update that already ran is kept.
                                            Log.WriteLog(ex.ToString());
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Failures here are logged and never stop the stock update, so
                                    // Product.Quantity is still saved below.
                                    Log.WriteLog(ex.ToString());
                                }
                            }
                        }
                    }
                    else
                    {
                        // Récupération de la quantité de l'article contremarque définie dans la configuration
                        var Configuration = Config.ReadName(Global.ConfigArticleContremarque);
                        // The quantity comes from configuration. A missing entry leaves 0, and a
                        // non-numeric value also gives 0 because int.TryParse sets its out value
                        // to 0 on failure.
                        if (Configuration != null)
                        {
                            int.TryParse(Configuration.Con_Value, out Quantity);
                        }
                    }

                    // Clamps the final total, which includes the supplement and the weight
                    // conversion. Mode 5 again keeps a negative result.
                    if (ArticleStockNegatifZero && ArticleStock != 5 && Quantity < 0)
                    {
                        Quantity = 0;
                    }

                    // The wholesale price is set before the Update below, so it is saved in the
                    // same write as the quantity.
                    if (SendWholesalePrice && SendWholesalePriceType != 0)
                    {
                        Product.WholesalePrice = GetHTWholesalePrice(F_ARTICLE);
                    }

                    // This stored value is the one WriteStockAvailableProduct copies into
                    // stock_available.
                    Product.Quantity = Quantity;
                    ProductRepository.Update(Product);
                }

                // Runs whether or not ArticleStock is 0. The formula is selected by
                // ArticleStockCustomPresta, not ArticleStock.
                if (ArticleStockCustomPresta != 0 && !string.IsNullOrEmpty(ArticleStockCustomPrestaChamp))
                {
                    // Enregistrement du stock dans un champs supplémentaire personnalisé de Prestashop
                    if (F_ARTICLE.AR_Contremarque == 0 || ArticleContremarqueStockActif)
                    {
                        // Same per-depot formulas as above, keyed on ArticleStockCustomPresta. The
                        // min and max values are read here but not summed.
                        foreach (var supply in Supplies)
                        {
                            var QuantityStock = 0;
                            var QuantityOrder = 0;
                            var QuantityReserved = 0;
                            var QuantityPreparation = 0;
                            var QuantityCheckout = 0;
                            var QuantityMinimal = 0;
                            var QuantityMaximal = 0;
                            var QuantityDisponible = 0;

                            var F_ArtStock = F_ARTSTOCK.ReadReferenceDepot(F_ARTICLE.AR_Ref, supply.Sag_Id);
                            if (F_ArtStock != null)
                            {
                                QuantityStock = (int)(F_ArtStock.AS_QteSto ?? decimal.Zero);
                                QuantityOrder = (int)(F_ArtStock.AS_QteCom ?? decimal.Zero);
                                QuantityReserved = (int)(F_ArtStock.AS_QteRes ?? decimal.Zero);
                                QuantityPreparation = (int)(F_ArtStock.AS_QtePrepa ?? decimal.Zero);
                                QuantityCheckout = (int)(F_ArtStock.AS_QteAControler ?? decimal.Zero);
                                QuantityMinimal = (int)(F_ArtStock.AS_QteMini ?? decimal.Zero);
                                QuantityMaximal = (int)(F_ArtStock.AS_QteMaxi ?? decimal.Zero);
                                switch (ArticleStockCustomPresta)
                                {
                                case 1:
                                    QuantityDisponible = QuantityStock + QuantityOrder - (QuantityReserved + QuantityPreparation);
                                    break;
                                case 2:
                                    QuantityDisponible = QuantityStock;
                                    break;
                                case 3:
                                    QuantityDisponible = QuantityStock - (QuantityPreparation + QuantityCheckout);
                                    break;
                                case 4:
                                    QuantityDisponible = QuantityStock - (QuantityReserved + QuantityPreparation + QuantityCheckout);
                                    break;
                                case 5:
                                    if (QuantityStock - (QuantityPreparation + QuantityCheckout) > 0)
                                    {
                                        QuantityDisponible += QuantityStock - (QuantityPreparation + QuantityCheckout);
                                    }
                                    else if (QuantityStock - (QuantityPreparation + QuantityCheckout) <= 0 && QuantityOrder > 0)
                                    {
                                        QuantityDisponible = -1;
                                    }
                                    else
                                    {
                                        QuantityDisponible = 0;
                                    }
                                    break;
                                }
                            }
                            // Per-depot clamp for the custom total, skipped for custom mode 5 so
                            // that its -1 is kept.
                            if (ArticleStockNegatifZeroParDepot && ArticleStockCustomPresta != 5 && QuantityDisponible < 0)
                            {
                                QuantityDisponible = 0;
                            }
                            QuantityContremarque = QuantityContremarque + QuantityDisponible;
                        }
                        // Adds the same free-field supplement to the custom total, with the same
                        // rules as for the main quantity.
                        if (SurStockAutoInfolibreActif && SurStockAutoInfolibreName != null)
                        {
                            var SupplementStock = F_ARTICLE.ReadArticleInformationLibreNumerique(SurStockAutoInfolibreName, F_ARTICLE.AR_Ref);

                            if (SurStockDeductionCommande && ArticleStock != 1)
                            {
                                var QuantityCommand = 0;
                                foreach (var supply in Supplies)
                                {
                                    var F_ArtStock = F_ARTSTOCK.ReadReferenceDepot(F_ARTICLE.AR_Ref, supply.Sag_Id);
                                    if (F_ArtStock != null)
                                    {
                                        QuantityCommand = QuantityCommand + (int)(F_ArtStock.AS_QteCom ?? decimal.Zero);
                                    }
                                }

                                int SupplementStockCalcul = 0;
                                if (SupplementStock >= QuantityCommand)
                                {
                                    SupplementStockCalcul = (int)(SupplementStock - QuantityCommand);
                                }
                                QuantityContremarque = QuantityContremarque + SupplementStockCalcul;
                            }
                            else
                            {
                                QuantityContremarque += (int)(SupplementStock ?? 0);
                            }
                        }
                    }

                    // Clamps the custom total, after the supplement has been added.
                    if (ArticleStockNegatifZero && ArticleStock != 5 && QuantityContremarque < 0)
                    {
                        QuantityContremarque = 0;
                    }

                    var Query = "";
                    try
                    {
                        // The first attempt writes the number unquoted, which suits a numeric
                        // column.
                        Query = "UPDATE " + Global.PsPrefix + "product SET " + ArticleStockCustomPrestaChamp + " = " + QuantityContremarque.ToString() + " WHERE id_product = " + Product.IdProduct.ToString();
                        var ConnectionInfos = Global.GetConnectionInfos();
                        ConnectionInfos.MySQLConnexionRequest(Query);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex.ToString());

                        try
                        {
                            // If the unquoted write fails, it retries with the value quoted as
                            // text. A second failure is only logged and the method carries on.
                            Query = "UPDATE " + Global.PsPrefix + "product SET " + ArticleStockCustomPrestaChamp + " = '" + QuantityContremarque.ToString() + "' WHERE id_product = " + Product.IdProduct.ToString();
                            var ConnectionInfos = Global.GetConnectionInfos();
                            ConnectionInfos.MySQLConnexionRequest(Query);
                        }
                        catch (Exception ex2)
                        {
                            Log.WriteLog(ex2.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure not handled inside returns 0, even when ProductRepository.Update has
                // already saved the quantity.
                Error.SendMailError(ex.ToString());
                return 0;
            }

            // Returns the main total after clamping and any weight conversion. It is 0 when
            // ArticleStock is 0 or when the article is a contremarque item with no configured
            // quantity.
            return Quantity;
        }

        /// <summary>
        /// Overload for combinations. When ArticleStock is non-zero it runs the product overload on
        /// a new, empty PsProduct and returns that total, so the result does not depend on
        /// ProductAttribute.
        /// </summary>
        public int ReadQuantity(F_ARTICLE F_ARTICLE, PsProductAttribute ProductAttribute)
        {
            var Quantity = 0;
            if (ArticleStock != 0)
            {
                var Product = new PsProduct();
                Quantity = ReadQuantity(F_ARTICLE, Product);
            }
            return Quantity;
        }

        /// <summary>
        /// Returns how many whole packs of QuantityPack units are available. It uses the same modes
        /// as ReadQuantity but never writes to the product.
        /// </summary>
        public int ReadQuantityPack(F_ARTICLE F_ARTICLE, decimal QuantityPack)
        {
            var Quantity = 0;
            try
            {
                if (ArticleStock != 0)
                {
                    // On calcul seulement la quantité quand c'est un article propre
                    if (F_ARTICLE.AR_Contremarque == 0 || ArticleContremarqueStockActif)
                    {
                        foreach (var supply in Supplies)
                        {
                            // Figures stay decimal so that each depot is divided by QuantityPack
                            // before truncation. Stock 25 with pack 6 gives 25 / 6 = 4.16, so 4
                            // packs.
                            var QuantityStock = decimal.Zero;
                            var QuantityOrder = decimal.Zero;
                            var QuantityReserved = decimal.Zero;
                            var QuantityPreparation = decimal.Zero;
                            var QuantityCheckout = decimal.Zero;
                            var QuantityDisponible = 0;

                            var F_ArtStock = F_ARTSTOCK.ReadReferenceDepot(F_ARTICLE.AR_Ref, supply.Sag_Id);
                            if (F_ArtStock != null)
                            {
                                QuantityStock = (F_ArtStock.AS_QteSto ?? decimal.Zero);
                                QuantityOrder = (F_ArtStock.AS_QteCom ?? decimal.Zero);
                                QuantityReserved = (F_ArtStock.AS_QteRes ?? decimal.Zero);
                                QuantityPreparation = (F_ArtStock.AS_QtePrepa ?? decimal.Zero);
                                QuantityCheckout = (F_ArtStock.AS_QteAControler ?? decimal.Zero);

                                switch (ArticleStock)
                                {
                                case 1:
                                    // Each depot is truncated on its own. Two depots of 5 units
                                    // with pack 6 give 0 + 0 = 0, not 1.
                                    QuantityDisponible = (int)((QuantityStock + QuantityOrder - (QuantityReserved + QuantityPreparation)) / QuantityPack);
                                    break;
                                case 2:
                                    QuantityDisponible = (int)(QuantityStock / QuantityPack);
                                    break;
                                case 3:
                                    QuantityDisponible = (int)((QuantityStock - (QuantityPreparation + QuantityCheckout)) / QuantityPack);
                                    break;
                                case 4:
                                    QuantityDisponible = (int)((QuantityStock - (QuantityReserved + QuantityPreparation + QuantityCheckout)) / QuantityPack);
                                    break;
                                case 5:
                                    // Mode 5 compares the truncated pack count. Free stock of 5
                                    // with pack 6 gives 0 packs, so the result is -1 if orders are
                                    // pending and 0 if not.
                                    if ((int)((QuantityStock - (QuantityPreparation + QuantityCheckout)) / QuantityPack) > 0)
                                    {
                                        QuantityDisponible += (int)((QuantityStock - (QuantityPreparation + QuantityCheckout)) / QuantityPack);
                                    }
                                    else if ((int)((QuantityStock - (QuantityPreparation + QuantityCheckout)) / QuantityPack) <= 0 && QuantityOrder > 0)
                                    {
                                        QuantityDisponible = -1;
                                    }
                                    else
                                    {
                                        QuantityDisponible = 0;
                                    }
                                    break;
                                }
                            }
                            // Per-depot clamp as in ReadQuantity, skipped for mode 5.
                            if (ArticleStockNegatifZeroParDepot && ArticleStock != 5 && QuantityDisponible < 0)
                            {
                                QuantityDisponible = 0;
                            }
                            Quantity = Quantity + QuantityDisponible;
                        }

                        if (SurStockAutoInfolibreActif && SurStockAutoInfolibreName != null)
                        {
                            var SupplementStock = F_ARTICLE.ReadArticleInformationLibreNumerique(SurStockAutoInfolibreName, F_ARTICLE.AR_Ref);

                            // Unlike ReadQuantity, the order deduction also applies in mode 1. The
                            // supplement is added in units, not divided into packs.
                            if (SurStockDeductionCommande)
                            {
                                var QuantityCommand = 0;
                                foreach (var supply in Supplies)
                                {
                                    var F_ArtStock = F_ARTSTOCK.ReadReferenceDepot(F_ARTICLE.AR_Ref, supply.Sag_Id);
                                    if (F_ArtStock != null)
                                    {
                                        QuantityCommand = QuantityCommand + (int)(F_ArtStock.AS_QteCom ?? decimal.Zero);
                                    }
                                }

                                int SupplementStockCalcul = 0;
                                if (SupplementStock >= QuantityCommand)
                                {
                                    SupplementStockCalcul = (int)(SupplementStock - QuantityCommand);
                                }
                                Quantity = Quantity + SupplementStockCalcul;
                            }
                            else
                            {
                                Quantity += (int)(SupplementStock ?? 0);
                            }
                        }
                    }
                    else
                    {
                        // Récupération de la quantité de l'article contremarque définie dans la configuration
                        var Configuration = Config.ReadName(Global.ConfigArticleContremarque);
                        // The contremarque quantity is used only when the configured value is
                        // numeric. For example, 10 with pack 3 gives 3 packs after truncation.
                        if (Configuration != null && Global.IsNumeric(Configuration.Con_Value))
                        {
                            Quantity = (int)(Convert.ToInt32(Configuration.Con_Value) / QuantityPack);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including the DivideByZeroException raised when QuantityPack is
                // 0, is mailed. The method then returns whatever total had been reached so far,
                // not 0.
                Error.SendMailError(ex.ToString());
            }

            return Quantity;
        }


        /// <summary>
        /// Creates or updates the combination-less stock_available row (attribute id 0) for Product
        /// in the current shop or shop group. It uses Product.Quantity as set by ReadQuantity, then
        /// refreshes advanced stock.
        /// </summary>
        public void WriteStockAvailableProduct(PsProduct Product)
        {
            var PsStockAvailableRepository = new PsStockAvailableRepository();
            PsStockAvailable PsStockAvailable = null;
            // With shared stock the row is looked up by shop group, otherwise by shop. This has to
            // match the scope set by WriteStockAvailableProductShop.
            if (IsShareStock())
            {
                PsStockAvailable = PsStockAvailableRepository.ReadProductAttributeShopGroup(Product.IdProduct, 0, Global.CurrentShop.IdShopGroup);
            }
            else
            {
                PsStockAvailable = PsStockAvailableRepository.ReadProductAttributeShop(Product.IdProduct, 0, Global.CurrentShop.IdShop);
            }

            // When stock sync is off, existing rows are never changed. Only a missing row is
            // created, with quantity 0.
            if (ArticleStock != 0)
            {
                if (PsStockAvailable != null)
                {
                    // An existing row keeps its own OutOfStock setting, and only the quantity and
                    // shop scope are rewritten.
                    PsStockAvailable.Quantity = Product.Quantity;
                    PsStockAvailable = WriteStockAvailableProductShop(PsStockAvailable);
                    PsStockAvailableRepository.Save(PsStockAvailable);
                }
                else
                {
                    // A new row takes its OutOfStock setting from the product. Add returns the
                    // saved row, which carries the IDStockAvailable used below.
                    PsStockAvailable = new PsStockAvailable
                    {
                        IDProduct = Product.IdProduct
                    };
                    PsStockAvailable = WriteStockAvailableProductShop(PsStockAvailable);
                    PsStockAvailable.Quantity = Product.Quantity;
                    PsStockAvailable.IDProductAttribute = 0;
                    PsStockAvailable.OutOfStock = (byte)Product.OutOfStock;
                    PsStockAvailable = PsStockAvailableRepository.Add(PsStockAvailable);
                }

                // Runs only when the module flag is on and the module exists in the shop. It
                // relies on the GARDENIA_Stock totals that ReadQuantity filled in on this same
                // Product.
                if (ModuleGARDENIAStockActif && Global.ExistGARDENIAStockModule())
                {
                    WriteAdvancedStock(Product, PsStockAvailable.IDStockAvailable);
                }
            }
            else 
            {
                // A zero-quantity row is created so the product still has a stock_available entry
                // when stock sync is off.
                if (PsStockAvailable == null)
                {
                    PsStockAvailable = new PsStockAvailable
                    {
                        IDProduct = Product.IdProduct
                    };
                    PsStockAvailable = WriteStockAvailableProductShop(PsStockAvailable);
                    PsStockAvailable.Quantity = 0;
                    PsStockAvailable.IDProductAttribute = 0;
                    PsStockAvailable.OutOfStock = (byte)Product.OutOfStock;
                    PsStockAvailable = PsStockAvailableRepository.Add(PsStockAvailable);
                }
            }
        }

        /// <summary>
        /// Does the same work as WriteStockAvailableProduct for one combination, using the Quantity
        /// passed in. OutOfStock for a new row comes from the parent PsProduct.
        /// </summary>
        public void WriteStockAvailableProductAttribute(PsProduct PsProduct, PsProductAttribute PsProductAttribute, int Quantity)
        {
            var PsStockAvailableRepository = new PsStockAvailableRepository();
            var PsStockAvailable = new PsStockAvailable();
            if (ArticleStock != 0)
            {
                // A shop-group row is checked only when stock is shared. Otherwise, or when no
                // group row exists, it falls through to the shop-level check.
                if (IsShareStock() && PsStockAvailableRepository.ExistProductAttributeShopGroup(PsProductAttribute.IDProduct, PsProductAttribute.IDProductAttribute, Global.CurrentShop.IdShopGroup))
                {
                    PsStockAvailable = PsStockAvailableRepository.ReadProductAttributeShopGroup(PsProductAttribute.IDProduct, PsProductAttribute.IDProductAttribute, Global.CurrentShop.IdShopGroup);
                    PsStockAvailable.Quantity = Quantity;
                    PsStockAvailable = WriteStockAvailableProductShop(PsStockAvailable);
                    PsStockAvailableRepository.Save(PsStockAvailable);
                }
                else if (PsStockAvailableRepository.ExistProductAttributeShop(PsProductAttribute.IDProduct, PsProductAttribute.IDProductAttribute, Global.CurrentShop.IdShop))
                {
                    // WriteStockAvailableProductShop then sets the scope again from IsShareStock.
                    // With shared stock, a shop row found here is saved with IDShop 0 and the
                    // group id.
                    PsStockAvailable = PsStockAvailableRepository.ReadProductAttributeShop(PsProductAttribute.IDProduct, PsProductAttribute.IDProductAttribute, Global.CurrentShop.IdShop);
                    PsStockAvailable.Quantity = Quantity;
                    PsStockAvailable = WriteStockAvailableProductShop(PsStockAvailable);
                    PsStockAvailableRepository.Save(PsStockAvailable);
                }
                else
                {
                    // No row exists at either level, so a new one is built for this combination.
                    PsStockAvailable.IDProduct = PsProductAttribute.IDProduct;
                    PsStockAvailable = WriteStockAvailableProductShop(PsStockAvailable);
                    PsStockAvailable.Quantity = Quantity;
                    PsStockAvailable.IDProductAttribute = PsProductAttribute.IDProductAttribute;
                    PsStockAvailable.OutOfStock = (byte)PsProduct.OutOfStock;
                    PsStockAvailable = PsStockAvailableRepository.Add(PsStockAvailable);
                }
                
                if (ModuleGARDENIAStockActif)
                {
                    // Unlike the product version, only the module flag is checked before writing
                    // advanced stock.
                    WriteAdvancedStock(PsProductAttribute, PsStockAvailable.IDStockAvailable);
                }
            }
            else
            {
                // When stock sync is off, a zero row is added only if neither the shop-group row
                // (when shared) nor the shop row exists.
                if (!(IsShareStock() && PsStockAvailableRepository.ExistProductAttributeShopGroup(PsProductAttribute.IDProduct, PsProductAttribute.IDProductAttribute, Global.CurrentShop.IdShopGroup))
                    && !PsStockAvailableRepository.ExistProductAttributeShop(PsProductAttribute.IDProduct, PsProductAttribute.IDProductAttribute, Global.CurrentShop.IdShop))
                {
                    PsStockAvailable.IDProduct = PsProductAttribute.IDProduct;
                    PsStockAvailable = WriteStockAvailableProductShop(PsStockAvailable);
                    PsStockAvailable.Quantity = 0;
                    PsStockAvailable.IDProductAttribute = PsProductAttribute.IDProductAttribute;
                    PsStockAvailable.OutOfStock = (byte)PsProduct.OutOfStock;
                    PsStockAvailable = PsStockAvailableRepository.Add(PsStockAvailable);
                }
            }
        }

        /// <summary>
        /// Sets the row's scope so that exactly one of IDShop and IDShopGroup is non-zero: the
        /// group id when stock is shared, the shop id otherwise. It changes the object it is given
        /// and returns that same object.
        /// </summary>
        private PsStockAvailable WriteStockAvailableProductShop(PsStockAvailable PsStockAvailable)
        {
            if (IsShareStock())
            {
                PsStockAvailable.IDShop = 0;
                PsStockAvailable.IDShopGroup = Global.CurrentShop.IdShopGroup;
            }
            else
            {
                PsStockAvailable.IDShop = Global.CurrentShop.IdShop;
                PsStockAvailable.IDShopGroup = 0;
            }
            return PsStockAvailable;
        }
        #endregion

        /// <summary>
        /// Finds the tax record for the article in accounting category CatCompta. The article's own
        /// accounting record is tried first, then its family's. When a tax is found, its mapped
        /// rules group is saved on Product. The method never returns null.
        /// </summary>
        public F_TAXE ReadTaxe(F_ARTICLE F_ARTICLE, PsProduct Product, int CatCompta)
        {
            F_TAXE F_TAXE = null;
            try
            {
                if (Product != null)
                {
                    // Reset on every call. It becomes true only when the family fallback finds an
                    // accounting record.
                    Product.taxe_famillesage = false;
                    // A category of 0 or a null article skips the lookup, so only the reset flag
                    // is saved and an empty F_TAXE is returned.
                    if (CatCompta != 0 && F_ARTICLE != null)
                    {
                        F_ARTCOMPTA F_ARTCOMPTA = F_ARTCOMPTA.ReadReferenceChampType(F_ARTICLE.AR_Ref, CatCompta, 0);
                        if (F_ARTCOMPTA != null)
                        {
                            // TaxSageTVA chooses which of the three tax-code columns is used.
                            // Empty resolves no tax, and neither does a null code.
                            switch(TaxSageTVA)
                            {
                                case Parametres.TaxSage.Empty:
                                    break;

                                case Parametres.TaxSage.CodeTaxe1:
                                    if (F_ARTCOMPTA.ACP_ComptaCPT_Taxe1 != null)
                                    {
                                        F_TAXE = F_TAXE.ReadCode(F_ARTCOMPTA.ACP_ComptaCPT_Taxe1);
                                    }
                                    break;

                                case Parametres.TaxSage.CodeTaxe2:
                                    if (F_ARTCOMPTA.ACP_ComptaCPT_Taxe2 != null)
                                    {
                                        F_TAXE = F_TAXE.ReadCode(F_ARTCOMPTA.ACP_ComptaCPT_Taxe2);
                                    }
                                    break;

                                case Parametres.TaxSage.CodeTaxe3:
                                    if (F_ARTCOMPTA.ACP_ComptaCPT_Taxe3 != null)
                                    {
                                        F_TAXE = F_TAXE.ReadCode(F_ARTCOMPTA.ACP_ComptaCPT_Taxe3);
                                    }
                                    break;
                            }
                        }

                        if (F_TAXE == null)
                        {
                            // The family record is used only when the article gave no tax, either
                            // because it had no accounting row or because the selected code was
                            // null.
                            F_FAMCOMPTA F_FAMCOMPTA = F_FAMCOMPTA.ReadFamilleChampType(F_ARTICLE.FA_CodeFamille, CatCompta, 0);
                            if (F_FAMCOMPTA != null)
                            {
                                // Set as soon as a family row exists, even if the selected code
                                // then turns out to be null and no tax is found.
                                Product.taxe_famillesage = true;
                                switch (TaxSageTVA)
                                {
                                    case Parametres.TaxSage.Empty:
                                        break;

                                    case Parametres.TaxSage.CodeTaxe1:
                                        if (F_FAMCOMPTA.FCP_ComptaCPT_Taxe1 != null)
                                        {
                                            F_TAXE = F_TAXE.ReadCode(F_FAMCOMPTA.FCP_ComptaCPT_Taxe1);
                                        }
                                        break;

                                    case Parametres.TaxSage.CodeTaxe2:
                                        if (F_FAMCOMPTA.FCP_ComptaCPT_Taxe2 != null)
                                        {
                                            F_TAXE = F_TAXE.ReadCode(F_FAMCOMPTA.FCP_ComptaCPT_Taxe2);
                                        }
                                        break;

                                    case Parametres.TaxSage.CodeTaxe3:
                                        if (F_FAMCOMPTA.FCP_ComptaCPT_Taxe3 != null)
                                        {
                                            F_TAXE = F_TAXE.ReadCode(F_FAMCOMPTA.FCP_ComptaCPT_Taxe3);
                                        }
                                        break;
                                }
                            }
                        }
                    }

                    if (F_TAXE != null)
                    {
                        // Maps the tax record, by its cbMarq, to a shop tax rules group through
                        // the Tax table. With no mapping, Product is not updated.
                        Tax Tax = Tax.ReadSage(F_TAXE.cbMarq);
                        if (Tax != null)
                        {
                            // Pre_Id is converted to unsigned. A negative value throws, is caught
                            // below and is mailed, and Product is left unsaved.
                            Product.IDTaxRulesGroup = Convert.ToUInt32(Tax.Pre_Id);
                            var PsProductRepository = new PsProductRepository();
                            PsProductRepository.Update(Product);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are mailed and not rethrown. F_TAXE keeps whatever value it had reached,
                // and that value is returned.
                Error.SendMailError(ex.ToString());
            }

            // Callers always get an object. A new, empty F_TAXE stands for "no tax found".
            return F_TAXE ?? new F_TAXE();
        }
    }
}
