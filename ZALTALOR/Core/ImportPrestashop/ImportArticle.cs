/*
 * Pulls a shop product's child data back into its local article. RecoveryChildData always
 * refreshes the feature rows. Only when Global is set does it read the product's combinations once
 * and build a map from each combination id to its set of attribute ids. The gamme and
 * conditionnement passes both read that map and match local rows against it by set comparison. The
 * deleted flag turns on cleanup in each pass, and any exception is caught and mailed instead of
 * reaching the caller.
 */
#region using

using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion using

namespace ZALTALOR.Core.ImportPrestashop
{
    public class ImportArticle
    {
        #region Recovery

        /// <summary>
        /// Copies the child data of the PrestaShop product into the local article: the features
        /// (Characteristic) always, and with Global the links of the Sage gammes and
        /// conditionnements to the product's combinations. With deleted, local features the
        /// product no longer has are removed and links to vanished combinations are cleared.
        /// The parameter Global hides the class Global here, hence Core.Global below.
        /// </summary>
        public void RecoveryChildData(Article Article, PsProduct Product, bool Global, bool deleted)
        {
            // An exception in any pass skips the remaining passes and goes to Error.SendMailError.
            // No transaction wraps the passes here, so work done before the failure is not undone
            // by this method.
            try
            {
                // Features are refreshed first, so they are updated even when Global is false or a
                // later combination query fails.
                RecoveryCharacteristic(Article, Product, deleted);
                if (Global)
                {
                    // One query for the product's combinations, then one query per combination
                    // below to read its attributes.
                    List<PsProductAttribute> ProductAttributes = new PsProductAttributeRepository().List(Product.IdProduct);
                    // Attributs de chaque déclinaison du produit
                    PsProductAttributeCombinationRepository CombinationRepository = new PsProductAttributeCombinationRepository();
                    // Key is the combination id, value is the distinct attribute ids composing it:
                    // a combination 12 built from attributes 4 and 9 gives 12 → {4, 9}.
                    // ToDictionary throws on a repeated IDProductAttribute, and the catch then
                    // mails the error.
                    Dictionary<uint, HashSet<uint>> Combinations = ProductAttributes.ToDictionary(
                        pa => pa.IDProductAttribute,
                        pa => new HashSet<uint>(CombinationRepository.ListProductAttribute(pa.IDProductAttribute).Select(c => c.IDAttribute)));
                    // Both passes only read the map and write different tables, so their order
                    // does not change which combination a row matches.
                    RecoveryAttributeArticle(Article, ProductAttributes, Combinations, deleted);
                    RecoveryConditioningArticle(Article, ProductAttributes, Combinations, deleted);
                }
            }
            catch (Exception ex)
            {
                Error.SendMailError(ex.ToString());
            }
        }

        #endregion Recovery

        #region Functions

        /// <summary>
        /// One Characteristic per feature of the product, valued in the current language.
        /// </summary>
        private void RecoveryCharacteristic(Article Article, PsProduct Product, bool deleted)
        {
            PsFeatureValueRepository FeatureValueRepository = new PsFeatureValueRepository();
            PsFeatureValueLangRepository FeatureValueLangRepository = new PsFeatureValueLangRepository();
            // Materialized once because the list is walked for the upsert and again to build the
            // set of features to keep.
            List<PsFeatureProduct> FeatureProducts = new PsFeatureProductRepository().List(Product.IdProduct).ToList();
            foreach (PsFeatureProduct FeatureProduct in FeatureProducts)
            {
                // A missing language row leaves Value empty instead of skipping the feature, so
                // the feature is still stored.
                PsFeatureValueLang FeatureValueLang = FeatureValueLangRepository.ExistFeatureValueLang(FeatureProduct.IDFeatureValue, Core.Global.Lang)
                    ? FeatureValueLangRepository.ReadFeatureValueLang(FeatureProduct.IDFeatureValue, Core.Global.Lang)
                    : null;
                PsFeatureValue FeatureValue = FeatureValueRepository.ExistFeatureValue(FeatureProduct.IDFeatureValue)
                    ? FeatureValueRepository.ReadFeatureValue(FeatureProduct.IDFeatureValue)
                    : null;
                string Value = FeatureValueLang != null ? FeatureValueLang.Value : string.Empty;
                // True only when the value row exists and its flag is exactly 1; a missing row
                // counts as not custom.
                bool Custom = FeatureValue != null && FeatureValue.Custom == 1;

                // Rows are keyed by feature id and article; an existing row keeps its own id, and
                // only value, custom flag and Pre_Id are rewritten.
                Characteristic Characteristic = Characteristic.ReadFeatureArticle((int)FeatureProduct.IDFeature, Article.Art_Id);
                if (Characteristic == null)
                {
                    new Characteristic
                    {
                        Cha_IdFeature = (int)FeatureProduct.IDFeature,
                        Cha_Value = Value,
                        Cha_Custom = Custom,
                        Art_Id = Article.Art_Id,
                        Pre_Id = (int)FeatureProduct.IDFeatureValue
                    }.Add();
                }
                else
                {
                    Characteristic.Cha_Value = Value;
                    Characteristic.Cha_Custom = Custom;
                    Characteristic.Pre_Id = (int)FeatureProduct.IDFeatureValue;
                    Characteristic.Save();
                }
            }
            // Without deleted, local features the product no longer has are kept.
            if (deleted)
            {
                // Example: if the product now has features 3 and 5, a local row for feature 7 is
                // deleted while rows for 3 and 5 stay.
                HashSet<int> Features = new HashSet<int>(FeatureProducts.Select(fp => (int)fp.IDFeature));
                foreach (Characteristic Characteristic in Characteristic.ListArticle(Article.Art_Id).Where(c => !Features.Contains(c.Cha_IdFeature)))
                {
                    Characteristic.Delete();
                }
            }
        }

