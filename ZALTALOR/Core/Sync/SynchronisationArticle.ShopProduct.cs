/*
 * Writes catalogue data into the shop-level PrestaShop tables: stock rows for a product and one of
 * its combinations, product and combination rows for the current shop, redirect settings and the
 * product–supplier link. Most writers follow the same read-then-add-or-save pattern through a
 * repository for each table, keyed by product or combination id and the shop id taken from
 * Global.CurrentShop. The Exec methods mostly work on the current shop only, while the Check
 * methods loop over every shop from PsShop.List() and only insert rows that are missing. Stock
 * writes depend on ArticleStock and ModuleGARDENIAStockActif, and most upserts end with a
 * WriteDate call on the product or combination id.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Properties;
using ZALTALOR.Model;

namespace ZALTALOR.Core.Sync
{
    public partial class SynchronisationArticle
    {
        /// <summary>
        /// Méthode modifiée pour les compositions
        /// </summary>
        public void WriteStockAvailableComposition(PsProduct Product, PsProductAttribute PsProductAttributeComposition, int Quantity)
        {
            // Updates two stock rows in order: first the parent product's row (combination id 0),
            // then the combination's own row. The parent row is incremented by Quantity, but the
            // combination row is overwritten with Quantity. For example, a parent at 5, a
            // combination at 2 and Quantity 3 end as parent 8 and combination 3.
            PsStockAvailableRepository StockAvailableRepository = new PsStockAvailableRepository();
            //Update du stock total pour le produit mère de la composition
            PsStockAvailable StockAvailable = null;
            PsStockAvailable StockAvailableComposition = null;
            // When stock is shared and a shop-group row exists, that row is used. Otherwise the
            // shop-level row is looked up, so shared stock with no group row still falls back to
            // the shop row. If neither exists, StockAvailable stays null and a new row is built
            // below.
            if (IsShareStock() && StockAvailableRepository.ExistProductAttributeShopGroup(Product.IdProduct, 0, Global.CurrentShop.IdShopGroup))
                StockAvailable = StockAvailableRepository.ReadProductAttributeShopGroup(Product.IdProduct, 0, Global.CurrentShop.IdShopGroup);
            else if (StockAvailableRepository.ExistProductAttributeShop(Product.IdProduct, 0, Global.CurrentShop.IdShop))
                StockAvailable = StockAvailableRepository.ReadProductAttributeShop(Product.IdProduct, 0, Global.CurrentShop.IdShop);

            // A nonzero ArticleStock means the quantity is applied. When it is zero, existing rows
            // are left untouched and only a missing row is created with quantity 0.
            if (ArticleStock != 0)
            {
                if (StockAvailable != null)
                {
                    // This is cumulative, so each call adds Quantity again. Calling the method
                    // twice with 3 raises the parent row by 6, not 3.
                    StockAvailable.Quantity = StockAvailable.Quantity + Quantity;
                    Log.WriteLog("modification : PsStockAvailable.Quantity = " + StockAvailable.Quantity.ToString(), false);
                    // The group id is forced to 0 before saving, even when the row was found
                    // through the shop-group lookup.
                    StockAvailable.IDShopGroup = 0;//pour le multidépôt
                    StockAvailableRepository.Save(StockAvailable);
                }
                else
                {
                    StockAvailable = new PsStockAvailable();
                    StockAvailable.IDProduct = Product.IdProduct;
                    StockAvailable.IDShop = Global.CurrentShop.IdShop;
                    StockAvailable.IDShopGroup = 0;
                    StockAvailable.Quantity = StockAvailable.Quantity + Quantity;
                    Log.WriteLog("creation : PsStockAvailable.Quantity = " + StockAvailable.Quantity.ToString(), false);
                    StockAvailable.IDProductAttribute = 0;
                    StockAvailable.OutOfStock = (byte)Product.OutOfStock;
                    // The instance returned by Add replaces the local one. The advanced-stock step
                    // further down reads IDStockAvailable from whatever Add returns.
                    StockAvailable = StockAvailableRepository.Add(StockAvailable);
                }
            }
            else
            {
                // With ArticleStock at 0, a missing parent row is still created at quantity 0, so
                // the product has a stock row for display. An existing row keeps its quantity.
                if (StockAvailable == null)
                {
                    StockAvailable = new PsStockAvailable();
                    StockAvailable.IDProduct = Product.IdProduct;
                    StockAvailable.IDShop = Global.CurrentShop.IdShop;
                    StockAvailable.IDShopGroup = 0; //pour le multidépôt
                    StockAvailable.Quantity = 0;
                    Log.WriteLog("insertion pour affichage : PsStockAvailable.Quantity = " + StockAvailable.Quantity.ToString(), false);
                    StockAvailable.IDProductAttribute = 0;
                    StockAvailable.OutOfStock = (byte)Product.OutOfStock;
                    StockAvailable = StockAvailableRepository.Add(StockAvailable);
                }
            }
            //migration 1.5
            if (ModuleGARDENIAStockActif)
            {
                // StockAvailable is never null here: in the ArticleStock != 0 branch it was either
                // read or created just above. This call also needs
                // Global.ExistGARDENIAStockModule() to be true.
                if (Global.ExistGARDENIAStockModule() && ArticleStock != 0)
                {
                    WriteAdvancedStock(Product, StockAvailable.IDStockAvailable);
                }
            }

            //Stock de la composition, entrée pour la boutique
            //pour le multidépôt
            if (IsShareStock() & StockAvailableRepository.ExistProductAttributeShopGroup(PsProductAttributeComposition.IDProduct, PsProductAttributeComposition.IDProductAttribute, Global.CurrentShop.IdShopGroup))
                StockAvailableComposition = StockAvailableRepository.ReadProductAttributeShopGroup(PsProductAttributeComposition.IDProduct, PsProductAttributeComposition.IDProductAttribute, Global.CurrentShop.IdShopGroup);
            else if (StockAvailableRepository.ExistProductAttributeShop(PsProductAttributeComposition.IDProduct, PsProductAttributeComposition.IDProductAttribute, Global.CurrentShop.IdShop))
                StockAvailableComposition = StockAvailableRepository.ReadProductAttributeShop(PsProductAttributeComposition.IDProduct, PsProductAttributeComposition.IDProductAttribute, Global.CurrentShop.IdShop);

            if (ArticleStock != 0)
            {
                if (StockAvailableComposition != null)
                {
                    // The quantity is assigned, not added, so the combination row reflects only
                    // this call's Quantity.
                    StockAvailableComposition.Quantity = Quantity;
                    StockAvailableComposition.IDShopGroup = 0;//pour le multidépôt
                    StockAvailableRepository.Save(StockAvailableComposition);
                }
                else
                {
                    StockAvailableComposition = new PsStockAvailable();
                    StockAvailableComposition.IDProduct = PsProductAttributeComposition.IDProduct;
                    StockAvailableComposition.IDShop = Global.CurrentShop.IdShop;
                    StockAvailableComposition.IDShopGroup = 0; //pour le multidépôt
                    StockAvailableComposition.Quantity = Quantity;
                    StockAvailableComposition.IDProductAttribute = PsProductAttributeComposition.IDProductAttribute;
                    // The out-of-stock behaviour is copied from the parent product, not from the
                    // combination.
                    StockAvailableComposition.OutOfStock = (byte)Product.OutOfStock;
                    StockAvailableComposition = StockAvailableRepository.Add(StockAvailableComposition);
                }
            }
            else
            {
                if (StockAvailableComposition == null)
                {
                    StockAvailableComposition = new PsStockAvailable();
                    StockAvailableComposition.IDProduct = PsProductAttributeComposition.IDProduct;
                    StockAvailableComposition.IDShop = Global.CurrentShop.IdShop;
                    StockAvailableComposition.IDShopGroup = 0; //pour le multidépôt
                    StockAvailableComposition.Quantity = 0;
                    StockAvailableComposition.IDProductAttribute = PsProductAttributeComposition.IDProductAttribute;
                    StockAvailableComposition.OutOfStock = (byte)Product.OutOfStock;
                    // As for the parent, a zero ArticleStock only creates a missing combination
                    // row at quantity 0 and never changes an existing one.
                    StockAvailableComposition = StockAvailableRepository.Add(StockAvailableComposition);
                }
            }

            //migration 1.5
            if (ModuleGARDENIAStockActif)
            {
                // This call is gated only by ModuleGARDENIAStockActif and ArticleStock.
                // Global.ExistGARDENIAStockModule is not consulted here, unlike the parent block.
                if (ArticleStock != 0)
                {
                    // StockAvailableComposition is non-null here for the same reason as the
                    // parent. The combination object itself is passed, not the parent product.
                    WriteAdvancedStock(PsProductAttributeComposition, StockAvailableComposition.IDStockAvailable)
                        ;
                }
            }
        }

        /// <summary>
        /// Upserts the product_shop row for the current shop from PsProduct. An insert copies the
        /// product's shop-level fields. An update copies the same fields except the two keys,
        /// including DateAdd. WriteDate runs after either path. No exception handling, so failures
        /// reach the caller.
        /// </summary>
        public void ExecShopProduct(PsProduct PsProduct)
        {
            PsProductShopRepository PsProductShopRepository = new PsProductShopRepository();
            // A null result means no row exists yet for this product and shop, which selects the
            // insert path.
            PsProductShop PsProductShop = PsProductShopRepository.ReadProductShop(PsProduct.IdProduct, Global.CurrentShop.IdShop);
            if (PsProductShop == null)
            {
                // MinimalQuantity is clamped to at least 1: a product value of 0 or -2 stores 1,
                // while 4 stores 4.
                PsProductShopRepository.Add(new PsProductShop
                {
                    Active = PsProduct.Active,
                    AdditionalShippingCost = PsProduct.AdditionalShippingCost,
                    AdvancedStockManagement = PsProduct.AdvancedStockManagement,
                    AvailableDate = PsProduct.AvailableDate,
                    AvailableForOrder = PsProduct.AvailableForOrder,
                    CacheDefaultAttribute = PsProduct.CacheDefaultAttribute,
                    Customizable = PsProduct.Customizable,
                    DateAdd = PsProduct.DateAdd,
                    DateUpd = PsProduct.DateUpd,
                    Ecotax = PsProduct.Ecotax,
                    IDCategoryDefault = PsProduct.IDCategoryDefault,
                    IDProduct = PsProduct.IdProduct,
                    IDShop = Global.CurrentShop.IdShop,
                    IDTaxRulesGroup = PsProduct.IDTaxRulesGroup,
                    Indexed = PsProduct.Indexed,
                    MinimalQuantity = PsProduct.MinimalQuantity > 0 ? PsProduct.MinimalQuantity : 1,
                    OnlineOnly = PsProduct.OnlineOnly,
                    OnSale = PsProduct.OnSale,
                    Price = PsProduct.Price,
                    ShowPrice = PsProduct.ShowPrice,
                    TextFields = PsProduct.TextFields,
                    UnitPriceRatio = PsProduct.UnitPriceRatio,
                    Unity = PsProduct.Unity,
                    UploadableFiles = PsProduct.UploadableFiles,
                    WholesalePrice = PsProduct.WholesalePrice,
                    PackStockType = PsProduct.PackStockType,

                });
            }
            else
            {
                PsProductShop.Active = PsProduct.Active;
                PsProductShop.AdditionalShippingCost = PsProduct.AdditionalShippingCost;
                PsProductShop.AdvancedStockManagement = PsProduct.AdvancedStockManagement;
                PsProductShop.AvailableDate = PsProduct.AvailableDate;
                PsProductShop.AvailableForOrder = PsProduct.AvailableForOrder;
                PsProductShop.CacheDefaultAttribute = PsProduct.CacheDefaultAttribute;
                PsProductShop.Customizable = PsProduct.Customizable;
                // DateAdd is overwritten from the product on every update, not kept from the first
                // insert.
                PsProductShop.DateAdd = PsProduct.DateAdd;
                PsProductShop.DateUpd = PsProduct.DateUpd;
                PsProductShop.Ecotax = PsProduct.Ecotax;
                PsProductShop.IDCategoryDefault = PsProduct.IDCategoryDefault;
                PsProductShop.IDTaxRulesGroup = PsProduct.IDTaxRulesGroup;
                PsProductShop.Indexed = PsProduct.Indexed;
                PsProductShop.MinimalQuantity = PsProduct.MinimalQuantity > 0 ? PsProduct.MinimalQuantity : 1;
                PsProductShop.OnlineOnly = PsProduct.OnlineOnly;
                PsProductShop.OnSale = PsProduct.OnSale;
                PsProductShop.Price = PsProduct.Price;
                PsProductShop.ShowPrice = PsProduct.ShowPrice;
                PsProductShop.TextFields = PsProduct.TextFields;
                PsProductShop.UnitPriceRatio = PsProduct.UnitPriceRatio;
                PsProductShop.Unity = PsProduct.Unity;
                PsProductShop.UploadableFiles = PsProduct.UploadableFiles;
                PsProductShop.WholesalePrice = PsProduct.WholesalePrice;
                PsProductShop.PackStockType = PsProduct.PackStockType;
                // IDProduct and IDShop are not reassigned; the existing row keeps its keys.
                PsProductShopRepository.Save(PsProductShop);
            }
            // Runs whether the row was inserted or updated.
            PsProductShopRepository.WriteDate(PsProduct.IdProduct);

        }

        /// <summary>
        /// Vérifie si il existe le produit avec tous ses attributs sur les boutiques du magasin associé
        /// </summary>
        /// <param name="PsProduct"></param>
        public void CheckShopProduct(PsProduct PsProduct)
        {


            // Walks every shop and inserts a product_shop row only where none exists. Existing
            // rows are never updated, so changed product values are not pushed by this method. A
            // new repository is created for each shop.
            foreach (PsShop PsShop in PsShop.List())
            {
                PsProductShopRepository PsProductShopRepository = new PsProductShopRepository();
                if (PsProductShopRepository.ReadProductShop(PsProduct.IdProduct, PsShop.IdShop) == null)
                {
                    if (PsProduct != null)
                    {
                        // Uses the same field mapping as ExecShopProduct, but IDShop comes from
                        // the loop's shop instead of Global.CurrentShop.
                        PsProductShopRepository.Add(new PsProductShop
                        {
                            Active = PsProduct.Active,
                            AdditionalShippingCost = PsProduct.AdditionalShippingCost,
                            AdvancedStockManagement = PsProduct.AdvancedStockManagement,
                            AvailableForOrder = PsProduct.AvailableForOrder,
                            CacheDefaultAttribute = PsProduct.CacheDefaultAttribute,
                            Customizable = PsProduct.Customizable,
                            DateAdd = PsProduct.DateAdd,
                            DateUpd = PsProduct.DateUpd,
                            Ecotax = PsProduct.Ecotax,
                            IDCategoryDefault = PsProduct.IDCategoryDefault,
                            IDProduct = PsProduct.IdProduct,
                            IDShop = PsShop.IdShop,
                            IDTaxRulesGroup = PsProduct.IDTaxRulesGroup,
                            Indexed = PsProduct.Indexed,
                            MinimalQuantity = PsProduct.MinimalQuantity > 0 ? PsProduct.MinimalQuantity : 1,
                            OnlineOnly = PsProduct.OnlineOnly,
                            OnSale = PsProduct.OnSale,
                            Price = PsProduct.Price,
                            ShowPrice = PsProduct.ShowPrice,
                            TextFields = PsProduct.TextFields,
                            UnitPriceRatio = PsProduct.UnitPriceRatio,
                            Unity = PsProduct.Unity,
                            UploadableFiles = PsProduct.UploadableFiles,
                            WholesalePrice = PsProduct.WholesalePrice,
                            PackStockType = PsProduct.PackStockType,
                            AvailableDate = PsProduct.AvailableDate

                        });//Force MinQuantity to 1 if not set
                        // WriteDate is called only when a row was inserted for this shop. Shops
                        // that already had the row trigger no write.
                        PsProductShopRepository.WriteDate(PsProduct.IdProduct);
                    }
                }
            }
        }

        /// <summary>
        /// Execute les informations de l'article pour la ou les boutiques
        /// </summary>
        /// <param name="PsProduct"></param>
        public void ExecShopProductStockPrice(PsProduct PsProduct)
        {
            // Delegates the current shop's product_shop write to the repository's AddRequest and
            // UpdateRequest. It does nothing when PsProduct or Global.CurrentShop is null. Any
            // exception is logged and swallowed, so the caller cannot tell that the write failed.
            PsProductShopRepository PsProductShopRepository = new PsProductShopRepository();
            try
            {
                if (PsProduct != null)
                {
                    if (Global.CurrentShop != null)
                    {
                        PsProductShop PsProductShop = PsProductShopRepository.ReadProductShop(PsProduct.IdProduct, Global.CurrentShop.IdShop);
                        if (PsProductShop == null)
                        {
                            PsProductShopRepository.AddRequest(PsProduct);
                        }
                        else
                        {
                            // UpdateRequest runs only when the stored row carries a nonzero
                            // product id. A row read back with 0 is skipped, though WriteDate
                            // below still runs.
                            if (PsProductShop.IDProduct != 0)
                            {
                                PsProductShopRepository.UpdateRequest(PsProduct, PsProductShop);
                            }
                        }
                        PsProductShopRepository.WriteDate(PsProduct.IdProduct);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.ToString(), false);
            }
        }

        /// <summary>
        /// Execute les informations de l'article pour la ou les boutiques
        /// </summary>
        /// <param name="PsProduct"></param>
        public void ExecShopProductStockOnly(PsProduct PsProduct)
        {
            // Upserts only the stock-related product_shop fields for the current shop. Unlike
            // ExecShopProduct, an update leaves price, activity and category untouched and does
            // not overwrite DateAdd. Exceptions are not caught.
            PsProductShopRepository PsProductShopRepository = new PsProductShopRepository();
            PsProductShop PsProductShop = PsProductShopRepository.ReadProductShop(PsProduct.IdProduct, Global.CurrentShop.IdShop);
            if (PsProductShop == null)
            {
                // An insert sets only these fields plus the two keys. Every other column takes the
                // defaults of a new PsProductShop.
                PsProductShopRepository.Add(new PsProductShop
                {
                    AvailableDate = PsProduct.AvailableDate,
                    DateAdd = PsProduct.DateAdd,
                    DateUpd = PsProduct.DateUpd,
                    IDProduct = PsProduct.IdProduct,
                    IDShop = Global.CurrentShop.IdShop,
                    Unity = PsProduct.Unity,
                    WholesalePrice = PsProduct.WholesalePrice,
                    PackStockType = PsProduct.PackStockType


                });
            }
            else
            {
                PsProductShop.AvailableDate = PsProduct.AvailableDate;
                PsProductShop.DateUpd = PsProduct.DateUpd;
                // MinimalQuantity is clamped to at least 1 on update: 0 becomes 1.
                PsProductShop.MinimalQuantity = PsProduct.MinimalQuantity > 0 ? PsProduct.MinimalQuantity : 1;
                PsProductShop.Unity = PsProduct.Unity;
                PsProductShop.WholesalePrice = PsProduct.WholesalePrice;
                PsProductShop.PackStockType = PsProduct.PackStockType;

                PsProductShopRepository.Save(PsProductShop);
            }
            // Runs after both the insert and the update path.
            PsProductShopRepository.WriteDate(PsProduct.IdProduct);
        }

        /// <summary>
        /// Execute les informations de l'article pour la ou les boutiques
        /// </summary>
        /// <param name="PsProductAttribute"></param>
        public void ExecShopProductAttributeStockOnly(PsProductAttribute PsProductAttribute)
        {
            // Upserts the stock-related product_attribute_shop fields of one combination for the
            // current shop. Existence is checked first, then the row is read again for the update,
            // which makes two queries on that path. Exceptions are not caught here, unlike
            // ExecShopProductAttribute.
            PsProductAttributeShopRepository PsProductAttributeShopRepository = new PsProductAttributeShopRepository();
            if (!PsProductAttributeShopRepository.ExistPsProductAttributeShop(PsProductAttribute.IDProductAttribute, Global.CurrentShop.IdShop))
            {
                // MinimalQuantity is clamped to at least 1, and IDProduct is set so the shop row
                // is tied to the combination's parent product.
                PsProductAttributeShopRepository.Add(new PsProductAttributeShop
                {
                    AvailableDate = PsProductAttribute.AvailableDate,
                    WholesalePrice = PsProductAttribute.WholesalePrice,
                    DefaultOn = PsProductAttribute.DefaultOn,
                    IDProductAttribute = PsProductAttribute.IDProductAttribute,
                    IDShop = Global.CurrentShop.IdShop,
                    MinimalQuantity = PsProductAttribute.MinimalQuantity > 0 ? PsProductAttribute.MinimalQuantity : 1,
                    Weight = PsProductAttribute.Weight,
                    IDProduct = PsProductAttribute.IDProduct//Added IDProduct in insert
                });
            }
            else
            {
                PsProductAttributeShop PsProductAttributeShop = PsProductAttributeShopRepository.ReadPsProductAttributeShop(PsProductAttribute.IDProductAttribute, Global.CurrentShop.IdShop);
                PsProductAttributeShop.WholesalePrice = PsProductAttribute.WholesalePrice;
                PsProductAttributeShop.AvailableDate = PsProductAttribute.AvailableDate;
                PsProductAttributeShop.DefaultOn = PsProductAttribute.DefaultOn;
                PsProductAttributeShop.MinimalQuantity = PsProductAttribute.MinimalQuantity > 0 ? PsProductAttribute.MinimalQuantity : 1;
                PsProductAttributeShop.Weight = PsProductAttribute.Weight;
                // On this path the update also rewrites IDProduct from the combination.
                // ExecShopProductAttribute does not do this on update.
                PsProductAttributeShop.IDProduct = PsProductAttribute.IDProduct;
                PsProductAttributeShopRepository.Save(PsProductAttributeShop);
            }
            // The date is written against the combination id, not the product id.
            PsProductAttributeShopRepository.WriteDate(PsProductAttribute.IDProductAttribute);
        }

        /// <summary>
        /// Execute les informations des compositions d'articles pour la ou les boutiques
        /// </summary>
        /// <param name="PsProductAttribute"></param>
        public void ExecShopProductAttribute(PsProductAttribute PsProductAttribute)
        {
            // Upserts the full product_attribute_shop row for the current shop, including Price,
            // Ecotax and UnitPriceImpact, which the stock-only variant omits. Errors are logged
            // and swallowed, so the caller continues as if the write succeeded.
            PsProductAttributeShopRepository PsProductAttributeShopRepository = new PsProductAttributeShopRepository();
            try
            {
                // A missing row is inserted with IDProduct. An existing row is updated field by
                // field but keeps its stored IDProduct.
                if (!PsProductAttributeShopRepository.ExistPsProductAttributeShop(PsProductAttribute.IDProductAttribute, Global.CurrentShop.IdShop))
                {
                    PsProductAttributeShopRepository.Add(new PsProductAttributeShop
                    {
                        AvailableDate = PsProductAttribute.AvailableDate,
                        DefaultOn = PsProductAttribute.DefaultOn,
                        Ecotax = PsProductAttribute.Ecotax,
                        IDProductAttribute = PsProductAttribute.IDProductAttribute,
                        IDShop = Global.CurrentShop.IdShop,
                        MinimalQuantity = PsProductAttribute.MinimalQuantity > 0 ? PsProductAttribute.MinimalQuantity : 1,
                        Price = PsProductAttribute.Price,
                        UnitPriceImpact = PsProductAttribute.UnitPriceImpact,
                        Weight = PsProductAttribute.Weight,
                        WholesalePrice = PsProductAttribute.WholesalePrice,
                        IDProduct = PsProductAttribute.IDProduct//Added IDProduct in insert
                    });
                }
                else
                {
                    PsProductAttributeShop PsProductAttributeShop = PsProductAttributeShopRepository.ReadPsProductAttributeShop(PsProductAttribute.IDProductAttribute, Global.CurrentShop.IdShop);
                    PsProductAttributeShop.AvailableDate = PsProductAttribute.AvailableDate;
                    PsProductAttributeShop.DefaultOn = PsProductAttribute.DefaultOn;
                    PsProductAttributeShop.Ecotax = PsProductAttribute.Ecotax;
                    // MinimalQuantity is clamped to at least 1: a combination value of 0 stores 1.
                    PsProductAttributeShop.MinimalQuantity = PsProductAttribute.MinimalQuantity > 0 ? PsProductAttribute.MinimalQuantity : 1;
                    PsProductAttributeShop.Price = PsProductAttribute.Price;
                    PsProductAttributeShop.UnitPriceImpact = PsProductAttribute.UnitPriceImpact;
                    PsProductAttributeShop.Weight = PsProductAttribute.Weight;
                    PsProductAttributeShop.WholesalePrice = PsProductAttribute.WholesalePrice;
                    PsProductAttributeShopRepository.Save(PsProductAttributeShop);
                }
                // Called on both the insert and the update path, inside the try, so a failure in
                // it is also only logged.
                PsProductAttributeShopRepository.WriteDate(PsProductAttribute.IDProductAttribute);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.ToString(), false);
            }
        }

        /// <summary>
        /// Vérifie si il existe la composition d'article sur les boutiques du magasin associé
        /// </summary>
        /// <param name="PsProductAttribute"></param>
        public void CheckShopProductAttribute(PsProductAttribute PsProductAttribute)
        {
            // Inserts the combination's shop row in every shop that lacks it and never updates
            // existing rows. Each shop has its own try/catch, so a failure in one shop is logged
            // and the loop moves on to the next.
            foreach (PsShop PsShop in PsShop.List())
            {
                PsProductAttributeShopRepository PsProductAttributeShopRepository = new PsProductAttributeShopRepository();
                try
                {
                    if (!PsProductAttributeShopRepository.ExistPsProductAttributeShop(PsProductAttribute.IDProductAttribute, PsShop.IdShop))
                    {
                        // Uses the same mapping as the insert in ExecShopProductAttribute, with
                        // IDShop taken from the loop's shop.
                        PsProductAttributeShopRepository.Add(new PsProductAttributeShop
                        {
                            AvailableDate = PsProductAttribute.AvailableDate,
                            DefaultOn = PsProductAttribute.DefaultOn,
                            Ecotax = PsProductAttribute.Ecotax,
                            IDProductAttribute = PsProductAttribute.IDProductAttribute,
                            IDShop = PsShop.IdShop,
                            MinimalQuantity = PsProductAttribute.MinimalQuantity > 0 ? PsProductAttribute.MinimalQuantity : 1,
                            Price = PsProductAttribute.Price,
                            UnitPriceImpact = PsProductAttribute.UnitPriceImpact,
                            Weight = PsProductAttribute.Weight,
                            WholesalePrice = PsProductAttribute.WholesalePrice,
                            IDProduct = PsProductAttribute.IDProduct//Added IDProduct in insert
                        });//Force MinQuantity to 1 if not set
                    }
                    // Unlike CheckShopProduct, WriteDate runs for every shop, even when the row
                    // already existed. With three shops it is called three times.
                    PsProductAttributeShopRepository.WriteDate(PsProductAttribute.IDProductAttribute);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.ToString(), false);
                }
            }
        }

        /// <summary>
        /// Indiquer une redirection
        /// </summary>
        /// <param name="Article"></param>
        public void DefineRedirection(Article Article)
        {
            // Writes a product's redirect type and target into both the product table and the
            // current shop's product_shop row, using direct SQL on a new connection. Any failure,
            // from opening the connection to running either update, is reported through
            // Error.SendMailError and not rethrown.
            try
            {
                using (MySqlConnection ConnexionMySql = new MySqlConnection(Settings.Default.PRESTASHOPConnectionString))
                {
                    try
                    {
                        ConnexionMySql.Open();
                        using (MySqlCommand Command = ConnexionMySql.CreateCommand())
                        {
                            // Both targets default to 0, so a missing setting or an unresolved
                            // target stores 0 as the redirect id.
                            int? id_product_redirection = 0;
                            int? id_category_redirection = 0;
                            if (Article.Art_RedirectProduct != 0)
                            {
                                Article ArticleRedirection = Article.ReadArticle(Article.Art_RedirectProduct);
                                // The redirect article is looked up by its local id and its Pre_Id
                                // is used. If the article is not found or Pre_Id is null, 0 is
                                // used.
                                id_product_redirection = ArticleRedirection?.Pre_Id ?? 0;
                            }
                            if (Article.Art_RedirectCatalog != 0)
                            {
                                Catalog CatalogRedirection = Catalog.ReadId(Article.Art_RedirectCatalog);
                                // Same resolution for a category target, through the catalog's
                                // Pre_Id.
                                id_category_redirection = CatalogRedirection?.Pre_Id ?? 0;
                            }
                            // A null or blank redirect type is stored as an empty string. The type
                            // is bound as a parameter, while the ids are concatenated into the SQL
                            // text.
                            Command.Parameters.AddWithValue("@redirect_type", !string.IsNullOrWhiteSpace(Article.Art_RedirectType) ? Article.Art_RedirectType : "");
                            // Category types pick the category id; every other type, including an
                            // empty one, picks the product id. For example, "301-category" with a
                            // catalog whose Pre_Id is 12 stores 12, and "301-product" stores the
                            // product's Pre_Id.
                            Command.CommandText =
                                        "update " + Global.PsPrefix + "product" +
                                        "  set redirect_type = @redirect_type " +
                                        ", id_type_redirected = " + (!string.IsNullOrWhiteSpace(Article.Art_RedirectType) && (Article.Art_RedirectType == "301-category" || Article.Art_RedirectType == "302-category") ? id_category_redirection.ToString() : id_product_redirection.ToString()) +
                                        "  where id_product = " + Article.Pre_Id + ";";
                            // Updates the product table for every shop. The second statement then
                            // updates only the current shop's product_shop row.
                            Command.ExecuteNonQuery();
                            // Mise à jour des colonnes pour Prestashop 1.5
                            Command.CommandText =
                                        "update " + Global.PsPrefix + "product_shop" +
                                        "  set redirect_type = @redirect_type " +
                                        ", id_type_redirected = " + (!string.IsNullOrWhiteSpace(Article.Art_RedirectType) && (Article.Art_RedirectType == "301-category" || Article.Art_RedirectType == "302-category") ? id_category_redirection.ToString() : id_product_redirection.ToString()) +
                                        "  where id_product = " + Article.Pre_Id +
                                        " and id_shop = " + Global.CurrentShop.IdShop.ToString() + ";";
                            Command.ExecuteNonQuery();
                        }
                    }
                    finally
                    {
                        // The connection is closed even if a statement throws, before the
                        // exception reaches the outer catch.
                        ConnexionMySql.Close();
                    }
                }
            }
            catch (Exception Ex)
            {
                Error.SendMailError(Ex.ToString());
            }
        }

        /// <summary>
        /// Créer l'association article/fournisseur
        /// </summary>
        /// <param name="Product"></param>
        private void ExecSupplier(PsProduct Product)
        {
            // Syncs the product's supplier link from Product.IDSupplier. A value of 0 removes
            // every supplier link of the product, null changes nothing, and any other value adds a
            // link to that supplier if it is missing. Errors are mailed through
            // Error.SendMailError and not rethrown.
            try
            {
                PsProductSupplierRepository PsProductSupplierRepository = new PsProductSupplierRepository();
                if (Product.IDSupplier == 0 && Product.IDSupplier != null)
                {
                    // Deletion runs only when links exist, by listing the product's links and
                    // deleting them all.
                    if (PsProductSupplierRepository.ExistProduct(Product.IdProduct))
                    {
                        PsProductSupplierRepository.DeleteAll(PsProductSupplierRepository.ListProduct(Product.IdProduct));
                    }
                }
                else
                {
                    if (Product.IDSupplier != null)
                    {
                        // Existing links to other suppliers are kept. For example, switching from
                        // supplier 3 to 7 adds a link to 7 while the link to 3 stays.
                        if (!PsProductSupplierRepository.ExistProductSupplier(Product.IdProduct, (uint)Product.IDSupplier))
                        {
                            // The new link is product-level (combination 0), with currency 0,
                            // price 0 and an empty supplier reference.
                            PsProductSupplierRepository.Add(new PsProductSupplier()
                            {
                                IDCurrency = 0,
                                IDProduct = Product.IdProduct,
                                IDProductAttribute = 0,
                                IDSupplier = (uint)Product.IDSupplier,
                                ProductSupplierPriceTe = 0,
                                ProductSupplierReference = string.Empty
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Error.SendMailError(ex.ToString());
            }
        }
    }
}
