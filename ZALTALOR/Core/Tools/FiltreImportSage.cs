/*
 * Decides which Sage records an import leaves out, using the active rules returned by
 * Model.Local.ImportSageFilter.ListActive(). Each rule has three parts: a target code
 * (Imp_TargetData) that decides which kinds of record it touches, a search code
 * (Imp_TypeSearchValue) that picks the field and the test, and a search text (Imp_Value). Target
 * 10 with search codes 20 to 26 tests the article information libre named by Sag_Infolibre. The
 * ImportSageFilterExclude overloads test one record and return true as soon as any rule matches,
 * while the ImportSageFilter overloads chain one Where per rule onto a sequence and keep only the
 * records that no rule excludes. ListActive is called once per method call, and the Where chains
 * run only when the caller enumerates the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALTALOR.Core.Tools
{
    /// <summary>
    /// Holds no state: every method fetches the active rules itself, so callers pass only the
    /// record or the sequence to check.
    /// </summary>
    public static class FiltreImportSage
    {
        /// <summary>
        /// verify if the article should be excluded or not
        /// 
        /// 0: The design contains
        /// 1: The design start or end with
        /// 2: The design start with
        /// 3: The design end with
        /// 10: The article ref contains
        /// 11: The article ref start or end with
        /// 12: The article ref start with
        /// 13: The article ref end with
        /// 20: Information Libre Contains
        /// 21: Information Libre StartsWith or EndsWith
        /// 22: Information Libre StartsWith
        /// 23: Information Libre EndsWith
        /// 24: Information Libre Equals
        /// 25: Information Libre does not contain
        /// 26: Information Libre does not equal
        /// </summary>
        public static bool ImportSageFilterExclude(Model.Sage.F_ARTICLE F_ARTICLE)
        {
            // Stays false unless a rule matches; the loop stops at the first match, so a later
            // rule with an unhandled code can never reset it to false.
            bool bExclude = false;
            foreach (var ImportSageFilter in Model.Local.ImportSageFilter.ListActive())
            {
                // Targets 0, 1, 2 and 4 reach the designation and ref tests, and target 10 reaches
                // the information libre tests; any other target has no effect on articles.
                switch (ImportSageFilter.Imp_TargetData)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 4:
                        {
                            // The search code picks the field and the test: 0 to 3 work on
                            // AR_Design and 10 to 13 on AR_Ref; any other code leaves bExclude
                            // unchanged.
                            switch (ImportSageFilter.Imp_TypeSearchValue)
                            {
                                case 0:
                                    // Case-insensitive, because both sides are lowered before
                                    // comparing, so the rule text "Promo" excludes the designation
                                    // "PROMO été".
                                    bExclude = F_ARTICLE.AR_Design.ToLower().Contains(ImportSageFilter.Imp_Value.ToLower());
                                    break;
                                case 1:
                                    // Matches at either end: with the text "kit", "Kit clavier"
                                    // and "Support kit" are excluded, while "Le kit noir" is not.
                                    bExclude = (F_ARTICLE.AR_Design.ToLower().StartsWith(ImportSageFilter.Imp_Value.ToLower()) || F_ARTICLE.AR_Design.ToLower().EndsWith(ImportSageFilter.Imp_Value.ToLower()));
                                    break;
                                case 2:
                                    bExclude = F_ARTICLE.AR_Design.ToLower().StartsWith(ImportSageFilter.Imp_Value.ToLower());
                                    break;
                                case 3:
                                    bExclude = F_ARTICLE.AR_Design.ToLower().EndsWith(ImportSageFilter.Imp_Value.ToLower());
                                    break;
                                case 10:
                                    // Ref tests 10 to 13 compare without lowering, so case
                                    // matters: the rule text "ab" does not exclude the ref
                                    // "AB100".
                                    bExclude = F_ARTICLE.AR_Ref.Contains(ImportSageFilter.Imp_Value);
                                    break;
                                case 11:
                                    // With the text "X", the refs "X12" and "12X" are excluded,
                                    // but "1X2" is not.
                                    bExclude = (F_ARTICLE.AR_Ref.StartsWith(ImportSageFilter.Imp_Value) || F_ARTICLE.AR_Ref.EndsWith(ImportSageFilter.Imp_Value));
                                    break;
                                case 12:
                                    bExclude = F_ARTICLE.AR_Ref.StartsWith(ImportSageFilter.Imp_Value);
                                    break;
                                case 13:
                                    bExclude = F_ARTICLE.AR_Ref.EndsWith(ImportSageFilter.Imp_Value);
                                    break;
                            }
                            break;
                        }
                    // Target 10 is the information libre target; it has an effect only with search
                    // codes 20 to 26.
                    case 10:
                        {
                            // The information libre named by Sag_Infolibre is looked up on the
                            // article file first; when that lookup returns null, the rule is
                            // skipped.
                            if (Model.Sage.cbSysLibre.ReadInformationLibre(ImportSageFilter.Sag_Infolibre, Model.Sage.cbSysLibre.CB_FileEnum.F_ARTICLE) != null)
                            {
                                // Read once per rule for this article; each case below handles a
                                // null value itself.
                                string value = Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, F_ARTICLE.AR_Ref);
                                switch (ImportSageFilter.Imp_TypeSearchValue)
                                {
                                    // Cases 20 to 24 exclude only when the value is non-null and
                                    // matches, so an article with no value is kept.
                                    case 20:
                                        bExclude = (value != null && value.ToLower().Contains(ImportSageFilter.Imp_Value.ToLower()));
                                        break;
                                    case 21:
                                        bExclude = (value != null && (value.ToLower().StartsWith(ImportSageFilter.Imp_Value.ToLower()) || value.ToLower().EndsWith(ImportSageFilter.Imp_Value.ToLower())));
                                        break;
                                    case 22:
                                        bExclude = (value != null && value.ToLower().StartsWith(ImportSageFilter.Imp_Value.ToLower()));
                                        break;
                                    case 23:
                                        bExclude = (value != null && value.ToLower().EndsWith(ImportSageFilter.Imp_Value.ToLower()));
                                        break;
                                    case 24:
                                         bExclude = (value != null && value.ToLower() == ImportSageFilter.Imp_Value.ToLower());
                                        break;
                                    case 25:
                                        // This is a negative test: the article is excluded when
                                        // its value is null or lacks the text, so with the rule
                                        // text "web" only articles whose value contains "web"
                                        // survive.
                                        bExclude = (value == null || !value.ToLower().Contains(ImportSageFilter.Imp_Value.ToLower()));
                                        break;
                                    case 26:
                                        // Equality after lowering: the value "Oui" passes the rule
                                        // text "oui", while a null value or "Non" is excluded.
                                        bExclude = (value == null || value.ToLower() != ImportSageFilter.Imp_Value.ToLower());
                                        break;
                                }
                            }
                            break;
                        }

                }
                // First match wins, and the remaining rules are not evaluated.
                if (bExclude)
                    break;

            }
            // False when there is no active rule or when none matched.
            return bExclude;
        }


        /// <summary>
        /// 
        /// 0:Le libellé de l'enumère contient
        /// 1:Le libellé de l'enumère commence ou finit par        
        /// 2:Le libellé de l'enumère commence par        
        /// 3:Le libellé de l'enumère se finit par     
        /// </summary>
        public static bool ImportSageFilterExclude(Model.Sage.F_ARTGAMME F_ARTGAMME)
        {
            // Uses the same first-match logic as the article check, but only search codes 0 to 3
            // on EG_Enumere have any effect here.
            bool bExclude = false;
            foreach (var ImportSageFilter in Model.Local.ImportSageFilter.ListActive())
            {
                // Targets 2 and 4 are not listed, so rules with those targets never exclude a
                // range item.
                switch (ImportSageFilter.Imp_TargetData)
                {
                    case 0:
                    case 1:
                    case 3:
                    case 5:
                        {
                            switch (ImportSageFilter.Imp_TypeSearchValue)
                            {
                                case 0:
                                    // A null EG_Enumere never matches, so the item is kept; both
                                    // sides are lowered, as in the designation tests.
                                    bExclude = (F_ARTGAMME.EG_Enumere != null && F_ARTGAMME.EG_Enumere.ToLower().Contains(ImportSageFilter.Imp_Value.ToLower()));
                                    break;
                                case 1:
                                    bExclude = (F_ARTGAMME.EG_Enumere != null && (F_ARTGAMME.EG_Enumere.ToLower().StartsWith(ImportSageFilter.Imp_Value.ToLower()) || F_ARTGAMME.EG_Enumere.ToLower().EndsWith(ImportSageFilter.Imp_Value.ToLower())));
                                    break;
                                case 2:
                                    bExclude = (F_ARTGAMME.EG_Enumere != null && F_ARTGAMME.EG_Enumere.ToLower().StartsWith(ImportSageFilter.Imp_Value.ToLower()));
                                    break;
                                case 3:
                                    bExclude = (F_ARTGAMME.EG_Enumere != null && F_ARTGAMME.EG_Enumere.ToLower().EndsWith(ImportSageFilter.Imp_Value.ToLower()));
                                    break;
                            }
                            break;
                        }                   

                }
                if (bExclude)
                    break;

            }
            return bExclude;
        }

        /// <summary>
        /// 10:Le code enuméré contient 
        /// 11:Le code enuméré commence ou finit par 
        /// 12:Le code enuméré commence par      
        /// 13:Le code enuméré se finit par 
        /// </summary>
        public static bool ImportSageFilterExclude(Model.Sage.F_ARTENUMREF F_ARTENUMREF)
        {
            // Checks an enumerated reference with the same first-match logic, using only search
            // codes 10 to 13 on AE_Ref; other codes leave bExclude false.
            bool bExclude = false;
            foreach (var ImportSageFilter in Model.Local.ImportSageFilter.ListActive())
            {
                // Same target set as the range item check; search codes 0 to 3 have no effect
                // here.
                switch (ImportSageFilter.Imp_TargetData)
                {
                    case 0:
                    case 1:
                    case 3:
                    case 5:
                        {
                            switch (ImportSageFilter.Imp_TypeSearchValue)
                            {
                                case 10:
                                    // AE_Ref is lowered here, so the rule text "rg" matches
                                    // "RG-01"; a null AE_Ref is never excluded.
                                    bExclude = (F_ARTENUMREF.AE_Ref != null && F_ARTENUMREF.AE_Ref.ToLower().Contains(ImportSageFilter.Imp_Value.ToLower()));
                                    break;
                                case 11:
                                    bExclude = (F_ARTENUMREF.AE_Ref != null && (F_ARTENUMREF.AE_Ref.ToLower().StartsWith(ImportSageFilter.Imp_Value.ToLower()) || F_ARTENUMREF.AE_Ref.ToLower().EndsWith(ImportSageFilter.Imp_Value.ToLower())));
                                    break;
                                case 12:
                                    bExclude = (F_ARTENUMREF.AE_Ref != null && F_ARTENUMREF.AE_Ref.ToLower().StartsWith(ImportSageFilter.Imp_Value.ToLower()));
                                    break;
                                case 13:
                                    bExclude = (F_ARTENUMREF.AE_Ref != null && F_ARTENUMREF.AE_Ref.ToLower().EndsWith(ImportSageFilter.Imp_Value.ToLower()));
                                    break;
                            }
                            break;
                        }

                }
                if (bExclude)
                    break;

            }
            return bExclude;
        }


        /// <summary>
        /// Each active rule adds a Where that keeps an import article only if that rule's test
        /// fails on it, so an article survives only when every rule lets it through.
        /// </summary>
        public static IEnumerable<Model.Sage.F_ARTICLE_Import> ImportSageFilter(IEnumerable<Model.Sage.F_ARTICLE_Import> articles)
        {
            // ListActive runs when this method is called, but the predicates added below run only
            // when the returned sequence is enumerated, and again on each enumeration.
            foreach (var ImportSageFilter in Model.Local.ImportSageFilter.ListActive())
            {
                // Since C# 5, each foreach iteration has its own loop variable, so every lambda
                // keeps the Imp_Value of its own rule after the loop moves on.
                switch (ImportSageFilter.Imp_TargetData)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 4:
                        {
                            switch (ImportSageFilter.Imp_TypeSearchValue)
                            {
                                case 0:
                                    // Keep-side form of search code 0: an article stays only if
                                    // its lowered designation does not contain the lowered rule
                                    // text.
                                    articles = articles.Where(a => (!a.AR_Design.ToLower().Contains(ImportSageFilter.Imp_Value.ToLower())));
                                    break;
                                case 1:
                                    // Both ends must miss for the article to stay: with the text
                                    // "kit", "Kit rouge" is dropped while "Le kit rouge" stays.
                                    articles = articles.Where(a => (!a.AR_Design.ToLower().StartsWith(ImportSageFilter.Imp_Value.ToLower()) && !a.AR_Design.ToLower().EndsWith(ImportSageFilter.Imp_Value.ToLower())));
                                    break;
                                case 2:
                                    articles = articles.Where(a => (!a.AR_Design.ToLower().StartsWith(ImportSageFilter.Imp_Value.ToLower())));
                                    break;
                                case 3:
                                    articles = articles.Where(a => (!a.AR_Design.ToLower().EndsWith(ImportSageFilter.Imp_Value.ToLower())));
                                    break;
                                case 10:
                                    // Ref tests keep case here as well, as in the single-article
                                    // check.
                                    articles = articles.Where(a => (!a.AR_Ref.Contains(ImportSageFilter.Imp_Value)));
                                    break;
                                case 11:
                                    articles = articles.Where(a => (!a.AR_Ref.StartsWith(ImportSageFilter.Imp_Value) && !a.AR_Ref.EndsWith(ImportSageFilter.Imp_Value)));
                                    break;
                                case 12:
                                    articles = articles.Where(a => (!a.AR_Ref.StartsWith(ImportSageFilter.Imp_Value)));
                                    break;
                                case 13:
                                    articles = articles.Where(a => (!a.AR_Ref.EndsWith(ImportSageFilter.Imp_Value)));
                                    break;
                            }
                            break;
                        }
                    case 10:
                        {
                            // Checked once, when the method runs; if the information libre lookup
                            // returns null, no Where is added for this rule.
                            if (Model.Sage.cbSysLibre.ReadInformationLibre(ImportSageFilter.Sag_Infolibre, Model.Sage.cbSysLibre.CB_FileEnum.F_ARTICLE) != null)
                            {
                                switch (ImportSageFilter.Imp_TypeSearchValue)
                                {
                                    case 20:
                                        // The value is read inside the predicate, once for the
                                        // null test and once more for the comparison, so the
                                        // number of reads grows with both articles and rules.
                                        articles = articles.Where(a => Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref) == null || !(Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref).ToLower().Contains(ImportSageFilter.Imp_Value.ToLower())));
                                        break;
                                    case 21:
                                        // An article with a null value is kept; otherwise it stays
                                        // only when its lowered value neither starts nor ends with
                                        // the lowered rule text.
                                        articles = articles.Where(a => Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref) == null ||
                                                                    (!(Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref).ToLower().StartsWith(ImportSageFilter.Imp_Value.ToLower())) &&
                                                                    !(Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref).ToLower().EndsWith(ImportSageFilter.Imp_Value.ToLower()))));
                                        break;
                                    case 22:
                                        articles = articles.Where(a => Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref) == null || !(Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref).ToLower().StartsWith(ImportSageFilter.Imp_Value.ToLower())));
                                        break;
                                    case 23:
                                        articles = articles.Where(a => Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref) == null || !(Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref).ToLower().EndsWith(ImportSageFilter.Imp_Value.ToLower())));
                                        break;
                                    case 24:
                                        articles = articles.Where(a => Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref) == null || !(Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref).ToLower() == ImportSageFilter.Imp_Value.ToLower()));
                                        break;
                                    case 25:
                                        // Inverse of the other codes: only articles with a
                                        // non-null value that contains the text stay, so with the
                                        // text "web" a value of "Site web" stays and a missing
                                        // value is dropped.
                                        articles = articles.Where(a => Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref) != null && (Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref).ToLower().Contains(ImportSageFilter.Imp_Value.ToLower())));
                                        break;
                                    case 26:
                                        // Only articles whose lowered value equals the lowered
                                        // rule text stay; a null value drops the article.
                                        articles = articles.Where(a => Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref) != null && (Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref).ToLower() == ImportSageFilter.Imp_Value.ToLower()));
                                        break;
                                }
                            }
                            break;
                        }

                }
            }
            // Returns the composed query unevaluated; enumerating it several times reruns every
            // predicate and every information libre read.
            return articles;
        }
        /// <summary>
        /// Carries the same cases as the import article overload, applied to F_ARTICLE records, so
        /// the two record shapes are filtered alike only while both bodies stay in step.
        /// </summary>
        public static IEnumerable<Model.Sage.F_ARTICLE> ImportSageFilter(IEnumerable<Model.Sage.F_ARTICLE> articles)
        {


            foreach (var ImportSageFilter in Model.Local.ImportSageFilter.ListActive())
            {
                switch (ImportSageFilter.Imp_TargetData)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 4:
                        {
                            switch (ImportSageFilter.Imp_TypeSearchValue)
                            {
                                case 0:
                                    articles = articles.Where(a => (!a.AR_Design.ToLower().Contains(ImportSageFilter.Imp_Value.ToLower())));
                                    break;
                                case 1:
                                    articles = articles.Where(a => (!a.AR_Design.ToLower().StartsWith(ImportSageFilter.Imp_Value.ToLower()) && !a.AR_Design.ToLower().EndsWith(ImportSageFilter.Imp_Value.ToLower())));
                                    break;
                                case 2:
                                    articles = articles.Where(a => (!a.AR_Design.ToLower().StartsWith(ImportSageFilter.Imp_Value.ToLower())));
                                    break;
                                case 3:
                                    articles = articles.Where(a => (!a.AR_Design.ToLower().EndsWith(ImportSageFilter.Imp_Value.ToLower())));
                                    break;
                                case 10:
                                    articles = articles.Where(a => (!a.AR_Ref.Contains(ImportSageFilter.Imp_Value)));
                                    break;
                                case 11:
                                    articles = articles.Where(a => (!a.AR_Ref.StartsWith(ImportSageFilter.Imp_Value) && !a.AR_Ref.EndsWith(ImportSageFilter.Imp_Value)));
                                    break;
                                case 12:
                                    articles = articles.Where(a => (!a.AR_Ref.StartsWith(ImportSageFilter.Imp_Value)));
                                    break;
                                case 13:
                                    articles = articles.Where(a => (!a.AR_Ref.EndsWith(ImportSageFilter.Imp_Value)));
                                    break;
                            }
                            break;
                        }
                    case 10:
                        {
                            // As above, a null information libre lookup leaves the sequence
                            // unchanged by this rule.
                            if (Model.Sage.cbSysLibre.ReadInformationLibre(ImportSageFilter.Sag_Infolibre, Model.Sage.cbSysLibre.CB_FileEnum.F_ARTICLE) != null)
                            {
                                switch (ImportSageFilter.Imp_TypeSearchValue)
                                {
                                    case 20:
                                        articles = articles.Where(a => Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref) == null || !(Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref).ToLower().Contains(ImportSageFilter.Imp_Value.ToLower())));
                                        break;
                                    case 21:
                                        articles = articles.Where(a => Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref) == null ||
                                                                    (!(Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref).ToLower().StartsWith(ImportSageFilter.Imp_Value.ToLower())) &&
                                                                    !(Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref).ToLower().EndsWith(ImportSageFilter.Imp_Value.ToLower()))));
                                        break;
                                    case 22:
                                        articles = articles.Where(a => Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref) == null || !(Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref).ToLower().StartsWith(ImportSageFilter.Imp_Value.ToLower())));
                                        break;
                                    case 23:
                                        articles = articles.Where(a => Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref) == null || !(Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref).ToLower().EndsWith(ImportSageFilter.Imp_Value.ToLower())));
                                        break;
                                    case 24:
                                        articles = articles.Where(a => Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref) == null || !(Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref).ToLower() == ImportSageFilter.Imp_Value.ToLower()));
                                        break;
                                    case 25:
                                        articles = articles.Where(a => Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref) != null && (Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref).ToLower().Contains(ImportSageFilter.Imp_Value.ToLower())));
                                        break;
                                    case 26:
                                        articles = articles.Where(a => Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref) != null && (Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref).ToLower() == ImportSageFilter.Imp_Value.ToLower()));
                                        break;
                                }
                            }
                            break;
                        }

                }
            }
            return articles;
        }
        /// <summary>
        /// Filters range items on EG_Enumere with search codes 0 to 3 for targets 0, 1, 3 and 5; a
        /// rule with any other code lets every item pass.
        /// </summary>
        public static IEnumerable<Model.Sage.F_ARTGAMME> ImportSageFilter(IEnumerable<Model.Sage.F_ARTGAMME> enumeres_gammes)
        {
            foreach (var ImportSageFilter in Model.Local.ImportSageFilter.ListActive())
            {
                switch (ImportSageFilter.Imp_TargetData)
                {
                    case 0:
                    case 1:
                    case 3:
                    case 5:
                        {
                            switch (ImportSageFilter.Imp_TypeSearchValue)
                            {
                                case 0:
                                    // An item whose EG_Enumere is null always passes, as in the
                                    // single-item check.
                                    enumeres_gammes = enumeres_gammes.Where(g => (g.EG_Enumere == null || !g.EG_Enumere.ToLower().Contains(ImportSageFilter.Imp_Value.ToLower())));
                                    break;
                                case 1:
                                    // A null label passes; otherwise the item stays only if the
                                    // lowered label misses at both ends.
                                    enumeres_gammes = enumeres_gammes.Where(g => (g.EG_Enumere == null || (!g.EG_Enumere.ToLower().StartsWith(ImportSageFilter.Imp_Value.ToLower()) && !g.EG_Enumere.ToLower().EndsWith(ImportSageFilter.Imp_Value.ToLower()))));
                                    break;
                                case 2:
                                    enumeres_gammes = enumeres_gammes.Where(g => (g.EG_Enumere == null || !g.EG_Enumere.ToLower().StartsWith(ImportSageFilter.Imp_Value.ToLower())));
                                    break;
                                case 3:
                                    enumeres_gammes = enumeres_gammes.Where(g => (g.EG_Enumere == null || !g.EG_Enumere.ToLower().EndsWith(ImportSageFilter.Imp_Value.ToLower())));
                                    break;
                                    // For enum_gamme, no filter exist for ref
                            }
                            break;
                        }

                }
            }
            return enumeres_gammes;
        }

        /// <summary>
        /// Filters enumerated references on AE_Ref with search codes 10 to 13 for targets 0, 1, 3
        /// and 5.
        /// </summary>
        public static IEnumerable<Model.Sage.F_ARTENUMREF> ImportSageFilter(IEnumerable<Model.Sage.F_ARTENUMREF> enumeres_gammes)
        {
            foreach (var ImportSageFilter in Model.Local.ImportSageFilter.ListActive())
            {
                switch (ImportSageFilter.Imp_TargetData)
                {
                    case 0:
                    case 1:
                    case 3:
                    case 5:
                        {
                            switch (ImportSageFilter.Imp_TypeSearchValue)
                            {
                                case 10:
                                    // Null, empty or whitespace-only refs always stay; the others
                                    // are tested with case kept, so the rule text "rg" keeps
                                    // "RG-01".
                                    enumeres_gammes = enumeres_gammes.Where(g => (string.IsNullOrWhiteSpace(g.AE_Ref) || !g.AE_Ref.Contains(ImportSageFilter.Imp_Value)));
                                    break;
                                case 11:
                                    enumeres_gammes = enumeres_gammes.Where(g => (string.IsNullOrWhiteSpace(g.AE_Ref) || (!g.AE_Ref.StartsWith(ImportSageFilter.Imp_Value) && !g.AE_Ref.EndsWith(ImportSageFilter.Imp_Value))));
                                    break;
                                case 12:
                                    enumeres_gammes = enumeres_gammes.Where(g => (string.IsNullOrWhiteSpace(g.AE_Ref) || !g.AE_Ref.StartsWith(ImportSageFilter.Imp_Value)));
                                    break;
                                case 13:
                                    enumeres_gammes = enumeres_gammes.Where(g => (string.IsNullOrWhiteSpace(g.AE_Ref) || !g.AE_Ref.EndsWith(ImportSageFilter.Imp_Value)));
                                    break;

                            }
                            break;
                        }

                }
            }
            return enumeres_gammes;
        }

        /// <summary>
        /// Filters conditioning items: codes 0 to 3 test EC_Enumere after lowering, and codes 10 to
        /// 13 test CO_Ref as it is.
        /// </summary>
        public static IEnumerable<Model.Sage.F_CONDITION> ImportSageFilter(IEnumerable<Model.Sage.F_CONDITION> enumeres_conditionnement)
        {
            foreach (var ImportSageFilter in Model.Local.ImportSageFilter.ListActive())
            {
                // Targets 1, 4 and 5 are not listed, so they never drop conditioning items; target
                // 0 is shared by every overload in this class.
                switch (ImportSageFilter.Imp_TargetData)
                {
                    case 0:
                    case 2:
                    case 3:
                    case 6:
                        {
                            switch (ImportSageFilter.Imp_TypeSearchValue)
                            {
                                case 0:
                                    // Requires a non-null EC_Enumere, since it is lowered with no
                                    // null test before the comparison.
                                    enumeres_conditionnement = enumeres_conditionnement.Where(c => (!c.EC_Enumere.ToLower().Contains(ImportSageFilter.Imp_Value.ToLower())));
                                    break;
                                case 1:
                                    enumeres_conditionnement = enumeres_conditionnement.Where(c => (!c.EC_Enumere.ToLower().StartsWith(ImportSageFilter.Imp_Value.ToLower()) && !c.EC_Enumere.ToLower().EndsWith(ImportSageFilter.Imp_Value.ToLower())));
                                    break;
                                case 2:
                                    enumeres_conditionnement = enumeres_conditionnement.Where(c => (!c.EC_Enumere.ToLower().StartsWith(ImportSageFilter.Imp_Value.ToLower())));
                                    break;
                                case 3:
                                    enumeres_conditionnement = enumeres_conditionnement.Where(c => (!c.EC_Enumere.ToLower().EndsWith(ImportSageFilter.Imp_Value.ToLower())));
                                    break;
                                case 10:
                                    // An empty or whitespace CO_Ref passes; otherwise a CO_Ref
                                    // containing the rule text, with case kept, drops the item.
                                    enumeres_conditionnement = enumeres_conditionnement.Where(c => (string.IsNullOrWhiteSpace(c.CO_Ref) || !c.CO_Ref.Contains(ImportSageFilter.Imp_Value)));
                                    break;
                                case 11:
                                    // Because && binds tighter than ||, this reads: blank ref, or
                                    // neither the start nor the end matches; with the text "C",
                                    // the ref "C12" is dropped and "1C2" stays.
                                    enumeres_conditionnement = enumeres_conditionnement.Where(c => (string.IsNullOrWhiteSpace(c.CO_Ref) || !c.CO_Ref.StartsWith(ImportSageFilter.Imp_Value) && !c.CO_Ref.EndsWith(ImportSageFilter.Imp_Value)));
                                    break;
                                case 12:
                                    enumeres_conditionnement = enumeres_conditionnement.Where(c => (string.IsNullOrWhiteSpace(c.CO_Ref) || !c.CO_Ref.StartsWith(ImportSageFilter.Imp_Value)));
                                    break;
                                case 13:
                                    enumeres_conditionnement = enumeres_conditionnement.Where(c => (string.IsNullOrWhiteSpace(c.CO_Ref) || !c.CO_Ref.EndsWith(ImportSageFilter.Imp_Value)));
                                    break;

                            }
                            break;
                        }

                }
            }
            return enumeres_conditionnement;
        }

        /// <summary>
        /// Filters composition rows, which carry article, range and conditioning fields together;
        /// nothing is lowered in the label and ref tests, so they are case-sensitive.
        /// </summary>
        public static IEnumerable<Model.Sage.F_ARTICLE_Composition> ImportSageFilter(IEnumerable<Model.Sage.F_ARTICLE_Composition> articles)
        {
            foreach (var ImportSageFilter in Model.Local.ImportSageFilter.ListActive())
            {
                switch (ImportSageFilter.Imp_TargetData)
                {
                    // Target 0 tests every label or ref field of the row, while targets 1, 2 and 4
                    // below test only the article fields.
                    case 0:
                        {
                            switch (ImportSageFilter.Imp_TypeSearchValue)
                            {
                                case 0:
                                    // A row stays only if none of the four labels contains the
                                    // text: with the text "rouge", a row whose EnumereGamme1 is
                                    // "rouge" is dropped even when AR_Design is "Tee".
                                    articles = articles.Where(a => (!a.AR_Design.Contains(ImportSageFilter.Imp_Value) && !a.EnumereGamme1.Contains(ImportSageFilter.Imp_Value) && !a.EnumereGamme2.Contains(ImportSageFilter.Imp_Value) && !a.EC_Enumere.Contains(ImportSageFilter.Imp_Value)));
                                    break;
                                case 1:
                                    articles = articles.Where(a => (!a.AR_Design.StartsWith(ImportSageFilter.Imp_Value) && !a.AR_Design.EndsWith(ImportSageFilter.Imp_Value) &&
                                    !a.EnumereGamme1.StartsWith(ImportSageFilter.Imp_Value) && !a.EnumereGamme1.EndsWith(ImportSageFilter.Imp_Value) &&
                                    !a.EnumereGamme2.StartsWith(ImportSageFilter.Imp_Value) && !a.EnumereGamme2.EndsWith(ImportSageFilter.Imp_Value) &&
                                    !a.EC_Enumere.StartsWith(ImportSageFilter.Imp_Value) && !a.EC_Enumere.EndsWith(ImportSageFilter.Imp_Value)));
                                    break;
                                case 2:
                                    articles = articles.Where(a => (!a.AR_Design.StartsWith(ImportSageFilter.Imp_Value) &&
                                    !a.EnumereGamme1.StartsWith(ImportSageFilter.Imp_Value) &&
                                    !a.EnumereGamme2.StartsWith(ImportSageFilter.Imp_Value) &&
                                    !a.EC_Enumere.StartsWith(ImportSageFilter.Imp_Value)));
                                    break;
                                case 3:
                                    articles = articles.Where(a => (!a.AR_Design.EndsWith(ImportSageFilter.Imp_Value) && !a.EnumereGamme1.EndsWith(ImportSageFilter.Imp_Value) &&
                                    !a.EnumereGamme2.EndsWith(ImportSageFilter.Imp_Value) && !a.EC_Enumere.EndsWith(ImportSageFilter.Imp_Value)));
                                    break;
                                case 10:
                                    // Same all-fields rule for refs: the text must be absent from
                                    // AR_Ref, AE_Ref and CO_Ref alike.
                                    articles = articles.Where(a => (!a.AR_Ref.Contains(ImportSageFilter.Imp_Value) && !a.AE_Ref.Contains(ImportSageFilter.Imp_Value) && !a.CO_Ref.Contains(ImportSageFilter.Imp_Value)));
                                    break;
                                case 11:
                                    articles = articles.Where(a => (!a.AR_Ref.StartsWith(ImportSageFilter.Imp_Value) && !a.AR_Ref.EndsWith(ImportSageFilter.Imp_Value) &&
                                    !a.AE_Ref.StartsWith(ImportSageFilter.Imp_Value) && !a.AE_Ref.EndsWith(ImportSageFilter.Imp_Value) &&
                                    !a.CO_Ref.StartsWith(ImportSageFilter.Imp_Value) && !a.CO_Ref.EndsWith(ImportSageFilter.Imp_Value)));
                                    break;
                                case 12:
                                    articles = articles.Where(a => (!a.AR_Ref.StartsWith(ImportSageFilter.Imp_Value) &&
                                    !a.AE_Ref.StartsWith(ImportSageFilter.Imp_Value) && !a.CO_Ref.StartsWith(ImportSageFilter.Imp_Value)));
                                    break;
                                case 13:
                                    articles = articles.Where(a => (!a.AR_Ref.EndsWith(ImportSageFilter.Imp_Value) &&
                                     !a.AE_Ref.EndsWith(ImportSageFilter.Imp_Value) && !a.CO_Ref.EndsWith(ImportSageFilter.Imp_Value)));
                                    break;
                            }
                            break;
                        }
                    // These targets look at AR_Design and AR_Ref only, so range and conditioning
                    // fields never cause a drop here.
                    case 1:
                    case 2:
                    case 4:
                        {
                            switch (ImportSageFilter.Imp_TypeSearchValue)
                            {
                                case 0:
                                    // No lowering: the text "Kit" keeps a row whose designation is
                                    // "kit rouge".
                                    articles = articles.Where(a => (!a.AR_Design.Contains(ImportSageFilter.Imp_Value)));
                                    break;
                                case 1:
                                    articles = articles.Where(a => (!a.AR_Design.StartsWith(ImportSageFilter.Imp_Value) && !a.AR_Design.EndsWith(ImportSageFilter.Imp_Value)));
                                    break;
                                case 2:
                                    articles = articles.Where(a => (!a.AR_Design.StartsWith(ImportSageFilter.Imp_Value)));
                                    break;
                                case 3:
                                    articles = articles.Where(a => (!a.AR_Design.EndsWith(ImportSageFilter.Imp_Value)));
                                    break;
                                case 10:
                                    articles = articles.Where(a => (!a.AR_Ref.Contains(ImportSageFilter.Imp_Value)));
                                    break;
                                case 11:
                                    articles = articles.Where(a => (!a.AR_Ref.StartsWith(ImportSageFilter.Imp_Value) && !a.AR_Ref.EndsWith(ImportSageFilter.Imp_Value)));
                                    break;
                                case 12:
                                    articles = articles.Where(a => (!a.AR_Ref.StartsWith(ImportSageFilter.Imp_Value)));
                                    break;
                                case 13:
                                    articles = articles.Where(a => (!a.AR_Ref.EndsWith(ImportSageFilter.Imp_Value)));
                                    break;
                            }
                            break;
                        }
                    // Information libre rules are read by AR_Ref, so every row of the same article
                    // gets the same outcome.
                    case 10:
                        {
                            // The lookup runs once per rule, before any row is tested.
                            if (Model.Sage.cbSysLibre.ReadInformationLibre(ImportSageFilter.Sag_Infolibre, Model.Sage.cbSysLibre.CB_FileEnum.F_ARTICLE) != null)
                            {
                                switch (ImportSageFilter.Imp_TypeSearchValue)
                                {
                                    case 20:
                                        articles = articles.Where(a => Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref) == null || !(Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref).ToLower().Contains(ImportSageFilter.Imp_Value.ToLower())));
                                        break;
                                    case 21:
                                        articles = articles.Where(a => Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref) == null ||
                                                                    (!(Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref).ToLower().StartsWith(ImportSageFilter.Imp_Value.ToLower())) &&
                                                                    !(Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref).ToLower().EndsWith(ImportSageFilter.Imp_Value.ToLower()))));
                                        break;
                                    case 22:
                                        articles = articles.Where(a => Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref) == null || !(Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref).ToLower().StartsWith(ImportSageFilter.Imp_Value.ToLower())));
                                        break;
                                    case 23:
                                        articles = articles.Where(a => Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref) == null || !(Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref).ToLower().EndsWith(ImportSageFilter.Imp_Value.ToLower())));
                                        break;
                                    case 24:
                                        articles = articles.Where(a => Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref) == null || !(Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref).ToLower() == ImportSageFilter.Imp_Value.ToLower()));
                                        break;
                                    case 25:
                                        // Only rows whose value contains the lowered text stay; as
                                        // with code 26, a null value drops the row.
                                        articles = articles.Where(a => Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref) != null && (Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref).ToLower().Contains(ImportSageFilter.Imp_Value.ToLower())));
                                        break;
                                    case 26:
                                        articles = articles.Where(a => Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref) != null && (Model.Sage.F_ARTICLE.ReadArticleInformationLibreText(ImportSageFilter.Sag_Infolibre, a.AR_Ref).ToLower() == ImportSageFilter.Imp_Value.ToLower()));
                                        break;
                                }
                            }
                            break;
                        }

                }
            }
            // Returned unevaluated, like the other sequence overloads.
            return articles;
        }
    }
}
