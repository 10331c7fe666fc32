using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Each method opens its own data context, so nothing here runs inside one transaction; a
    /// failure part-way leaves earlier writes in place.
    /// </summary>
    public class PsProductAttributeRepository
    {
        /// <summary>
        /// Test pour savoir si ce produit existe dans la boutique
        /// </summary>
        /// <param name="IDProductAttribute"></param>
        /// <param name="IDShop"></param>
        /// <returns></returns>
        private bool ExistInShop(uint IDProductAttribute, uint IDShop)
        {
            // This check opens its own context, separate from the one Add is writing through.
            using (DataClassesPrestashop datacontext = DataClassesPrestashop.Create())
            {
                return datacontext.PsProductAttributeShop.Any(result => result.IDShop == IDShop && result.IDProductAttribute == IDProductAttribute);
            }
        }

        /// <summary>
        /// Méthode pour modifier un produit à la base
        /// </summary>
        /// <param name="Obj">L'objet représentant le produit à modifier</param>
        public void Save(PsProductAttribute Obj)
        {
            using (DataClassesPrestashop datacontext = DataClassesPrestashop.Create())
            {
                datacontext.Save(Obj, TableName);
            }
        }

        /// <summary>
        /// Méthode pour ajouter un produit à la base, et dans la boutique courante
        /// </summary>
        /// <param name="Obj">L'objet représentant le produit à rajouter</param>
        /// <returns>L'objet avec son numéro de produit à jour</returns>
        public PsProductAttribute Add(PsProductAttribute Obj, uint IDShop)
        {
            using (DataClassesPrestashop datacontext = DataClassesPrestashop.Create())
            {
                if (Obj.Reference == null)
                    Obj.Reference = "";

                // DateUpd is stamped with local time on insert only; Save writes whatever the
                // object already holds.
                Obj.DateUpd = DateTime.Now;

                // Obj is replaced by the returned object so that IDProductAttribute holds the
                // generated id, which the shop row below depends on.
                Obj = datacontext.AddAndReturn(Obj, TableName);

                // The shop row is created only if none exists for this variant and shop; an
                // existing row is left as it is, not refreshed from Obj.
                if (!ExistInShop(Obj.IDProductAttribute, IDShop))
                {
                    // Prices, weight, default flag and available date are copied once at creation;
                    // a later Save of the variant does not change this shop row.
                    datacontext.AddAndReturn(new PsProductAttributeShop
                    {
                        AvailableDate = Obj.AvailableDate,
                        DefaultOn = Obj.DefaultOn,
                        Ecotax = Obj.Ecotax,
                        IDProductAttribute = Obj.IDProductAttribute,
                        IDShop = IDShop,
                        MinimalQuantity = Obj.MinimalQuantity,
                        Price = Obj.Price,
                        UnitPriceImpact = Obj.UnitPriceImpact,
                        Weight = Obj.Weight,
                        WholesalePrice = Obj.WholesalePrice,
                        IDProduct = Obj.IDProduct
                    }, TableNameShop);

                    // Runs only when the shop row has just been created.
                    PsProductAttributeShopRepository Repository = new PsProductAttributeShopRepository();
                    Repository.WriteDate(Obj.IDProductAttribute);
                }

                return Obj;
            }
        }

        /// <summary>
        /// Méthode pour effacer un produit
        /// </summary>
        /// <param name="Obj">L'objet représentant le produit à effacer</param>
        public void Delete(PsProductAttribute Obj)
        {
            using (DataClassesPrestashop datacontext = DataClassesPrestashop.Create())
            {
                PsProductAttributeCombinationRepository PsProductAttributeCombinationRepository = new PsProductAttributeCombinationRepository();
                // Dependent rows go first and the variant row last, so a failure in any step
                // leaves the variant row present. Each list is loaded here, then removed by a
                // repository with its own context.
                PsProductAttributeCombinationRepository.DeleteAll((from o in datacontext.PsProductAttributeCombination
                                                                   where o.IDProductAttribute == Obj.IDProductAttribute
                                                                   select o).ToList());

                PsProductAttributeImageRepository PsProductAttributeImageRepository = new PsProductAttributeImageRepository();
                PsProductAttributeImageRepository.DeleteAll((from o in datacontext.PsProductAttributeImage
                                                             where o.IDProductAttribute == Obj.IDProductAttribute
                                                             select o).ToList());

                PsProductAttributeLangRepository PsProductAttributeLangRepository = new PsProductAttributeLangRepository();
                PsProductAttributeLangRepository.DeleteAll((from o in datacontext.PsProductAttributeLang
                                                            where o.IdProductAttribute == Obj.IDProductAttribute
                                                            select o).ToList());

                PsProductAttributeShopRepository Repository = new PsProductAttributeShopRepository();
                Repository.DeleteAll((from o in datacontext.PsProductAttributeShop
                                      where o.IDProductAttribute == Obj.IDProductAttribute
                                      select o).ToList());

                PsStockAvailableRepository PsStockAvailableRepository = new PsStockAvailableRepository();
                PsStockAvailableRepository.DeleteAll((from o in datacontext.PsStockAvailable
                                                      where o.IDProductAttribute == Obj.IDProductAttribute
                                                      select o).ToList());

                PsSpecificPriceRepository PsSpecificPriceRepository = new PsSpecificPriceRepository();
                PsSpecificPriceRepository.DeleteFromProductAttribute(Obj.IDProduct, (int)Obj.IDProductAttribute);

                datacontext.Remove(Obj, TableName);
            }
        }

        /// <summary>
        /// Mise à jour du produit en effaçant l'indicateur de déclinaison par défaut
        /// </summary>
        /// <param name="Product"></param>
        /// <param name="ProductAttribute"></param>
        public void EraseDefault(uint Product, uint ProductAttribute)
        {
            // Errors are mailed and not rethrown, so the caller cannot tell whether the flags were
            // cleared. If the first update fails, the shop table is not touched.
            try
            {
                // Sets NULL on every other variant of the product and leaves ProductAttribute's
                // own flag unchanged. ExistProductAttributeDefault counts only the value 1, so
                // NULL reads as not default.
                string requete = "update " + Global.PsPrefix + "product_attribute " +
                                 " set " + Global.PsPrefix + "product_attribute.default_on =  NULL " +
                                 " where " + Global.PsPrefix + "product_attribute.id_product = " + Product +
                                 " and " + Global.PsPrefix + "product_attribute.id_product_attribute != " + ProductAttribute;
                using (DataClassesPrestashop datacontext = DataClassesPrestashop.Create())
                {
                    datacontext.ExecuteCommand(requete);
                }

                PsProductAttributeShopRepository repoPsProductAttributeShop = new PsProductAttributeShopRepository();
                repoPsProductAttributeShop.EraseDefault(Product, ProductAttribute);

            }
            catch (Exception e)
            {
                Error.SendMailError(e.ToString());
            }
        }

        /// <summary>
        /// The prefix is read when the repository is created; a later change to Global.PsPrefix
        /// does not affect an existing instance.
        /// </summary>
        private string TableName = Global.PsPrefix + "product_attribute";
        private string TableNameShop = Global.PsPrefix + "product_attribute_shop";

        /// <summary>
        /// Existe-t-il cette déclinaison dans la base
        /// </summary>
        /// <param name="ProductAttribute">Le numéro de produit à vérifier</param>
        /// <returns></returns>
        public bool ExistProductAttribute(uint ProductAttribute)
        {
            using (DataClassesPrestashop datacontext = DataClassesPrestashop.Create())
            {
                return datacontext.PsProductAttribute.Any(Obj => Obj.IDProductAttribute == ProductAttribute);
            }
        }

        /// <summary>
        /// Retourne les informations du produit à partir de l'objet
        /// </summary>
        /// <param name="ProductAttribute">Le numéro du produit (et de ses déclinaisons) à lire</param>
        /// <returns></returns>
        public PsProductAttribute ReadProductAttribute(uint ProductAttribute)
        {
            using (DataClassesPrestashop datacontext = DataClassesPrestashop.Create())
            {
                // Returns null when no variant has this id.
                return datacontext.PsProductAttribute.FirstOrDefault(Obj => Obj.IDProductAttribute == ProductAttribute);
            }
        }

        /// <summary>
        /// Retourne les informations des déclinaisons de produit demandées
        /// </summary>
        /// <param name="ProductAttributes">La liste des identifiants des déclinaisons à lire</param>
        /// <returns></returns>
        public List<PsProductAttribute> ReadProductAttributes(List<uint> ProductAttributes)
        {
            // A null or empty list returns a new empty list without opening a connection or
            // sending an empty Contains filter.
            if (ProductAttributes == null || ProductAttributes.Count == 0)
                return new List<PsProductAttribute>();

            using (DataClassesPrestashop datacontext = DataClassesPrestashop.Create())
            {
                return datacontext.PsProductAttribute.Where(Obj => ProductAttributes.Contains(Obj.IDProductAttribute)).ToList();
                
            }
        }

        /// <summary>
        /// Retourne le premier produit enregistré (sans tenir compte des attributs)
        /// </summary>
        /// <param name="Product">Le numéro du produit à lire</param>
        /// <returns></returns>
        public PsProductAttribute ReadFirstProduct(uint Product)
        {
            using (DataClassesPrestashop datacontext = DataClassesPrestashop.Create())
            {
                // No ordering is applied, so which variant comes first depends on the database.
                // The result is null when the product has no variants.
                return datacontext.PsProductAttribute.FirstOrDefault(Obj => Obj.IDProduct == Product);
            }
        }

        /// <summary>
        /// Retourne la liste des produit
        /// </summary>
        /// <param name="IdProduct">L'identifiant du produit dont on souhaite la liste des déclinaisons</param>
        /// <returns></returns>
        public List<PsProductAttribute> List(uint IdProduct)
        {
            using (DataClassesPrestashop datacontext = DataClassesPrestashop.Create())
            {
                return datacontext.PsProductAttribute.Where(Table => Table.IDProduct == IdProduct).ToList();
            }
        }

        /// <summary>
        /// écriture de la date des produits pour les produits qui ont ce problème
        /// </summary>
        /// <param name="Product">Le numéro du produit à mettre à jour</param>
        public void WriteDate(uint Product)
        {
            using (DataClassesPrestashop datacontext = DataClassesPrestashop.Create())
            {
                // 0001-01-01 00:00:00 is DateTime.MinValue as .NET writes it; for this product
                // such rows get the MySQL zero date. IGNORE turns errors, such as a zero date
                // rejected under strict SQL modes, into warnings so the statement does not fail.
                string requete = "update ignore " + Global.PsPrefix + "product_attribute " +
                                 " set " + Global.PsPrefix + "product_attribute.available_date = '0000-00-00 00:00:00' " +
                                 " where " + Global.PsPrefix + "product_attribute.id_product = " + Product +
                                 " and " + Global.PsPrefix + "product_attribute.available_date = '0001-01-01 00:00:00' ";
                datacontext.ExecuteCommand(requete);
            }
        }

        /// <summary>
        /// Remise à zéro du champ date dispo d'une déclinaison
        /// </summary>
        /// <param name="ProductAttribute">Le numéro de la déclinaison à mettre à jour</param>
        public void ResetDateDispo(uint ProductAttribute)
        {
            try
            {
                using (DataClassesPrestashop datacontext = DataClassesPrestashop.Create())
                {
                    // Unlike WriteDate, this sets the zero date whatever the current value. Errors
                    // are logged and not thrown.
                    string requete = "update ignore " + Global.PsPrefix + "product_attribute " +
                                     " set " + Global.PsPrefix + "product_attribute.available_date = '0000-00-00 00:00:00' " +
                                     " where " + Global.PsPrefix + "product_attribute.id_product_attribute = " + ProductAttribute;
                    datacontext.ExecuteCommand(requete);
                }
            }
            catch (Exception e)
            {
                Log.WriteLogError(e, false);
            }
        }

        /// <summary>
        /// Retourne la valeur dans le champs poids suivant les paramétrages
        /// </summary>
        /// <param name="Obj">l'objet représentant la déclinaison</param>
        public static string ReadPoidsChamp(PsProductAttribute Obj)
        {
            // The column name comes from configuration and is placed in the SELECT as is. The
            // method returns null when no row matches or on any error, which is logged.
            string requeteSQL = "";
            try
            {
                requeteSQL = "SELECT " + Global.GetConfig().MajMultiStockPoidsChamp +
                                     " FROM " + Global.PsPrefix + "product_attribute " +
                                     " WHERE id_product_attribute = " + Obj.IDProductAttribute;
                // Reads through its own MySqlConnection rather than the data context.
                using (MySqlConnection conn = new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))
                {
                    conn.Open();
                    using (MySqlCommand cmd = new MySqlCommand(requeteSQL, conn))
                    {
                        using (MySqlDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                // A database NULL in that column makes GetString throw, and that
                                // case also ends in the catch and returns null.
                                return reader.GetString(0);
                            }
                            else
                                return null;
                        }
                    }
                }
                
            }
            catch (Exception e)
            {
                Log.WriteLog(e.ToString(), false);
                return null;
            }
        }

        /// <summary>
        /// Test l'existence d'une combinaison par défaut pour le produit
        /// </summary>
        /// <param name="IdProduct"></param>
        /// <returns></returns>
        public bool ExistProductAttributeDefault(uint IdProduct)
        {
            using (DataClassesPrestashop datacontext = DataClassesPrestashop.Create())
            {
                // Only the value 1 counts as default; NULL or 0 do not.
                return datacontext.PsProductAttribute.Any(Table => Table.IDProduct == IdProduct && Table.DefaultOn == 1);
            }
        }
    }
}
