/*
 * Builds customer-specific price rules for one article from the discounts its family grants per
 * customer account and per tariff category, and adds them to the price list passed in. Each linked
 * account, and every shop customer attached to it directly or through a purchasing centrale,
 * becomes a Centrale entry. Each entry gets client_key rules whose PsSpecificPrice carries a
 * price, a reduction fraction and a start quantity. A dictionary keyed by account cbMarq and shop
 * customer id indexes the same client_key objects as the client list, so reductions changed
 * through it show up in the returned list. In the two CatFamille modes, a second pass handles
 * accounts returned by F_COMPTET.ListClientRemiseTarifException that have no family-client row,
 * applying family-category discounts and quantity tiers. Caches limit repeated reads of
 * per-article, per-category and tier rows to one read per key.
 */
using ZALTALOR.Core.Parametres;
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
        /// Works in two phases inside the family-mode branch: first every family-client row of the
        /// article's family, then, in CatFamille modes only, the leftover exception accounts. The
        /// incoming client list is extended in place, because liste_client_clients refers to the
        /// same list object. The incoming id lists are copied into sets and come back as new lists.
        /// Reductions are kept as fractions of one, so 0.15 means 15 percent.
        /// </summary>
        private SpecificPriceList SpecificPriceTarifFamilleClient(SpecificPriceList specificPriceList, F_ARTICLE F_ARTICLE, Article Article, CompositionArticle CompositionArticle, PsProduct Product, PsTax PsTax, RemiseMode mode, DateTime inter)
        {
            PsGroupRepository psGroupRepository = new PsGroupRepository();
            // Start quantity of the rule or tier being built. It is reset to 1 for each account
            // and customer, and in the tier loops it becomes the previous tier's FQ_BorneSup plus
            // one.
            long precedent = 1;
            // price holds the net price of the entry being handled, and remise holds a tier's
            // discount as a percent of that price. Both are reset at the start of each entry so
            // values do not leak from one customer to the next.
            decimal price = 0;
            decimal remise = 0;

            int k = 0;

            //Utilisation de HashSet pour rechercher plus rapidement si un element est présent ou non dans la liste
            HashSet<int> rateExceptionClients = new HashSet<int>(specificPriceList.rateExceptionClients);
            HashSet<int> netPriceDiscountClients = new HashSet<int>(specificPriceList.netPriceDiscountClients);
            HashSet<int> rateFamilleClients = new HashSet<int>(specificPriceList.rateFamilleClients);
            HashSet<int> rateCategoryArticle = new HashSet<int>(specificPriceList.rateCategoryArticle);
            HashSet<int> rateClientArticle = new HashSet<int>(specificPriceList.rateClientArticle);
            HashSet<int> netPriceCategory = new HashSet<int>(specificPriceList.netPriceCategory);
            HashSet<int> offDiscountClients = new HashSet<int>(specificPriceList.offDiscountClients);
            HashSet<int> offDiscountCategoryArticle = new HashSet<int>(specificPriceList.offDiscountCategoryArticle);
            HashSet<int> offDiscountCategoryFamille = new HashSet<int>(specificPriceList.offDiscountCategoryFamille);

            //mise en cache évite de lire plusieurs fois le même et fait des gains de temps
            Dictionary<(string AR_Ref, string CT_Num), F_ARTCLIENT> dictAcByArRefCtNum = new Dictionary<(string AR_Ref, string CT_Num), F_ARTCLIENT>();
            // Per-category article rows keyed by article reference and tariff category. A null
            // result is stored too, so TryGetValue finds it and a missing row is not read again.
            Dictionary<(string AR_Ref, int N_CatTarif), F_ARTCLIENT> dictAC_ByArRefCatTarif = new Dictionary<(string AR_Ref, int N_CatTarif), F_ARTCLIENT>();
            // Family tariff row per family code and tariff category, used in the second phase.
            // Null results are cached as well.
            Dictionary<(string FA_CodeFamille, int N_CatTarif), F_FAMTARIF> dictFT_ByFACodeFammilleNCatTarif = new Dictionary<(string FA_CodeFamille, int N_CatTarif), F_FAMTARIF>();
            // Quantity tiers per family and category, stored already sorted by FQ_BorneSup so each
            // tier loop can derive successive start quantities from the bounds.
            Dictionary<(string FA_CodeFamille, int N_CatTarif), List<F_FAMTARIFQTE>> dictFQToutesLesPalliersQuantiteParFamilleCategorie = new Dictionary<(string FA_CodeFamille, int N_CatTarif), List<F_FAMTARIFQTE>>();

            F_FAMTARIF famTarif;
            // artClient is shared by both phases; the second phase reads into it without going
            // through the cache.
            F_ARTCLIENT artClient;
            client_key client = new client_key(0, 0, 0, 0, 0, 0);
            group_key group = new group_key(0, 0, 0, 0, 0);

            //==================================
            var liste_client_clients = specificPriceList.prixSpecifiqueClients;
            var liste_client_groups = specificPriceList.prixSpecifiqueGroupes;

            // Indexes the incoming client rules by (account cbMarq, shop customer id). The lists
            // hold the same client_key objects as liste_client_clients, so changing a rule's
            // PsSpecificPrice through this index changes the rule that is returned. Every later
            // Add goes to both collections so they stay in step.
            var dictionnaireClientsPalliersQuantite = liste_client_clients
                    .GroupBy(p => (p.tiers_cbMarq, p.PsSpecificPrice.IDCustomer))
                    .ToDictionary(g => g.Key, g => g.ToList());

            //=================================================
            if (mode == RemiseMode.RemiseFamille || mode == RemiseMode.RemiseCumulee || mode == RemiseMode.RemiseEnCascade || mode == RemiseMode.RemiseCumuleeCatFamille || mode == RemiseMode.RemiseEnCascadeCatFamille)
            {
                // The article's family row. Its FA_CodeFamille selects the family-client rows
                // below and the family tariff and tier rows of the second phase.
                F_FAMILLE Fam = F_FAMILLE.Read(F_ARTICLE.FA_CodeFamille);

                List<F_COMPTET> listF_COMPTETToApplySpecials = new List<F_COMPTET>();
                // In the cumulative and cascade modes, start from the accounts that
                // F_COMPTET.ListClientRemiseTarifException returns for this article. In plain
                // RemiseFamille the list stays empty.
                if (mode == RemiseMode.RemiseEnCascade
                    || mode == RemiseMode.RemiseCumulee
                    || mode == RemiseMode.RemiseCumuleeCatFamille
                    || mode == RemiseMode.RemiseEnCascadeCatFamille)
                {
                    listF_COMPTETToApplySpecials = F_COMPTET.ListClientRemiseTarifException(F_ARTICLE.AR_Ref);
                }

                //ListF_COMPTET permet d'éviter de requêter tous les clients d'une même catégorie si on est dans le cadre RemiseEnCascadeCatFamille ou RemiseCumuleCatFamille en ne prenant que les clients ayant potentiellement des conditions tarifaires spécifiques.
                listF_COMPTETToApplySpecials = listF_COMPTETToApplySpecials
                                        .Where(c => Temp.ListF_COMPTET.ContainsKey(c.CT_Num))
                                        .ToList();
                List<Centrale> lc;
                F_COMPTET cc2;
                List<Customer> localCustomers;
                idcustomer psCustomer;
                // A family-client row is kept only if some loaded account has that CT_Num as its
                // own number or as its CT_NumCentrale. Rows that match neither a loaded account
                // nor a centrale of one are skipped.
                foreach (var clientFamille in F_FAMCLIENT.List(Fam.FA_CodeFamille).Where(fa => Temp.ListF_COMPTET.Values.Any(c => c.CT_Num == fa.CT_Num || c.CT_NumCentrale == fa.CT_Num)))
                {
                    precedent = 1;
                    price = 0;
                    lc = new List<Centrale>();
                    remise = 0;
                    // The row's account is looked up among loaded accounts first, then among
                    // loaded centrales. If neither holds it, cc2 stays null and no Centrale entry
                    // is built for the row.
                    cc2 = Temp.ListF_COMPTET.ContainsKey(clientFamille.CT_Num)
                        ? Temp.ListF_COMPTET[clientFamille.CT_Num]
                        : null;

                    cc2 ??= Temp.ListF_COMPTET_Centrales.FirstOrDefault(c => c.CT_Num == clientFamille.CT_Num);
                    
                    // Each local customer of the account gives one Centrale entry, but only when
                    // its Pre_Id is found in Temp.ListPrestashopCustomer. Customers with no shop
                    // counterpart are dropped.
                    localCustomers = cc2 is null ? null : Customer.ReadListSage(cc2.cbMarq);

                    if (cc2 != null && localCustomers != null)
                    {
                        foreach (Customer customer2 in localCustomers)
                        {
                            psCustomer = Temp.ListPrestashopCustomer.ContainsKey((uint)customer2.Pre_Id)
                                ? Temp.ListPrestashopCustomer[(uint)customer2.Pre_Id]
                                : null;

                            if (psCustomer != null)
                            {
                                lc.Add(new Centrale(cc2, customer2, psCustomer));
                            }
                        }
                    }

                    // When cc2 is a centrale, the accounts that F_COMPTET.ListCentrale lists under
                    // it receive this family discount too. Their entries are built with cc2 as an
                    // extra argument, unlike the account's own entries.
                    if (!string.IsNullOrEmpty(cc2?.CT_Num))
                    {
                        foreach (F_COMPTET cs in F_COMPTET.ListCentrale(cc2.CT_Num))
                        {
                            foreach (Customer cs1 in Customer.ReadListSage(cs.cbMarq))
                            {
                                idcustomer psCustomerBis = Temp.ListPrestashopCustomer.ContainsKey((uint)cs1.Pre_Id)
                                    ? Temp.ListPrestashopCustomer[(uint)cs1.Pre_Id]
                                    : null;

                                if (psCustomerBis != null)
                                {
                                    lc.Add(new Centrale(cs, cs1, psCustomerBis, cc2));
                                }
                            }
                        }
                    }

                    // An account that has its own family-client row is removed from the exception
                    // list here, so the second phase does not handle it again. Removal happens
                    // only when its CT_Num occurs exactly once; if it occurs more than once, every
                    // copy stays.
                    if (mode == RemiseMode.RemiseEnCascade
                        || mode == RemiseMode.RemiseCumulee
                        || mode == RemiseMode.RemiseCumuleeCatFamille
                        || mode == RemiseMode.RemiseEnCascadeCatFamille)
                    {
                        if (listF_COMPTETToApplySpecials.Count(c => c.CT_Num == clientFamille.CT_Num) == 1)
                        {
                            listF_COMPTETToApplySpecials.Remove(listF_COMPTETToApplySpecials.First(result => result.CT_Num == clientFamille.CT_Num));
                        }
                    }

                    // A null or negative FC_Remise skips every entry for this row. Zero still
                    // passes and yields a rule with no reduction.
                    if (clientFamille.FC_Remise != null && (clientFamille.FC_Remise.Value >= 0))
                    {
                        foreach (var centrale in lc)
                        {
                            precedent = 1;
                            remise = 0;
                            client = null;


                            //==================================================
                            rateFamilleClients.Add(centrale.Tiers.cbMarq);
                            if (mode == RemiseMode.RemiseCumulee
                                || mode == RemiseMode.RemiseEnCascade
                                || mode == RemiseMode.RemiseCumuleeCatFamille
                                || mode == RemiseMode.RemiseEnCascadeCatFamille)
                            {
                                // Group rules of the account's tariff category are copied onto
                                // this customer only when all of these hold: the account has no
                                // rate exception, neither the account nor its category is on a
                                // net-price list, and at least one group rule exists for the
                                // category. This gives each customer its own rules that the family
                                // rate can then adjust.
                                if (!rateExceptionClients.Contains(centrale.Tiers.cbMarq) && !netPriceDiscountClients.Contains(centrale.Tiers.cbMarq)
                                    && !netPriceCategory.Contains(centrale.Tiers.N_CatTarif.Value) &&
                                    liste_client_groups.Any(gk => gk.cattarif_cbMarq == centrale.Tiers.N_CatTarif.Value))
                                {
                                    //récupérons les conditions tarifaires par catégorie s'il y en a et
                                    //utilisons mettons à jour le contenu des clients ayant des conditions tarifaires ou crées ces clients pour ceux n'ayant pas conditions tarifaires client
                                    foreach (var gk in liste_client_groups.Where(gk => gk.cattarif_cbMarq == centrale.Tiers.N_CatTarif.Value))
                                    {
                                        // Each copy keeps the group rule's attribute, tier and its
                                        // article-category and family-category reductions, but is
                                        // keyed on this account and category.
                                        client = new client_key(gk.product_attribute, centrale.Tiers.cbMarq, centrale.cat_tarif, gk.pallierqte, gk.remise_articlecategorie, gk.remise_famillecategorie);
                                        var clientSpecificPriceKey = (client.tiers_cbMarq, centrale.PsCustomer.id_customer);

                                        //Si le client_key client existe déjà, et a le même pallier de quantité, ne pas le recréer
                                        var data = ((dictionnaireClientsPalliersQuantite.ContainsKey(clientSpecificPriceKey) && dictionnaireClientsPalliersQuantite[clientSpecificPriceKey].Any(ck => ck.Equals(client))));
                                        if (data == true)
                                        {
                                            continue;
                                        }

                                        // Only group rules with a positive reduction are copied,
                                        // so these copies are always of percentage type. They get
                                        // this customer's shop id and the current shop and shop
                                        // group.
                                        if (gk.PsSpecificPrice.Reduction > 0)
                                        {
                                            client.PsSpecificPrice = new PsSpecificPrice
                                            {
                                                IdProduct = Product.IdProduct,
                                                IDCurrency = 0,
                                                IDCountry = 0,
                                                IDGroup = 0,
                                                Price = gk.PsSpecificPrice.Price,
                                                ReductionType = gk.PsSpecificPrice.Reduction > 0 ? "percentage" : "amount",
                                                Reduction = gk.PsSpecificPrice.Reduction > 0 ? gk.PsSpecificPrice.Reduction : 0,
                                                FromQuantity = gk.PsSpecificPrice.FromQuantity,
                                                IDShop = Global.CurrentShop.IdShop,
                                                IDShopGroup = Global.CurrentShop.IdShopGroup,
                                                IDCart = 0,
                                                IDCustomer = centrale.PsCustomer.id_customer,
                                                IDProductAttribute = gk.PsSpecificPrice.IDProductAttribute,
                                                IDSpecificPriceRule = 0,
                                            };

                                            // The copy is added to the returned list and to the
                                            // index together, so the adjustment step just below
                                            // sees it.
                                            liste_client_clients.Add(client);

                                            if (!dictionnaireClientsPalliersQuantite.ContainsKey(clientSpecificPriceKey))
                                            {
                                                dictionnaireClientsPalliersQuantite[clientSpecificPriceKey] = new List<client_key>();
                                            }

                                            dictionnaireClientsPalliersQuantite[clientSpecificPriceKey].Add(client);
                                            rateFamilleClients.Add(centrale.Tiers.cbMarq);
                                        }
                                    }
                                }
                            }

                            // Accounts or categories on net-price lists keep their rules unchanged
                            // and get no family-client rule.
                            if (!netPriceDiscountClients.Contains(centrale.Tiers.cbMarq) && !netPriceCategory.Contains(centrale.Tiers.N_CatTarif.Value))
                            {
                                if (mode == RemiseMode.RemiseCumulee
                                    || mode == RemiseMode.RemiseEnCascade
                                    || mode == RemiseMode.RemiseCumuleeCatFamille
                                    || mode == RemiseMode.RemiseEnCascadeCatFamille)
                                {
                                    //Modifications des remises famille clients (toutes opérations)
                                    if (dictionnaireClientsPalliersQuantite.TryGetValue((centrale.Tiers.cbMarq, centrale.PsCustomer.id_customer), out List<client_key> client_palliers_quantite))
                                    {
                                        // Every rule indexed for this account and customer
                                        // receives the family-client rate, whether it was just
                                        // copied or passed in by the caller.
                                        foreach (client_key kv in client_palliers_quantite)
                                        {
                                            // The percentage is divided by 100 to match the
                                            // fraction scale of PsSpecificPrice.Reduction, before
                                            // cumulremise is called on the key.
                                            kv.remise_familleclient = clientFamille.FC_Remise.Value / 100;

                                            if (mode == RemiseMode.RemiseCumulee || mode == RemiseMode.RemiseCumuleeCatFamille)
                                            {
                                                //Mettre à jour la specific price du palier en fonction de la remise famille
                                                kv.PsSpecificPrice.Reduction = kv.cumulremise();
                                            }
                                            else if (mode == RemiseMode.RemiseEnCascade || mode == RemiseMode.RemiseEnCascadeCatFamille)
                                            {
                                                // Cascade applies the family rate on top of the
                                                // existing reduction. Price is multiplied in and
                                                // divided out, so the result is 1 - (1 - R)(1 -
                                                // F/100). With R = 0.10 and a rate contributing
                                                // 0.20, that is 1 - 0.9 × 0.8 = 0.28. The else
                                                // branch leaves Price out and so avoids dividing by
                                                // zero.
                                                if (kv.PsSpecificPrice.Price > 0)
                                                {
                                                    kv.PsSpecificPrice.Reduction = (100 - kv.PsSpecificPrice.Price *
                                                    (1 - kv.PsSpecificPrice.Reduction) *
                                                    (1 - clientFamille.FC_Remise.Value / 100) *
                                                    100 / kv.PsSpecificPrice.Price) / 100;
                                                }
                                                else
                                                {
                                                    kv.PsSpecificPrice.Reduction = (100 - (1 - kv.PsSpecificPrice.Reduction) * (1 - clientFamille.FC_Remise.Value / 100) * 100) / 100;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            //CREER LE TARIF CLIENT
                            client = new client_key(
                                0,
                                centrale.Tiers.cbMarq,
                                centrale.cat_tarif,
                                precedent);
                            var clientSpecificPriceKey2 = (client.tiers_cbMarq, centrale.PsCustomer.id_customer);

                            // This step is skipped when an equal rule already exists for this
                            // account and customer, including one built through an earlier family
                            // row.
                            if (!(dictionnaireClientsPalliersQuantite.ContainsKey(clientSpecificPriceKey2) && dictionnaireClientsPalliersQuantite[clientSpecificPriceKey2].Any(ck => ck.Equals(client))))
                            {
                                if (!netPriceDiscountClients.Contains(centrale.Tiers.cbMarq) && !netPriceCategory.Contains(centrale.Tiers.N_CatTarif.Value))
                                {
                                    // A member of a centrale is priced with the centrale's CT_Num;
                                    // otherwise the account's own CT_Num is used.
                                    string cT_Num = centrale.CentraleAchat != null
                                        ? centrale.CentraleAchat.CT_Num
                                        : centrale.Tiers.CT_Num;

                                    var dictAC_ByArRefCtNum_Key = (F_ARTICLE.AR_Ref, cT_Num);
                                    // The per-customer article row is read once per (reference,
                                    // CT_Num) pair and cached, even when the result is null.
                                    if (!dictAcByArRefCtNum.TryGetValue(dictAC_ByArRefCtNum_Key, out artClient))
                                    {
                                        artClient = F_ARTCLIENT.Read(F_ARTICLE.AR_Ref, cT_Num);
                                        dictAcByArRefCtNum[dictAC_ByArRefCtNum_Key] = artClient;
                                    }

                                    if (artClient is not null)
                                    {
                                        // The price comes from AC_PrixVen. If that is zero and a
                                        // coefficient is set, it falls back to AR_PrixAch times
                                        // AC_Coef, for example 8 × 1.5 = 12.
                                        price = artClient.AC_PrixVen.Value;

                                        if (price == 0 && artClient.AC_Coef.Value > 0)
                                        {
                                            if (F_ARTICLE.AR_PrixAch != null
                                                && F_ARTICLE.AR_PrixAch > 0)
                                            {
                                                price = F_ARTICLE.AR_PrixAch.Value * artClient.AC_Coef.Value;
                                            }
                                        }

                                        if (price > 0)
                                        {
                                            // With a tax rate of 20, a price of 120 becomes 120 /
                                            // 1.2 = 100, and then Product.ecotaxe_htsage is
                                            // subtracted. No conversion happens when PsTax is
                                            // null.
                                            if (artClient.AC_PrixTTC != null && artClient.AC_PrixTTC == (short)TarifTTC.TTC && PsTax != null)
                                            {
                                                //les prix indiqués dans sage sont TTC alors que prestashop attend du HT
                                                price = (price /
                                                         (1 + PsTax.Rate / 100)) -
                                                        Product.ecotaxe_htsage;
                                            }
                                        }
                                    }

                                    // If the price is still zero, or there is no per-customer row,
                                    // it falls back to the article row of the tariff category (the
                                    // centrale's category when there is one). That row is cached
                                    // per reference and category and converted by GetHTPrice.
                                    if (price == 0)
                                    {
                                        var N_CatTarifData = (F_ARTICLE.AR_Ref, (centrale.CentraleAchat == null ? centrale.Tiers.N_CatTarif.Value : centrale.CentraleAchat.N_CatTarif.Value));
                                        if (!dictAC_ByArRefCatTarif.TryGetValue(N_CatTarifData, out var articleClient))
                                        {
                                            articleClient = F_ARTCLIENT.ReadReferenceCategorie(F_ARTICLE.AR_Ref,
                                                centrale.CentraleAchat == null ? centrale.Tiers.N_CatTarif.Value : centrale.CentraleAchat.N_CatTarif.Value);
                                            dictAC_ByArRefCatTarif[N_CatTarifData] = articleClient;
                                        }
                                        price = GetHTPrice(F_ARTICLE, articleClient, PsTax, Product);
                                    }

                                    // A positive FC_Remise gives a percentage reduction of
                                    // FC_Remise / 100. Zero gives an amount type with no
                                    // reduction, so the rule only fixes the price. FromQuantity is
                                    // precedent, which is 1 here.
                                    client.PsSpecificPrice = new PsSpecificPrice
                                    {
                                        IdProduct = Product.IdProduct,
                                        IDCurrency = 0,
                                        IDCountry = 0,
                                        IDGroup = 0,
                                        Price = price,
                                        ReductionType = clientFamille.FC_Remise.Value > 0 ? "percentage" : "amount",
                                        Reduction = clientFamille.FC_Remise.Value > 0
                                            ? clientFamille.FC_Remise.Value / 100
                                            : 0,
                                        FromQuantity = (ushort)precedent,
                                        IDShop = Global.CurrentShop.IdShop,
                                        IDShopGroup = Global.CurrentShop.IdShopGroup,
                                        IDCart = 0,
                                        IDCustomer = centrale.PsCustomer.id_customer,
                                        IDProductAttribute = 0,
                                        IDSpecificPriceRule = 0,
                                    };
                                    // The family-client rate is also recorded on the key, so it
                                    // travels with the rule into the returned list.
                                    client.remise_familleclient = client.PsSpecificPrice.Reduction;

                                    liste_client_clients.Add(client);

                                    // The rule is indexed under IDCustomer, which was set to
                                    // centrale.PsCustomer.id_customer, so the key matches the
                                    // lookups above.
                                    var clientSpecificPriceKey3 = (client.tiers_cbMarq, client.PsSpecificPrice.IDCustomer);
                                    if (!dictionnaireClientsPalliersQuantite.ContainsKey(clientSpecificPriceKey3))
                                    {
                                        dictionnaireClientsPalliersQuantite[clientSpecificPriceKey3] = new List<client_key>();
                                    }

                                    dictionnaireClientsPalliersQuantite[clientSpecificPriceKey3].Add(client);
                                }
                            }
                        }
                    }
                }

                // Second phase, CatFamille modes only. The accounts left in the exception list,
                // meaning those without a family-client row of their own, get family-category
                // discounts and quantity tiers.
                if (mode == RemiseMode.RemiseEnCascadeCatFamille || mode == RemiseMode.RemiseCumuleeCatFamille)
                {
                    foreach (F_COMPTET c in listF_COMPTETToApplySpecials)
                    {
                        precedent = 1;
                        remise = 0;
                        // Each local customer of the account is handled separately, with its own
                        // list of Centrale entries.
                        foreach (Customer customer2 in (c == null ? null : Customer.ReadListSage(c.cbMarq)))
                        {
                            List<Centrale> centrales = new List<Centrale>();
                            idcustomer si = Temp.ListPrestashopCustomer.ContainsKey((uint)customer2.Pre_Id)
                                ? Temp.ListPrestashopCustomer[(uint)customer2.Pre_Id]
                                : null;

                            // A customer missing from Temp.ListPrestashopCustomer produces
                            // nothing. Otherwise the list starts with the account itself, followed
                            // by every account listed under it as a centrale whose customers exist
                            // in the shop.
                            if (c != null && si != null)
                            {
                                centrales.Add(new Centrale(c, customer2, si));
                                if (c != null && !string.IsNullOrEmpty(c.CT_Num))
                                {
                                    foreach (F_COMPTET cs in F_COMPTET.ListCentrale(c.CT_Num))
                                    {
                                        List<Customer> customersCentrale = cs == null ? null : Customer.ReadListSage(cs.cbMarq);
                                        if (c != null && customersCentrale != null && customersCentrale.Count() > 0)
                                        {
                                            foreach (Customer cs1 in customersCentrale)
                                            {
                                                idcustomer psCustomerBis = Temp.ListPrestashopCustomer.ContainsKey((uint)cs1.Pre_Id)
                                                    ? Temp.ListPrestashopCustomer[(uint)cs1.Pre_Id]
                                                    : null;

                                                if (psCustomerBis != null)
                                                {
                                                    centrales.Add(new Centrale(cs, cs1, psCustomerBis, c));
                                                }
                                            }
                                        }
                                    }
                                }

                                foreach (Centrale centrale in centrales)
                                {
                                    precedent = 1;
                                    price = 0;
                                    remise = 0;

                                    // The family tariff row for this family and the entry's tariff
                                    // category, cached per pair, including null results.
                                    var key = (Fam.FA_CodeFamille, centrale.cat_tarif);
                                    if (!dictFT_ByFACodeFammilleNCatTarif.TryGetValue(key, out famTarif))
                                    {
                                        famTarif = F_FAMTARIF.ReadReferenceCategorie(Fam.FA_CodeFamille, centrale.cat_tarif);
                                        dictFT_ByFACodeFammilleNCatTarif[key] = famTarif;
                                    }

                                    // Without a family tariff row for the category, nothing is
                                    // created or changed for this entry.
                                    if (famTarif != null)
                                    {
                                        client = new client_key(
                                    0,
                                    centrale.Tiers.cbMarq,
                                    centrale.cat_tarif,
                                    precedent
                                    );

                                        // A positive FT_Remise is applied to every existing rule
                                        // of this account and customer, and the entry then ends
                                        // with continue, so the quantity tiers below are never
                                        // read. With no rules indexed there is nothing to adjust,
                                        // and the entry is skipped too.
                                        if (famTarif.FT_Remise > 0)
                                        {
                                            if (!dictionnaireClientsPalliersQuantite.TryGetValue((centrale.Tiers.cbMarq, centrale.PsCustomer.id_customer), out var client_palliers_quantites))
                                            {
                                                continue;
                                            }

                                            foreach (client_key kv in client_palliers_quantites)
                                            {
                                                // The rate is stored as a fraction on each rule
                                                // before cumulremise runs, as in the family-client
                                                // step of the first phase.
                                                kv.remise_famillecategorie = famTarif.FT_Remise.Value / 100;

                                                if (mode == RemiseMode.RemiseCumuleeCatFamille)
                                                {
                                                    //Mettre à jour la specific price  du palier en fonction de la remise famille
                                                    kv.PsSpecificPrice.Reduction = kv.cumulremise();
                                                }
                                                else if (mode == RemiseMode.RemiseEnCascadeCatFamille)
                                                {
                                                    // Same cascade as in the first phase, with FT_Remise
                                                    // as the extra rate. R = 0.25 and a rate
                                                    // contributing 0.10 give 1 - 0.75 × 0.9 = 0.325.
                                                    if (kv.PsSpecificPrice.Price > 0)
                                                    {
                                                        kv.PsSpecificPrice.Reduction = (100 -
                                                        kv.PsSpecificPrice.Price *
                                                        (1 - kv.PsSpecificPrice.Reduction) *
                                                        (1 - famTarif.FT_Remise.Value / 100) *
                                                        100 / kv.PsSpecificPrice.Price) / 100;
                                                    }
                                                    else
                                                    {
                                                        kv.PsSpecificPrice.Reduction =
                                                            (100 -
                                                            (1 - kv.PsSpecificPrice.Reduction) *
                                                            (1 - famTarif.FT_Remise.Value / 100) * 100) / 100;
                                                    }
                                                }
                                            }
                                            continue;
                                        }

                                        // From here on, FT_Remise is zero or below. The price uses
                                        // the article row of account c rather than the entry's
                                        // row, and this read bypasses the cache.
                                        artClient = F_ARTCLIENT.Read(F_ARTICLE.AR_Ref, c.CT_Num);
                                        if (artClient != null)
                                        {
                                            price = artClient.AC_PrixVen.Value;
                                            // A rounding rule on the row snaps the price to a
                                            // multiple of AR_Valeur. With price 12.34 and step
                                            // 0.05, 12.34 / 0.05 = 246.8: rounding gives 247 ×
                                            // 0.05 = 12.35, ceiling also gives 12.35, and floor
                                            // gives 246 × 0.05 = 12.30. A step of zero or less
                                            // leaves the price as read.
                                            if (artClient != null
                                                && artClient.AC_Arrondi != null
                                                && artClient.AC_Arrondi != 0)
                                            {
                                                var arrondiVal =
                                                    P_ARRONDI.Read(artClient.AC_Arrondi.Value);
                                                var arrondiVal2 = arrondiVal.AR_Valeur.Value;
                                                if (arrondiVal2 > 0)
                                                {
                                                    var tempOperation = (price / arrondiVal2);
                                                    // Types other than 2, 3, 5 and 6 fall to the default
                                                    // branch and round to nearest, with halves going
                                                    // away from zero.
                                                    switch (arrondiVal.AR_Type)
                                                    {
                                                        case 1: //CLASSIQUE
                                                        case 4: //CLASSIQUE MULTIPLE
                                                        default:
                                                            price = Math.Round(tempOperation, 0, MidpointRounding.AwayFromZero) * arrondiVal2;
                                                            break;
                                                        case 2: //SUPERIEUR
                                                        case 5: //SUPERIEUR  MULTIPLE
                                                            price = Math.Ceiling(tempOperation) * arrondiVal2;
                                                            break;
                                                        case 3: //Inferieur
                                                        case 6: //Inferieur  MULTIPLE
                                                            price = Math.Floor(tempOperation) * arrondiVal2;
                                                            break;
                                                    }
                                                }
                                            }

                                            // Same coefficient fallback and tax conversion as in
                                            // the first phase. They run after rounding, so
                                            // rounding applies only to AC_PrixVen and not to a
                                            // derived price.
                                            if (price == 0 && artClient.AC_Coef.Value > 0)
                                            {
                                                if (F_ARTICLE.AR_PrixAch != null
                                                    && F_ARTICLE.AR_PrixAch > 0)
                                                {
                                                    price = F_ARTICLE.AR_PrixAch.Value * artClient.AC_Coef.Value;
                                                }
                                            }

                                            if (price > 0)
                                            {
                                                if (artClient.AC_PrixTTC != null && artClient.AC_PrixTTC == (short)TarifTTC.TTC && PsTax != null)
                                                {
                                                    //les prix indiqués dans sage sont TTC alors que prestashop attend du HT
                                                    price = (price /
                                                             (1 + PsTax.Rate / 100)) -
                                                            Product.ecotaxe_htsage;
                                                }
                                            }
                                        }


                                        F_ARTCLIENT articleClient = null;
                                        // With no usable per-customer price, the article row of
                                        // c's tariff category is read directly, without the cache,
                                        // and converted by GetHTPrice.
                                        if (price == 0 && c != null)
                                        {
                                            articleClient = F_ARTCLIENT.ReadReferenceCategorie(F_ARTICLE.AR_Ref, c.N_CatTarif.Value);
                                            price = GetHTPrice(F_ARTICLE, articleClient, PsTax, Product);
                                        }

                                        // Vérifier si des paliers sont définis dans F_FAMTARIFQTE
                                        short cpt = c.N_CatTarif.Value;

                                        List<F_FAMTARIFQTE> l;

                                        (string FA_CodeFamille, int N_CatTarif) clefDictFQ = (Fam.FA_CodeFamille, cpt);

                                        if (!dictFQToutesLesPalliersQuantiteParFamilleCategorie.TryGetValue(clefDictFQ, out l))
                                        {
                                            // Tier rows are selected by a code made of "a" and the
                                            // two-digit category number; category 3 gives "a03".
                                            string categoryCode = "a" + cpt.ToString("00");

                                            l = F_FAMTARIFQTE.ListReferenceCategorieType(Fam.FA_CodeFamille, categoryCode)
                                                            .OrderBy(r => r.FQ_BorneSup)
                                                            .ToList();

                                            dictFQToutesLesPalliersQuantiteParFamilleCategorie[clefDictFQ] = l;
                                        }

                                        // First tier pass, run only when some tier has a positive
                                        // first discount. It copies the customer's rule in force
                                        // to the start of each tier that yields a line, so the
                                        // second pass has a rule at every tier start to adjust.
                                        if (l.Any(result => result.FQ_Remise01REM_Valeur.Value > 0))
                                        {
                                            k = 0;

                                            for (int index = 0; index < l.Count; index++)
                                            {
                                                F_FAMTARIFQTE r = l[index];
                                                remise = r.FQ_Remise01REM_Valeur.Value;

                                                // Only types 1 and 2 count; any other type makes the
                                                // tier's own discount zero.
                                                if (r.FQ_Remise01REM_Type != 1 && r.FQ_Remise01REM_Type != 2)
                                                {
                                                    remise = 0;
                                                }

                                                // A zero tier right after a discounted one still
                                                // produces a line, so the discount stops at that
                                                // quantity instead of carrying on upward.
                                                if (remise > 0 || (remise == 0 && index > 0 && l[index - 1].FQ_Remise01REM_Valeur.Value > 0))
                                                {
                                                    // The new key is on account c with its tariff
                                                    // category and starts at the current tier's start
                                                    // quantity.
                                                    client = new client_key(
                                                    0,
                                                    c.cbMarq,
                                                    c.N_CatTarif.Value,
                                                    precedent
                                                    );

                                                    // Finds the rule in force at this tier's start:
                                                    // among rules of this account and customer with
                                                    // attribute 0 and FromQuantity not above precedent,
                                                    // the highest start wins. With rules starting at 1
                                                    // and 20, a tier starting at 11 picks the rule from
                                                    // 1, and a tier at 25 picks the rule from 20.
                                                    PsSpecificPrice originalRuleClient = null;

                                                    //fait des modifications à l'original pour compléter SPECIFIC PRICE DU PALIER CLIENT SANS SAGE ET COMPLÉTER LA REMISE FAMILLE CLIENT SI PRESENTE SANS SAGE
                                                    if (dictionnaireClientsPalliersQuantite.TryGetValue((client.tiers_cbMarq, si.id_customer), out var client_palliers_quantites2))
                                                    {
                                                        foreach (client_key preservedClientRule in client_palliers_quantites2.Where(ck => ck.product_attribute == client.product_attribute))
                                                        {
                                                            if (preservedClientRule.PsSpecificPrice.FromQuantity <= precedent && (originalRuleClient is null || originalRuleClient.FromQuantity <= preservedClientRule.PsSpecificPrice.FromQuantity))
                                                            {
                                                                originalRuleClient = preservedClientRule.PsSpecificPrice;
                                                            }
                                                        }
                                                    }

                                                    var clientSpecificPriceKey = (client.tiers_cbMarq, si.id_customer);
                                                    var data = (dictionnaireClientsPalliersQuantite.ContainsKey(clientSpecificPriceKey) && dictionnaireClientsPalliersQuantite[clientSpecificPriceKey].Any(ck => ck.Equals(client)));
                                                    // Without a rule in force there is nothing to copy.
                                                    // If an equal key is already indexed, this tier
                                                    // start is already covered.
                                                    if (originalRuleClient != null && !data)
                                                    {
                                                        if (r.FQ_Remise01REM_Type == 2)
                                                            remise = originalRuleClient.Price != 0 ? r.FQ_Remise01REM_Valeur.Value / originalRuleClient.Price * 100 : 0;

                                                        // The copy keeps the found rule's price and
                                                        // reduction, moves its start to precedent, and uses
                                                        // the local customer's Pre_Id as IDCustomer.
                                                        client.PsSpecificPrice = new PsSpecificPrice
                                                        {
                                                            IdProduct = Product.IdProduct,
                                                            IDCurrency = 0,
                                                            IDCountry = 0,
                                                            IDGroup = 0,
                                                            Price = originalRuleClient.Price,
                                                            ReductionType = originalRuleClient.Reduction > 0 ? "percentage" : "amount",
                                                            Reduction = originalRuleClient.Reduction > 0 ? originalRuleClient.Reduction : 0,
                                                            FromQuantity = (uint)precedent,
                                                            IDShop = Global.CurrentShop.IdShop,
                                                            IDShopGroup = Global.CurrentShop.IdShopGroup,
                                                            IDCart = 0,
                                                            IDCustomer = (uint)customer2.Pre_Id,
                                                            IDProductAttribute = 0,
                                                            IDSpecificPriceRule = 0
                                                        };

                                                        // The copied reduction is stored as the key's
                                                        // family-category share.
                                                        client.remise_famillecategorie = client.PsSpecificPrice.Reduction;

                                                        liste_client_clients.Add(client);

                                                        if (!dictionnaireClientsPalliersQuantite.ContainsKey(clientSpecificPriceKey))
                                                        {
                                                            dictionnaireClientsPalliersQuantite[clientSpecificPriceKey] = new List<client_key>();
                                                        }

                                                        // The copy is indexed right away, so a later tier in
                                                        // this pass can find it as the rule in force.
                                                        dictionnaireClientsPalliersQuantite[clientSpecificPriceKey].Add(client);
                                                    }

                                                    k = index;
                                                }

                                                // Tiers are in ascending FQ_BorneSup, so each upper
                                                // bound plus one becomes the next tier's start:
                                                // bounds 10 and 50 give starts of 1, 11 and 51. A
                                                // null or zero bound leaves the start unchanged.
                                                if (r.FQ_BorneSup != null && r.FQ_BorneSup.Value != 0)
                                                {
                                                    precedent = Convert.ToInt64(r.FQ_BorneSup.Value) + 1;
                                                }
                                            }
                                        }

                                        // The second tier pass restarts from quantity 1 and walks
                                        // the same tiers, this time adding each tier's discount to
                                        // the rules the first pass ensured exist.
                                        precedent = 1;
                                        remise = 0;

                                        k = 0;

                                        //BOUCLE
                                        List<client_key> pallier_qte_client_avec_remise_famille = new List<client_key>();

                                        // pallier_qte_client_avec_remise_famille collects the
                                        // rules already adjusted in this pass. Each rule is
                                        // therefore adjusted at most once, by the first tier whose
                                        // start is not below the rule's own start.
                                        if (l.Any(result => result.FQ_Remise01REM_Valeur.Value > 0))
                                        {
                                            precedent = 1;
                                            remise = 0;

                                            k = 0;
                                            for (int index = 0; index < l.Count; index++)
                                            {
                                                F_FAMTARIFQTE r = l[index];
                                                remise = r.FQ_Remise01REM_Valeur.Value;

                                                if (r.FQ_Remise01REM_Type != 1 && r.FQ_Remise01REM_Type != 2)
                                                {
                                                    remise = 0;
                                                }

                                                if (remise > 0 || (remise == 0 && index > 0 && l[index - 1].FQ_Remise01REM_Valeur.Value > 0))
                                                {
                                                    // remise is rebuilt for each tier as a percent of
                                                    // price. Type 1 adds the value itself; type 2
                                                    // converts an amount into a percent. At price 50,
                                                    // type 1 with 10 gives 45 and 10, and type 2 with 5
                                                    // also gives 45 and 10. A tier that only closes a
                                                    // discounted run contributes zero from its first
                                                    // discount.
                                                    remise = 0;

                                                    client = new client_key(
                                                    0, // product_attribute
                                                    c.cbMarq,
                                                    c.N_CatTarif.Value,
                                                    precedent
                                                    );

                                                    decimal price_;

                                                    price_ = price;

                                                    if (r.FQ_Remise01REM_Type == 1)
                                                    {
                                                        price_ = price * ((100M - r.FQ_Remise01REM_Valeur.Value) / 100M);
                                                        remise += r.FQ_Remise01REM_Valeur.Value;
                                                    }
                                                    else if (r.FQ_Remise01REM_Type == 2)
                                                    {
                                                        remise += price != 0 ? r.FQ_Remise01REM_Valeur.Value / price * 100 : 0;
                                                        price_ = price - r.FQ_Remise01REM_Valeur.Value;
                                                    }

                                                    // The second and third discounts apply to the
                                                    // already discounted price, and remise becomes the
                                                    // total drop from price. From 45, a second discount
                                                    // of 20 percent gives 36 and a remise of 28; a third
                                                    // discount as an amount of 6 gives 30 and a remise
                                                    // of 40.
                                                    if (r.FQ_Remise02REM_Valeur != null && r.FQ_Remise02REM_Valeur > 0)
                                                    {
                                                        decimal price_2 = price_;

                                                        if (r.FQ_Remise02REM_Type == 1)
                                                        {
                                                            price_2 = price_ * ((100 - r.FQ_Remise02REM_Valeur.Value) / 100);
                                                        }
                                                        else if (r.FQ_Remise02REM_Type == 2)
                                                        {
                                                            price_2 = price_ - r.FQ_Remise02REM_Valeur.Value;
                                                        }

                                                        remise = 100 - (price_2 / price) * 100;

                                                        if (r.FQ_Remise03REM_Valeur != null && r.FQ_Remise03REM_Valeur > 0)
                                                        {
                                                            decimal price_3 = price_2;

                                                            if (r.FQ_Remise03REM_Type == 1)
                                                            {
                                                                price_3 = price_2 * ((100 - r.FQ_Remise03REM_Valeur.Value) / 100);
                                                            }
                                                            else if (r.FQ_Remise03REM_Type == 2)
                                                            {
                                                                price_3 = price_2 - r.FQ_Remise03REM_Valeur.Value;
                                                            }

                                                            remise = 100 - (price_3 / price) * 100;
                                                        }
                                                    }

                                                    //fait des modifications à l'original pour compléter SPECIFIC PRICE DU PALIER CLIENT AVEC REMISE FAMILLE SANS SAGE
                                                    if (dictionnaireClientsPalliersQuantite.TryGetValue((client.tiers_cbMarq, si.id_customer), out var client_palliers_quantites3))
                                                    {
                                                        // Rules of this account and customer whose start is
                                                        // not above this tier's start receive remise, unless
                                                        // they were already adjusted. In cumulative mode
                                                        // remise / 100 is added, ignored when not positive:
                                                        // 0.10 plus 28 percent gives 0.38. In cascade mode
                                                        // the two are combined: 1 - 0.9 × 0.72 = 0.352.
                                                        foreach (client_key preservedClientRule in client_palliers_quantites3.Where(ck => ck.PsSpecificPrice.FromQuantity <= precedent))
                                                        {
                                                            if (!pallier_qte_client_avec_remise_famille.Contains(preservedClientRule))
                                                            {
                                                                if (mode == RemiseMode.RemiseCumuleeCatFamille)
                                                                {
                                                                    preservedClientRule.PsSpecificPrice.Reduction += remise / 100 > 0 ? remise / 100 : 0;
                                                                }
                                                                else if (mode == RemiseMode.RemiseEnCascadeCatFamille)
                                                                {
                                                                    if (preservedClientRule.PsSpecificPrice.Price != 0)
                                                                    {
                                                                        preservedClientRule.PsSpecificPrice.Reduction = (100 - preservedClientRule.PsSpecificPrice.Price * (1 - preservedClientRule.PsSpecificPrice.Reduction) * (1 - remise / 100) * 100 / preservedClientRule.PsSpecificPrice.Price) / 100;
                                                                    }
                                                                    else
                                                                    {
                                                                        preservedClientRule.PsSpecificPrice.Reduction = (100 - (1 - preservedClientRule.PsSpecificPrice.Reduction) * (1 - remise / 100) * 100) / 100;
                                                                    }
                                                                }

                                                                pallier_qte_client_avec_remise_famille.Add(preservedClientRule);
                                                            }
                                                        }
                                                    }


                                                    // At the last tier, rules starting at or beyond its
                                                    // start that no tier has reached yet receive the
                                                    // last tier's remise in the same way. Here the
                                                    // cumulative addition is not limited to positive
                                                    // values.
                                                    if (index == l.Count - 1)
                                                    {
                                                        if (dictionnaireClientsPalliersQuantite.TryGetValue((client.tiers_cbMarq, si.id_customer), out var palliers_anteriors))
                                                        {
                                                            foreach (client_key preservedClientRule in palliers_anteriors.Where(ck => ck.PsSpecificPrice.FromQuantity >= precedent && !pallier_qte_client_avec_remise_famille.Contains(ck)))
                                                            {
                                                                if (!pallier_qte_client_avec_remise_famille.Contains(preservedClientRule))
                                                                {
                                                                    if (mode == RemiseMode.RemiseCumuleeCatFamille)
                                                                    {
                                                                        preservedClientRule.PsSpecificPrice.Reduction += remise / 100;
                                                                    }
                                                                    else if (mode == RemiseMode.RemiseEnCascadeCatFamille)
                                                                    {
                                                                        if (preservedClientRule.PsSpecificPrice.Price != 0)
                                                                        {
                                                                            preservedClientRule.PsSpecificPrice.Reduction = (100 - preservedClientRule.PsSpecificPrice.Price * (1 - preservedClientRule.PsSpecificPrice.Reduction) * (1 - remise / 100) * 100 / preservedClientRule.PsSpecificPrice.Price) / 100;
                                                                        }
                                                                        else
                                                                        {
                                                                            preservedClientRule.PsSpecificPrice.Reduction = (100 - (1 - preservedClientRule.PsSpecificPrice.Reduction) * (1 - remise / 100) * 100) / 100;
                                                                        }
                                                                    }

                                                                    pallier_qte_client_avec_remise_famille.Add(preservedClientRule);
                                                                }
                                                            }
                                                        }
                                                    }

                                                    k = index;
                                                }

                                                // Advances the start exactly as in the first pass,
                                                // so both passes see the same tier starts.
                                                if (r.FQ_BorneSup != null && r.FQ_BorneSup.Value != 0)
                                                {
                                                    precedent = Convert.ToInt64(r.FQ_BorneSup.Value) + 1;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                listF_COMPTETToApplySpecials = null;
            }

            // When ChronoSynchroStockPriceActif is set, the time elapsed since inter is logged
            // with the article reference under the 213-RemisesFamilleClient label.
            if (ChronoSynchroStockPriceActif) log_chrono.Add("213-RemisesFamilleClient;" + F_ARTICLE.AR_Ref + ";" + (DateTime.UtcNow - inter).ToString());
            inter = DateTime.UtcNow;

            // The group list is returned as received. The client list is the incoming one, with
            // new rules appended and existing ones adjusted. Each set becomes a new list in the
            // set's enumeration order.
            return new SpecificPriceList
            {
                prixSpecifiqueGroupes = liste_client_groups,
                prixSpecifiqueClients = liste_client_clients,
                rateExceptionClients = rateExceptionClients.ToList(),
                netPriceDiscountClients = netPriceDiscountClients.ToList(),
                rateFamilleClients = rateFamilleClients.ToList(),
                rateCategoryArticle = rateCategoryArticle.ToList(),
                rateClientArticle = rateClientArticle.ToList(),
                netPriceCategory = netPriceCategory.ToList(),
                offDiscountClients = offDiscountClients.ToList(),
                offDiscountCategoryArticle = offDiscountCategoryArticle.ToList(),
                offDiscountCategoryFamille = offDiscountCategoryFamille.ToList()
            };
        }
    }
}
