using System.Collections.Generic;
using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Rows of product_attribute_shop, keyed on variant and shop. Each method opens its own connection.
    /// </summary>
    public class PsProductAttributeShopRepository
    {
        private string TableName = Global.PsPrefix + "product_attribute_shop";

        public bool ExistPsProductAttributeShop(uint ProductAttribute, uint Shop)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsProductAttributeShop.Any(Obj => Obj.IDProductAttribute == ProductAttribute && Obj.IDShop == Shop);
            }
        }

        /// <summary>
        /// Returns null when the variant has no row in this shop.
        /// </summary>
        public PsProductAttributeShop ReadPsProductAttributeShop(uint ProductAttribute, uint Shop)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsProductAttributeShop.FirstOrDefault(Obj => Obj.IDProductAttribute == ProductAttribute && Obj.IDShop == Shop);
            }
        }

        public void Add(PsProductAttributeShop Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                datacontext.Add(Obj, TableName);
            }
        }

        public void Save(PsProductAttributeShop Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                datacontext.Save(Obj, TableName);
            }
        }

        /// <summary>
        /// One DELETE per row; rows deleted before a failure stay deleted.
        /// </summary>
        public void DeleteAll(List<PsProductAttributeShop> List)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                datacontext.RemoveAll(List, TableName);
            }
        }

        /// <summary>
        /// Efface l'indicateur de déclinaison par défaut des autres déclinaisons du produit, dans toutes les boutiques
        /// </summary>
        public void EraseDefault(uint Product, uint ProductAttribute)
        {
            // Same rule as PsProductAttributeRepository.EraseDefault: NULL, not 0, and the given
            // variant keeps its own flag.
            string requete = "update " + Global.PsPrefix + "product_attribute_shop " +
                             " set " + Global.PsPrefix + "product_attribute_shop.default_on = NULL " +
                             " where " + Global.PsPrefix + "product_attribute_shop.id_product = @Product" +
                             " and " + Global.PsPrefix + "product_attribute_shop.id_product_attribute != @ProductAttribute";
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                datacontext.ExecuteCommand(requete, new[] { new LinqToDB.Data.DataParameter("Product", Product), new LinqToDB.Data.DataParameter("ProductAttribute", ProductAttribute) });
            }
        }

        /// <summary>
        /// écriture de la date de la déclinaison dans toutes les boutiques, pour les lignes qui ont ce problème
        /// </summary>
        /// <param name="ProductAttribute">Le numéro de la déclinaison à mettre à jour</param>
        public void WriteDate(uint ProductAttribute)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                string requete = "update ignore " + Global.PsPrefix + "product_attribute_shop " +
                                 " set " + Global.PsPrefix + "product_attribute_shop.available_date = '0000-00-00 00:00:00' " +
                                 " where " + Global.PsPrefix + "product_attribute_shop.id_product_attribute = @ProductAttribute" +
                                 " and " + Global.PsPrefix + "product_attribute_shop.available_date = '0001-01-01 00:00:00' ";
                datacontext.ExecuteCommand(requete, new[] { new LinqToDB.Data.DataParameter("ProductAttribute", ProductAttribute) });
            }
        }

        /// <summary>
        /// Test l'existence d'une combinaison par défaut pour le produit dans la boutique
        /// </summary>
        public bool ExistProductAttributeDefault(uint Product, uint Shop)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Only the value 1 counts as default; NULL or 0 do not.
                return datacontext.PsProductAttributeShop.Any(Obj => Obj.IDProduct == Product && Obj.IDShop == Shop && Obj.DefaultOn == 1);
            }
        }
    }
}
