/*
 * Copies local additional-field values onto a shop product, works out how many units of a pack can
 * be sold from its components, and offers small helpers for matching specific prices.
 * ExecDWFProductExtraField first pairs each active remote definition with the local value of the
 * same name. It then writes new rows for the product in the current shop and in each of its active
 * languages. GetStockPackParComposant reads the component list from F_NOMENCLAT and keeps the
 * lowest component quantity. SpecificPriceKey and PricesEqual give a composite key and a rounded
 * comparison, and SpecificPriceList groups id lists.
 */
using static ZALTALOR.Core.Log;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALTALOR.Core.Sync
{
    public partial class SynchronisationArticle
    {
        /// <summary>
        /// Created empty with each instance and reachable from every method of the partial class.
        /// </summary>
        public List<string> log_chrono = new List<string>();
        private PerfLap perfLapComposition = new PerfLap(String.Empty);

        public void ExecDWFProductExtraField(PsProduct Product, Article Article)
        {
            // Nothing is read or written unless at least one of the two modules is active; each
            // module then adds its own definitions independently.
            if (SynchronisationArticle.ModuleDWFProductGuideratesActif || SynchronisationArticle.ModuleDWFProductExtraFieldsActif)
            {
                // Local values are loaded once and matched by FieldName; if several share a name,
                // FirstOrDefault takes the first one.
                List<ArticleAdditionalField> additionalFieldsArticle = ArticleAdditionalField.ListArticle(Temp.Article);
                List<ArticleAdditionalField> newFiedsArticle = new List<ArticleAdditionalField>();
                if (SynchronisationArticle.ModuleDWFProductGuideratesActif)
                {
                    foreach (PsDwfProductGuiderates rate in new PsDWFProductGuideratesRepository().ListActive())
                    {
                        string fieldvalue = "";
                        string fieldvalue2 = "";
                        int psid = 0;
                        // A definition with no local match is still added, with empty values and
                        // PsId 0, so newFiedsArticle ends with one entry per active definition.
                        if (additionalFieldsArticle
                            .Any(obj => obj.FieldName == rate.Name))
                        {
                            ArticleAdditionalField field = additionalFieldsArticle
                            .FirstOrDefault(obj => obj.FieldName == rate.Name);
                            fieldvalue = field.FieldValue;
                            fieldvalue2 = field.FieldValue2;
                            psid = (int)rate.IdDWFProductGuiderates;
                        }
                        newFiedsArticle.Add(new ArticleAdditionalField()
                        {
                            PsId = psid,
                            Art_id = Temp.Article,
                            FieldName = rate.Name,
                            FieldValue = fieldvalue,
                            FieldValue2 = fieldvalue2,
                            Type = ArticleAdditionalField.ArticleAdditionalFieldType.Rate
                        });
                    }
                }
                // Extra fields are appended after the rates, so the write loop below handles all
                // rates first.
                if (SynchronisationArticle.ModuleDWFProductExtraFieldsActif)
                {
                    foreach (PsDwfProductExtraField extraField in new PsDWFProductExtraFieldRepository().ListActive())
                    {
                        string fieldvalue = "";
                        string fieldvalue2 = "";
                        int psid = 0;
                        if (additionalFieldsArticle
                            .Any(obj => obj.FieldName == extraField.FieldName))
                        {
                            ArticleAdditionalField field = additionalFieldsArticle
                            .FirstOrDefault(obj => obj.FieldName == extraField.FieldName);
                            fieldvalue = field.FieldValue;
                            fieldvalue2 = field.FieldValue2;
                            psid = (int)extraField.IdDWFProductExtraFields;
                        }
                        newFiedsArticle.Add(new ArticleAdditionalField()
                        {
                            PsId = psid,
                            Art_id = Temp.Article,
                            FieldName = extraField.FieldName,
                            FieldValue = fieldvalue,
                            FieldValue2 = fieldvalue2,
                            Type = ArticleAdditionalField.AffectType(extraField.Type)
                        });
                    }
                }

                #region Product Extra Fields
                PsProductExtraFieldRepository repository = new PsProductExtraFieldRepository();
                PsProductExtraField extra_field = new PsProductExtraField();
                PsProductExtraFieldShopRepository shop_repo = new PsProductExtraFieldShopRepository();
                PsProductExtraFieldShop shop = new PsProductExtraFieldShop();
                PsProductExtraFieldLangRepository lang_repo = new PsProductExtraFieldLangRepository();
                PsProductExtraFieldLang lang = new PsProductExtraFieldLang();
                List<PsProductExtraFieldLang> langs = new List<PsProductExtraFieldLang>();


                // The shared extra-field row, its shop row and its lang rows are created only when
                // a non-rate field exists. The update branch below runs only for such fields, so
                // it never receives the unsaved placeholder objects.
                if (newFiedsArticle.Any(obj => obj.Type != ArticleAdditionalField.ArticleAdditionalFieldType.Rate))
                {
                    extra_field.IdProduct = (uint)Article.Pre_Id;
                    extra_field.IdShopDefault = Global.CurrentShop.IdShop;
                    // The object returned by Add is kept because its IdProductExtraField links the
                    // shop and lang rows that follow.
                    extra_field = repository.Add(extra_field);


                    shop.IdProductExtraField = extra_field.IdProductExtraField;
                    shop.IdShop = Global.CurrentShop.IdShop;
                    shop = shop_repo.Add(shop);


                    // A new lang row is built on every pass, and each returned row is kept in
                    // langs so that every active language receives the field values.
                    foreach (PsLang language in new PsLangRepository().ListActive(1, Global.CurrentShop.IdShop))
                    {
                        lang = new PsProductExtraFieldLang();
                        lang.IdProductExtraField = extra_field.IdProductExtraField;
                        lang.IdShop = Global.CurrentShop.IdShop;
                        lang.IdLang = language.IDLang;
                        lang = lang_repo.Add(lang);
                        langs.Add(lang);
                    }
                }


                foreach (ArticleAdditionalField field in newFiedsArticle)
                {
                    // Each rate gets its own guide-rate row, a shop row and one lang row per
                    // active language. Its FieldValue becomes the rate and its FieldValue2 the
                    // comment on every language.
                    if (field.Type == ArticleAdditionalField.ArticleAdditionalFieldType.Rate)
                    {
                        #region Guiderate
                        PsProductGuideRateRepository rate_product_repo = new PsProductGuideRateRepository();
                        PsProductGuideRate rate_product = new PsProductGuideRate();
                        rate_product.IdDwfproductguiderates = (uint)field.PsId;
                        rate_product.IdProduct = (uint)Article.Pre_Id;
                        rate_product.IdShopDefault = Global.CurrentShop.IdShop;
                        rate_product.Rate = field.FieldValue;
                        // The returned row supplies IdProductGuideRate for the shop and lang rows
                        // that follow.
                        rate_product = rate_product_repo.Add(rate_product);

                        PsProductGuideRateShopRepository rate_shop_repo = new PsProductGuideRateShopRepository();
                        PsProductGuideRateShop rate_shop = new PsProductGuideRateShop();
                        rate_shop.IdProductGuideRate = rate_product.IdProductGuideRate;
                        rate_shop.IdShop = Global.CurrentShop.IdShop;
                        rate_shop = rate_shop_repo.Add(rate_shop);

                        foreach (PsLang language in new PsLangRepository().ListActive(1, Global.CurrentShop.IdShop))
                        {
                            PsProductGuideRateLangRepository rate_lang_repo = new PsProductGuideRateLangRepository();
                            PsProductGuideRateLang rate_lang = new PsProductGuideRateLang();
                            rate_lang.IdProductGuideRate = rate_product.IdProductGuideRate;
                            rate_lang.IdShop = Global.CurrentShop.IdShop;
                            rate_lang.IdLang = language.IDLang;
                            rate_lang.Comment = field.FieldValue2;
                            rate_lang = rate_lang_repo.Add(rate_lang);
                        }

                        #endregion
                    }
                    else
                    {
                        // The column is chosen by FieldName, so the same FieldValue lands on every
                        // language row, on the main row and on the shop row.
                        foreach (PsProductExtraFieldLang lang_row in langs)
                            lang_repo.UpdateExtraField(lang_row, field.FieldName, field.FieldValue);
                        repository.UpdateExtraField(extra_field, field.FieldName, field.FieldValue);
                        shop_repo.UpdateExtraField(shop, field.FieldName, field.FieldValue);
                    }
                }
                #endregion
            }

        }

        /// <summary>
        /// retourne la quantité disponible le plus faible de l'ensemble de la composition
        /// </summary>
        public int GetStockPackParComposant(Article Article, F_ARTICLE F_ARTICLE, int? QuantityBase = null)
        {
            // A zero in the ArticleStock member returns 0 before any component is read.
            if (ArticleStock == 0)
                return 0;

            // With QuantityBase set, result starts from it and only smaller component quantities
            // lower it; for example, base 10 with components at 5 and 7 gives 5.
            var result = QuantityBase.HasValue ? QuantityBase.Value : 0;

            // Without a base, result starts at 0, which no non-negative quantity is below, so the
            // first stock-tracked component seeds it instead: components 5 then 3 give 5, then 3.
            var isFirstComposant = true;
            var nomenclats = F_NOMENCLAT.ListRef(F_ARTICLE.AR_Ref);
            foreach (var nomenclat in nomenclats)
            {
                var article = F_ARTICLE.ReadReference(nomenclat.NO_RefDet);
                if (article != null)
                {
                    // Components whose AR_SuiviStock is 0 are skipped and leave isFirstComposant
                    // unchanged, so the next tracked component can still seed the result.
                    if (article.AR_SuiviStock != 0)
                    {
                        // ReadQuantityPack receives the component and its per-pack quantity from
                        // the component line.
                        var quantity = ReadQuantityPack(article, nomenclat.NO_Qte.Value);
                        if (SynchronisationArticle.ArticleStockNegatifZero && quantity < 0)
                            quantity = 0;  // les produits en quantité négative ne peuvent pas être vendu

                        if (quantity < result)
                        {
                            result = quantity;

                            // A zero result ends the walk at once, because no later component can
                            // raise it.
                            if (quantity == 0)
                                break;
                        }
                        else if (!QuantityBase.HasValue && result == 0 && isFirstComposant)
                        {
                            result = quantity;
                            if (quantity == 0)
                                break;
                        }

                        isFirstComposant = false;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Value tuples compare element by element, so two prices with the same product, shop, shop
        /// group, currency, country, group, customer, cart, rule and date range yield equal keys;
        /// the amount is not part of the key.
        /// </summary>
        internal static (uint, uint, uint, uint, uint, uint, uint, uint, uint, DateTime, DateTime) SpecificPriceKey(PsSpecificPrice price)
        {
            return (price.IdProduct, price.IDShop, price.IDShopGroup, price.IDCurrency, price.IDCountry, price.IDGroup, price.IDCustomer,
                price.IDCart, price.IDSpecificPriceRule, price.From, price.To);
        }

        /// <summary>
        /// Both sides are rounded to six decimals, banker's rounding by default, before comparing;
        /// 1.0000004 and 1.0000001 both become 1.000000 and count as equal.
        /// </summary>
        internal static bool PricesEqual(decimal left, decimal right)
        {
            return Math.Round(left, 6) == Math.Round(right, 6);
        }

        internal static void RemoveWhere<T>(List<T> list, Predicate<T> predicate)
        {
            // List.RemoveAll deletes in place every element the predicate accepts; its returned
            // count is dropped.
            list.RemoveAll(predicate);
        }

        /// <summary>
        /// Holds client keys, group keys and integer id lists that a caller fills; each list starts
        /// empty with every new instance.
        /// </summary>
        public class SpecificPriceList
        {
            public List<client_key> prixSpecifiqueClients = new List<client_key>();
            public List<group_key> prixSpecifiqueGroupes = new List<group_key>();
            public List<int> rateExceptionClients = new List<int>();
            public List<int> netPriceDiscountClients = new List<int>();
            public List<int> rateFamilleClients = new List<int>();
            public List<int> rateCategoryArticle = new List<int>();
            public List<int> rateClientArticle = new List<int>();
            public List<int> netPriceCategory = new List<int>();
            public List<int> offDiscountClients = new List<int>();
            public List<int> offDiscountCategoryArticle = new List<int>();
            public List<int> offDiscountCategoryFamille = new List<int>();
        }
    }
}
