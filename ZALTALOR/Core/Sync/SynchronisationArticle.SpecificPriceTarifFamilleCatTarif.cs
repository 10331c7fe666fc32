/*
 * Builds group-level specific prices for one article from the family discounts of each price
 * category, then returns them in a SpecificPriceList. For every shop group linked to a price
 * category, it reads the family's tariff for that category. It then does one of three things:
 * flags the category as offered, adds or merges a flat percentage entry, or walks the family's
 * quantity tiers twice. The first tier pass copies earlier conditions forward to each tier start
 * when an article-client record exists; the second computes each tier's combined discount. A new
 * discount joins an existing entry for the same group and category according to the mode:
 * replacement in family mode, addition in cumulative mode, multiplied remaining fractions in
 * cascade mode. The incoming lists are used directly, so additions and in-place changes show
 * through both the argument and the returned object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using ZALTALOR.Model.Local;

namespace ZALTALOR.Core.Sync
{
    public partial class SynchronisationArticle
    {
        /// <summary>
        /// Remise sur cat tarif<br/>
        /// Remise sur Famille-cat tarif
        /// </summary>
        private SpecificPriceList SpecificPriceTarifFamilleCatTarif(SpecificPriceList specificPriceList, F_ARTICLE F_ARTICLE, Article Article, CompositionArticle CompositionArticle, PsProduct Product, PsTax PsTax, Parametres.RemiseMode mode, DateTime inter)
        {
            // Used only to check that a group's shop id still exists before any price is built for
            // it.
            PsGroupRepository rep_group = new PsGroupRepository();
            // precedent holds the first quantity of the current tier; it starts at 1 and after
            // each tier becomes that tier's upper bound plus one, e.g. bounds 10 and 50 give
            // starts 1, 11 and 51.
            long precedent = 1;
            decimal PrixBase = 0;
            decimal remise = 0;
            int dernier_indice = 0;
            // These locals are the same list objects as in specificPriceList, not copies; this
            // method only adds to offDiscountCategoryFamille and to the group price list and hands
            // the others back unchanged.
            List<int> ps_group_ray_offert = specificPriceList.rateExceptionClients;
            List<int> ps_group_price_with_remise_sur_bareme = specificPriceList.netPriceDiscountClients;
            List<int> ps_group_remise_famille_cat_tarif = specificPriceList.rateFamilleClients;
            List<int> ps_group_remise_article = specificPriceList.rateCategoryArticle;
            List<int> ps_group_ray_remise_client_pourcent = specificPriceList.rateClientArticle;
            List<int> ps_group_remise_bareme = specificPriceList.netPriceCategory;
            List<int> ps_group_ray_offert_pour_un_client = specificPriceList.offDiscountClients;
            List<int> offDiscountCategoryArticle = specificPriceList.offDiscountCategoryArticle;
            List<int> offDiscountCategoryFamille = specificPriceList.offDiscountCategoryFamille;

            // Neither zero key is ever stored; keyGroup is rebuilt before each use.
            client_key keyClient = new client_key(0, 0, 0, 0, 0, 0);
            group_key keyGroup = new group_key(0, 0, 0, 0, 0);
            
            List<client_key> ps_specific_price_client_sage = specificPriceList.prixSpecifiqueClients;
            List<group_key> ps_specific_price_group_sage = specificPriceList.prixSpecifiqueGroupes;
            // In any other mode all family work is skipped and the method goes straight to the
            // timing log and return.
            if (mode == Parametres.RemiseMode.RemiseFamille || mode == Parametres.RemiseMode.RemiseCumuleeCatFamille || mode == Parametres.RemiseMode.RemiseEnCascadeCatFamille)
            {
                // The family is read once per article and shared by every group iteration.
                F_FAMILLE family = F_FAMILLE.Read(F_ARTICLE.FA_CodeFamille);
                F_FAMTARIF famTarif = null;
                F_ARTCLIENT articleClient = null;

                foreach (Group group in Group.List()) // parcours des groupes prestashop
                {
                    famTarif = null;
                    articleClient = null;

                    if (group.Grp_CatTarifId == null || group.Grp_CatTarifId <= 0) // si aucune catégorie tarifaire n'est associée au groupe
                        continue; // on passe a l'itération suivante

                    if (!rep_group.ExistGroup(group.Grp_Pre_Id)) // si le groupe n'existe pas dans prestashop
                        continue; // on passe a l'itération suivante

                    // Looked up by the family code and the group's price category; its type and
                    // rate choose which branch below runs.
                    famTarif = F_FAMTARIF.ReadReferenceCategorie(family.FA_CodeFamille, (int)group.Grp_CatTarifId);
                    if (famTarif == null) // si la famille pour la reference et la base tarifaire n'existe pas
                        continue; // on passe a l'itération suivante

                    // The tier start and discount restart for each group, since the passes below
                    // build them up tier by tier.
                    precedent = 1;
                    remise = 0;

                    // The article-client record may be null; it is passed to GetHTPrice, whose
                    // result is the base price of every entry built for this group, and it also
                    // gates the first tier pass.
                    articleClient = F_ARTCLIENT.ReadReferenceCategorie(F_ARTICLE.AR_Ref, (int)group.Grp_CatTarifId); // lecture de l'article client
                    PrixBase = GetHTPrice(F_ARTICLE, articleClient, PsTax, Product);

                    // Type 1 marks an offered discount: the category id is recorded once in
                    // offDiscountCategoryFamille and no price entry is built.
                    if (famTarif.FT_TypeRem == 1) // si la remise est offerte
                    {
                        if (!offDiscountCategoryFamille.Contains((int)group.Grp_CatTarifId))
                            offDiscountCategoryFamille.Add((int)group.Grp_CatTarifId);
                        continue; // on passe a l'itération suivante
                    }
                    else
                    {
                        // A positive rate gives one entry from quantity 1 with Reduction as a
                        // fraction, e.g. 15 becomes 0.15; the type is always percentage here since
                        // the rate is already known to be positive.
                        if (famTarif.FT_Remise != null && famTarif.FT_Remise > 0) // si le pourcentage de remise 
                        {
                            keyGroup = new group_key(0, group.Grp_Pre_Id, group.Grp_CatTarifId, precedent, Product.Price); //base (10, 10, 3, 1, 26.76)
                            keyGroup.PsSpecificPrice = new PsSpecificPrice()
                            {
                                IdProduct = Product.IdProduct,
                                IDCurrency = 0,
                                IDCountry = 0,
                                IDGroup = (ushort)group.Grp_Pre_Id,
                                Price = PrixBase,
                                ReductionType = famTarif.FT_Remise > 0 ? "percentage" : "amount",
                                Reduction = famTarif.FT_Remise / 100 > 0 ? (decimal)(famTarif.FT_Remise / 100) : 0,
                                FromQuantity = (ushort)precedent,
                                IDShop = Global.CurrentShop.IdShop,
                                IDShopGroup = Global.CurrentShop.IdShopGroup,
                                IDCart = 0,
                                IDCustomer = 0,
                                IDProductAttribute = 0,
                                IDSpecificPriceRule = 0
                            };
                            // remise_famillecategorie keeps the family share apart from Reduction,
                            // which may be combined with other discounts below.
                            keyGroup.remise_famillecategorie = keyGroup.PsSpecificPrice.Reduction;

                            if (mode == Parametres.RemiseMode.RemiseFamille)
                            {
                                // In family mode an entry already matched by Contains is left as
                                // it is and the new one is dropped.
                                if (Contains(ps_specific_price_group_sage, keyGroup))
                                    continue;
                                ps_specific_price_group_sage.Add(keyGroup);
                            }
                            else if (mode == Parametres.RemiseMode.RemiseCumuleeCatFamille || mode == Parametres.RemiseMode.RemiseEnCascadeCatFamille)
                            {
                                // In the combined modes an unmatched entry is added as is;
                                // otherwise every stored entry for the same group and category is
                                // updated instead of adding a second one.
                                if (!Contains(ps_specific_price_group_sage, keyGroup))
                                {
                                    ps_specific_price_group_sage.Add(keyGroup);
                                }
                                else if (mode == Parametres.RemiseMode.RemiseCumuleeCatFamille || mode == Parametres.RemiseMode.RemiseEnCascadeCatFamille)
                                {
                                    // Stored entries are changed in place; these field assignments
                                    // compile only because group_key is a reference type, so the
                                    // changes land in the list.
                                    foreach (group_key gk in ps_specific_price_group_sage.Where(gk => gk.prestashop_group == keyGroup.prestashop_group && gk.cattarif_cbMarq == keyGroup.cattarif_cbMarq))
                                    {
                                        gk.remise_famillecategorie = keyGroup.remise_famillecategorie;

                                        // Cumulative mode adds the rates: 0.10 already stored plus
                                        // a 20 percent family rate gives 0.30.
                                        if (mode == Parametres.RemiseMode.RemiseCumuleeCatFamille)
                                            gk.PsSpecificPrice.Reduction += (decimal)(famTarif.FT_Remise / 100);
                                        else if (mode == Parametres.RemiseMode.RemiseEnCascadeCatFamille)
                                        {
                                            if (gk.PsSpecificPrice.Price != 0)
                                            {
                                                // Cascade mode applies the rates one after the
                                                // other; the price factor cancels to 1 − (1 − r)(1 −
                                                // f), so 0.10 and 20 percent give 1 − 0.9 × 0.8 =
                                                // 0.28.
                                                gk.PsSpecificPrice.Reduction = (100 - (gk.PsSpecificPrice.Price * (1 - gk.PsSpecificPrice.Reduction) * (1 - ((decimal)famTarif.FT_Remise / 100)) * 100) / gk.PsSpecificPrice.Price) / 100;
                                            }
                                            else
                                            {
                                                // Same cascade result without the price factor, used
                                                // when the stored price is zero so nothing is
                                                // divided by it.
                                                gk.PsSpecificPrice.Reduction = (100 - ((1 - gk.PsSpecificPrice.Reduction) * (1 - ((decimal)famTarif.FT_Remise / 100)) * 100)) / 100;
                                            }
                                        }

                                    }

                                }
                            }

                            // The rate branch ends this group; quantity tiers are read only when
                            // the rate is null or zero.
                            continue; // on passe a l'itération suivante
                        }
                        else // Pas de remise par pourcentage
                        {
                            // tableau borne qte prix
                            var bornqteprix = F_FAMTARIFQTE.ListReferenceCategorieType(family.FA_CodeFamille, string.Format("{0}", string.Format("a{0}", Convert.ToInt16(group.Grp_CatTarifId).ToString("00"))))
                                .OrderBy(result => result.FQ_BorneSup).ToList();

                            // Tiers were read for the family and a code made of the letter a and
                            // the category id in two digits, e.g. 3 gives a03, sorted by upper
                            // bound so starts rise; neither pass runs unless some tier has a
                            // positive first discount.
                            if (bornqteprix.Any(result => result.FQ_Remise01REM_Valeur.Value > 0))
                            {
                                dernier_indice = 0;

                                // First pass: for each tier with a valid first discount, or
                                // directly after one, copy the group's existing conditions forward
                                // so an entry starts at that tier's first quantity.
                                for (int indice = 0; indice < bornqteprix.Count; indice++)
                                {
                                    F_FAMTARIFQTE borneqteprix = bornqteprix[indice];

                                    remise = borneqteprix.FQ_Remise01REM_Valeur.Value;
                                    // Only types 1 (percent) and 2 (amount) count; any other type
                                    // is treated as no discount.
                                    if (borneqteprix.FQ_Remise01REM_Type != 1 && borneqteprix.FQ_Remise01REM_Type != 2)
                                    {
                                        remise = 0;
                                    }

                                    // A zero tier right after a discounted one is still processed,
                                    // so that quantity also gets its own entry.
                                    if (remise > 0 || (remise == 0 && indice > 0 && bornqteprix[indice - 1].FQ_Remise01REM_Valeur.Value > 0))
                                    {
                                        keyGroup = new group_key(0, group.Grp_Pre_Id, group.Grp_CatTarifId, precedent, Product.Price); //base (10, 10, 3, 1, 26.76)

                                        // Without an article-client record this pass adds nothing
                                        // for the tier, though precedent still advances.
                                        if (articleClient != null)
                                        {
                                            PsSpecificPrice specificPrice = null;
                                            // Condition spécifique avec la remise client
                                            foreach (group_key gk in ps_specific_price_group_sage.Where(gk => gk.prestashop_group == keyGroup.prestashop_group && gk.cattarif_cbMarq == keyGroup.cattarif_cbMarq))
                                            {
                                                // Picks the stored entry with the highest
                                                // FromQuantity not above the tier start, the later
                                                // one winning ties; entries from 1 and 11 and a tier
                                                // starting at 21 pick the one from 11.
                                                if (gk.PsSpecificPrice.FromQuantity <= precedent)
                                                {
                                                    if (specificPrice == null || specificPrice.FromQuantity <= gk.PsSpecificPrice.FromQuantity)
                                                    {
                                                        specificPrice = gk.PsSpecificPrice;
                                                    }
                                                }
                                            }

                                            // Nothing is added when no earlier entry exists or an
                                            // equal key is already stored.
                                            if (specificPrice != null && !Contains(ps_specific_price_group_sage, keyGroup))
                                            {
                                                if (borneqteprix.FQ_Remise01REM_Type == 2)
                                                {
                                                    // A type 2 amount is expressed as a percent of the
                                                    // matched price, e.g. 5 on 50 gives 10; a zero price
                                                    // gives 0.
                                                    remise = specificPrice.Price != 0 ? borneqteprix.FQ_Remise01REM_Valeur.Value / specificPrice.Price * 100 : 0;
                                                }

                                                // The new entry reuses the matched entry's price and
                                                // reduction at the new start quantity, so the second
                                                // pass finds an entry at this tier's start to
                                                // adjust.
                                                keyGroup.PsSpecificPrice = new PsSpecificPrice()
                                                {
                                                    IdProduct = Product.IdProduct,
                                                    IDCurrency = 0,
                                                    IDCountry = 0,
                                                    IDGroup = (ushort)group.Grp_Pre_Id,
                                                    Price = specificPrice.Price,
                                                    ReductionType = specificPrice.Reduction > 0 ? "percentage" : "amount",
                                                    Reduction = specificPrice.Reduction > 0 ? specificPrice.Reduction : 0,
                                                    FromQuantity = (uint)precedent,
                                                    IDShop = Global.CurrentShop.IdShop,
                                                    IDShopGroup = Global.CurrentShop.IdShopGroup,
                                                    IDCart = 0,
                                                    IDCustomer = 0,
                                                    IDProductAttribute = 0,
                                                    IDSpecificPriceRule = 0
                                                };
                                                keyGroup.remise_famillecategorie = keyGroup.PsSpecificPrice.Reduction;

                                                ps_specific_price_group_sage.Add(keyGroup);
                                            }
                                        }

                                        dernier_indice = indice;
                                    }

                                    // A bound of 10 makes the next start 11; a null or zero bound
                                    // leaves the start unchanged, so the next tier reuses it.
                                    if (borneqteprix.FQ_BorneSup.HasValue && borneqteprix.FQ_BorneSup != 0)
                                        precedent = Convert.ToInt64(borneqteprix.FQ_BorneSup.Value) + 1;
                                }
                            }

                            // Second pass: start and discount restart, and the list below records
                            // entries already adjusted for this group so each is changed at most
                            // once in this pass.
                            precedent = 1;
                            remise = 0;
                            List<group_key> pallier_qte_group_avec_remise_famille = new List<group_key>();

                            if (bornqteprix.Any(result => result.FQ_Remise01REM_Valeur.Value > 0))
                            {
                                dernier_indice = 0;

                                for (int indice = 0; indice < bornqteprix.Count; indice++)
                                {
                                    F_FAMTARIFQTE borneqteprix = bornqteprix[indice];

                                    // avecRemise says whether the tier carries its own discount;
                                    // remise is reset so each tier's total starts from zero.
                                    bool avecRemise = borneqteprix.FQ_Remise01REM_Valeur.Value > 0;
                                    remise = 0;
                                    if (borneqteprix.FQ_Remise01REM_Type != 1 && borneqteprix.FQ_Remise01REM_Type != 2)
                                    {
                                        avecRemise = false;
                                    }

                                    if (avecRemise || (indice > 0 && bornqteprix[indice - 1].FQ_Remise01REM_Valeur.Value > 0))
                                    {
                                        keyGroup = new group_key(0, group.Grp_Pre_Id, group.Grp_CatTarifId, precedent, Product.Price); //base (10, 10, 3, 1, 26.76)

                                        // Up to three discounts are applied one after another to
                                        // the base price; type 1 takes a percent off, type 2
                                        // subtracts an amount.
                                        decimal prixRemise1 = PrixBase;
                                        if (borneqteprix.FQ_Remise01REM_Type == 1)
                                        {
                                            prixRemise1 = PrixBase * ((100 - borneqteprix.FQ_Remise01REM_Valeur.Value) / 100);
                                            remise = remise + borneqteprix.FQ_Remise01REM_Valeur.Value;
                                        }
                                        else if (borneqteprix.FQ_Remise01REM_Type == 2)
                                        {
                                            // An amount is also expressed as a percent of the
                                            // base, e.g. 5 on 100 adds 5; with a zero base it adds
                                            // nothing.
                                            decimal remiseMontant = PrixBase != 0 ? borneqteprix.FQ_Remise01REM_Valeur.Value / PrixBase * 100 : 0;
                                            remise += remiseMontant;
                                            prixRemise1 = PrixBase - borneqteprix.FQ_Remise01REM_Valeur.Value;
                                        }

                                        if (borneqteprix.FQ_Remise02REM_Valeur.HasValue && borneqteprix.FQ_Remise02REM_Valeur > 0)
                                        {
                                            decimal prixRemise2 = prixRemise1;
                                            if (borneqteprix.FQ_Remise02REM_Type == 1)
                                                prixRemise2 = prixRemise1 * ((100 - borneqteprix.FQ_Remise02REM_Valeur.Value) / 100);
                                            else if (borneqteprix.FQ_Remise02REM_Type == 2)
                                                prixRemise2 = prixRemise1 - borneqteprix.FQ_Remise02REM_Valeur.Value;

                                            // Once a second discount exists, remise becomes the
                                            // total percent taken off the base, replacing the
                                            // running sum: base 100, 10 percent then 5 off gives
                                            // 85, so remise is 15.
                                            remise = 100 - prixRemise2 / PrixBase * 100;

                                            if (borneqteprix.FQ_Remise03REM_Valeur.HasValue && borneqteprix.FQ_Remise03REM_Valeur > 0)
                                            {
                                                decimal prixRemise3 = prixRemise2;
                                                if (borneqteprix.FQ_Remise03REM_Type == 1)
                                                    prixRemise3 = prixRemise2 * ((100 - borneqteprix.FQ_Remise03REM_Valeur.Value) / 100);
                                                else if (borneqteprix.FQ_Remise03REM_Type == 2)
                                                    prixRemise3 = prixRemise2 - borneqteprix.FQ_Remise03REM_Valeur.Value;

                                                // A third discount extends the same rule: 85 less 10
                                                // percent gives 76.5, so remise is 23.5.
                                                remise = 100 - prixRemise3 / PrixBase * 100;
                                            }
                                        }

                                        // attention il ne faut pas descendre le prix de base si pas de remise
                                        keyGroup.PsSpecificPrice = new PsSpecificPrice()
                                        {
                                            IdProduct = Product.IdProduct,
                                            IDCurrency = 0,
                                            IDCountry = 0,
                                            IDGroup = (ushort)group.Grp_Pre_Id,
                                            Price = PrixBase,
                                            ReductionType = remise > 0 ? "percentage" : "amount",
                                            Reduction = remise / 100 > 0 ? remise / 100 : 0,
                                            FromQuantity = (ushort)precedent,
                                            IDShop = Global.CurrentShop.IdShop,
                                            IDShopGroup = Global.CurrentShop.IdShopGroup,
                                            IDCart = 0,
                                            IDCustomer = 0, // On récupérera par type de client
                                            IDProductAttribute = 0,
                                            IDSpecificPriceRule = 0
                                        };

                                        // For a tier with no discount, such as a zero tier after a
                                        // discounted one, remise stays 0 and the entry carries a
                                        // zero reduction of type amount.
                                        keyGroup.remise_famillecategorie = keyGroup.PsSpecificPrice.Reduction;

                                        // In family mode the tier entry is added when no equal key
                                        // is stored; otherwise stored entries up to this tier
                                        // start that were not yet adjusted take this tier's total,
                                        // replacing their reduction.
                                        if (mode == Parametres.RemiseMode.RemiseFamille)
                                        {

                                            if (Contains(ps_specific_price_group_sage, keyGroup))
                                            {
                                                // Because tiers rise and adjusted entries are
                                                // skipped, each stored entry takes the first
                                                // processed tier whose start is at or above its own
                                                // FromQuantity; with starts 1 and 11, an entry from
                                                // 5 takes the second tier.
                                                foreach (group_key gk in ps_specific_price_group_sage.Where(gk => gk.prestashop_group == keyGroup.prestashop_group && gk.cattarif_cbMarq == keyGroup.cattarif_cbMarq && gk.PsSpecificPrice.FromQuantity <= precedent))
                                                {
                                                    if (!pallier_qte_group_avec_remise_famille.Contains(gk))
                                                    {
                                                        gk.remise_famillecategorie = remise / 100;
                                                        gk.PsSpecificPrice.Reduction = remise / 100;
                                                        pallier_qte_group_avec_remise_famille.Add(gk);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                ps_specific_price_group_sage.Add(keyGroup);
                                            }

                                        }
                                        else if (mode == Parametres.RemiseMode.RemiseCumuleeCatFamille || mode == Parametres.RemiseMode.RemiseEnCascadeCatFamille)
                                        {
                                            // In the combined modes the tier entry itself is never
                                            // added; only stored entries up to this start not yet
                                            // adjusted are combined with the tier total, by
                                            // addition or by cascade as in the rate branch.
                                            foreach (group_key gk in ps_specific_price_group_sage.Where(gk => gk.prestashop_group == keyGroup.prestashop_group && gk.cattarif_cbMarq == keyGroup.cattarif_cbMarq && gk.PsSpecificPrice.FromQuantity <= precedent))
                                            {
                                                if (!pallier_qte_group_avec_remise_famille.Contains(gk))
                                                {
                                                    gk.remise_famillecategorie = remise / 100;

                                                    if (mode == Parametres.RemiseMode.RemiseCumuleeCatFamille)
                                                        gk.PsSpecificPrice.Reduction += remise / 100;
                                                    else if (mode == Parametres.RemiseMode.RemiseEnCascadeCatFamille)
                                                    {
                                                        if (gk.PsSpecificPrice.Price != 0)
                                                        {
                                                            gk.PsSpecificPrice.Reduction = (100 - (gk.PsSpecificPrice.Price * (1 - gk.PsSpecificPrice.Reduction) * (1 - (remise / 100)) * 100) / gk.PsSpecificPrice.Price) / 100;
                                                        }
                                                        else
                                                        {
                                                            // Zero-price form of the same cascade, avoiding a
                                                            // division by the stored price.
                                                            gk.PsSpecificPrice.Reduction = (100 - ((1 - gk.PsSpecificPrice.Reduction) * (1 - (remise / 100)) * 100)) / 100;
                                                        }
                                                    }

                                                    pallier_qte_group_avec_remise_famille.Add(gk);

                                                }

                                            }

                                            // After the last tier, stored entries starting at or
                                            // beyond its start that no tier reached also take its
                                            // discount; this runs only when the last tier itself
                                            // was processed.
                                            if (indice == bornqteprix.Count - 1)
                                            {
                                                // Condition nécessaire si la dernière remise est à zéro
                                                foreach (group_key gk in ps_specific_price_group_sage.Where(gk => gk.prestashop_group == keyGroup.prestashop_group && gk.cattarif_cbMarq == keyGroup.cattarif_cbMarq && gk.PsSpecificPrice.FromQuantity >= precedent && !pallier_qte_group_avec_remise_famille.Any(p => p == gk)))
                                                {
                                                    if (!pallier_qte_group_avec_remise_famille.Contains(gk))
                                                    {
                                                        gk.remise_famillecategorie = remise / 100;

                                                        if (mode == Parametres.RemiseMode.RemiseCumuleeCatFamille)
                                                            gk.PsSpecificPrice.Reduction += remise / 100;
                                                        else if (mode == Parametres.RemiseMode.RemiseEnCascadeCatFamille)
                                                        {
                                                            if (gk.PsSpecificPrice.Price != 0)
                                                            {
                                                                gk.PsSpecificPrice.Reduction = (100 - (gk.PsSpecificPrice.Price * (1 - gk.PsSpecificPrice.Reduction) * (1 - (remise / 100)) * 100) / gk.PsSpecificPrice.Price) / 100;
                                                            }
                                                            else
                                                            {
                                                                gk.PsSpecificPrice.Reduction = (100 - ((1 - gk.PsSpecificPrice.Reduction) * (1 - (remise / 100)) * 100)) / 100;
                                                            }
                                                        }

                                                        pallier_qte_group_avec_remise_famille.Add(gk);
                                                    }
                                                }
                                            }
                                        }


                                        dernier_indice = indice;
                                    }

                                    // Same advance as in the first pass, so both passes see
                                    // identical tier starts.
                                    if (borneqteprix.FQ_BorneSup.HasValue && borneqteprix.FQ_BorneSup != 0)
                                        precedent = Convert.ToInt64(borneqteprix.FQ_BorneSup.Value) + 1;
                                }

                            }
                        }
                    }
                }
            }

            // When timing is on, one line is logged with the step label, article reference and
            // time since inter, and inter is reset for the next measure.
            if (ChronoSynchroStockPriceActif)
            {
                log_chrono.Add($"214-RemisesFamilleCategorieTarifaire;{F_ARTICLE.AR_Ref};{(DateTime.UtcNow - inter).ToString()}");
                inter = DateTime.UtcNow;
            }

            // The returned object wraps the same list instances that came in, now with this step's
            // additions and in-place changes.
            return new SpecificPriceList()
            {
                prixSpecifiqueGroupes = ps_specific_price_group_sage,
                prixSpecifiqueClients = ps_specific_price_client_sage,
                rateExceptionClients = ps_group_ray_offert,
                netPriceDiscountClients = ps_group_price_with_remise_sur_bareme,
                rateFamilleClients = ps_group_remise_famille_cat_tarif,
                rateCategoryArticle = ps_group_remise_article,
                rateClientArticle = ps_group_ray_remise_client_pourcent,
                netPriceCategory = ps_group_remise_bareme,
                offDiscountClients = ps_group_ray_offert_pour_un_client,
                offDiscountCategoryArticle = offDiscountCategoryArticle,
                offDiscountCategoryFamille = offDiscountCategoryFamille
            };
        }
    }
}
