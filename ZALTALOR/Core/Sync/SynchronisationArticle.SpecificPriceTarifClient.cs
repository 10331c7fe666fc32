/*
 * Builds per-customer PrestaShop specific prices for one article from Sage client tariffs and
 * account discount rates, and adds them to the lists carried in a SpecificPriceList. For each
 * discounted local customer it gathers the customer itself and any third parties linked to it as a
 * purchasing central. Depending on the discount mode, it then copies the group prices of each
 * account's tariff category, resolves a base price from the client tariff row or the category
 * tariff, and applies the account rate cumulatively or in cascade. The lists are changed in place
 * and handed back in a new SpecificPriceList. Temp must already hold the Sage accounts, local
 * customers and PrestaShop customers that the lookups read.
 */
using ZALTALOR.Core.Parametres;
using ZALTALOR.Model;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using ZALTALOR.Properties;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media.TextFormatting;

namespace ZALTALOR.Core.Sync
{
	public partial class SynchronisationArticle
	{
        /// <summary>
        /// Returns a SpecificPriceList whose lists are the same instances it received, so entries
        /// added here are visible through both the argument and the result. Modes outside the five
        /// tested below leave every list untouched. inter is the start time of this step and only
        /// feeds the optional timing line.
        /// </summary>
        private SpecificPriceList SpecificPriceTarifClient(SpecificPriceList specificPriceList, F_ARTICLE F_ARTICLE, Article Article, CompositionArticle CompositionArticle, PsProduct Product, PsTax PsTax, RemiseMode mode, DateTime inter)
        {
            PsGroupRepository gj = new PsGroupRepository();
            // Stays 1 throughout: it is reset for every entry and only passed into the base-price
            // key.
            long prestashop_id_customer = 1;
            decimal price = 0;

            // These are local aliases of the shared lists, not copies, so the Add calls below grow
            // the caller's lists.
            List<int> rateExceptionClients = specificPriceList.rateExceptionClients;
            List<int> netPriceDiscountClients = specificPriceList.netPriceDiscountClients;
            List<int> rateFamilleClients = specificPriceList.rateFamilleClients;
            List<int> rateCategoryArticle = specificPriceList.rateCategoryArticle;
            List<int> rateClientArticle = specificPriceList.rateClientArticle;
            List<int> netPriceCategory = specificPriceList.netPriceCategory;
            List<int> offDiscountClients = specificPriceList.offDiscountClients;
            List<int> offDiscountCategoryArticle = specificPriceList.offDiscountCategoryArticle;
            List<int> offDiscountCategoryFamille = specificPriceList.offDiscountCategoryFamille;
            client_key ck = new client_key(0, 0, 0);
            group_key gk = new group_key(0, 0);
            List<client_key> prixSpecifiqueClients = specificPriceList.prixSpecifiqueClients;
            List<group_key> prixSpecifiqueGroupes = specificPriceList.prixSpecifiqueGroupes;

            // RemiseClient only gets the base price entries with a zero reduction. The category
            // copies and the application of the rate run only for the four cumulative and cascade
            // modes.
            if(mode == RemiseMode.RemiseClient || mode == RemiseMode.RemiseCumulee || mode == RemiseMode.RemiseEnCascade || mode == RemiseMode.RemiseCumuleeCatFamille || mode == RemiseMode.RemiseEnCascadeCatFamille)
            {
                DateTime start = DateTime.UtcNow;
                // All client tariff rows for this article are fetched once here rather than once
                // per customer.
                var ArtTaritClients = F_ARTCLIENT.List(F_ARTICLE.AR_Ref);

                // Lookups O(1) pour la resolution par client.
                Dictionary<string, F_ARTCLIENT> artTarifClientByNum = ArtTaritClients
                    .GroupBy(a => a.CT_Num)
                    .ToDictionary(g => g.Key, g => g.First());
                // Filled lazily further down, keyed by tariff category, so each category reference
                // row is read from Sage at most once per call.
                Dictionary<int, F_ARTCLIENT> artTarifClientByCategorieRef = new Dictionary<int, F_ARTCLIENT>();
                // GroupBy followed by First keeps the first row when keys repeat, as in the client
                // tariff lookup above, so a duplicate cbMarq or Sag_Id does not make ToDictionary
                // throw.
                Dictionary<int, F_COMPTET> comptetByCbMarq = Temp.ListF_COMPTET.Values
                    .GroupBy(c => c.cbMarq)
                    .ToDictionary(g => g.Key, g => g.First());
                Dictionary<int, Customer> localCustomerBySagId = Temp.ListLocalCustomer
                    .GroupBy(c => c.Sag_Id)
                    .ToDictionary(g => g.Key, g => g.First());

                Log.WriteLog($"{DateTime.Now:HH:mm:ss.fff} SpecificPriceTarifClient[diag] AR_Ref={F_ARTICLE.AR_Ref} : début boucle, {Temp.ListLocalCustomer_Remise.Count} client(s) en remise, {Temp.ListF_COMPTET.Count} F_COMPTET en memoire", logToConsole: false);
                int idxC = 0;
                foreach (Customer Customer in Temp.ListLocalCustomer_Remise)
                {
                    idxC++;
                    // Writes a progress line every tenth customer, at 10, 20, 30 and so on.
                    if (idxC % 10 == 0)
                        Log.WriteLog($"{DateTime.Now:HH:mm:ss.fff} SpecificPriceTarifClient[diag] AR_Ref={F_ARTICLE.AR_Ref} : client {idxC}/{Temp.ListLocalCustomer_Remise.Count}", logToConsole: false);
                    // A fresh list per customer of the accounts to price: the customer itself and,
                    // when it is a central, each linked third party.
                    List<Centrale> centraleList = new List<Centrale>();

                    F_COMPTET F_COMPTET_Client = Customer != null && comptetByCbMarq.TryGetValue(Customer.Sag_Id, out var _compteT) ? _compteT : null;
                    idcustomer idcustomer = Customer != null && Temp.ListPrestashopCustomer.ContainsKey((uint)Customer.Pre_Id) ? Temp.ListPrestashopCustomer[(uint)Customer.Pre_Id] : null;
                    // The customer is priced itself only when its Sage account and its PrestaShop
                    // customer both exist and its first discount rate is positive.
                    if (F_COMPTET_Client != null && Customer != null && idcustomer != null && (decimal)F_COMPTET_Client.CT_Taux01 > 0)
                    {
                        centraleList.Add(new Centrale(F_COMPTET_Client, Customer, idcustomer));
                    }
                    // Linked accounts are looked up even when the customer has no PrestaShop
                    // match, since only the central's Sage account and rate are needed here.
                    if (F_COMPTET_Client != null && !string.IsNullOrEmpty(F_COMPTET_Client.CT_Num) && (decimal)F_COMPTET_Client.CT_Taux01 > 0)
                    {
                        List<F_COMPTET> ltcSage = F_COMPTET.ListCentrale(F_COMPTET_Client.CT_Num);
                        // Only large centrals, with more than 20 linked accounts, are logged.
                        if (ltcSage.Count > 20)
                            Log.WriteLog($"{DateTime.Now:HH:mm:ss.fff} SpecificPriceTarifClient[diag] AR_Ref={F_ARTICLE.AR_Ref} : client {idxC}/{Temp.ListLocalCustomer_Remise.Count} (CT_Num={F_COMPTET_Client.CT_Num}) est une centrale avec {ltcSage.Count} tiers lies", logToConsole: false);
                        foreach (F_COMPTET F_COMPTET_Centrale in ltcSage)
                        {
                            Customer ltc = localCustomerBySagId.TryGetValue(F_COMPTET_Centrale.cbMarq, out var _ltc) ? _ltc : null;
                            idcustomer ltc_idcustomer = ltc != null && Temp.ListPrestashopCustomer.ContainsKey((uint)ltc.Pre_Id) ? Temp.ListPrestashopCustomer[(uint)ltc.Pre_Id] : null;
                            if (ltc != null && ltc_idcustomer != null)
                            {
                                // The fourth argument records the central, which later supplies
                                // the tariff category and the rate in place of the linked
                                // account's own.
                                centraleList.Add(new Centrale(F_COMPTET_Centrale, ltc, ltc_idcustomer, F_COMPTET_Client));
                            }
                        }
                    }
                    foreach (Centrale Centrale in centraleList)
                    {
                        prestashop_id_customer = 1;

                        #region Remise implicite par categorie de tarif

                        if (mode == RemiseMode.RemiseCumulee || mode == RemiseMode.RemiseEnCascade || mode == RemiseMode.RemiseCumuleeCatFamille || mode == RemiseMode.RemiseEnCascadeCatFamille)
                        {
                            // Group prices are copied only when the account is neither a rate
                            // exception nor a net-price client, its category is not net-price, and
                            // at least one group key exists for that category.
                            if (!rateExceptionClients.Contains(Centrale.Tiers.cbMarq) && !netPriceDiscountClients.Contains(Centrale.Tiers.cbMarq) && !netPriceCategory.Contains((int)Centrale.Tiers.N_CatTarif) && prixSpecifiqueGroupes.Any(gk => gk.cattarif_cbMarq == Centrale.Tiers.N_CatTarif))
                            {
                                foreach (group_key gk2 in prixSpecifiqueGroupes.Where(gk => gk.cattarif_cbMarq == Centrale.Tiers.N_CatTarif))
                                {
                                    ck = new client_key(gk2.product_attribute, Centrale.Tiers.cbMarq, Centrale.cat_tarif, gk2.pallierqte, gk2.remise_articlecategorie, gk2.remise_famillecategorie);
                                    if (!Contains(prixSpecifiqueClients, ck))
                                    {
                                        // Example: a group price of 100 with reduction -0.1 gives
                                        // a price of 90 and type amount, while a reduction of 0.15
                                        // keeps the price at 100 with type percentage. The
                                        // reduction itself is copied unchanged, sign included.
                                        ck.PsSpecificPrice = new PsSpecificPrice()
                                        {
                                            IdProduct = Product.IdProduct,
                                            IDCurrency = 0,
                                            IDCountry = 0,
                                            IDGroup = 0,
                                            Price = (gk2.PsSpecificPrice.Reduction < 0 ? (gk2.PsSpecificPrice.Price + gk2.PsSpecificPrice.Price * gk2.PsSpecificPrice.Reduction) : gk2.PsSpecificPrice.Price),
                                            ReductionType = (gk2.PsSpecificPrice.Reduction > 0 ? "percentage" : "amount"),
                                            Reduction = gk2.PsSpecificPrice.Reduction,
                                            FromQuantity = gk2.PsSpecificPrice.FromQuantity,
                                            IDShop = Global.CurrentShop.IdShop,
                                            IDShopGroup = Global.CurrentShop.IdShopGroup,
                                            IDCart = 0,
                                            IDCustomer = (uint)Centrale.Customer.Pre_Id,
                                            IDProductAttribute = gk2.PsSpecificPrice.IDProductAttribute,
                                            IDSpecificPriceRule = 0 // si l'ajout de la règle de réduction est programmée
                                        };
                                        // Replaces the article-category discount taken from the
                                        // group key with the reduction just copied.
                                        ck.remise_articlecategorie = ck.PsSpecificPrice.Reduction;
                                        prixSpecifiqueClients.Add(ck);
                                    }
                                }
                            }
                        }
                        #endregion

                        #region Prix special

                        // la source de données d'un prix de l'article est le tarif client sur le marché en cours

                        price = 0;
                        // Looks up the account's own CT_Num, not the central's; when an account
                        // has several rows, only the first is seen.
                        F_ARTCLIENT ArtTaritClient = artTarifClientByNum.TryGetValue(Centrale.Tiers.CT_Num, out var _tarifRow) ? _tarifRow : null;
                        if (ArtTaritClient is not null)
                        {
                            // la source de donnée est un tarif à prix fixe

                            if (ArtTaritClient.AC_PrixVen is not null)
                            {
                                price = (decimal)ArtTaritClient.AC_PrixVen;
                            }

                            // la source de donnée est un tarif à respecter sous auto coefficient

                            if (price == 0)
                            {
                                if (ArtTaritClient.AC_Coef is not null)
                                {
                                    if (ArtTaritClient.AC_Coef > 0)
                                    {
                                        if (F_ARTICLE.AR_PrixAch is not null)
                                        {
                                            if (F_ARTICLE.AR_PrixAch > 0)
                                            {
                                                // Example: a purchase price of 12.50 with a
                                                // coefficient of 1.6 gives 20.
                                                price = (decimal)F_ARTICLE.AR_PrixAch * (decimal)ArtTaritClient.AC_Coef;
                                            }
                                        }
                                    }
                                }
                            }

                            // on contrôle une éventuelle écotaxe TTC re-intégrée en l'extrayant
                            if (price > 0 && ArtTaritClient.AC_PrixTTC == (short)TarifTTC.TTC && PsTax is not null)
                            {
                                // Example: 24 TTC at a tax rate of 20 gives 20, and the Sage HT
                                // ecotax is then subtracted so that the base price excludes it.
                                price = price / (1 + PsTax.Rate / 100) - Product.ecotaxe_htsage;
                            }
                        }

                        // la source de donnée est un tarif catégorie

                        if (price == 0)
                        {
                            // Reached when no client row exists or the row left the price at zero;
                            // a linked account uses the central's tariff category.
                            int categoryRef = Centrale.CentraleAchat == null ? (int)Centrale.Tiers.N_CatTarif : (int)Centrale.CentraleAchat.N_CatTarif;
                            if (!artTarifClientByCategorieRef.TryGetValue(categoryRef, out var artTarifCat))
                            {
                                // Whatever the read returns, null included, is cached, so the next
                                // customer in the same category does not trigger another read.
                                artTarifCat = F_ARTCLIENT.ReadReferenceCategorie(F_ARTICLE.AR_Ref, categoryRef);
                                artTarifClientByCategorieRef[categoryRef] = artTarifCat;
                            }
                            // GetHTPrice turns the category row into the HT price used as the
                            // base.
                            price = GetHTPrice(F_ARTICLE, artTarifCat, PsTax, Product);
                        }


                        #endregion

                        #region Remise client

                        // The discount rate in percent comes from the central for a linked
                        // account, and otherwise from the account itself.
                        decimal rate = Centrale.CentraleAchat == null ? (decimal)Centrale.Tiers.CT_Taux01 : (decimal)Centrale.CentraleAchat.CT_Taux01;
                        // The base key has product attribute 0, and its last constructor argument
                        // is the PrestaShop id that stays at 1.
                        ck = new client_key(0, Centrale.Tiers.cbMarq, Centrale.cat_tarif, prestashop_id_customer);
                        // Set only when the client row has a positive fixed sale price; it is null
                        // when the price came from the coefficient or from the category.
                        ck.prixFixationDirecteClient = ArtTaritClient?.AC_PrixVen > 0 ? price : null;
                        if (!netPriceDiscountClients.Contains(Centrale.Tiers.cbMarq))
                        {
                            if (!netPriceCategory.Contains((int)Centrale.Tiers.N_CatTarif))
                            {
                                // The base specific price applies from quantity 1 to every
                                // combination, with a reduction of 0 until the rate is applied
                                // below.
                                ck.PsSpecificPrice = new PsSpecificPrice()
                                {
                                    IdProduct = Product.IdProduct,
                                    IDCurrency = 0,
                                    IDCountry = 0,
                                    IDGroup = 0,
                                    Price = price,
                                    ReductionType = "percentage",
                                    Reduction = 0M,
                                    FromQuantity = 1,
                                    IDShop = Global.CurrentShop.IdShop,
                                    IDShopGroup = Global.CurrentShop.IdShopGroup,
                                    IDCart = 0,
                                    IDCustomer = (uint)Centrale.Customer.Pre_Id,
                                    IDProductAttribute = 0,
                                    IDSpecificPriceRule = 0 // si l'ajout de la règle de réduction est programmée
                                };
                                // Contains here is a member of this class that takes the list, not
                                // List<T>.Contains; when it reports a match, the stored entry is
                                // kept and this key is dropped.
                                if (!Contains(prixSpecifiqueClients, ck))
                                {
                                    prixSpecifiqueClients.Add(ck);
                                }
                            }
                        }
                        #endregion

                        #region Remise client $AR_Escompte
                        {

                            #region Remise globale
                            if (mode == RemiseMode.RemiseDefault)
                            {
                                if (!netPriceDiscountClients.Contains(Centrale.Tiers.cbMarq))
                                {
                                    if (!netPriceCategory.Contains((int)Centrale.Tiers.N_CatTarif))
                                    {
                                        foreach (client_key ck2 in prixSpecifiqueClients.Where(ck => ck.tiers_cbMarq == Centrale.Tiers.cbMarq && ck.prestashop_id_customer == Centrale.Customer.Pre_Id))
                                        {
                                            ck2.PsSpecificPrice.Reduction = rate / 100 > 0 ? rate / 100 : 0;
                                            ck2.remise_client = ck2.PsSpecificPrice.Reduction;
                                        }
                                    }
                                }
                            }
                            #endregion

                            #region Remise Cumulee ou en cascade
                            else if (mode == RemiseMode.RemiseCumulee || mode == RemiseMode.RemiseEnCascade || mode == RemiseMode.RemiseCumuleeCatFamille || mode == RemiseMode.RemiseEnCascadeCatFamille)
                            {
                                if (!netPriceDiscountClients.Contains(Centrale.Tiers.cbMarq))
                                {
                                    if (!netPriceCategory.Contains((int)Centrale.Tiers.N_CatTarif))
                                    {
                                        // Updates every stored entry that carries this account's
                                        // cbMarq and this customer's PrestaShop id, whichever
                                        // region added it.
                                        foreach (client_key ck2 in prixSpecifiqueClients.Where(ck => ck.tiers_cbMarq == Centrale.Tiers.cbMarq && ck.prestashop_id_customer == Centrale.Customer.Pre_Id))
                                        {
                                            // Stored as a fraction: a rate of 5 becomes 0.05.
                                            ck2.remise_client = rate / 100;
                                            if (mode == RemiseMode.RemiseCumulee || mode == RemiseMode.RemiseCumuleeCatFamille)
                                            {
                                                // The combined reduction is computed by
                                                // client_key.cumulremise from the discounts stored
                                                // on the key.
                                                ck2.PsSpecificPrice.Reduction = ck2.cumulremise();
                                            }
                                            else if (mode == RemiseMode.RemiseEnCascade || mode == RemiseMode.RemiseEnCascadeCatFamille)
                                            {
                                                // The price test only avoids dividing by zero; both
                                                // branches reduce to 1 - (1 - R) * (1 - rate / 100).
                                                if (ck2.PsSpecificPrice.Price > 0)
                                                {
                                                    // Example: an existing reduction of 0.10 and a rate
                                                    // of 5 give 1 - 0.90 * 0.95 = 0.145, whatever the
                                                    // price.
                                                    ck2.PsSpecificPrice.Reduction = (100 - ck2.PsSpecificPrice.Price * (1 - ck2.PsSpecificPrice.Reduction) * (1 - rate / 100) * 100 / ck2.PsSpecificPrice.Price) / 100;
                                                }
                                                else
                                                {
                                                    ck2.PsSpecificPrice.Reduction = (100 - (1 - ck2.PsSpecificPrice.Reduction) * (1 - rate / 100) * 100) / 100;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion

                        }
                        #endregion

                    }
                }
            }

            if (ChronoSynchroStockPriceActif)
            {
                // Adds a semicolon-separated timing row with the step label, the article reference
                // and the time elapsed since inter.
                log_chrono.Add("212-RemisesClient;" + F_ARTICLE.AR_Ref + ";" + (DateTime.UtcNow - inter).ToString());
            }

            inter = DateTime.UtcNow;

            // Only the list fields are set on the returned object, each pointing to the same
            // instance that was read at the top.
            return new SynchronisationArticle.SpecificPriceList()
            {
                prixSpecifiqueGroupes = prixSpecifiqueGroupes, 
                prixSpecifiqueClients = prixSpecifiqueClients, 
                rateExceptionClients = rateExceptionClients, 
                netPriceDiscountClients = netPriceDiscountClients, 
                rateFamilleClients = rateFamilleClients, 
                rateCategoryArticle = rateCategoryArticle, 
                rateClientArticle = rateClientArticle, 
                netPriceCategory = netPriceCategory, 
                offDiscountClients = offDiscountClients, 
                offDiscountCategoryArticle = offDiscountCategoryArticle, 
                offDiscountCategoryFamille = offDiscountCategoryFamille
            };
        }
    }
}
