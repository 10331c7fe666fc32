/*
 * Builds the customer-level specific prices for one article from its exception tariff rows
 * (F_ARTCLIENT) and returns them as a SpecificPriceList. Each tariff row is matched to an
 * in-memory third party or head office. It is then expanded into the PrestaShop customers linked
 * to it. For each customer, unit prices from GetUnitPrices or from quantity tiers (F_TARIFQTE)
 * become PsSpecificPrice entries keyed by client_key. All entries collect in one prixSpecifique
 * list, and Contains/Read on it decide whether a later step adds a key or adjusts one already
 * written. For this reason the order of the steps matters. In the cumulated, cascade and article
 * discount modes, a second pass then adds category tiers on top of the customer entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALTALOR.Model.Sage;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using Renci.SshNet;
using ZALTALOR.Core.Parametres;
using ZALTALOR.Model;
using ZALTALOR.Core.Sync;

namespace ZALTALOR.Core.Sync
{
    public partial class SynchronisationArticle
    {
        /// <summary>
        /// Returns the specific prices for every customer tied to the article's exception tariffs.
        /// The mode argument selects which customers are skipped and how a second discount on an
        /// existing key is merged (added, cascaded or left alone). The inter argument is the start
        /// time used only for the chrono log line at the end.
        /// </summary>
        private SpecificPriceList SpecificPriceTarifException(F_ARTICLE F_ARTICLE, Article Article, CompositionArticle CompositionArticle, PsProduct Product, PsTax PsTax, RemiseMode mode, DateTime inter)
        {
            // Used only to check that a head-office member's PrestaShop account exists, since
            // members are not looked up in the in-memory customer dictionary.
            PsCustomerRepository repo_customer = new PsCustomerRepository();
            // Lower bound of the quantity tier being written. It is reset to 1 for each customer
            // and each unit price, and raised after each tier from that tier's upper bound.
            long FromQuantity = 1;

            decimal PriceHT;
            decimal PriceException;
            decimal ReductionPercentage;
            int idx = 0;
            List<int> client = new List<int>();
            List<int> clientFromCategory = new List<int>();
            List<int> clientFromClient = new List<int>();
            List<int> articleAvecRemise = new List<int>();
            List<int> exsitingDiscountCumulated = new List<int>();
            List<int> prixnetArticle = new List<int>();
            List<int> articleOffDiscount = new List<int>();
            List<int> articleOffDiscountFromClient = new List<int>();
            List<int> exsitingArticleOffDiscountCumulated = new List<int>();
            // Placeholder only; every branch below builds a fresh key before using it.
            client_key client_Key = new client_key(0, 0, 0, 0, 0m, 0m);
            // Accumulated customer entries returned as prixSpecifiqueClients. Each branch first
            // checks Contains, so the first entry written for a key is kept and later steps can
            // only modify it through Read.
            List<client_key> prixSpecifique = new List<client_key>();
            List<group_key> specificprices_Groups = new List<group_key>();
            // Counter that caps the diag-tier1 log line at 20 writes per call, across all
            // customers and unit prices.
            int cpt = 0;
            // Range prices are loaded only when the article has a first range (AR_Gamme1 neither
            // null nor 0); otherwise null is passed on to GetUnitPrices.
            List<F_TARIFGAM> tarifgam = F_ARTICLE.AR_Gamme1 is null or 0 ? null : F_TARIFGAM.ListReference(F_ARTICLE.AR_Ref);
            // The known account numbers combine the customer dictionary keys with the head-office
            // list, so a tariff row is kept if its CT_Num is in either source.
            List<string> ct_Nums = Temp.ListF_COMPTET.Keys.ToList();
            ct_Nums.AddRange(Temp.ListF_COMPTET_Centrales.Select(c => c.CT_Num));
            // The hash set makes the two Where filters below a constant-time lookup per tariff
            // row.
            HashSet<string> ct_NumHasShet = new HashSet<string>(ct_Nums);
            // Every exception tariff row for the article. The rows are split below into rows for
            // unknown accounts, which are only logged, and rows for known accounts, which produce
            // prices.
            List<F_ARTCLIENT> categorieArticles = F_ARTCLIENT.List(F_ARTICLE.AR_Ref).ToList();
            // Limits the orphan diagnostic to the first 10 rows for this article.
            int diagOrphelinMax = 0;
            // Rows whose account is not loaded in memory produce no price at all; this loop only
            // logs them.
            foreach (var categorieArticle in categorieArticles.Where(c => !ct_NumHasShet.Contains(c.CT_Num)))
            {
                // Diagnostic : tarif d'exception ignore car client absent de la liste en memoire
                if (diagOrphelinMax++ < 10)
                    Log.WriteLog($"{DateTime.Now:HH:mm:ss.fff} SpecificPriceTarifException[diag-exception-ignoree] AR_Ref={F_ARTICLE.AR_Ref} CT_Num={categorieArticle.CT_Num} : " +
                        $"tarif d'exception ignore, client absent de la liste en memoire ({Temp.ListF_COMPTET.Count} client(s) + {Temp.ListF_COMPTET_Centrales.Count} centrale(s)) " +
                        $"- il faut un tiers de type client, rattache a un compte PrestaShop (table Customer) ACTIF de la boutique courante");
            }
            // Each remaining row is for an account present in memory and may yield entries for
            // several PrestaShop customers.
            foreach (var categorieArticle in categorieArticles.Where(x => ct_NumHasShet.Contains(x.CT_Num)))
            {
                // Liste des centrales
                List<Centrale> centrales = new List<Centrale>();
                // Because the row passed the set filter, its CT_Num is found either as a
                // dictionary key or in the head-office list. The dictionary is tried first.
                F_COMPTET oCentrale = Temp.ListF_COMPTET.ContainsKey(categorieArticle.CT_Num) ? Temp.ListF_COMPTET[categorieArticle.CT_Num] : Temp.ListF_COMPTET_Centrales.FirstOrDefault(c => c.CT_Num == categorieArticle.CT_Num);
                // Customer records linked to the account itself, read by its cbMarq.
                List<Customer> customers = oCentrale == null ? null : Customer.ReadListSage(oCentrale.cbMarq);
                // Both the account and its customer list must be present before any direct
                // customer is added.
                if (oCentrale != null && customers != null)
                {
                    // Reccupération des clients depuis la centrale
                    foreach (var customer in customers)
                    {
                        // A linked customer is kept only if its Pre_Id is a key of the in-memory
                        // PrestaShop customer dictionary.
                        idcustomer idcustomer = Temp.ListPrestashopCustomer.ContainsKey((uint)customer.Pre_Id) ? Temp.ListPrestashopCustomer[(uint)customer.Pre_Id] : null;

                        if (idcustomer != null)
                        {
                            // Direct customer: the account itself is the Tiers and no buying head
                            // office is set.
                            centrales.Add(new Centrale(oCentrale, customer, idcustomer));
                        }
                    }
                }
                // reccupératon des clients depuis la liste des centrales
                foreach (var centraleComptet in F_COMPTET.ListCentrale(oCentrale.CT_Num))
                {
                    // Members attached to this account as head office are read one by one. A
                    // member counts only if it has a customer record whose Pre_Id ExistCustomer
                    // confirms.
                    Customer customer = centraleComptet == null ? null : Customer.ReadSage(centraleComptet.cbMarq);
                    // The idcustomer is built from Pre_Id here rather than taken from the
                    // in-memory dictionary used for direct customers.
                    idcustomer idcustomer = customer != null && repo_customer.ExistCustomer((uint)customer.Pre_Id) ? new idcustomer { id_customer = (uint)customer.Pre_Id } : null;
                    // All three values must be non-null before a member is added.
                    if (centraleComptet != null && customer != null && idcustomer != null)
                    {
                        // Passing oCentrale sets CentraleAchat. Price lookups below then use the
                        // head office's CT_Num, so a member receives the head office's tariff
                        // under its own customer id.
                        centrales.Add(new Centrale(centraleComptet, customer, idcustomer, oCentrale));
                    }
                }
                // Diagnostic : tarif d'exception associe a une centrale sans compte PrestaShop actif la boutique courante
                if (centrales.Count == 0)
                    Log.WriteLog($"{DateTime.Now:HH:mm:ss.fff} SpecificPriceTarifException[diag-exception-sans-compte] AR_Ref={F_ARTICLE.AR_Ref} CT_Num={categorieArticle.CT_Num} : " +
                        $"aucun compte PrestaShop actif rattache (comptes Customer={(customers == null ? 0 : customers.Count)}, " +
                        $"dont presents parmi les clients PrestaShop actifs={(customers == null ? 0 : customers.Count(c_ => Customer.Exist(c_.Pre_Id, c_.Pre_WS_URL)))})");
                // Pour chaque client lier au tarif exceptionnel courant
                foreach (Centrale centrale in centrales)
                {
                    // En mode remise par fiche, on ignore les tarifs exceptionnels des clients ayant une remise sur fiche (CT_Taux01)
                    if (mode == RemiseMode.RemiseArticle && centrale.Tiers.CT_Taux01 != 0)
                        Log.WriteLog($"{DateTime.Now:HH:mm:ss.fff} SpecificPriceTarifException[diag-exception-mode] AR_Ref={F_ARTICLE.AR_Ref} CT_Num={categorieArticle.CT_Num} : " +
                            $"tarif d'exception ignore, mode de remise 'remise client' et le client a une remise client (CT_Taux01={centrale.Tiers.CT_Taux01})");
                    // Same test as the log above, inverted. In RemiseArticle mode, a customer with
                    // a non-zero CT_Taux01 gets nothing from this row; in every other mode all
                    // customers go through.
                    if (mode != RemiseMode.RemiseArticle || centrale.Tiers.CT_Taux01 == 0m)
                    {
                        // Resets the tier start and the percentage before each customer.
                        FromQuantity = 1;
                        ReductionPercentage = 0m;
                        // Key parts are the attribute id (0 here), the third party's cbMarq, its
                        // tariff category and the starting quantity.
                        client_Key = new client_key(0, centrale.Tiers.cbMarq, centrale.cat_tarif, FromQuantity);
                        // Base excluding-tax price, which GetUnitPrices uses as the starting point
                        // for this row.
                        PriceHT = GetHTPrice(F_ARTICLE, categorieArticle, PsTax, Product);
                        // Every processed customer's cbMarq is recorded, even if no entry ends up
                        // written for it. The list is returned as rateExceptionClients.
                        client.Add(centrale.Tiers.cbMarq);
                        // Recuperation du prix du client courant
                        var qtePrice = GetUnitPrices(F_ARTICLE, Article, CompositionArticle, centrale.CentraleAchat != null ? centrale.CentraleAchat.CT_Num : centrale.Tiers.CT_Num,
                                PriceHT, categorieArticle.AC_PrixTTC == (short)TarifTTC.TTC, PsTax, Product.ecotaxe_htsage, tarifgam);
                        // si pas de liste de prix aux quantités
                        var unitPricesClient = F_TARIFQTE.ListReferenceCategorie(F_ARTICLE.AR_Ref, (centrale.CentraleAchat != null) ? centrale.CentraleAchat.CT_Num : centrale.Tiers.CT_Num).OrderBy(x => x.TQ_PrixNet).ToList();

                        // First case: GetUnitPrices returned nothing but the customer's account
                        // has quantity tiers. Net-price entries are then written at product level
                        // with attribute id 0.
                        if (!qtePrice.Any() && unitPricesClient.Any())
                        {

                            // Only tier lists with at least one positive net price are used here.
                            // Lists with discounts only produce nothing in this case.
                            if (unitPricesClient.Any(x => x.TQ_PrixNet > 0))
                            {
                                // Tiers are visited in ascending net price order. Each tier's
                                // start comes from the upper bound of the tier visited before it.
                                foreach (F_TARIFQTE tarifQte in unitPricesClient)
                                {
                                    client_Key = new client_key(0, centrale.Tiers.cbMarq, centrale.cat_tarif, FromQuantity);

                                    // A tier with a zero net price writes no entry but still moves
                                    // FromQuantity forward through its upper bound below.
                                    if (tarifQte.TQ_PrixNet != 0)
                                    {
                                        PriceException = tarifQte.TQ_PrixNet.Value;

                                        // Si passage par les prix-nets, calcul du prix unitaire
                                        if (PriceException > 0)
                                        {
                                            // When the tariff is kept including tax, the net price
                                            // is turned into an excluding-tax price before it is
                                            // stored.
                                            if (categorieArticle.AC_PrixTTC == (short)TarifTTC.TTC)
                                            {
                                                if (PsTax != null)
                                                {
                                                    // Example: a net price of 120 with a 20% rate gives
                                                    // 120 / 1.20 = 100; an eco-tax of 0.50 then leaves
                                                    // 99.50. With no tax object the price stays as
                                                    // entered.
                                                    PriceException = (PriceException / (1 + (PsTax.Rate / 100))) - Product.ecotaxe_htsage;
                                                }
                                            }
                                        }
                                        // An entry already written for the same key is left
                                        // untouched here.
                                        if (!Contains(prixSpecifique, client_Key))
                                        {
                                            // Fixed-price entry: the net price replaces the
                                            // product price and no reduction is applied.
                                            client_Key.PsSpecificPrice = new PsSpecificPrice
                                            {
                                                IdProduct = Product.IdProduct,
                                                IDCurrency = 0,
                                                IDCountry = 0,
                                                IDGroup = 0,
                                                Price = PriceException,
                                                ReductionType = "amount",
                                                Reduction = 0m,
                                                FromQuantity = (ushort)FromQuantity,
                                                IDShop = Global.CurrentShop.IdShop,
                                                IDShopGroup = Global.CurrentShop.IdShopGroup,
                                                IDCart = 0,
                                                IDCustomer = Convert.ToUInt32(centrale.Customer.Pre_Id),
                                                IDProductAttribute = 0,
                                                IDSpecificPriceRule = 0
                                            };

                                            prixSpecifique.Add(client_Key);

                                            // prixnetArticle holds each customer with a net-price
                                            // entry once.
                                            if (!prixnetArticle.Contains(centrale.Tiers.cbMarq))
                                            {
                                                prixnetArticle.Add(centrale.Tiers.cbMarq);
                                            }
                                        }                                            
                                    }

                                    // A null or zero upper bound leaves the next tier's start
                                    // unchanged. Example: bounds 10 then 50 give starts of 1, 11
                                    // and 51.
                                    if (tarifQte.TQ_BorneSup != null && tarifQte.TQ_BorneSup != 0)
                                    {
                                        FromQuantity = Convert.ToInt64(tarifQte.TQ_BorneSup.Value) + 1;
                                    }
                                }
                            }
                        }
                        else if (!qtePrice.Any() && !unitPricesClient.Any())
                        {
                            // Second case: neither unit prices nor tiers exist. A placeholder unit
                            // price is then made so that the discount logic below still runs for
                            // each product or attribute.
                            if (!F_ARTGAMME.ListArticle(F_ARTICLE.AR_Ref).Any())
                            {
                                // Article without ranges: one entry with a zero id, standing for
                                // the product itself.
                                qtePrice.Add(new SpecificUnitPrices(0, 0, 1));
                            }
                            else if (Article.TypeArticle == Article.enum_TypeArticle.ArticleComposition && CompositionArticle != null)
                            {
                                // Composition article: one entry with the composition's PrestaShop
                                // id, or none if the composition was never sent.
                                if (CompositionArticle.Pre_Id != null)
                                    qtePrice.Add(new SpecificUnitPrices(CompositionArticle.Pre_Id.Value, 0, 1));
                            }
                            else
                            {
                                // Other ranged article: one entry for each synced attribute with a
                                // positive PrestaShop id.
                                foreach (AttributeArticle attribute in AttributeArticle.ListArticleSync(Article.Art_Id, true))
                                {
                                    if (attribute.Pre_Id != null && attribute.Pre_Id > 0)
                                        qtePrice.Add(new SpecificUnitPrices(attribute.Pre_Id.Value, 0, 1));
                                }
                            }
                        }
                        // Each unit price (one per attribute, with its price and unit quantity)
                        // yields its own entries, starting again at quantity 1.
                        foreach (var enumere in qtePrice)
                        {
                            FromQuantity = 1;
                            ReductionPercentage = 0m;
                            // The row's own discount takes priority. When AC_Remise is positive, a
                            // single percentage entry is written and the tier lists are not read
                            // for this unit price.
                            if (categorieArticle.AC_Remise > 0)
                            {
                                client_Key = new client_key(enumere.Pre_id, centrale.Tiers.cbMarq, centrale.cat_tarif, FromQuantity);
                                if (!Contains(prixSpecifique, client_Key))
                                {
                                    // Example: AC_Remise 15 gives a percentage reduction of 0.15
                                    // on enumere.Price for this attribute, from quantity 1.
                                    client_Key.PsSpecificPrice = new PsSpecificPrice
                                    {
                                        IdProduct = Product.IdProduct,
                                        IDCurrency = 0,
                                        IDCountry = 0,
                                        IDGroup = 0,
                                        Price = enumere.Price,
                                        ReductionType = (categorieArticle.AC_Remise != 0 ? "percentage" : "amount"),
                                        Reduction = categorieArticle.AC_Remise.Value / 100,
                                        FromQuantity = (ushort)FromQuantity,
                                        IDShop = Global.CurrentShop.IdShop,
                                        IDShopGroup = Global.CurrentShop.IdShopGroup,
                                        IDCart = 0,
                                        IDCustomer = Convert.ToUInt32(centrale.Customer.Pre_Id),
                                        IDProductAttribute = Convert.ToUInt32(enumere.Pre_id),
                                        IDSpecificPriceRule = 0
                                    };
                                    // The reduction and its type are copied onto the key so that
                                    // later steps can find the customer's article discount without
                                    // reading PsSpecificPrice.
                                    client_Key.remise_articleclient = client_Key.PsSpecificPrice.Reduction;
                                    client_Key.remise_articleclient_type = client_Key.PsSpecificPrice.ReductionType;
                                    prixSpecifique.Add(client_Key);
                                }
                                // Added once per unit price handled in this branch, even if the
                                // key already existed.
                                articleOffDiscount.Add(centrale.Tiers.cbMarq);
                            }
                            else
                            {
                                // Il existe des prix-net de la categorie tarfiaire client
                                if (unitPricesClient.Any(x => x.TQ_PrixNet > 0))
                                {
                                    // idx holds the index of the last tier written, used by the
                                    // trigger below, or -1 while none has been written.
                                    idx = -1;

                                    // Tiers in ascending net price order, with FromQuantity
                                    // carried from one tier to the next.
                                    for (int i = 0; i < unitPricesClient.Count; i++)
                                    {
                                        ReductionPercentage = 0m;
                                        var TarifQte = unitPricesClient[i];
                                        client_Key = new client_key(enumere.Pre_id, centrale.Tiers.cbMarq, centrale.cat_tarif, FromQuantity);

                                        // A tier carries its own customer discount only if its
                                        // first discount value is positive and its type is 1 or 2.
                                        bool horsremiseclient = TarifQte.TQ_Remise01REM_Valeur > 0;
                                        string typeRemiseClient = "amount";

                                        // Type 1 is handled as a percentage; type 2 keeps "amount"
                                        // and is turned into a percentage of the price below. Any
                                        // other type disables the tier's discount.
                                        if (TarifQte.TQ_Remise01REM_Type != 1 && TarifQte.TQ_Remise01REM_Type != 2)
                                            horsremiseclient = false;
                                        else if (TarifQte.TQ_Remise01REM_Type == 1)
                                            typeRemiseClient = "percentage";

                                        // Only the first tier of each list is logged, and only up
                                        // to the call-wide cap of 20.
                                        if (i == 0 && cpt < 20)
                                        {
                                            cpt += 1;
                                            Log.WriteLog($"{DateTime.Now:HH:mm:ss.fff} SpecificPriceTarifException[diag-tier1] AR_Ref={F_ARTICLE.AR_Ref} CT_Num={categorieArticle.CT_Num} CentraleCT_Num={(centrale.CentraleAchat != null ? centrale.CentraleAchat.CT_Num : centrale.Tiers.CT_Num)} nbTiers={unitPricesClient.Count} TQ_BorneSup={TarifQte.TQ_BorneSup} TQ_Remise01REM_Type={TarifQte.TQ_Remise01REM_Type} TQ_Remise01REM_Valeur={TarifQte.TQ_Remise01REM_Valeur} TQ_Remise02REM_Type={TarifQte.TQ_Remise02REM_Type} TQ_Remise02REM_Valeur={TarifQte.TQ_Remise02REM_Valeur} TQ_Remise03REM_Type={TarifQte.TQ_Remise03REM_Type} TQ_Remise03REM_Valeur={TarifQte.TQ_Remise03REM_Valeur} TQ_PrixNet={TarifQte.TQ_PrixNet} Isremise={horsremiseclient} ReductionTypeCalcule={typeRemiseClient} enumerePrice={enumere.Price} ProductPrice={Product.Price}");
                                        }
                                        // A tier is written if it has its own discount, or if the
                                        // previously written tier had a first discount, or if the
                                        // unit price differs from the product price. The third
                                        // condition lets a plain price difference alone create an
                                        // entry.
                                        if (horsremiseclient || idx >= 0 && unitPricesClient[idx].TQ_Remise01REM_Valeur > 0 || (!horsremiseclient && enumere.Price != Product.Price))
                                        {
                                            PriceException = enumere.Price;

                                            if (TarifQte.TQ_Remise01REM_Type == 1)
                                            {
                                                // Example: price 100 and a type 1 value of 10 give
                                                // 100 × 90 / 100 = 90, with 10 added to the
                                                // percentage.
                                                PriceException = enumere.Price * ((100 - TarifQte.TQ_Remise01REM_Valeur.Value) / 100);
                                                ReductionPercentage += TarifQte.TQ_Remise01REM_Valeur.Value;
                                            }
                                            else if (TarifQte.TQ_Remise01REM_Type == 2)
                                            {
                                                // Example: a type 2 value of 5 on a price of 50
                                                // counts as 5 / 50 × 100 = 10 percent, and the price
                                                // becomes 45. A zero price adds no percentage.
                                                decimal Reduction = enumere.Price != 0 ? TarifQte.TQ_Remise01REM_Valeur.Value / enumere.Price * 100 : 0;
                                                ReductionPercentage += Reduction;
                                                PriceException = enumere.Price - TarifQte.TQ_Remise01REM_Valeur.Value;
                                            }

                                            // The second discount applies to the price already
                                            // lowered by the first. The total percentage is then
                                            // recomputed against the undiscounted unit price.
                                            if (TarifQte.TQ_Remise02REM_Valeur != null)
                                            {
                                                if (TarifQte.TQ_Remise02REM_Valeur > 0)
                                                {
                                                    decimal Remise02;
                                                    decimal Remise03;

                                                    if (TarifQte.TQ_Remise02REM_Type == 1)
                                                        Remise02 = PriceException * ((100 - TarifQte.TQ_Remise02REM_Valeur.Value) / 100);
                                                    else if (TarifQte.TQ_Remise02REM_Type == 2)
                                                        Remise02 = PriceException - TarifQte.TQ_Remise02REM_Valeur.Value;
                                                    else
                                                        Remise02 = PriceException;

                                                    // Example: 100 reduced by 10% gives 90; a second 5%
                                                    // gives 85.50, so the overall percentage becomes 100
                                                    // − 85.5 = 14.5. From here the entry is typed as a
                                                    // percentage.
                                                    ReductionPercentage = 100 - ((Remise02 / enumere.Price) * 100);
                                                    typeRemiseClient = "percentage";

                                                    if (TarifQte.TQ_Remise03REM_Valeur != null)
                                                    {
                                                        if (TarifQte.TQ_Remise03REM_Valeur > 0)
                                                        {
                                                            // The third discount chains on the second result.
                                                            // Example: 85.50 less 2% gives 83.79, so the overall
                                                            // percentage is 16.21.
                                                            if (TarifQte.TQ_Remise03REM_Type == 1)
                                                                Remise03 = Remise02 * ((100 - TarifQte.TQ_Remise03REM_Valeur.Value) / 100);
                                                            else if (TarifQte.TQ_Remise03REM_Type == 2)
                                                                Remise03 = Remise02 - TarifQte.TQ_Remise03REM_Valeur.Value;
                                                            else
                                                                Remise03 = Remise02;

                                                            ReductionPercentage = 100 - ((Remise03 / enumere.Price) * 100);
                                                        }
                                                    }
                                                }
                                            }

                                            // A new key stores the unit price and the combined
                                            // percentage as a fraction, for example 14.5 becomes
                                            // 0.145. A non-positive result is stored as 0.
                                            if (!Contains(prixSpecifique, client_Key))
                                            {
                                                client_Key.PsSpecificPrice = new PsSpecificPrice
                                                {
                                                    IdProduct = Product.IdProduct,
                                                    IDCurrency = 0,
                                                    IDCountry = 0,
                                                    IDGroup = 0,
                                                    Price = enumere.Price,
                                                    ReductionType = (ReductionPercentage != 0 ? typeRemiseClient : "amount"),
                                                    Reduction = ReductionPercentage / 100 > 0 ? ReductionPercentage / 100 : 0,
                                                    FromQuantity = (ushort)FromQuantity,
                                                    IDShop = Global.CurrentShop.IdShop,
                                                    IDShopGroup = Global.CurrentShop.IdShopGroup,
                                                    IDCart = 0,
                                                    IDCustomer = Convert.ToUInt32(centrale.Customer.Pre_Id),
                                                    IDProductAttribute = Convert.ToUInt32(enumere.Pre_id),
                                                    IDSpecificPriceRule = 0
                                                };
                                                client_Key.remise_articleclient = client_Key.PsSpecificPrice.Reduction;
                                                client_Key.remise_articleclient_type = client_Key.PsSpecificPrice.ReductionType;
                                                prixSpecifique.Add(client_Key);
                                            }
                                            else if ((mode == RemiseMode.RemiseCumulee) || (mode == RemiseMode.RemiseCumuleeCatFamille))
                                            {
                                                // For a key already written in the cumulated modes,
                                                // the fractions are added. Example: an existing 0.10
                                                // plus this tier's 5 percent gives 0.15.
                                                Read(prixSpecifique, client_Key).PsSpecificPrice.Reduction += ReductionPercentage / 100;

                                            }
                                            else if ((mode == RemiseMode.RemiseEnCascade) || (mode == RemiseMode.RemiseEnCascadeCatFamille))
                                            {
                                                // In the cascade modes, the existing reduction and
                                                // this tier's reduction are compounded rather than
                                                // added.
                                                client_key client_kay = Read(prixSpecifique, client_Key);
                                                if (client_kay.PsSpecificPrice.Price != 0)
                                                {
                                                    // Example: price 100, an existing 0.10 and this
                                                    // tier's 5 percent give 100 − 100 × 0.90 × 0.95 =
                                                    // 14.5, stored as 0.145. In any other mode the
                                                    // existing entry is left as is.
                                                    client_kay.PsSpecificPrice.Reduction = (100 - client_kay.PsSpecificPrice.Price * (1 - client_kay.PsSpecificPrice.Reduction) * (1 - ReductionPercentage / 100) * 100 / client_kay.PsSpecificPrice.Price) / 100;
                                                }
                                                else
                                                {
                                                    // With a zero stored price, the same compounding is
                                                    // done on the fractions alone. Example: 0.10 and 5
                                                    // percent still give 0.145.
                                                    client_kay.PsSpecificPrice.Reduction = (100 - (1 - client_kay.PsSpecificPrice.Reduction) * (1 - ReductionPercentage / 100) * 100) / 100;
                                                }
                                            }
                                            articleOffDiscount.Add(centrale.Tiers.cbMarq);
                                            // Recording the last written tier lets the next tier
                                            // be written even without its own discount.
                                            idx = i;
                                        }

                                        if (TarifQte.TQ_BorneSup != null && TarifQte.TQ_BorneSup != 0)
                                        {
                                            // The tier bound is divided by the unit quantity of
                                            // the price entry before the next start is computed.
                                            // Example: a bound of 24 with a unit quantity of 6
                                            // gives floor(4) + 1 = 5. If the division yields null,
                                            // 1 is used, giving 2.
                                            FromQuantity = Convert.ToInt64(Math.Floor((TarifQte.TQ_BorneSup.Value / enumere.Qte) ?? 1)) + 1;
                                        }

                                    }
                                }
                                else if (unitPricesClient.Any(x => x.TQ_Remise01REM_Valeur > 0))
                                {
                                    // Tiers here have discounts but no positive net price. Each
                                    // tier still writes a fixed-price entry with no reduction, and
                                    // the discounts themselves are not applied in this branch.
                                    foreach (var tarifQte in unitPricesClient)
                                    {
                                        client_Key = new client_key(enumere.Pre_id, centrale.Tiers.cbMarq, centrale.cat_tarif, FromQuantity);

                                        // A zero net price falls back to the unit price; any other
                                        // value is used as a net price after the tax conversion.
                                        if (tarifQte.TQ_PrixNet == 0)
                                        {
                                            PriceException = enumere.Price;
                                        }
                                        else
                                        {
                                            PriceException = tarifQte.TQ_PrixNet.Value;
                                            if (PriceException > 0)
                                            {
                                                if (categorieArticle.AC_PrixTTC == (short)TarifTTC.TTC)
                                                {
                                                    if (PsTax != null)
                                                    {
                                                        // Same conversion to excluding tax as above, with
                                                        // the eco-tax removed after dividing by the tax
                                                        // rate.
                                                        PriceException = (PriceException / (1 + (PsTax.Rate / 100))) - Product.ecotaxe_htsage;

                                                    }
                                                }
                                            }
                                        }
                                        if (!Contains(prixSpecifique, client_Key))
                                        {
                                            client_Key.PsSpecificPrice = new PsSpecificPrice
                                            {
                                                IdProduct = Product.IdProduct,
                                                IDCurrency = 0,
                                                IDCountry = 0,
                                                IDGroup = 0,
                                                Price = PriceException,
                                                ReductionType = "amount",
                                                Reduction = 0m,
                                                FromQuantity = (ushort)FromQuantity,
                                                IDShop = Global.CurrentShop.IdShop,
                                                IDShopGroup = Global.CurrentShop.IdShopGroup,
                                                IDCart = 0,
                                                IDCustomer = Convert.ToUInt32(centrale.Customer.Pre_Id),
                                                IDProductAttribute = Convert.ToUInt32(enumere.Pre_id),
                                                IDSpecificPriceRule = 0
                                            };
                                            prixSpecifique.Add(client_Key);

                                            // The customer is recorded once in the net-price list,
                                            // as in the first case.
                                            if (!prixnetArticle.Contains(centrale.Tiers.cbMarq))
                                            {
                                                prixnetArticle.Add(centrale.Tiers.cbMarq);
                                            }
                                        }
                                        if (tarifQte.TQ_BorneSup != null && tarifQte.TQ_BorneSup != 0)
                                        {
                                            // Same scaling of the tier bound by the unit quantity
                                            // as in the discounted tiers above.
                                            FromQuantity = Convert.ToInt64(Math.Floor((tarifQte.TQ_BorneSup.Value / enumere.Qte) ?? 1)) + 1;
                                        }
                                    }
                                }
                                else
                                {
                                    // When there are no tiers at all, or tiers without any net
                                    // price or discount, only a positive unit price produces an
                                    // entry. That entry is written at the unit price with no
                                    // reduction.
                                    if (enumere.Price > 0)
                                    {
                                        // il faut masquer le prix
                                        client_Key = new client_key(enumere.Pre_id, centrale.Tiers.cbMarq, centrale.cat_tarif, FromQuantity);
                                        // The key is flagged from AC_TypeRem; value 1 sets
                                        // horsremise.
                                        client_Key.horsremise = categorieArticle.AC_TypeRem == 1;
                                        // articleOffDiscountFromClient holds each customer handled
                                        // in this branch once, even when the key already existed.
                                        if (!articleOffDiscountFromClient.Contains(centrale.Tiers.cbMarq))
                                        {
                                            articleOffDiscountFromClient.Add(centrale.Tiers.cbMarq);
                                        }
                                        if (!Contains(prixSpecifique, client_Key))
                                        {
                                            client_Key.PsSpecificPrice = new PsSpecificPrice
                                            {
                                                IdProduct = Product.IdProduct,
                                                IDCurrency = 0,
                                                IDCountry = 0,
                                                IDGroup = 0,
                                                Price = enumere.Price,
                                                ReductionType = "amount",
                                                Reduction = 0m,
                                                FromQuantity = (ushort)FromQuantity,
                                                IDShop = Global.CurrentShop.IdShop,
                                                IDShopGroup = Global.CurrentShop.IdShopGroup,
                                                IDCart = 0,
                                                IDCustomer = Convert.ToUInt32(centrale.Customer.Pre_Id),
                                                IDProductAttribute = Convert.ToUInt32(enumere.Pre_id),
                                                IDSpecificPriceRule = 0
                                            };
                                            prixSpecifique.Add(client_Key);
                                        }
                                    }
                                }
                            }

                            // The category pass runs only in the article, cumulated and cascade
                            // modes (including the category/family variants). In any other mode,
                            // the loop moves straight to the next unit price.
                            if (mode != RemiseMode.RemiseArticle && mode != RemiseMode.RemiseCumulee &&
                                    mode != RemiseMode.RemiseEnCascade && mode != RemiseMode.RemiseCumuleeCatFamille &&
                                    mode != RemiseMode.RemiseEnCascadeCatFamille) { continue; }

                            // The category tiers restart at quantity 1 and work on top of the
                            // customer entries written above.
                            FromQuantity = 1;
                            ReductionPercentage = 0m;

                            // on recupere les prix net de la categorie tarifaire pour les categories et familles qui redonne le meme comportement
                            // que sur tarif cat et famille
                            List<F_TARIFQTE> unitPricesCategorie = new List<F_TARIFQTE>(F_TARIFQTE.ListReferenceCategorie(F_ARTICLE.AR_Ref, $"a{centrale.cat_tarif.ToString("00")}")
                                        .OrderBy(x => x.TQ_PrixNet)
                                        .ToList());

                            // Category tiers are read under the code "a" followed by the two-digit
                            // tariff category, for example category 3 is read as "a03". This
                            // branch is used when any of these tiers has a positive first
                            // discount.
                            if (unitPricesCategorie.Any(x => x.TQ_Remise01REM_Valeur > 0))
                            {
                                idx = -1;

                                for (int i = 0; i < unitPricesCategorie.Count; i++)
                                {
                                    F_TARIFQTE TarifQte = unitPricesCategorie[i];

                                    // A missing value counts as 0, and a type other than 1 or 2
                                    // cancels the percentage.
                                    ReductionPercentage = TarifQte.TQ_Remise01REM_Valeur ?? 0;

                                    if (TarifQte.TQ_Remise01REM_Type != 1 && TarifQte.TQ_Remise01REM_Type != 2)
                                    {
                                        ReductionPercentage = 0m;
                                    }

                                    // Same trigger as the customer tiers: the tier's own discount,
                                    // or a previously written tier with a discount, or a unit
                                    // price that differs from the product price.
                                    if (ReductionPercentage > 0 || (ReductionPercentage == 0 && idx >= 0 && unitPricesCategorie[idx].TQ_Remise01REM_Valeur > 0)
                                    || (ReductionPercentage == 0 && enumere.Price != Product.Price))
                                    {
                                        client_Key = new client_key(enumere.Pre_id, centrale.Tiers.cbMarq, centrale.cat_tarif, FromQuantity);

                                        PsSpecificPrice prod = null;

                                        // Among this customer's entries, keeps the one with the
                                        // highest starting quantity not above the current tier
                                        // start. On equal starts, the later one in the list wins.
                                        foreach (client_key price in prixSpecifique.Where(x => x.id == centrale.Tiers.cbMarq))
                                        {
                                            if (price.PsSpecificPrice.FromQuantity <= FromQuantity)
                                            {
                                                if (prod == null || prod.FromQuantity <= price.PsSpecificPrice.FromQuantity)
                                                {
                                                    prod = price.PsSpecificPrice;
                                                }
                                            }
                                        }

                                        // A category tier is written only when the customer
                                        // already has an earlier entry. It copies that entry's
                                        // price and applies the category reduction.
                                        if (prod != null && !Contains(prixSpecifique, client_Key))
                                        {
                                            // A type 2 amount is converted into a percentage of
                                            // the matched entry's price. Example: 5 off 40 gives
                                            // 12.5. A zero price gives 0.
                                            if (TarifQte.TQ_Remise01REM_Type == 2)
                                            {
                                                ReductionPercentage = prod.Price != 0 ? TarifQte.TQ_Remise01REM_Valeur.Value / prod.Price * 100 : 0;
                                            }

                                            // The entry keeps the matched customer price and
                                            // replaces any reduction with the category percentage,
                                            // stored as a fraction.
                                            client_Key.PsSpecificPrice = new PsSpecificPrice
                                            {
                                                IdProduct = Product.IdProduct,
                                                IDCurrency = 0,
                                                IDCountry = 0,
                                                IDGroup = 0,
                                                Price = prod.Price,
                                                ReductionType = ReductionPercentage > 0 ? "percentage" : "amount",
                                                Reduction = ReductionPercentage > 0 ? ReductionPercentage / 100 : 0,
                                                FromQuantity = (uint)FromQuantity,
                                                IDShop = Global.CurrentShop.IdShop,
                                                IDShopGroup = Global.CurrentShop.IdShopGroup,
                                                IDCart = 0,
                                                IDCustomer = Convert.ToUInt32(centrale.Customer.Pre_Id),
                                                IDProductAttribute = Convert.ToUInt32(enumere.Pre_id),
                                                IDSpecificPriceRule = 0
                                            };

                                            // The category reduction is kept on the key separately
                                            // from the customer article reduction.
                                            client_Key.remise_articlecategorie = client_Key.PsSpecificPrice.Reduction;
                                            prixSpecifique.Add(client_Key);
                                        }

                                        // As in the customer pass, the last written tier index
                                        // lets the next tier be written without its own discount.
                                        idx = i;
                                    }

                                    if (TarifQte.TQ_BorneSup != null && TarifQte.TQ_BorneSup != 0)
                                    {
                                        // Same bound-to-start computation, scaled by the unit
                                        // quantity.
                                        FromQuantity = Convert.ToInt64(Math.Floor((TarifQte.TQ_BorneSup.Value / enumere.Qte) ?? 1)) + 1;
                                    }
                                }
                            }
                            else if (unitPricesCategorie.Any(x => x.TQ_PrixNet > 0))
                            {
                                // Category tiers with net prices but no discount write entries at
                                // the unit price, reduced by the row's AC_Remise percentage when
                                // that is positive.
                                foreach (F_TARIFQTE tarifQte in unitPricesCategorie)
                                {
                                    client_Key = new client_key(enumere.Pre_id, centrale.Tiers.cbMarq, centrale.cat_tarif, FromQuantity);

                                    // Keys already written by the customer pass are left unchanged
                                    // here, so the customer entry for a quantity takes priority
                                    // over the category one.
                                    if (!Contains(prixSpecifique, client_Key))
                                    {
                                        client_Key.PsSpecificPrice = new PsSpecificPrice
                                        {
                                            IdProduct = Product.IdProduct,
                                            IDCurrency = 0,
                                            IDCountry = 0,
                                            IDGroup = 0,
                                            Price = enumere.Price,
                                            ReductionType = categorieArticle.AC_Remise > 0 ? "percentage" : "amount",
                                            Reduction = categorieArticle.AC_Remise.Value / 100 > 0 ? categorieArticle.AC_Remise.Value / 100 : 0,
                                            FromQuantity = (ushort)FromQuantity,
                                            IDShop = Global.CurrentShop.IdShop,
                                            IDShopGroup = Global.CurrentShop.IdShopGroup,
                                            IDCart = 0,
                                            IDCustomer = Convert.ToUInt32(centrale.Customer.Pre_Id),
                                            IDProductAttribute = Convert.ToUInt32(enumere.Pre_id),
                                            IDSpecificPriceRule = 0
                                        };

                                        // Only new category entries record
                                        // remise_articlecategorie; existing keys keep their
                                        // values.
                                        client_Key.remise_articlecategorie = client_Key.PsSpecificPrice.Reduction;
                                        prixSpecifique.Add(client_Key);

                                    }

                                    // The tier start advances even when no entry was written for
                                    // the tier.
                                    if (tarifQte.TQ_BorneSup != null && tarifQte.TQ_BorneSup != 0)
                                    {
                                        FromQuantity = Convert.ToInt64(Math.Floor((tarifQte.TQ_BorneSup.Value / enumere.Qte) ?? 1)) + 1;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // When the price chrono is on, the time spent since inter is logged under the article
            // reference.
            if (ChronoSynchroStockPriceActif)
                log_chrono.Add($"210-TarifException;{F_ARTICLE.AR_Ref};{(DateTime.UtcNow - inter).ToString()}");

            inter = DateTime.UtcNow;

            // The customer entries and the customer lists are returned under their
            // SpecificPriceList names. The group list and the remaining lists are returned as
            // built at the top of the method.
            return new SpecificPriceList
            {
                prixSpecifiqueGroupes = specificprices_Groups,
                prixSpecifiqueClients = prixSpecifique,
                rateExceptionClients = client,
                netPriceDiscountClients = prixnetArticle,
                rateFamilleClients = clientFromCategory,
                rateCategoryArticle = articleAvecRemise,
                rateClientArticle = articleOffDiscount,
                netPriceCategory = clientFromClient,
                offDiscountClients = articleOffDiscountFromClient,
                offDiscountCategoryArticle = exsitingDiscountCumulated,
                offDiscountCategoryFamille = exsitingArticleOffDiscountCumulated
            };
        }
    }
}
