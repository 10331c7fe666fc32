/*
 * Builds the list of net unit prices for one article, each entry pairing a shop-side Pre_Id with a
 * price and a quantity, from Sage tariff rows read for one price category. A composition article
 * is priced from its own gamme pair or package. Otherwise every gamme combination is priced and
 * then matched to the synced web-shop combinations. Package prices are then added in either case.
 * When isTTC and a tax are given, each tariff price is divided by (1 + Rate/100) and ecotaxe_HT is
 * subtracted, while prices built from defaultPrice are taken as already net.
 */
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALTALOR.Core.Sync
{
    public partial class SynchronisationArticle
    {
        /// <summary>
        /// Returns a new row rather than changing the one passed in, so entries of a preloaded
        /// tariff list keep their taxed price for later lookups. Example: TG_Prix 120, Rate 20,
        /// ecotaxe_HT 0.5 gives 120 / 1.2 - 0.5 = 99.5. TG_Prix must not be null, which both
        /// callers check first.
        /// </summary>
        private static F_TARIFGAM ConvertirTarifGammeHT(F_TARIFGAM tarif, PsTax PsTax, decimal ecotaxe_HT)
        {
            return new F_TARIFGAM
            {
                AR_Ref = tarif.AR_Ref,
                TG_RefCF = tarif.TG_RefCF,
                AG_No1 = tarif.AG_No1,
                AG_No2 = tarif.AG_No2,
                TG_Prix = (tarif.TG_Prix.Value / (1 + PsTax.Rate / 100m)) - ecotaxe_HT, // TG_Prix est en TTC
                TG_Ref = tarif.TG_Ref,
                cbMarq = tarif.cbMarq,
            };
        }

        /// <summary>
        /// Entries come in this order: the composition or gamme entries, then package entries, then
        /// one fallback entry. preloadedTarifs, when given, replaces the database read for each
        /// gamme pair in the gamme branch only. On an exception the entries gathered so far are
        /// returned.
        /// </summary>
        public List<SpecificUnitPrices> GetUnitPrices(F_ARTICLE F_ARTICLE, Article Article, CompositionArticle CompositionArticle, string categorie, decimal defaultPrice, bool isTTC, PsTax PsTax, decimal ecotaxe_HT, List<F_TARIFGAM> preloadedTarifs = null)
        {
            // Quantity used for packages that have no Sage conditioning (Sag_Id 0).
            int qteParDef = 1;

            var resultList = new List<SpecificUnitPrices>();
            // Records which branch was running, so the error mail can name it.
            string typeDebug = ""; // DEBUG TYPE
            try
            {
                // DEBUG : Debut condition de récup de prix
                if (Article.TypeArticle == Article.enum_TypeArticle.ArticleComposition && CompositionArticle != null) // on est sur un articles en composition
                {
                    typeDebug = "Composition"; // DEBUG TYPE

                    // A non-zero cbMarq on the enumerated reference marks a gamme-based
                    // composition, which takes priority over a package-based one.
                    if (CompositionArticle.EnumereF_ARTENUMREF.cbMarq != 0)
                    {
                        F_TARIFGAM F_TARIFGAM = F_TARIFGAM.ReadReferenceCategorieGamme1Gamme2(F_ARTICLE.AR_Ref, categorie, (int)CompositionArticle.EnumereGamme1.AG_No, (int)CompositionArticle.EnumereGamme2.AG_No);
                        if (F_TARIFGAM != null && F_TARIFGAM.TG_Prix != null)
                        {
                            if (isTTC && PsTax != null) // on est sur des prix de type TTC => on doit diviser par le taux de TVA pour obtenir le prix HT
                            {
                                // Unlike the gamme branch, this changes the row that was read in
                                // place, since the row is used nowhere else.
                                F_TARIFGAM.TG_Prix = (F_TARIFGAM.TG_Prix.Value / (1 + PsTax.Rate / 100m)) - ecotaxe_HT;
                            }
                        }
                        else if (defaultPrice > 0)
                        {
                            F_TARIFGAM = new F_TARIFGAM
                            {
                                AG_No1 = (int)CompositionArticle.EnumereGamme1.AG_No,
                                AG_No2 = (int)CompositionArticle.EnumereGamme2.AG_No,
                                TG_Prix = defaultPrice,
                            };
                        }
                        // A read tariff whose price is zero or negative is replaced by
                        // defaultPrice. The entry is added only when one of the two is positive.
                        if (F_TARIFGAM != null && (F_TARIFGAM.TG_Prix.Value > 0 || defaultPrice > 0))
                            resultList.Add(new SpecificUnitPrices((int)CompositionArticle.Pre_Id, F_TARIFGAM.TG_Prix.Value > 0 ? F_TARIFGAM.TG_Prix.Value : defaultPrice, 1));
                    }
                    else if (CompositionArticle.EnumereF_CONDITION.cbMarq != 0)
                    {
                        decimal colis_prix = 0;
                        // Kept per package so that a price built from defaultPrice can skip the
                        // tax step without changing isTTC.
                        bool colisTTC = isTTC;
                        F_TARIFCOND F_TARIFCOND = F_TARIFCOND.ReadReferenceCategorieConditionnement(F_ARTICLE.AR_Ref, categorie, (int)CompositionArticle.EnumereF_CONDITION.CO_No);
                        if (F_TARIFCOND != null)
                        {
                            // A tariff row price is treated as taxed whenever isTTC is set.
                            colis_prix = (decimal)F_TARIFCOND.TC_Prix;
                        }
                        else if (CompositionArticle.EnumereF_CONDITION.EC_Quantite.HasValue)
                        {
                            // Example: EC_Quantite 6 and defaultPrice 2.5 give a package price of
                            // 15.
                            colis_prix = (decimal)CompositionArticle.EnumereF_CONDITION.EC_Quantite * defaultPrice;
                            // defaultPrice is already net, so a package price built from it must
                            // not be divided by the tax rate. Only this package price is affected.
                            colisTTC = false;
                        }

                        // Example: a package price of 60 at Rate 20 with ecotaxe_HT 0.5 gives 60 /
                        // 1.2 - 0.5 = 49.5.
                        if (colis_prix > 0 && colisTTC && PsTax != null) // on est sur des prix de type TTC => on doit diviser par le taux de TVA pour obtenir le prix HT
                        {
                            colis_prix = (colis_prix / (1 + PsTax.Rate / 100m)) - ecotaxe_HT;
                        }

                        // The package quantity is passed on, so the price applies to the whole
                        // package, not to a single unit.
                        if (CompositionArticle.Pre_Id.HasValue && (colis_prix > 0 || defaultPrice > 0))
                            resultList.Add(new SpecificUnitPrices((int)CompositionArticle.Pre_Id, colis_prix > 0 ? colis_prix : defaultPrice, CompositionArticle.EnumereF_CONDITION.EC_Quantite));
                    }
                }
                else
                {
                    // The gamme branch runs only when the article has a non-zero first gamme.
                    if (F_ARTICLE.AR_Gamme1.HasValue && F_ARTICLE.AR_Gamme1 != 0) 
                    {
                        typeDebug = "Gammes"; // DEBUG TYPE
                        var listCombinaisons = new List<AttributeArticle>();

                        // Only combinations already linked to a shop id (non-zero Pre_Id) can
                        // receive a price.
                        listCombinaisons.AddRange(AttributeArticle.ListArticleSync(Article.Art_Id, true).Where(d => d.Pre_Id.HasValue && d.Pre_Id != 0)); // one line per attribut selected in web shop - there would be several 
                        // Type 0 lists the values of the first gamme and type 1 the values of the
                        // second. An empty second list means the article has one gamme only.
                        List<F_ARTGAMME> ListGamme1 = F_ARTGAMME.ListArticleType(F_ARTICLE.AR_Ref, 0);
                        List<F_ARTGAMME> ListGamme2 = F_ARTGAMME.ListArticleType(F_ARTICLE.AR_Ref, 1);

                        // Net price table with one row per gamme pair that has a tariff or a
                        // positive defaultPrice. Pairs with neither are left out, so their
                        // combinations get no entry.
                        List<F_TARIFGAM> updatedUnitPriceList = new();

                        foreach (F_ARTGAMME enumere1 in ListGamme1)
                        {
                            if (ListGamme2.Count > 0)
                            {
                                foreach (F_ARTGAMME enumere2 in ListGamme2)
                                {
                                    // The preloaded lookup matches on category and both gamme
                                    // numbers only, not on the article reference.
                                    var preloadedTarif = preloadedTarifs == null ? F_TARIFGAM.ReadReferenceCategorieGamme1Gamme2(F_ARTICLE.AR_Ref, categorie, (int)enumere1.AG_No, (int)enumere2.AG_No) : preloadedTarifs.FirstOrDefault(t =>
                                        t.TG_RefCF == categorie && t.AG_No1 == enumere1.AG_No && t.AG_No2 == enumere2.AG_No);
                                    if (preloadedTarif != null && preloadedTarif.TG_Prix is not null)
                                    {
                                        if (isTTC && PsTax != null) // on est sur des prix de type TTC => on doit diviser par le taux de TVA pour obtenir le prix HT
                                        {
                                            // A copy is used so the shared preloaded row is not
                                            // divided twice on a later call.
                                            preloadedTarif = ConvertirTarifGammeHT(preloadedTarif, PsTax, ecotaxe_HT);
                                        }
                                        updatedUnitPriceList.Add(preloadedTarif);
                                    }
                                    else if (defaultPrice > 0)
                                    {
                                        updatedUnitPriceList.Add(new F_TARIFGAM
                                        {
                                            AG_No1 = enumere1.AG_No,
                                            AG_No2 = enumere2.AG_No,
                                            TG_Prix = defaultPrice,
                                        });
                                    }
                                }
                            }
                            else
                            {
                                // With a single gamme, tariffs are stored under AG_No2 = 0.
                                var preloadedTarif = preloadedTarifs == null ? F_TARIFGAM.ReadReferenceCategorieGamme1Gamme2(F_ARTICLE.AR_Ref, categorie, (int)enumere1.AG_No, 0) :
                                    preloadedTarifs.FirstOrDefault(t => t.TG_RefCF == categorie && t.AG_No1 == enumere1.AG_No && t.AG_No2 == 0);
                                if (preloadedTarif != null && preloadedTarif.TG_Prix is not null)
                                {
                                    if (isTTC && PsTax != null) // on est sur des prix de type TTC => on doit diviser par le taux de TVA pour obtenir le prix HT
                                    {
                                        preloadedTarif = ConvertirTarifGammeHT(preloadedTarif, PsTax, ecotaxe_HT);
                                    }
                                    updatedUnitPriceList.Add(preloadedTarif);
                                }
                                else if (defaultPrice > 0)
                                {
                                    updatedUnitPriceList.Add(new F_TARIFGAM
                                    {
                                        AG_No1 = enumere1.AG_No,
                                        AG_No2 = 0,
                                        TG_Prix = defaultPrice,
                                    });
                                }
                            }
                        }

                        // Each shop combination is matched to the price table through its Sage
                        // enumerated reference. A combination with no reference, or no matching
                        // pair, is skipped.
                        foreach (AttributeArticle attrArt in listCombinaisons)
                        {
                            F_ARTENUMREF F_ARTENUMREF = F_ARTENUMREF.Read(attrArt.Sag_Id);
                            if (F_ARTENUMREF != null)
                            {
                                // The first row with matching AG_No1 and AG_No2 wins. Rows are
                                // unique per pair because each pair is visited once above.
                                F_TARIFGAM result = updatedUnitPriceList.FirstOrDefault(result => result.AG_No1 == F_ARTENUMREF.AG_No1 && result.AG_No2 == F_ARTENUMREF.AG_No2);

                                if (result != null)
                                { // DEBUG INSERT IF PRICE > 0
                                    if (result.TG_Prix.Value > 0 || defaultPrice > 0)
                                        resultList.Add(new SpecificUnitPrices((int)attrArt.Pre_Id, result.TG_Prix.Value > 0 ? result.TG_Prix.Value : defaultPrice, 1));
                                }
                            }
                        }
                    }
                }
                // Package prices are added for every article with a non-zero conditioning,
                // including composition and gamme articles, after the entries above.
                if (F_ARTICLE.AR_Condition.HasValue && F_ARTICLE.AR_Condition != 0)
                {
                    typeDebug = "Conditionnements"; // DEBUG TYPE
                    foreach (ConditioningArticle condArt in ConditioningArticle.ListArticle(Article.Art_Id))
                    {
                        decimal colis_prix = 0;
                        bool colisTTC = isTTC;
                        // A package with a Sag_Id of 0 has no Sage conditioning. It gets
                        // defaultPrice for one unit in the else branch below.
                        if (condArt.Sag_Id != 0)
                        {
                            if (condArt.EnumereF_CONDITION != null && condArt.EnumereF_CONDITION.CO_No.HasValue)
                            {
                                F_TARIFCOND F_TARIFCOND = F_TARIFCOND.ReadReferenceCategorieConditionnement(F_ARTICLE.AR_Ref, categorie, (int)condArt.EnumereF_CONDITION.CO_No);
                                if (F_TARIFCOND != null)
                                {
                                    colis_prix = (decimal)F_TARIFCOND.TC_Prix;
                                }
                                else if (condArt.EnumereF_CONDITION.EC_Quantite.HasValue)
                                {
                                    // Example: EC_Quantite 12 and defaultPrice 1.5 give 18, left
                                    // net.
                                    colis_prix = (decimal)condArt.EnumereF_CONDITION.EC_Quantite * defaultPrice;
                                    // defaultPrice is already net, so this package price skips the
                                    // tax division. The following packages are not affected.
                                    colisTTC = false;
                                }

                                if (colis_prix > 0 && colisTTC && PsTax != null) // on est sur des prix de type TTC => on doit diviser par le taux de TVA pour obtenir le prix HT
                                {
                                    colis_prix = (colis_prix / (1 + PsTax.Rate / 100m)) - ecotaxe_HT;
                                }

                                // Packages without a shop id are skipped. A non-positive package
                                // price falls back to defaultPrice.
                                if (condArt.Pre_Id.HasValue && (colis_prix > 0 || defaultPrice > 0))
                                    resultList.Add(new SpecificUnitPrices((int)condArt.Pre_Id, colis_prix > 0 ? colis_prix : defaultPrice, condArt.Sag_Id == 0 ? qteParDef : condArt.EnumereF_CONDITION.EC_Quantite));
                            }
                            else
                            {
                                // The package is skipped and only logged, so the other packages
                                // are still priced.
                                Log.WriteLog("Problème de récupération de prix de conditionnement, le conditionnement " + condArt.Sag_Id + " n'existe pas dans Sage!", false);
                            }
                        }
                        else
                        {
                            if (condArt.Pre_Id.HasValue && defaultPrice > 0)
                                resultList.Add(new SpecificUnitPrices((int)condArt.Pre_Id, defaultPrice, qteParDef));
                        }
                    }
                }

                // When nothing was priced, one entry with shop id 0 carries defaultPrice for a
                // single unit.
                if (resultList.Count() == 0 && defaultPrice > 0)
                {
                    resultList.Add(new SpecificUnitPrices(0, defaultPrice, 1));
                }
            }
            catch (Exception e)
            {
                // The exception is mailed together with every input and the branch name rather
                // than rethrown. The caller still receives the partial list.
                Error.SendMailError(e.ToString() + " \nF_ARTICLE = " + F_ARTICLE.AR_Ref + ", Article = " + Article.Art_Id + ", CompositionArticle = " + (CompositionArticle == null ? "" : CompositionArticle.ComArt_Id.ToString()) + ", string categorie = " + categorie + ", decimal defaultPrice = " + defaultPrice + ", isTTC = " + isTTC + ", PsTax = " + PsTax + ", decimal ecotaxe_HT = " + ecotaxe_HT + ", type = " + typeDebug + ".");
            }
            return resultList;
        }
    }
}
