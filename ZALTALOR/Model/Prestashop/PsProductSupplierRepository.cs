/*
 * Reads and writes product-to-supplier links in the PrestaShop product_supplier table. Every
 * method opens its own DataClassesPrestashop context on a new MySqlConnection built from the
 * configured connection string, and disposes it before returning, so no context or loaded row is
 * shared between calls. The product-level helpers ExistProductSupplier and ReadProductSupplier
 * delegate to the attribute-level methods with attribute 0. The writes (Add, Save, DeleteAll) pass
 * TableName explicitly, while queries go through the typed PsProductSupplier property of the
 * context.
 */
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Links between a product (or one of its variants) and a supplier. A product-level link has
    /// id_product_attribute 0.
    /// </summary>
    public class PsProductSupplierRepository
    {
        /// <summary>
        /// Built once per repository instance from Global.PsPrefix and handed only to the write
        /// helpers of the context.
        /// </summary>
        private string TableName = Global.PsPrefix + "product_supplier";

        public bool ExistProduct(uint Product)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Matches every link of the product, variant rows included, so a product whose
                // only links are on variants still returns true.
                return datacontext.PsProductSupplier.Any(Obj => Obj.IDProduct == Product);
            }
        }

        /// <summary>
        /// Every supplier link of the product, variants included.
        /// </summary>
        public List<PsProductSupplier> ListProduct(uint Product)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // ToList runs the query while the context is still open; returning the deferred
                // query would make it run after the using block has disposed the context.
                return datacontext.PsProductSupplier.Where(Obj => Obj.IDProduct == Product).ToList();
            }
        }

        public void DeleteAll(List<PsProductSupplier> List)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // All given rows are removed through one context call, for example the list
                // returned by ListProduct for a product.
                datacontext.RemoveAll(List, TableName);
            }
        }

        public bool ExistProductSupplier(uint Product, uint Supplier)
        {
            // Product-level check only: with attribute 0, a link of the same supplier that exists
            // only on a variant gives false.
            return ExistProductAttributeSupplier(Product, Supplier, 0);
        }

        public PsProductSupplier ReadProductSupplier(uint Product, uint Supplier)
        {
            // Returns null, as ReadProductAttributeSupplier does, when the product row with
            // attribute 0 is absent, even if variant links exist.
            return ReadProductAttributeSupplier(Product, Supplier, 0);
        }

        public bool ExistProductAttributeSupplier(uint Product, uint Supplier, uint ProductAttribute)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // All three keys must match, so the same product and supplier with attribute 3 and
                // with attribute 0 are two separate links.
                return datacontext.PsProductSupplier.Any(Obj => Obj.IDProduct == Product && Obj.IDSupplier == Supplier && Obj.IDProductAttribute == ProductAttribute);
            }
        }

        /// <summary>
        /// Returns null when there is no such link.
        /// </summary>
        public PsProductSupplier ReadProductAttributeSupplier(uint Product, uint Supplier, uint ProductAttribute)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsProductSupplier.FirstOrDefault(Obj => Obj.IDProduct == Product && Obj.IDSupplier == Supplier && Obj.IDProductAttribute == ProductAttribute);
            }
        }

        public void Add(PsProductSupplier Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // The row returned by AddAndReturn is not passed back; callers only get the
                // insert.
                datacontext.AddAndReturn(Obj, TableName);
            }
        }

        public void Save(PsProductSupplier Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Writes the row under the same TableName used by Add and DeleteAll.
                datacontext.Save(Obj, TableName);
            }
        }
    }
}
