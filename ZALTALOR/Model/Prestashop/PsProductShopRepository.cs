/*
 * Reads and writes the product rows of each shop in product_shop. Lookups, Add and Save go through
 * a DataClassesPrestashop context opened per call. AddRequest and UpdateRequest instead build
 * parameterised SQL on a raw MySQL connection and copy the price and stock values from a
 * PsProduct. AddRequest inserts a row for the current shop and UpdateRequest rewrites an existing
 * one, so which to call depends on whether ExistProductShop or ReadProductShop finds the row.
 * WriteDate rewrites one date value across all shops of a product, and ColumnExists tests the
 * table schema.
 */
using System;
using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Rows of product_shop, keyed on product and shop. Each method opens its own connection.
    /// </summary>
    public class PsProductShopRepository
    {
        /// <summary>
        /// Prefixed table name, used by the context helpers and by the hand-written SQL below, so
        /// both always target the same table.
        /// </summary>
        private string TableName = Global.PsPrefix + "product_shop";

        public bool ExistProductShop(uint Product, uint Shop)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Existence test on the product and shop pair; no row is loaded.
                return datacontext.PsProductShop.Any(Obj => Obj.IDProduct == Product && Obj.IDShop == Shop);
            }
        }

        /// <summary>
        /// Returns null when the product has no row in this shop.
        /// </summary>
        public PsProductShop ReadProductShop(uint Product, uint Shop)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsProductShop.FirstOrDefault(Obj => Obj.IDProduct == Product && Obj.IDShop == Shop);
            }
        }

        public void Add(PsProductShop Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Inserts Obj through the context helper; AddRequest is the alternative that
                // writes a fixed list of columns taken from a PsProduct.
                datacontext.Add(Obj, TableName);
            }
        }

        public void Save(PsProductShop Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                datacontext.Save(Obj, TableName);
            }
        }

        /// <summary>
        /// écriture de la date des produits pour les produits qui ont ce problème, dans toutes les boutiques
        /// </summary>
        /// <param name="Product">Le numéro du produit à mettre à jour</param>
        public void WriteDate(uint Product)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // UPDATE IGNORE turns errors that strict SQL modes would raise into warnings, so
                // the statement completes instead of failing. Only rows of this product whose date
                // equals '0001-01-01 00:00:00', the value of DateTime.MinValue, are changed, and
                // in every shop, since id_shop is not filtered.
                string requete = "update ignore " + Global.PsPrefix + "product_shop " +
                                 " set " + Global.PsPrefix + "product_shop.available_date = '0000-00-00 00:00:00' " +
                                 " where " + Global.PsPrefix + "product_shop.id_product = @Product" +
                                 " and " + Global.PsPrefix + "product_shop.available_date = '0001-01-01 00:00:00' ";
                // The product id is bound as a parameter; only the table prefix is concatenated
                // into the text.
                datacontext.ExecuteCommand(requete, new[] { new LinqToDB.Data.DataParameter("Product", Product) });
            }
        }

        /// <summary>
        /// Création par requête de la ligne du produit dans la boutique courante, limitée aux
        /// colonnes de prix et de stock ; les autres colonnes prennent leur valeur par défaut.
        /// </summary>
        public void AddRequest(PsProduct Obj)
        {
            // Twenty columns in the same order as the twenty parameters below. A column added here
            // needs a matching placeholder and AddWithValue call, or the command fails on an
            // undefined parameter.
            string Query = "INSERT INTO " + TableName +
                           " (id_product, id_shop, id_category_default, id_tax_rules_group, on_sale, online_only, ecotax, minimal_quantity," +
                           " price, wholesale_price, unity, unit_price_ratio, additional_shipping_cost, active, available_for_order," +
                           " available_date, show_price, pack_stock_type, date_add, date_upd)" +
                           " VALUES (@id_product, @id_shop, @id_category_default, @id_tax_rules_group, @on_sale, @online_only, @ecotax, @minimal_quantity," +
                           " @price, @wholesale_price, @unity, @unit_price_ratio, @additional_shipping_cost, @active, @available_for_order," +
                           " @available_date, @show_price, @pack_stock_type, @date_add, @date_upd)";
            // Uses a raw connection rather than the context; it is opened here and closed by the
            // using block even when the insert throws.
            using (MySqlConnection conn = new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))
            {
                conn.Open();
                using (MySqlCommand cmd = new MySqlCommand(Query, conn))
                {
                    cmd.Parameters.AddWithValue("@id_product", Obj.IdProduct);
                    // The shop comes from Global.CurrentShop, not from Obj, so the row is always
                    // created for the shop that is current at call time.
                    cmd.Parameters.AddWithValue("@id_shop", Global.CurrentShop.IdShop);
                    // A null value is sent as DBNull.Value so the column receives SQL NULL; the
                    // cast to object lets ?? combine the value with DBNull.
                    cmd.Parameters.AddWithValue("@id_category_default", (object)Obj.IDCategoryDefault ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@id_tax_rules_group", Obj.IDTaxRulesGroup);
                    cmd.Parameters.AddWithValue("@on_sale", Obj.OnSale);
                    cmd.Parameters.AddWithValue("@online_only", Obj.OnlineOnly);
                    cmd.Parameters.AddWithValue("@ecotax", Obj.Ecotax);
                    // Quantities of 0 are raised to 1: a product with MinimalQuantity 0 gets 1,
                    // and one with 5 keeps 5.
                    cmd.Parameters.AddWithValue("@minimal_quantity", Obj.MinimalQuantity > 0 ? Obj.MinimalQuantity : 1);
                    cmd.Parameters.AddWithValue("@price", Obj.Price);
                    cmd.Parameters.AddWithValue("@wholesale_price", Obj.WholesalePrice);
                    cmd.Parameters.AddWithValue("@unity", (object)Obj.Unity ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@unit_price_ratio", Obj.UnitPriceRatio);
                    cmd.Parameters.AddWithValue("@additional_shipping_cost", Obj.AdditionalShippingCost);
                    cmd.Parameters.AddWithValue("@active", Obj.Active);
                    cmd.Parameters.AddWithValue("@available_for_order", Obj.AvailableForOrder);
                    cmd.Parameters.AddWithValue("@available_date", (object)Obj.AvailableDate ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@show_price", Obj.ShowPrice);
                    cmd.Parameters.AddWithValue("@pack_stock_type", Obj.PackStockType);
                    // Both dates are taken as they are on Obj; nothing here sets them to the
                    // current time.
                    cmd.Parameters.AddWithValue("@date_add", Obj.DateAdd);
                    cmd.Parameters.AddWithValue("@date_upd", Obj.DateUpd);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Mise à jour par requête des colonnes de prix et de stock de la ligne boutique donnée,
        /// à partir du produit. Les autres colonnes gardent leur valeur.
        /// </summary>
        public void UpdateRequest(PsProduct Obj, PsProductShop ProductShop)
        {
            // Only eleven columns change. id_category_default, online_only,
            // additional_shipping_cost, active, available_for_order and show_price keep their
            // stored values, unlike in AddRequest, which writes them.
            string Query = "UPDATE " + TableName + " SET" +
                           " id_tax_rules_group = @id_tax_rules_group, on_sale = @on_sale, ecotax = @ecotax, minimal_quantity = @minimal_quantity," +
                           " price = @price, wholesale_price = @wholesale_price, unity = @unity, unit_price_ratio = @unit_price_ratio," +
                           " available_date = @available_date, pack_stock_type = @pack_stock_type, date_upd = @date_upd" +
                           " WHERE id_product = @id_product AND id_shop = @id_shop";
            using (MySqlConnection conn = new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))
            {
                conn.Open();
                using (MySqlCommand cmd = new MySqlCommand(Query, conn))
                {
                    cmd.Parameters.AddWithValue("@id_tax_rules_group", Obj.IDTaxRulesGroup);
                    cmd.Parameters.AddWithValue("@on_sale", Obj.OnSale);
                    cmd.Parameters.AddWithValue("@ecotax", Obj.Ecotax);
                    // Same rule as AddRequest: 0 becomes 1, and any other value is kept.
                    cmd.Parameters.AddWithValue("@minimal_quantity", Obj.MinimalQuantity > 0 ? Obj.MinimalQuantity : 1);
                    cmd.Parameters.AddWithValue("@price", Obj.Price);
                    cmd.Parameters.AddWithValue("@wholesale_price", Obj.WholesalePrice);
                    cmd.Parameters.AddWithValue("@unity", (object)Obj.Unity ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@unit_price_ratio", Obj.UnitPriceRatio);
                    cmd.Parameters.AddWithValue("@available_date", (object)Obj.AvailableDate ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@pack_stock_type", Obj.PackStockType);
                    cmd.Parameters.AddWithValue("@date_upd", Obj.DateUpd);
                    // The row is located by the ids of ProductShop, not by Obj or the current
                    // shop, so the caller selects which shop row is overwritten. When no row
                    // matches, nothing changes and no error is raised.
                    cmd.Parameters.AddWithValue("@id_product", ProductShop.IDProduct);
                    cmd.Parameters.AddWithValue("@id_shop", ProductShop.IDShop);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Test si la colonne existe dans la table product_shop
        /// </summary>
        public bool ColumnExists(string Column)
        {
            using (MySqlConnection conn = new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))
            {
                // The connection is handed to the static helper and disposed when the helper
                // returns; the column name is checked against TableName, prefix included.
                return DataClassesPrestashop.ColumnExists(conn, TableName, Column);
            }
        }
    }
}
