/*
 * Manages the links between products and categories: it lists a product's links, computes the next
 * position at the end of a category, and adds or removes a link. Each method runs on a connection
 * of its own.
 */
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    public class PsCategoryProductRepository
    {
        /// <summary>
        /// Fixed at construction from Global.PsPrefix; with the usual prefix it gives
        /// ps_category_product.
        /// </summary>
        private string TableName = Global.PsPrefix + "category_product";

        public List<PsCategoryProduct> ListProduct(uint Product)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Returns an empty list when the product is in no category.
                return datacontext.PsCategoryProduct.Where(Obj => Obj.IDProduct == Product).ToList();
            }
        }

        /// <summary>
        /// Position suivante dans la catégorie : la plus haute plus un, ou 0 pour une catégorie vide.
        /// </summary>
        public uint NextPositionProductCatalog(uint Category)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // The cast to uint? makes Max over no rows give null instead of throwing.
                // Positions 0, 1 and 4 give a maximum of 4, so the next position is 5; gaps are
                // not filled.
                uint? Max = datacontext.PsCategoryProduct.Where(Obj => Obj.IDCategory == Category).Max(Obj => (uint?)Obj.Position);
                return Max.HasValue ? Max.Value + 1 : 0;
            }
        }

        public void Add(PsCategoryProduct Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                datacontext.Add(Obj, TableName);
            }
        }

        public void Delete(PsCategoryProduct Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                datacontext.Remove(Obj, TableName);
            }
        }
    }
}
