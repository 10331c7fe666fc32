/*
 * Prepares and reduces PrestaShop specific prices for one product before they are sent.
 * VariantCollapse groups rules that differ only by variant. When a group with price -1 covers
 * every variant that is not excluded, and agrees with the product-level rule of the same context,
 * it becomes a single product-level row. It remembers the variant rows it reused so that
 * IsOptimizable can skip them. SpecificPriceContext holds the article, product, repository and
 * per-variant price impacts for the price in progress, and EnvoiSpecificPrice depends on
 * specificPriceContext being set before it is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALTALOR.Model;
using ZALTALOR.Properties;
using ZALTALOR.Model.Prestashop;

namespace ZALTALOR.Core.Sync
{
    public partial class SynchronisationArticle
    {
        private sealed partial class VariantCollapse
        {
            // Déclinaisons du produit, et règles réaffectées au produit par le collapse
            internal HashSet<uint> declinaisonsProduit;
            /// <summary>
            /// CollapseVariantPrices adds to this set, and IsOptimizable reads it. Both sets in
            /// this class must be non-null before CollapseVariantPrices is called.
            /// </summary>
            internal HashSet<ZALTALOR.Model.Prestashop.PsSpecificPrice> jokersNesDeCollapse;

            /// <summary>
            /// Collapse les prix spécifiques de déclinaison en prix de base
            /// quand ils sont identiques (→ price=-1).
            /// </summary>
            /// <param name="declinaisonsExclues">
            /// Déclinaisons à ignorer.
            /// </param>
            internal List<ZALTALOR.Model.Prestashop.PsSpecificPrice> CollapseVariantPrices(
                List<ZALTALOR.Model.Prestashop.PsSpecificPrice> prices,
                HashSet<uint> declinaisonsExclues = null)
            {
                // A null argument becomes an empty set, so the later Contains and All checks run
                // and no variant counts as excluded.
                if (declinaisonsExclues == null)
                    declinaisonsExclues = new HashSet<uint>();

                var declinaisonsCollapsibles = new HashSet<uint>(
                    declinaisonsProduit.Where(d => !declinaisonsExclues.Contains(d)));

                // With fewer than two variants left to merge there is nothing to collapse, so the
                // input list instance is returned unchanged.
                if (declinaisonsCollapsibles.Count < 2)
                    return prices;

                var result = new List<ZALTALOR.Model.Prestashop.PsSpecificPrice>();

                // Product-level rows are indexed by their pricing context so that each group can
                // be checked against the base rule. Looking up a context with no row yields an
                // empty sequence, and Any is then false.
                var produitOrdinaire = prices.Where(p => p.IDProductAttribute == 0)
                    .ToLookup(p => (p.IDCustomer, p.IDGroup, p.FromQuantity, p.IDCountry, p.IDCurrency, p.From, p.To));

                // The key holds every field except IDProductAttribute, so each group is one rule
                // repeated across variants. GroupBy keeps the order in which groups first appear,
                // and the result follows that order.
                var rulesHC = prices
                    .GroupBy(p => new
                    {
                        IdProduct = p.IdProduct,
                        IDShop = p.IDShop,
                        IDShopGroup = p.IDShopGroup,
                        IDCurrency = p.IDCurrency,
                        IDCountry = p.IDCountry,
                        IDGroup = p.IDGroup,
                        IDCustomer = p.IDCustomer,
                        IDCart = p.IDCart,
                        IDSpecificPriceRule = p.IDSpecificPriceRule,
                        FromQuantity = p.FromQuantity,
                        From = p.From,
                        To = p.To,
                        Price = p.Price,
                        Reduction = p.Reduction,
                        ReductionType = p.ReductionType
                    })
                    .ToList();

                // Each flag belongs to the group at the same index in rulesHC and marks that group
                // as a collapse candidate.
                var groupesProduits = new List<bool>();

                foreach (var groupe in rulesHC)
                {
                    var first = groupe.First();
                    var declinaisonsDuGroupe = groupe.Select(p => p.IDProductAttribute).Distinct().ToList();
                    var declinaisonsCollapsiblesDuGroupe = declinaisonsDuGroupe
                        .Where(d => d != 0 && !declinaisonsExclues.Contains(d))
                        .ToList();

                    // The group must name exactly the collapsible variants. With collapsible {10,
                    // 11}, a group holding 10 and 11 qualifies, while one holding only 10 does
                    // not.
                    bool allSet = declinaisonsCollapsiblesDuGroupe.Count == declinaisonsCollapsibles.Count
                                  && declinaisonsCollapsiblesDuGroupe.All(d => declinaisonsCollapsibles.Contains(d));

                    // Exclure les groupes où le prix de base n'était pas équivalent (divergence = on ne collapse pas)
                    bool basePriceDifferent = produitOrdinaire[(first.IDCustomer, first.IDGroup, first.FromQuantity, first.IDCountry, first.IDCurrency, first.From, first.To)].Any(j =>
                        Math.Round(j.Price, 6) != Math.Round(first.Price, 6) ||
                        Math.Round(j.Reduction, 6) != Math.Round(first.Reduction, 6) ||
                        j.ReductionType != first.ReductionType);

                    // Every excluded variant must also appear in the group. An empty exclusion set
                    // makes this true.
                    bool declinaisonExclue = declinaisonsExclues.All(d => declinaisonsDuGroupe.Contains(d));
                    // Price is part of the group key, so first.Price is the price of the whole
                    // group. Only -1 rules that cover every collapsible variant and match the base
                    // rule of their context are flagged.
                    groupesProduits.Add((first.Price == -1 && allSet && declinaisonsCollapsiblesDuGroupe.Count > 0 && !basePriceDifferent) && declinaisonExclue);
                }

                // Plus petite from_quantity des prix de déclinaison des groupes non taggués, par contexte.
                var minQteNonJoker = new Dictionary<(uint, uint, uint, uint, uint, uint, uint, uint, uint, DateTime, DateTime), uint>();
                for (int i = 0; i < rulesHC.Count; i++)
                {
                    if (groupesProduits[i]) continue;
                    foreach (var p in rulesHC[i])
                    {
                        if (p.IDProductAttribute == 0 || declinaisonsExclues.Contains(p.IDProductAttribute)) continue;
                        // Minimums are kept per SpecificPriceKey. Only variant rows that are not
                        // excluded and that belong to unflagged groups count.
                        var clef = SynchronisationArticle.SpecificPriceKey(p);
                        if (!minQteNonJoker.TryGetValue(clef, out uint existant) || p.FromQuantity < existant)
                            minQteNonJoker[clef] = p.FromQuantity;
                    }
                }

                // A tagged group stays per variant when its FromQuantity is above the smallest
                // FromQuantity of untagged variant rules with the same SpecificPriceKey. For example,
                // untagged rules from 1 and a tagged group from 5 leave that group uncollapsed.
                var jokersEnCollapse = new HashSet<int>();
                for (int i = 0; i < rulesHC.Count; i++)
                {
                    if (!groupesProduits[i]) continue;
                    var first = rulesHC[i].First();
                    // When no unflagged rule shares the key, the flagged group stays collapsible.
                    if (minQteNonJoker.TryGetValue(SynchronisationArticle.SpecificPriceKey(first), out uint qteMin) && first.FromQuantity > qteMin)
                        jokersEnCollapse.Add(i);
                }

                for (int i = 0; i < rulesHC.Count; i++)
                {
                    var groupe = rulesHC[i];
                    var declinaisonsDuGroupe = groupe.Select(p => p.IDProductAttribute).Distinct().ToList();
                    var declinaisonsCollapsiblesDuGroupe = declinaisonsDuGroupe
                        .Where(d => d != 0 && !declinaisonsExclues.Contains(d))
                        .ToList();

                    bool allSet = declinaisonsCollapsiblesDuGroupe.Count == declinaisonsCollapsibles.Count
                                  && declinaisonsCollapsiblesDuGroupe.All(d => declinaisonsCollapsibles.Contains(d));

                    bool basePriceDifferent = produitOrdinaire[(groupe.Key.IDCustomer, groupe.Key.IDGroup, groupe.Key.FromQuantity, groupe.Key.IDCountry, groupe.Key.IDCurrency, groupe.Key.From, groupe.Key.To)].Any(j =>
                        Math.Round(j.Price, 6) != Math.Round(groupe.Key.Price, 6) ||
                        Math.Round(j.Reduction, 6) != Math.Round(groupe.Key.Reduction, 6) ||
                        j.ReductionType != groupe.Key.ReductionType);

                    bool groupIsCollapsed = groupesProduits[i] && !jokersEnCollapse.Contains(i);

                    if (groupIsCollapsed)
                    {
                        // A product-level row already in the group is preferred as the single
                        // surviving row.
                        var representant = groupe.FirstOrDefault(p => p.IDProductAttribute == 0);
                        if (representant == null)
                        {
                            // Otherwise the first collapsible variant row is reused and recorded
                            // as born from the collapse. The object itself is changed in place to
                            // product level on the next line.
                            representant = groupe.First(p => declinaisonsCollapsiblesDuGroupe.Contains(p.IDProductAttribute));
                            jokersNesDeCollapse.Add(representant);
                        }
                        representant.IDProductAttribute = 0;
                        result.Add(representant);

                        // Rows for excluded variants stay per variant. The remaining variant rows
                        // of the group are dropped, since the representative covers them. For
                        // example, with variants 10, 11 and excluded 12, the row for 10 becomes
                        // product-level, 12 is kept and 11 is dropped.
                        var exclus = groupe.Where(p => declinaisonsExclues.Contains(p.IDProductAttribute)).ToList();
                        result.AddRange(exclus);
                    }
                    else
                    {
                        result.AddRange(groupe);
                    }
                }

                return result;
            }

            /// <summary>
            /// A price can be optimized only if it is product-level and tied to a customer, and it
            /// is not a row that the collapse moved from a variant.
            /// </summary>
            internal bool IsOptimizable(ZALTALOR.Model.Prestashop.PsSpecificPrice p) =>
                p.IDProductAttribute == 0
                && p.IDCustomer != 0
                && !jokersNesDeCollapse.Contains(p);
        }

        // Contexte du prix spécifique en cours, préparé par ExecSpecificPrice
        private SpecificPriceContext specificPriceContext;

        /// <summary>
        /// Only adjusts the price in place through the current context. specificPriceContext must
        /// already be set.
        /// </summary>
        private void EnvoiSpecificPrice(PsSpecificPrice psPrice)
        {
            specificPriceContext.PrepareSpecificPrice(psPrice);
        }

        private sealed class SpecificPriceContext
        {
            public SynchronisationArticle Owner;
            public ZALTALOR.Model.Sage.F_ARTICLE F_ARTICLE;
            public ZALTALOR.Model.Local.Article Article;
            public ZALTALOR.Model.Local.CompositionArticle CompositionArticle;
            public ZALTALOR.Model.Prestashop.PsProduct Product;
            public DateTime inter;
            public PsSpecificPriceRepository PsSpecificPriceRepository;
            public System.Collections.Generic.Dictionary<uint, decimal> impactParDeclinaison;

            /// <summary>
            /// Does nothing unless chrono logging is on. Each entry records the time since the
            /// previous entry, or since inter was first set, and then resets the reference point.
            /// </summary>
            internal void LogChrono(string message)
            {
                if (ChronoSynchroStockPriceActif)
                {
                    Owner.log_chrono.Add(string.Format("{0};{1};{2}", message, F_ARTICLE.AR_Ref, (DateTime.UtcNow - inter)));
                    inter = DateTime.UtcNow;
                }
            }

            /// <summary>
            /// For a composition article with a PrestaShop variant id, only that variant's rules
            /// are deleted. Otherwise every rule of the product is deleted.
            /// </summary>
            internal void DeleteSpecificPrices()
            {
                if (this.Article.TypeArticle == ZALTALOR.Model.Local.Article.enum_TypeArticle.ArticleComposition
                    && CompositionArticle != null
                    && CompositionArticle.Pre_Id.HasValue)
                {
                    this.PsSpecificPriceRepository.DeleteFromProductAttribute(
                        this.Product.IdProduct,
                        this.CompositionArticle.Pre_Id.Value);
                }
                else
                {
                    this.PsSpecificPriceRepository.DeleteFromProduct(this.Product.IdProduct);
                }
            }

            /// <summary>
            /// Adds the variant's price impact to the product price, with no impact when the
            /// variant is missing from the map. For example, a price of 20 with an impact of 2.5
            /// gives 22.5.
            /// </summary>
            internal decimal BasePrice(uint idProductAttribute)
            {
                decimal d;
                return Product.Price + (this.impactParDeclinaison.TryGetValue(idProductAttribute, out d) ? d : decimal.Zero);
            }

            internal bool IsClientBasePrice(client_key ck)
            {
                // A client rule counts as the base price only when PricesEqual holds for its price against
                // its variant's base price and it has no positive reduction.
                return SynchronisationArticle.PricesEqual(ck.PsSpecificPrice.Price, this.BasePrice(ck.PsSpecificPrice.IDProductAttribute)) && ck.PsSpecificPrice.Reduction <= decimal.Zero;
            }

            /// <summary>
            /// Applies to group rules the same test that IsClientBasePrice applies to client rules.
            /// </summary>
            internal bool IsGroupBasePrice(group_key gk)
            {
                return SynchronisationArticle.PricesEqual(gk.PsSpecificPrice.Price, this.BasePrice(gk.PsSpecificPrice.IDProductAttribute)) && gk.PsSpecificPrice.Reduction <= decimal.Zero;
            }

            /// <summary>
            /// Fills in shop ids and variant ids, normalizes the reduction type, and may turn a
            /// rule that repeats the base price into -1, the value that CollapseVariantPrices
            /// treats as collapsible.
            /// </summary>
            internal void PrepareSpecificPrice(PsSpecificPrice psPrice)
            {
                // A zero price becomes -1 before the base-price comparison below.
                if (psPrice.Price == decimal.Zero) psPrice.Price = decimal.MinusOne;
                psPrice.IDShop = (uint)Settings.Default.PRESTASHOPIdShop;
                psPrice.IDShopGroup = Global.CurrentShop.IdShopGroup;
                // A composition article maps to its parent product and to its own variant. This
                // requires Article.Pre_Id to have a value.
                if (this.Article.TypeArticle == ZALTALOR.Model.Local.Article.enum_TypeArticle.ArticleComposition && this.CompositionArticle != null && this.CompositionArticle.Pre_Id.HasValue)
                {
                    psPrice.IdProduct = (uint)this.Article.Pre_Id.Value;
                    psPrice.IDProductAttribute = (uint)this.CompositionArticle.Pre_Id.Value;
                }
                // Any positive reduction is forced to percentage, so an amount reduction of 5
                // becomes a 5 percent type.
                if (psPrice.Reduction > decimal.Zero && psPrice.ReductionType != "percentage")
                    psPrice.ReductionType = "percentage";
                // The base price is computed after the variant id is set, so a composition uses
                // its own variant's impact.
                decimal basePrice = BasePrice(psPrice.IDProductAttribute);
                bool isBasePrice = SynchronisationArticle.PricesEqual(psPrice.Price, basePrice);
                // With the setting on, a rule of 22.5 against a base of 22.5 and a 0.1 percentage
                // reduction becomes price -1 with ReductionTax 1. A zero reduction that still has
                // a non-percentage type is left as it is.
                if (SynchronisationArticle.ArticleSpecificPriceLetBasePriceRule && isBasePrice && psPrice.Reduction >= decimal.Zero && psPrice.ReductionType == "percentage")
                {
                    psPrice.Price = decimal.MinusOne;
                    psPrice.ReductionTax = 1;
                }
            }
        }

        private sealed class PrestaShopAttributes
        {
            public List<ZALTALOR.Model.Prestashop.PsProductAttribute> ListPrestaShop;

            /// <summary>
            /// Matches on the PrestaShop variant id and requires at.Pre_Id to have a value.
            /// </summary>
            internal bool ExistsInPrestaShop(ZALTALOR.Model.Local.AttributeArticle at)
            {
                return ListPrestaShop.Any(pa => (int)pa.IDProductAttribute == at.Pre_Id.Value);
            }
        }

        /// <summary>
        /// Plain holder of a PrestaShop id, a unit price and an optional quantity, filled only by
        /// its constructor.
        /// </summary>
        public class SpecificUnitPrices
        {
            public int Pre_id;
            public decimal Price;
            public decimal? Qte;

            public SpecificUnitPrices(int pre_id, decimal price, decimal? qte)
            {
                Pre_id = pre_id; Price = price; Qte = qte;
            }
        }
    }
}
