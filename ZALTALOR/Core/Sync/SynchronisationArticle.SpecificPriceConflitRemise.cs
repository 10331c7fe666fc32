/*
 * Resolves discount conflicts on an article's specific prices and fills in the per-variant client
 * prices that group prices call for. SpecificPriceConflitRemise walks the client and group
 * specific prices for the cascade and cumulative discount modes. It sets excluded lines to a zero
 * reduction and, where a line reports a conflict, replaces its reduction with the best discount or
 * the priority one, according to ConflitRemise. EffondrerEtCompleterPrixSpecifiques collapses
 * group prices, then client prices, with one shared VariantCollapse. When group lines target
 * specific variants, it clones client lines so that each customer has a row for every variant and
 * quantity tier the groups define.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Core.Parametres;

namespace ZALTALOR.Core.Sync {

    public partial class SynchronisationArticle {

        /// <summary>
        /// Changes only the PsSpecificPrice objects inside the lists; the returned list carries the
        /// same collections it was given. In any mode outside the four cascade or cumulative modes,
        /// nothing is changed and no timing is logged.
        /// </summary>
        private SynchronisationArticle.SpecificPriceList SpecificPriceConflitRemise(SynchronisationArticle.SpecificPriceList specificPriceList, Core.Parametres.RemiseMode mode, String AR_Ref, DateTime inter) {
            // The collections are unpacked here so that they can be handed back unchanged in the
            // result built at the end.
            var rateExceptionClients = specificPriceList.rateExceptionClients;
            var netPriceDiscountClients = specificPriceList.netPriceDiscountClients;
            var rateFamilleClients = specificPriceList.rateFamilleClients;
            var rateCategoryArticle = specificPriceList.rateCategoryArticle;
            var rateClientArticle = specificPriceList.rateClientArticle;
            var netPriceCategory = specificPriceList.netPriceCategory;
            var offDiscountClients = specificPriceList.offDiscountClients;
            var offDiscountCategoryArticle = specificPriceList.offDiscountCategoryArticle;
            var offDiscountCategoryFamille = specificPriceList.offDiscountCategoryFamille;
            var prixSpecifiqueClients = specificPriceList.prixSpecifiqueClients;
            var prixSpecifiqueGroupes = specificPriceList.prixSpecifiqueGroupes;


            if (mode == Core.Parametres.RemiseMode.RemiseEnCascade || mode == Core.Parametres.RemiseMode.RemiseCumulee ||
                mode == Core.Parametres.RemiseMode.RemiseCumuleeCatFamille ||
                mode == Core.Parametres.RemiseMode.RemiseEnCascadeCatFamille) {
                // With CumulCascade the discounts are left to stack, so no client or group line is
                // touched; only the timing log below still runs.
                if (ConflitRemise != RemiseConflit.CumulCascade) {
                    foreach (var client in prixSpecifiqueClients) {
                        if (mode == Core.Parametres.RemiseMode.RemiseEnCascade || mode == Core.Parametres.RemiseMode.RemiseCumulee) {
                            // In the plain article modes, a client line loses its discount if it
                            // is itself flagged as off-discount, or if the article's tariff
                            // category is off-discount and the customer is not in the rate
                            // exceptions.
                            if (client.horsremise ||
                                (offDiscountCategoryArticle.Contains(client.cattarif_cbMarq.Value) &&
                                 !rateExceptionClients.Contains(client.tiers_cbMarq))) {
                                // The line is then settled at a zero reduction, and continue skips
                                // the conflict resolution below so the zero cannot be overwritten.
                                client.PsSpecificPrice.Reduction = 0;
                                continue;
                            }
                        }

                        // The family-aware modes apply the same test but also treat an
                        // off-discount family category as excluding; the exception list overrides
                        // both.
                        if (mode == Core.Parametres.RemiseMode.RemiseEnCascadeCatFamille || mode == Core.Parametres.RemiseMode.RemiseCumuleeCatFamille) {
                            if (client.horsremise ||
                                ((offDiscountCategoryArticle.Contains(client.cattarif_cbMarq.Value) ||
                                  offDiscountCategoryFamille.Contains(client.cattarif_cbMarq.Value)) &&
                                 !rateExceptionClients.Contains(client.tiers_cbMarq))) {
                                client.PsSpecificPrice.Reduction = 0;
                                continue;
                            }
                        }

                        // Lines without a conflict keep whatever reduction and type they already
                        // carry.
                        if (client.conflitderemise()) {
                            switch (ConflitRemise) {
                                case RemiseConflit.CumulCascade:
                                    break;
                                case RemiseConflit.MeilleureRemise:
                                    // Both the amount and the type come from the client line
                                    // itself, since the winning discount may be an amount rather
                                    // than a percentage.
                                    client.PsSpecificPrice.Reduction = client.meilleureremise();
                                    client.PsSpecificPrice.ReductionType = client.meilleureremisetype();
                                    break;
                                case RemiseConflit.PrioriteArticleFamilleClient:
                                    client.PsSpecificPrice.Reduction = client.prioritearticlefamilleclient();
                                    client.PsSpecificPrice.ReductionType =
                                        client.prioritearticlefamilleclienttype();
                                    break;
                            }
                        }
                    }

                    // Group lines are only ever excluded in the family-aware modes; in the plain
                    // modes they go straight to conflict resolution.
                    foreach (var groupe in prixSpecifiqueGroupes) {
                        if (mode == Core.Parametres.RemiseMode.RemiseEnCascadeCatFamille || mode == Core.Parametres.RemiseMode.RemiseCumuleeCatFamille) {
                            // Unlike client lines, the rate exception list plays no part here: an
                            // off-discount flag on the article or a family category match is
                            // enough to zero the line.
                            if (groupe.horsremise_article || offDiscountCategoryFamille.Contains(groupe.cattarif_cbMarq.Value)) {
                                groupe.PsSpecificPrice.Reduction = 0;
                                continue;
                            }
                        }

                        if (groupe.conflitderemise()) {
                            switch (ConflitRemise) {
                                case RemiseConflit.CumulCascade:
                                    break;
                                case RemiseConflit.MeilleureRemise:
                                    groupe.PsSpecificPrice.Reduction = groupe.meilleureremise();
                                    // Group reductions are always written as percentages,
                                    // whichever rule picked them.
                                    groupe.PsSpecificPrice.ReductionType = "percentage";
                                    break;
                                case RemiseConflit.PrioriteArticleFamilleClient:
                                    groupe.PsSpecificPrice.Reduction = groupe.prioritearticlefamille();
                                    groupe.PsSpecificPrice.ReductionType = "percentage";
                                    break;
                            }
                        }
                    }
                }


                if (ChronoSynchroStockPriceActif) {
                    // Each entry is a semicolon-separated record of a step label, the article
                    // reference and the time elapsed since inter.
                    log_chrono.Add("215-GestionConflitRemise;" + AR_Ref + ";" + (DateTime.UtcNow - inter).ToString());
                }

                inter = DateTime.UtcNow;
            }

            SpecificPriceList result = new SpecificPriceList() {
                prixSpecifiqueGroupes = prixSpecifiqueGroupes,
                prixSpecifiqueClients = prixSpecifiqueClients,
                rateExceptionClients = rateExceptionClients,
                netPriceDiscountClients = netPriceDiscountClients,
                    rateFamilleClients = rateFamilleClients,
                    rateCategoryArticle = rateCategoryArticle, rateClientArticle = rateClientArticle,
                    netPriceCategory = netPriceCategory,
                    offDiscountClients = offDiscountClients,
                    offDiscountCategoryArticle = offDiscountCategoryArticle,
                    offDiscountCategoryFamille = offDiscountCategoryFamille
            };
            return result;
        }

        /// <summary>
        /// Returns the client and group lists through the two out parameters. When no collapsed
        /// group line names a variant, the client output is simply the collapsed client list;
        /// otherwise generated rows are appended to that same list.
        /// </summary>
        internal static void EffondrerEtCompleterPrixSpecifiques(
            string arRef,
            HashSet<uint> declinaisonsProduit,
            Dictionary<uint, decimal> impactParDeclinaison,
        List<PsSpecificPrice> clients, // Prix clients bruts
        List<PsSpecificPrice> groupes, // Prix groupes bruts
        out List<PsSpecificPrice> prixClients, // Sortie1
        out List<PsSpecificPrice> prixGroupes) {
            // Sortie2

            // ------------------------
            // 1) On "effondre" les prix de groupes
            // ------------------------
            var effondrement = new VariantCollapse {
                declinaisonsProduit = declinaisonsProduit,
                jokersNesDeCollapse = new HashSet<PsSpecificPrice>()
            };
            // Groups are collapsed first and with no cover set, because their result decides which
            // variants the client collapse must respect.
            var groupesCollapses = effondrement.CollapseVariantPrices(groupes, null);

            // ------------------------
            // 2) On identifie les déclinaisons déjà couvertes par un
            //    prix groupé (l'attribute_id != 0).
            // ------------------------
            var declinaisonsCouvertesParGroupe = new HashSet<uint>(
                groupesCollapses
                    .Where(g => g.IDProductAttribute != 0)
                    .Select(g => g.IDProductAttribute)
            );

            // ------------------------
            // 3) On "effondre" les prix clients en tenant compte
            //    des déclinaisons couvertes par les groupes.
            // ------------------------
            var prioClients = effondrement.CollapseVariantPrices(clients, declinaisonsCouvertesParGroupe);

            // Si aucun groupe ne porte de prix par déclinaison,
            // on peut sauter l'étape d'éclatement.
            if (declinaisonsCouvertesParGroupe.Count == 0) {
                // Without variant-level group prices there is nothing a client row could be
                // shadowed by, so the collapsed lists are returned as they are.
                prixClients = prioClients;
                prixGroupes = groupesCollapses;
                return;
            }

            //
            // 4) Paliers des groupes par déclinaison : [IDProductAttribute → paliers distincts]
            //
            var paliersGroupeParDeclinaison =
                groupesCollapses
                    .Where(g => g.IDProductAttribute != 0)
                    .GroupBy(g => g.IDProductAttribute)
                    .ToDictionary(
                        g => g.Key,
                        g => g.Select(x => x.FromQuantity).Distinct().ToList()
                    );

            // Lignes clients génériques, par client, triées par palier
            var generauxParClient =
                prioClients
                    .Where(effondrement.IsOptimizable)
                    .GroupBy(p => p.IDCustomer)
                    .ToDictionary(
                        g => g.Key,
                        g => g.OrderBy(p => p.FromQuantity).ToList()
                    );

            // Index (client, déclinaison) → lignes triées par palier
            var clientAvecDeclinaisonIndex =
                prioClients
                    .Where(p => p.IDProductAttribute != 0 && p.IDCustomer != 0)
                    .GroupBy(p => (p.IDCustomer, p.IDProductAttribute))
                    .ToDictionary(
                        g => g.Key,
                        g => g.OrderBy(p => p.FromQuantity).ToList()
                    );

            // Combinaisons (client, déclinaison, palier) déjà présentes
            var combosClients =
                new HashSet<(uint idcli, uint att, uint qty)>(
                    prioClients
                    .Select(p => (p.IDCustomer, p.IDProductAttribute, p.FromQuantity))
                );

            //
            // 5) Pour chaque client et chaque déclinaison couverte par un groupe,
            //    on génère les lignes manquantes pour chaque palier.
            //
            var liste = new List<PsSpecificPrice>();
            // Only customers with at least one line that IsOptimizable accepts are visited; a
            // customer with only variant-specific lines gets no generated rows.
            foreach (var kvClient in generauxParClient) {
                uint idCustomer = kvClient.Key;
                var generiques = kvClient.Value;

                // Every variant a group prices is visited for every such customer, so group
                // variants times customers bounds the generated rows.
                foreach (var kvDeclinaison in paliersGroupeParDeclinaison) {
                    var idDecliClient = kvDeclinaison.Key;
                    var paliersAGenerer = kvDeclinaison.Value.ToList();

                    // Plus petit palier du groupe déjà couvert par une ligne générique du client
                    uint plusBasPalierClone = paliersAGenerer
                                                .Where(q => generiques.Any(p => p.FromQuantity <= q))
                                                .DefaultIfEmpty(uint.MaxValue)
                                                .Min();

                    // On ajoute les paliers génériques du client situés au-dessus
                    foreach (var generique in generiques.Where(p => p.FromQuantity > plusBasPalierClone)) {
                        // Continuing the example, generic tier 20 lies above 10 and is added,
                        // giving tiers 1, 10 and 20 to generate.
                        if (!paliersAGenerer.Contains(generique.FromQuantity)) {
                            paliersAGenerer.Add(generique.FromQuantity);
                        }
                    }

                    foreach (var palier in paliersAGenerer) {
                        // HashSet.Add both tests and records the combination, so an existing
                        // client row is never duplicated and a tier met twice is generated once.
                        if (!combosClients.Add((idCustomer, idDecliClient, palier)))
                            continue; // Déjà présent côté client

                        PsSpecificPrice g = null;

                        // A client line already set on this variant is preferred as the source.
                        // The lists are sorted by ascending tier, so LastOrDefault picks the
                        // highest tier that does not exceed the one being generated.
                        if (clientAvecDeclinaisonIndex.TryGetValue((idCustomer, idDecliClient), out var lignesClient)) {
                            g = lignesClient.LastOrDefault(p => p.FromQuantity <= palier);
                        }

                        // Otherwise a generic line of the same customer is used. In the example,
                        // tier 1 finds no source and produces no row, tier 10 copies the generic
                        // at 5, and tier 20 copies the generic at 20.
                        if (g == null) {
                            g = generiques
                                        .LastOrDefault(p => p.FromQuantity <= palier);
                        }

                        // The copy keeps every field of its source except customer, variant and
                        // tier. When a generic source has a price of zero or more, the variant's
                        // price impact is added to that price, so a generic 12.00 with an impact
                        // of 1.50 becomes 13.50; negative prices and variant-specific sources are
                        // copied unchanged.
                        if (g != null) {
                            liste.Add(new PsSpecificPrice {
                                IDSpecificPriceRule = g.IDSpecificPriceRule,
                                IDCart = g.IDCart,
                                IdProduct = g.IdProduct,
                                IDShop = g.IDShop,
                                IDShopGroup = g.IDShopGroup,
                                IDCurrency = g.IDCurrency,
                                IDCountry = g.IDCountry,
                                IDGroup = g.IDGroup,
                                IDCustomer = idCustomer,
                                IDProductAttribute = idDecliClient,
                                Price = g.IDProductAttribute == 0
                        && g.Price >= 0
                        && impactParDeclinaison != null
                        && impactParDeclinaison.TryGetValue(idDecliClient, out var impact)
                            ? g.Price + impact
                            : g.Price,
                        FromQuantity = palier,
                                Reduction = g.Reduction,
                                ReductionTax = g.ReductionTax,
                                From = g.From,
                                To = g.To,
                                ReductionType = g.ReductionType,
                            });
                        }
                    }
                }
            }
            // Rows are added after the loops so that the lists searched above do not change while
            // they are iterated; prioClients, which is the collapsed list itself, is extended in
            // place.
            prioClients.AddRange(liste);

            //
            // 6) On sort
            //
            prixClients = prioClients;
            // Group prices leave exactly as collapsed; only the client side gains rows.
            prixGroupes = groupesCollapses;
        }

    }
}
