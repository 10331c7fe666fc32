using System;
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Each method opens its own data context, so no two calls share a transaction.
    /// </summary>
    public class PsProductRepository
    {
        /// <summary>
        /// The prefix is read when the repository is created.
        /// </summary>
        private string TableName = Global.PsPrefix + "product";
        private string TableNameShop = Global.PsPrefix + "product_shop";

        public bool ExistId(uint Product)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsProduct.Any(Obj => Obj.IdProduct == Product);
            }
        }

        /// <summary>
        /// Returns null when no product has this id.
        /// </summary>
        public PsProduct ReadId(uint Product)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsProduct.FirstOrDefault(Obj => Obj.IdProduct == Product);
            }
        }

        /// <summary>
        /// Writes every mapped column of the product row, found by its id.
        /// </summary>
        public void Update(PsProduct Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                datacontext.Save(Obj, TableName);
            }
        }

        /// <summary>
        /// Ajoute le produit et sa ligne dans la boutique indiquée.
        /// Returns the new id, or null when the insert failed (AddAndReturn logs the error).
        /// </summary>
        public uint? Add(PsProduct Obj, uint IDShop)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                Obj = datacontext.AddAndReturn(Obj, TableName);
                if (Obj == null)
                    return null;

                // The shop row is created only if none exists yet; an existing row is left as it is.
                if (!datacontext.PsProductShop.Any(s => s.IDProduct == Obj.IdProduct && s.IDShop == IDShop))
                {
                    datacontext.Add(new PsProductShop
                    {
                        Active = Obj.Active,
                        AdditionalShippingCost = Obj.AdditionalShippingCost,
                        AdvancedStockManagement = Obj.AdvancedStockManagement,
                        AvailableDate = Obj.AvailableDate,
                        AvailableForOrder = Obj.AvailableForOrder,
                        CacheDefaultAttribute = Obj.CacheDefaultAttribute,
                        Customizable = Obj.Customizable,
                        DateAdd = Obj.DateAdd,
                        DateUpd = Obj.DateUpd,
                        Ecotax = Obj.Ecotax,
                        IDCategoryDefault = Obj.IDCategoryDefault,
                        IDProduct = Obj.IdProduct,
                        IDShop = IDShop,
                        IDTaxRulesGroup = Obj.IDTaxRulesGroup,
                        Indexed = Obj.Indexed,
                        MinimalQuantity = Obj.MinimalQuantity > 0 ? Obj.MinimalQuantity : 1,
                        OnlineOnly = Obj.OnlineOnly,
                        OnSale = Obj.OnSale,
                        Price = Obj.Price,
                        ShowPrice = Obj.ShowPrice,
                        TextFields = Obj.TextFields,
                        UnitPriceRatio = Obj.UnitPriceRatio,
                        Unity = Obj.Unity,
                        UploadableFiles = Obj.UploadableFiles,
                        WholesalePrice = Obj.WholesalePrice,
                        PackStockType = Obj.PackStockType
                    }, TableNameShop);
                }
                return Obj.IdProduct;
            }
        }

        /// <summary>
        /// écriture de la date des produits pour les produits qui ont ce problème
        /// </summary>
        /// <param name="Product">Le numéro du produit à mettre à jour</param>
        public void WriteDate(uint Product)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Same rule as PsProductAttributeRepository.WriteDate: 0001-01-01 becomes the MySQL zero date.
                string requete = "update ignore " + Global.PsPrefix + "product " +
                                 " set " + Global.PsPrefix + "product.available_date = '0000-00-00 00:00:00' " +
                                 " where " + Global.PsPrefix + "product.id_product = @Product" +
                                 " and " + Global.PsPrefix + "product.available_date = '0001-01-01 00:00:00' ";
                datacontext.ExecuteCommand(requete, new[] { new LinqToDB.Data.DataParameter("Product", Product) });
            }
        }

        /// <summary>
        /// Liste résumée des produits : nom dans la langue et la boutique courantes, référence et
        /// nom de la catégorie par défaut.
        /// </summary>
        public List<ProductResume> ListResume()
        {
            uint Lang = Global.Lang;
            uint Shop = Global.CurrentShop.IdShop;
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return (from p in datacontext.PsProduct
                        select new ProductResume
                        {
                            id_product = p.IdProduct,
                            name = datacontext.PsProductLang.Where(pl => pl.IDProduct == p.IdProduct && pl.IDLang == Lang && pl.IDShop == Shop).Select(pl => pl.Name).FirstOrDefault(),
                            reference = p.Reference,
                            default_category = datacontext.PsCategoryLang.Where(cl => cl.IDCategory == p.IDCategoryDefault && cl.IDLang == Lang && cl.IDShop == Shop).Select(cl => cl.Name).FirstOrDefault()
                        }).ToList();
            }
        }

        /// <summary>
        /// Test si la colonne existe dans la table des produits
        /// </summary>
        public static bool ColumnExists(string Column)
        {
            using (MySqlConnection conn = new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))
            {
                return DataClassesPrestashop.ColumnExists(conn, Global.PsPrefix + "product", Column);
            }
        }

        /// <summary>
        /// Passe à 1 la colonne de produit nommée dans la configuration
        /// (ArticleUpdateProduitsPrestashopColumnName). Errors are logged and not thrown.
        /// </summary>
        public static void SetArticleUpdateBoolToTrue(int? Product)
        {
            if (!Product.HasValue)
                return;
            try
            {
                // The column name comes from configuration and is placed in the statement as is.
                string Column = Global.GetConfig().ArticleUpdateProduitsPrestashopColumnName;
                using (MySqlConnection conn = new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))
                {
                    conn.Open();
                    using (MySqlCommand cmd = new MySqlCommand("UPDATE " + Global.PsPrefix + "product SET `" + Column + "` = 1 WHERE id_product = @id_product", conn))
                    {
                        cmd.Parameters.AddWithValue("@id_product", Product.Value);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLogError(e, false);
            }
        }
    }
}
