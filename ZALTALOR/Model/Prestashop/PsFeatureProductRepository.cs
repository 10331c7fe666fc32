/*
 * Queries and changes the rows that link a product to feature values. Each method opens its own
 * data context over a new MySQL connection from the settings and disposes it before returning.
 * Reads return detached objects or materialised lists; Add and Save pass the prefixed table name
 * to the context, while Delete removes matching rows by their key values without loading them.
 */
using System.Collections.Generic;
using System.Linq;
using LinqToDB;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Links between a product and the values of its features.
    /// </summary>
    public class PsFeatureProductRepository
    {
        /// <summary>
        /// The prefix from Global followed by feature_product; used by Add and Save.
        /// </summary>
        private string TableName = Global.PsPrefix + "feature_product";

        public IEnumerable<PsFeatureProduct> List(uint Product)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // ToList runs the query before the context is disposed; returning the bare query
                // would defer execution until after the connection is gone. An unknown product
                // gives an empty list.
                return datacontext.PsFeatureProduct.Where(Obj => Obj.IDProduct == Product).ToList();
            }
        }

        /// <summary>
        /// La valeur est-elle utilisée par au moins un produit pour cette caractéristique
        /// </summary>
        public bool ExistFeatureValueAnyProduct(uint FeatureValue, uint Feature)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // The arguments come value first and feature second, while ExistFeatureProduct and
                // ReadFeatureProduct take the feature first.
                return datacontext.PsFeatureProduct.Any(Obj => Obj.IDFeatureValue == FeatureValue && Obj.IDFeature == Feature);
            }
        }

        public bool ExistFeatureProduct(uint Feature, uint Product)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // True when the product has at least one value for the feature, whichever value
                // that is.
                return datacontext.PsFeatureProduct.Any(Obj => Obj.IDFeature == Feature && Obj.IDProduct == Product);
            }
        }

        /// <summary>
        /// Returns the first link of the product for this feature, or null.
        /// </summary>
        public PsFeatureProduct ReadFeatureProduct(uint Feature, uint Product)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // No ordering is applied, so when a product has several values for one feature,
                // the database decides which link comes back.
                return datacontext.PsFeatureProduct.FirstOrDefault(Obj => Obj.IDFeature == Feature && Obj.IDProduct == Product);
            }
        }

        public PsFeatureProduct Add(PsFeatureProduct Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.AddAndReturn(Obj, TableName);
            }
        }

        public void Save(PsFeatureProduct Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                datacontext.Save(Obj, TableName);
            }
        }

        /// <summary>
        /// Deletes exactly this link (feature, product and value), so the product's other values
        /// of the same feature stay.
        /// </summary>
        public void Delete(PsFeatureProduct Obj)
        {
            uint Feature = Obj.IDFeature;
            uint Product = Obj.IDProduct;
            uint FeatureValue = Obj.IDFeatureValue;
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // The ids are copied into locals first, so the expression captures plain numbers;
                // LinqToDB's Delete extension then sends one DELETE with all three conditions,
                // without loading the row.
                datacontext.PsFeatureProduct.Where(fp => fp.IDFeature == Feature && fp.IDProduct == Product && fp.IDFeatureValue == FeatureValue).Delete();
            }
        }
    }
}