        /// <summary>
        /// Links each gamme of the article to the combination made of the same attributes.
        /// </summary>
        private void RecoveryAttributeArticle(Article Article, List<PsProductAttribute> ProductAttributes, Dictionary<uint, HashSet<uint>> Combinations, bool deleted)
        {
            // Each local gamme row is handled on its own, and several rows can end up linked to
            // the same combination.
            foreach (AttributeArticle AttributeArticle in AttributeArticle.ListArticle(Article.Art_Id))
            {
                // A row that already points at a combination still present is left untouched, even
                // if its attributes now match another one. A Pre_Id of null or 0 counts as
                // unlinked.
                bool linked = AttributeArticle.Pre_Id.HasValue && AttributeArticle.Pre_Id.Value != 0 && Combinations.ContainsKey((uint)AttributeArticle.Pre_Id.Value);
                if (linked)
                    continue;
                // The gamme's one or two attribute ids. A second id of 0 marks a single-axis
                // gamme: first 4 and second 0 give {4}, which matches only a combination built
                // from attribute 4 alone.
                HashSet<uint> Attributes = new HashSet<uint> { AttributeArticle.Att_IdFirst };
                uint Second = Convert.ToUInt32(AttributeArticle.Att_IdSecond);
                if (Second != 0)
                    Attributes.Add(Second);
                // SetEquals ignores order, so {4, 9} matches a combination listed as 9 then 4. The
                // first match in ProductAttributes order wins.
                PsProductAttribute ProductAttribute = ProductAttributes.FirstOrDefault(pa => Combinations[pa.IDProductAttribute].SetEquals(Attributes));
                if (ProductAttribute != null)
                {
                    AttributeArticle.Pre_Id = (int)ProductAttribute.IDProductAttribute;
                    // The default flag is copied from the shop each time a link is made.
                    AttributeArticle.AttArt_Default = ProductAttribute.DefaultOn == 1;
                    AttributeArticle.Save();
                }
                else if (deleted && AttributeArticle.Pre_Id.HasValue)
                {
                    // La déclinaison n'existe plus dans PrestaShop
                    AttributeArticle.Pre_Id = null;
                    // Only with deleted: a stale id, including a Pre_Id of 0, is reset to null.
                    // Without deleted the stale link is kept.
                    AttributeArticle.Save();
                }
            }
        }

        /// <summary>
        /// Links each conditionnement of the article to the combination made of its attribute.
        /// </summary>
        private void RecoveryConditioningArticle(Article Article, List<PsProductAttribute> ProductAttributes, Dictionary<uint, HashSet<uint>> Combinations, bool deleted)
        {
            foreach (ConditioningArticle ConditioningArticle in ConditioningArticle.ListArticle(Article.Art_Id))
            {
                bool linked = ConditioningArticle.Pre_Id.HasValue && ConditioningArticle.Pre_Id.Value != 0 && Combinations.ContainsKey((uint)ConditioningArticle.Pre_Id.Value);
                if (linked)
                    continue;
                uint Con_Id = ConditioningArticle.Con_Id;
                // A conditionnement matches only a single-attribute combination whose attribute id
                // equals its Con_Id. Con_Id 7 matches {7} but not {7, 4}.
                PsProductAttribute ProductAttribute = ProductAttributes.FirstOrDefault(pa => Combinations[pa.IDProductAttribute].Count == 1 && Combinations[pa.IDProductAttribute].Contains(Con_Id));
                if (ProductAttribute != null)
                {
                    ConditioningArticle.Pre_Id = (int)ProductAttribute.IDProductAttribute;
                    ConditioningArticle.ConArt_Default = ProductAttribute.DefaultOn == 1;
                    ConditioningArticle.Save();
                }
                else if (deleted && ConditioningArticle.Pre_Id.HasValue)
                {
                    // As for gammes, the stale link is dropped only in deleted mode.
                    ConditioningArticle.Pre_Id = null;
                    ConditioningArticle.Save();
                }
            }
        }

        #endregion Functions
    }
}
