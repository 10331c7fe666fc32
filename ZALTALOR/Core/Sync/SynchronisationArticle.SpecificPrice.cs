/*
 * Pushes one Sage article's specific prices to PrestaShop and keeps the product's PrestaShop
 * category links in line with its local catalog assignments. ExecSpecificPrice first deletes the
 * existing specific prices and records each declination's price impact. It then runs the discount
 * steps as a fixed chain, each step receiving the list built by the one before, and filters and
 * sends the results. Finally it collapses them per declination and either writes them to the
 * database or renders them as CSV text. Incremental client and group indexes speed up the lookups
 * on the key lists the steps build, caching by list identity and count. AssignCatalogProduct
 * limits both sides to categories under the current shop's root before adding or removing links.
 */
using LinqToDB;
using ZALTALOR.Core.Parametres;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ZALTALOR.Core.Sync
{
    public partial class SynchronisationArticle
    {
        /// <summary>
        /// Runs the whole specific-price pass for one product; fichierCsv switches the final output
        /// from database inserts to CSV text returned through csv.
        /// </summary>
        public void ExecSpecificPrice(F_ARTICLE F_ARTICLE, PsProduct Product, Article Article, CompositionArticle CompositionArticle, F_TAXE TaxeTVA, bool fichierCsv, out string csv)
        {
            // Assigned first so the out parameter has a value on every path, including when the
            // guard below fails or an exception is caught.
            csv = "";
            // The timing trace is rebuilt on every call, so it only ever holds the checkpoints of
            // the latest product.
            log_chrono = new List<String>();
            try
            {
                // A composed article is processed only once its composition also has a PrestaShop
                // id; any other article only needs its own Pre_Id.
                if (Article != null && Article.Pre_Id != null && ( Article.TypeArticle != Article.enum_TypeArticle.ArticleComposition 
                                                                    || ( CompositionArticle != null && CompositionArticle.Pre_Id != null )
                                                                  ))
                {
                    // One UTC timestamp is captured here and passed to every step, so all prices
                    // built in this pass share the same reference time.
                    DateTime inter = DateTime.UtcNow;
                    PsSpecificPriceRepository PsSpecificPriceRepository = new PsSpecificPriceRepository();
                    log_chrono.Add(DateTime.Now + "201-ExecSpecificPrice");
                    PsTaxRepository PsTaxRepository = new PsTaxRepository();
                    PsTaxRuleRepository PsTaxRuleRepository = new PsTaxRuleRepository();
                    PsLangRepository PsLangRepository = new PsLangRepository();
                    PsLang PsLang = PsLangRepository.ReadId(Global.Lang);
                    PsCountryRepository PsCountryRepository = new PsCountryRepository();
                    // When no country matches the language's ISO code, iso stays null, and the tax
                    // rule and PsTax below become null as well.
                    PsCountry iso = PsCountryRepository.ExistIsoCode(PsLang.IsoCode) ? PsCountryRepository.ReadIsoCode(PsLang.IsoCode) : null;
                    log_chrono.Add(DateTime.Now + " - 202-InitVar");


                    // Taxes
                    Tax tax = Tax.ReadSage(TaxeTVA.cbMarq);
                    // The tax rule is looked up by the local tax's PrestaShop group id and the
                    // country; both must be known, otherwise no rule is read.
                    PsTaxRule itr = tax != null && iso != null ? PsTaxRuleRepository.ReadTaxesRulesGroupCountry(tax.Pre_Id, (int)iso.IDCountry) : null;
                    // PsTax may therefore be null; it is handed unchanged to every discount step
                    // below.
                    PsTax PsTax = tax == null || itr == null ? null : PsTaxRepository.ReadTax((uint)itr.IDTax);

                    log_chrono.Add(DateTime.Now + " - 203-ReadTax");
                    // Global Variable 
                    RemiseMode ModeRemise = SynchronisationArticle.ModeRemise;
                    // Delete des remises
                    int avantCountSP = new PsSpecificPriceRepository().CountDatedSpecificPrice(Product.IdProduct);
                    // Only the composition id is passed as a filter when there is one; the other
                    // arrays stay empty.
                    new PsSpecificPriceRepository().DeleteSpecificPrice(Product, F_ARTICLE, new decimal[] { }, CompositionArticle?.Pre_Id != null ? new uint[] { (uint)CompositionArticle.Pre_Id } : new uint[] { }, new uint[] { }, new uint[] { }, new uint[] { }, false);
                    int apresCountSP = new PsSpecificPriceRepository().CountDatedSpecificPrice(Product.IdProduct);
                    // Dated specific prices are counted before and after the delete; a drop means
                    // dated prices were removed, and the alert logs both counts (for example
                    // avant=3, apres=1 reports 2 removed).
                    if (apresCountSP < avantCountSP)
                    {
                        Log.WriteLog(string.Format("{0:HH:mm:ss.fff} ALERTE ExecSpecificPrice[diag] AR_Ref={1} IdProduct={2} : DeleteSpecificPrice a supprime {3} prix specifique(s) date(s) malgre ArticleFiltreDatePrixPrestashop={4} (avant={5}, apres={6})", DateTime.Now, F_ARTICLE.AR_Ref, Product.IdProduct, avantCountSP - apresCountSP, Global.GetConfig().ArticleFiltreDatePrixPrestashop, avantCountSP, apresCountSP), false);
                    }
                    else if (avantCountSP > 0)
                    {
                        // No drop and a non-zero count means the dated prices survived the delete,
                        // which is logged for diagnosis only.
                        Log.WriteLog(string.Format("{0:HH:mm:ss.fff} ExecSpecificPrice[diag] AR_Ref={1} IdProduct={2} : {3} prix specifique(s) date(s) preserve(s) par DeleteSpecificPrice", DateTime.Now, F_ARTICLE.AR_Ref, Product.IdProduct, avantCountSP), false);
                    }

                    log_chrono.Add(DateTime.Now + " - 221-PsSpecificPrice.Delete");
                    // Variable 
                    //Controle impact HT/TTC par déclinaison : dictionnaire ID_product_attribute -> impact HT, lu AVANT
                    //tout calcul specifiques pour eviter qu'une valeur deja mutee par l'effondrement ne soit relue.
                    Dictionary<uint, decimal> impactParDeclinaison = new Dictionary<uint, decimal>();
                    // Every declination of the product gets an entry, so the set of keys built
                    // from this dictionary later covers all declinations, not only the ones that
                    // have prices.
                    foreach (var productAttribute in new PsProductAttributeRepository().List(Product.IdProduct))
                    {
                        impactParDeclinaison[productAttribute.IDProductAttribute] = productAttribute.Price;
                    }
                    // The context goes into a field rather than a parameter, so later methods of
                    // this class can read the article, product, repository and impacts without
                    // extra arguments.
                    specificPriceContext = new SpecificPriceContext { Owner = this, F_ARTICLE = F_ARTICLE, Article = Article, CompositionArticle = CompositionArticle, Product = Product, inter = inter, PsSpecificPriceRepository = PsSpecificPriceRepository, impactParDeclinaison = impactParDeclinaison };

                    // With PasDeRemise this empty list is kept, so nothing is sent below and the
                    // collapse step receives two empty lists.
                    SpecificPriceList refP = new SpecificPriceList();
                    if (ModeRemise != RemiseMode.PasDeRemise)
                    {
                        Log.WriteLog($"{DateTime.Now:HH:mm:ss.fff} ExecSpecificPrice[diag] AR_Ref={F_ARTICLE.AR_Ref} : avant SpecificPriceTarifException", false);
                        log_chrono.Add(DateTime.Now + " - 211-SpecificPriceTarifException");
                        // The first step builds the list from scratch; each later step takes the
                        // previous result and returns a new one, so reordering these calls changes
                        // which rules can see which entries.
                        refP = SpecificPriceTarifException(F_ARTICLE, Article, CompositionArticle, Product, PsTax, ModeRemise, inter);
                        Log.WriteLog($"{DateTime.Now:HH:mm:ss.fff} ExecSpecificPrice[diag] AR_Ref={F_ARTICLE.AR_Ref} : après SpecificPriceTarifException, avant SpecificPriceTarifCategorieTarifaire", false);
                        log_chrono.Add(DateTime.Now + " - 212-SpecificPriceTarifCategorieTarifaire");
                        refP = SpecificPriceTarifCategorieTarifaire(refP, F_ARTICLE, Article, CompositionArticle, Product, PsTax, ModeRemise, inter);
                        Log.WriteLog($"{DateTime.Now:HH:mm:ss.fff} ExecSpecificPrice[diag] AR_Ref={F_ARTICLE.AR_Ref} : après SpecificPriceTarifCategorieTarifaire, avant SpecificPriceTarifClient", false);
                        log_chrono.Add(DateTime.Now + " - 213-SpecificPriceTarifClient");
                        refP = SpecificPriceTarifClient(refP, F_ARTICLE, Article, CompositionArticle, Product, PsTax, ModeRemise, inter);
                        Log.WriteLog($"{DateTime.Now:HH:mm:ss.fff} ExecSpecificPrice[diag] AR_Ref={F_ARTICLE.AR_Ref} : après SpecificPriceTarifClient, avant SpecificPriceTarifFamilleClient", false);
                        log_chrono.Add(DateTime.Now + " - 214-SpecificPriceTarifFamilleClient");
                        refP = SpecificPriceTarifFamilleClient(refP, F_ARTICLE, Article, CompositionArticle, Product, PsTax, ModeRemise, inter);
                        Log.WriteLog($"{DateTime.Now:HH:mm:ss.fff} ExecSpecificPrice[diag] AR_Ref={F_ARTICLE.AR_Ref} : après SpecificPriceTarifFamilleClient, avant SpecificPriceTarifFamilleCatTarif", false);
                        log_chrono.Add(DateTime.Now + " - 215-SpecificPriceTarifFamilleCatTarif");
                        refP = SpecificPriceTarifFamilleCatTarif(refP, F_ARTICLE, Article, CompositionArticle, Product, PsTax, ModeRemise, inter);
                        Log.WriteLog($"{DateTime.Now:HH:mm:ss.fff} ExecSpecificPrice[diag] AR_Ref={F_ARTICLE.AR_Ref} : après SpecificPriceTarifFamilleCatTarif, avant SpecificPriceConflitRemise", false);
                        log_chrono.Add(DateTime.Now + " - 216-SpecificPriceConflitRemise");
                        // Conflict resolution runs last, after every source of discount has added
                        // its entries.
                        refP = SpecificPriceConflitRemise(refP, ModeRemise, F_ARTICLE.AR_Ref, inter);
                        Log.WriteLog($"{DateTime.Now:HH:mm:ss.fff} ExecSpecificPrice[diag] AR_Ref={F_ARTICLE.AR_Ref} : après SpecificPriceConflitRemise", false);

                        log_chrono.Add(DateTime.Now + " - 219-ControleDonnees");
                        // An entry is dropped only when both Price and Reduction are zero or less;
                        // an entry with Price -1 and a reduction of 0.1 is kept, and so is one
                        // with a positive price and no reduction.
                        refP.prixSpecifiqueClients.RemoveAll(ck => ck.PsSpecificPrice.Price <= 0 && ck.PsSpecificPrice.Reduction <= 0); // [<>] 3.1.7.3 Controle si specific price = 0
                        // While the direct-fixation freeze is active, every client entry coming
                        // from a direct fixation is discarded.
                        refP.prixSpecifiqueClients.RemoveAll(ck => ck.prixFixationDirecteClient != null && Sync.GelFixationDirecte.Actif());
                        refP.prixSpecifiqueGroupes.RemoveAll(gk => gk.PsSpecificPrice.Price <= 0 && gk.PsSpecificPrice.Reduction <= 0); // [<>] 3.1.7.3 Controle si specific price = 0
                        refP.prixSpecifiqueGroupes.RemoveAll(gk => gk.prixFixationDirecteClient != null && Sync.GelFixationDirecte.Actif());
                    }

                    if (new PsShopGroupRepository().Count() > 1 || PsShop.Count() > 1)
                    {
                        int tmpIdShop = (int)Global.CurrentShop.IdShop;
                        int tmpIdShopGroup = (int)Global.CurrentShop.IdShopGroup;
                    }

                    log_chrono.Add(DateTime.Now + " - 220-ControleDonnees");

                    // Each remaining client entry, then each group entry, is passed to
                    // EnvoiSpecificPrice before the collapse step below.
                    foreach (var t in refP.prixSpecifiqueClients)
                    {
                        EnvoiSpecificPrice(t.PsSpecificPrice);
                    }

                    foreach (var t in refP.prixSpecifiqueGroupes)
                    {
                        EnvoiSpecificPrice(t.PsSpecificPrice);
                    }

                    // Every declination read above is marked for processing.
                    HashSet<uint> aTraiter = new HashSet<uint>(impactParDeclinaison.Keys);
                    // The collapse step receives the sent entries as two plain lists and returns
                    // the effective client and group lists used for output.
                    EffondrerEtCompleterPrixSpecifiques(F_ARTICLE.AR_Ref, aTraiter, impactParDeclinaison, refP.prixSpecifiqueClients.Select(t => t.PsSpecificPrice).ToList(), refP.prixSpecifiqueGroupes.Select(t => t.PsSpecificPrice).ToList(), out List<PsSpecificPrice> spf1eff, out List<PsSpecificPrice> spf2eff);
                    if (fichierCsv)
                    {
                        // In CSV mode nothing is inserted: DeleteSpecificPrice is called again,
                        // this time with every filter array empty, and the rows are only rendered
                        // as text.
                        new PsSpecificPriceRepository().DeleteSpecificPrice(Product, F_ARTICLE, new decimal[] { }, new uint[] { }, new uint[] { }, new uint[] { }, new uint[] { }, false);
                        csv += GenerateCsv(spf1eff);
                        csv += GenerateCsv(spf2eff);
                    }
                    else
                    {
                        log_chrono.Add(DateTime.Now + " - 249 - WriteDateToDate");
                        // WriteDateToDate runs once before the inserts and once after
                        // WriteReductionType, on the same product.
                        PsSpecificPriceRepository.WriteDateToDate(Product);

                        log_chrono.Add(DateTime.Now + " - 250 - EnvoiSpecificPrice");
                        // Duplicates as defined by PsSpecificPriceComparer are removed before
                        // insertion, so two equal entries become one row.
                        PsSpecificPriceRepository.AddList(spf1eff.Distinct(new PsSpecificPriceComparer()));
                        PsSpecificPriceRepository.AddList(spf2eff.Distinct(new PsSpecificPriceComparer()));
                        log_chrono.Add(DateTime.Now + " - 252 - WriteReductionType");
                        PsSpecificPriceRepository.WriteReductionType(Product);
                        log_chrono.Add(DateTime.Now + " - 253 - WriteDateToDate");
                        PsSpecificPriceRepository.WriteDateToDate(Product);
                    }
                    log_chrono.Add(DateTime.Now + " - 299-EndExecSpecificPrice");
                }
            }
            catch (Exception ex)
            {
                // Errors are mailed and swallowed; the caller gets no exception, and csv keeps
                // whatever was appended before the failure.
                ZALTALOR.Core.Error.SendMailError(ex.ToString());
            }

            // Local helper that renders one quoted, semicolon-separated line per distinct price,
            // using the configured currency value for every line.
            String GenerateCsv(IEnumerable<PsSpecificPrice> prices)
            {
                StringBuilder csvInter = new StringBuilder();
                Config devise = Config.ReadName(Global.ConfigClientDevise);
                foreach (var x in prices.Distinct(new PsSpecificPriceComparer()))
                {
                    // Price is rounded to two decimals. A percentage reduction is scaled by 100,
                    // so 0.15 is written as 15, while an amount is written as is. A From or To
                    // equal to DateTime.MinValue is written as an empty field.
                    csvInter.AppendLine($"\"{x.IdProduct}\";\"{x.IDProductAttribute}\";\"{x.IDShop}\";\"{devise.Con_Value}\";\"{x.IDCountry}\";\"{x.IDGroup}\";\"{x.IDCustomer}\";\"{Math.Round(x.Price, 2)}\";\"{x.FromQuantity}\";"
                    + $"\"{(x.ReductionType == "percentage" ? x.Reduction * 100 : x.Reduction)}\";\"{x.ReductionType}\";\"{(x.From != DateTime.MinValue ? x.From.ToString("dd/MM/yyyy HH:mm") : "")}\";"
                    + $"\"{(x.To != DateTime.MinValue ? x.To.ToString("dd/MM/yyyy HH:mm") : "")}\"");
                }
                return csvInter.ToString();
            }
        }

        //Index client : construit au fil des ajouts sur la liste source, reconstruit si la liste change ou raccourcit ; l'index adresse les memes instances de client_key.

        private void EnsureClientIndex(List<client_key> list)
        {
            // The cache is rebuilt when a different list instance is passed or when the list got
            // shorter; otherwise only the items added since the last call are indexed. For
            // example, 3 items already indexed and 2 appended leads to indexing positions 3 and 4.
            if (!ReferenceEquals(_idxClientSource, list) || list.Count < _idxClientCount)
            {
                _idxClientSource = list;
                _idxClientCount = 0;
                // The Contains set uses the customer id in its key, while the Read map leaves it
                // out, so two entries differing only by customer are both found by Contains but
                // share one Read slot.
                _idxClientContains = new HashSet<ValueTuple<int, int, uint?, long>>();
                _idxClientRead = new Dictionary<ValueTuple<int, int, long>, client_key>();
            }

            for (int i = _idxClientCount; i < list.Count; i++)
            {
                client_key clientKey = list[i];
                // Items are indexed once by position; an entry changed in place after being
                // indexed keeps its old key in these structures.
                _idxClientContains.Add(new ValueTuple<int, int, uint?, long>(clientKey.product_attribute, clientKey.tiers_cbMarq, clientKey.prestashop_id_customer, clientKey.pallierqte));
                ValueTuple<int, int, long> readKey = new ValueTuple<int, int, long>(clientKey.product_attribute, clientKey.tiers_cbMarq, clientKey.pallierqte);
                // For a repeated read key, the first entry in list order is kept, so Read returns
                // the earliest matching client_key instance.
                if (!_idxClientRead.ContainsKey(readKey))
                {
                    _idxClientRead[readKey] = clientKey;
                }
            }

            // The stored count marks where the next call resumes indexing.
            _idxClientCount = list.Count;
        }

        //Index groupe : meme principe que l'index client, sur la cle (product_attribute, prestashop_group, cattarif, pallierqte).

        private void EnsureGroupIndex(List<group_key> list)
        {
            // Same rebuild rule as the client index: a new list instance or a shorter list resets
            // the cache.
            if (!ReferenceEquals(_idxGroupSource, list) || list.Count < _idxGroupCount)
            {
                _idxGroupSource = list;
                _idxGroupCount = 0;
                _idxGroup = new Dictionary<ValueTuple<int, int, int?, long>, group_key>();
            }

            for (int i = _idxGroupCount; i < list.Count; i++)
            {
                group_key groupKey = list[i];
                ValueTuple<int, int, int?, long> key = new ValueTuple<int, int, int?, long>(groupKey.product_attribute, groupKey.prestashop_group, groupKey.cattarif_cbMarq, groupKey.pallierqte);
                // For duplicate keys the first group_key in list order is kept, and Contains and
                // Read both use this one map.
                if (!_idxGroup.ContainsKey(key))
                {
                    _idxGroup[key] = groupKey;
                }
            }

            _idxGroupCount = list.Count;
        }

        /// <summary>
        /// Membership test on product attribute, customer account, PrestaShop customer id and
        /// quantity step, after bringing the index up to date.
        /// </summary>
        private bool Contains(List<client_key> list, client_key clientKey)
        {
            EnsureClientIndex(list);
            return _idxClientContains.Contains(new ValueTuple<int, int, uint?, long>(clientKey.product_attribute, clientKey.tiers_cbMarq, clientKey.prestashop_id_customer, clientKey.pallierqte));
        }

        /// <summary>
        /// Returns the indexed instance itself rather than a copy, or null when nothing matches;
        /// the customer id is ignored in this lookup.
        /// </summary>
        private client_key Read(List<client_key> list, client_key clientKey)
        {
            EnsureClientIndex(list);
            return _idxClientRead.TryGetValue(new ValueTuple<int, int, long>(clientKey.product_attribute, clientKey.tiers_cbMarq, clientKey.pallierqte), out client_key found) ? found : null;
        }

        private bool Contains(List<group_key> list, group_key groupKey)
        {
            EnsureGroupIndex(list);
            return _idxGroup.ContainsKey(new ValueTuple<int, int, int?, long>(groupKey.product_attribute, groupKey.prestashop_group, groupKey.cattarif_cbMarq, groupKey.pallierqte));
        }

        /// <summary>
        /// Returns the stored group_key instance for the same four-part key used by Contains, or
        /// null.
        /// </summary>
        private group_key Read(List<group_key> list, group_key groupKey)
        {
            EnsureGroupIndex(list);
            return _idxGroup.TryGetValue(new ValueTuple<int, int, int?, long>(groupKey.product_attribute, groupKey.prestashop_group, groupKey.cattarif_cbMarq, groupKey.pallierqte), out group_key found) ? found : null;
        }

        /// <summary>
        /// Aligns the product's PrestaShop category links with the article's local catalog
        /// assignments, only for catalogs whose PrestaShop id lies among the current shop's
        /// categories.
        /// </summary>
        private void AssignCatalogProduct(Article Article, PsProduct Product)
        {
            try
            {
                PsCategoryProductRepository PsCategoryProductRepository = new PsCategoryProductRepository();
                PsCategoryRepository PsCategoryRepository = new PsCategoryRepository();
                List<CatalogLight> localCatalogs = Catalog.ListLight();
                // Category ids are listed for the current shop relative to the depth of the shop's
                // root category; local catalogs whose Pre_Id is not in this list are ignored on
                // both sides.
                List<uint> psCategoryIds = PsCategoryRepository.ListIdOrderByLevelDepth(Global.CurrentShop.IdShop, PsCategoryRepository.ReadId(Global.CurrentShop.IdCategory).LevelDepth);
                // Maps local catalog id to PrestaShop category id; links to categories outside
                // this map are neither added nor deleted.
                Dictionary<int, uint> localCatalogMap = localCatalogs.Where(lc => psCategoryIds.Contains((uint)lc.Pre_Id)).ToDictionary(lc => lc.Cat_Id, lc => (uint)lc.Pre_Id);

                List<PsCategoryProduct> psAssigned = PsCategoryProductRepository.ListProduct(Product.IdProduct)
                    .Where(cp => localCatalogMap.Values.Contains(cp.IDCategory)).ToList();
                List<ArticleCatalog> localAssigned = ArticleCatalog.ListArticle(Article.Art_Id)
                    .Where(ac => localCatalogMap.ContainsKey(ac.Cat_Id)).ToList();

                HashSet<uint> psAssocSet = new HashSet<uint>(psAssigned.Select(cp => cp.IDCategory));
                HashSet<uint> localAssocSet = new HashSet<uint>(localAssigned.Select(ac => localCatalogMap[ac.Cat_Id]));

                // Extra PrestaShop links are removed only when DeleteCatalogProductAssociation is
                // set; otherwise they are left and links are only ever added.
                if (DeleteCatalogProductAssociation)
                {
                    foreach (PsCategoryProduct CategoryProduct in psAssigned.Where(cp => !localAssocSet.Contains(cp.IDCategory)).ToList())
                    {
                        PsCategoryProductRepository.Delete(CategoryProduct);
                    }
                }

                // A local assignment is added only when its mapped PrestaShop category is not
                // linked yet, so running this twice adds nothing the second time.
                foreach (ArticleCatalog articleCatalog in localAssigned.Where(ac => !psAssocSet.Contains(localCatalogMap[ac.Cat_Id])))
                {
                    uint PsCatalogId = localCatalogMap[articleCatalog.Cat_Id];
                    // Each new link takes the next free position in its category at the moment it
                    // is added.
                    PsCategoryProductRepository.Add(new PsCategoryProduct
                    {
                        IDProduct = Product.IdProduct,
                        IDCategory = PsCatalogId,
                        Position = PsCategoryProductRepository.NextPositionProductCatalog(PsCatalogId)
                    });
                }

            }
            catch (Exception ex)
            {
                // Any failure is mailed and swallowed, so links added before the error stay in
                // place.
                Error.SendMailError(ex.ToString());
            }
        }
    }
}
