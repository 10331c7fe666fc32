using System.Collections.Generic;
using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Stock rows are kept either per shop (id_shop set, id_shop_group 0) or, when the shop group
    /// shares its stock, per shop group (id_shop_group set, id_shop 0). A product without variant
    /// uses id_product_attribute 0.
    /// </summary>
    public class PsStockAvailableRepository
    {
        private string TableName = Global.PsPrefix + "stock_available";

        public bool ExistProductAttributeShop(uint Product, uint ProductAttribute, uint Shop)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsStockAvailable.Any(Obj => Obj.IDProduct == Product && Obj.IDProductAttribute == ProductAttribute && Obj.IDShop == Shop);
            }
        }

        /// <summary>
        /// Returns null when there is no stock row for this shop.
        /// </summary>
        public PsStockAvailable ReadProductAttributeShop(uint Product, uint ProductAttribute, uint Shop)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsStockAvailable.FirstOrDefault(Obj => Obj.IDProduct == Product && Obj.IDProductAttribute == ProductAttribute && Obj.IDShop == Shop);
            }
        }

        public bool ExistProductAttributeShopGroup(uint Product, uint ProductAttribute, uint ShopGroup)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsStockAvailable.Any(Obj => Obj.IDProduct == Product && Obj.IDProductAttribute == ProductAttribute && Obj.IDShopGroup == ShopGroup && Obj.IDShop == 0);
            }
        }

        /// <summary>
        /// Returns null when there is no shared stock row for this shop group.
        /// </summary>
        public PsStockAvailable ReadProductAttributeShopGroup(uint Product, uint ProductAttribute, uint ShopGroup)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsStockAvailable.FirstOrDefault(Obj => Obj.IDProduct == Product && Obj.IDProductAttribute == ProductAttribute && Obj.IDShopGroup == ShopGroup && Obj.IDShop == 0);
            }
        }

        /// <summary>
        /// Returns the row with its generated IDStockAvailable, or null if the insert failed.
        /// </summary>
        public PsStockAvailable Add(PsStockAvailable Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.AddAndReturn(Obj, TableName);
            }
        }

        public void Save(PsStockAvailable Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                datacontext.Save(Obj, TableName);
            }
        }

        public void DeleteAll(List<PsStockAvailable> List)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                datacontext.RemoveAll(List, TableName);
            }
        }
    }
}
