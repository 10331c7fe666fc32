/*
 * Pushes one local article's stock and, unless the run is stock-only, its prices from Sage to the
 * linked PrestaShop product and its declinations. Exec loads the local article, the PrestaShop
 * product and the Sage article. ExecLocalToDistant then takes one of two paths. For a composed
 * article it zeroes the product, when the licence option allows, and rebuilds each composition
 * through ExecCompositionArticle. For a simple article it sets product-level values, then
 * ExecAttribute and ExecConditioning update its range and packaging declinations. The stockOnly
 * field is set by each Exec and read through SyncPrixActif by every later step, and one shared
 * SynchronisationArticle does the reads and writes.
 */
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALTALOR.Core.Transfert
{
    /// <summary>
    /// All other members are private and reached only through Exec, which sets stockOnly before
    /// anything else runs.
    /// </summary>
    public class TransfertStockPrice
    {
        /// <summary>
        /// One helper instance serves every step of every run; its log_chrono property is read back
        /// right after ExecSpecificPrice, so that read must follow the call.
        /// </summary>
        private ZALTALOR.Core.Sync.SynchronisationArticle SynchronisationArticle = new Sync.SynchronisationArticle();
        /// <summary>
        /// True for a stock-only run. Being an instance field, it stays in force for every nested
        /// call of the current Exec until the next Exec overwrites it.
        /// </summary>
        private bool stockOnly;

        /// <summary>
        /// Indique si la synchronisation de prix est active pour cet article :
        /// le global Art_SyncPrice doit être actif, et le mode "StockOnly" doit
        /// être désactivé (un mode StockOnly ne touche jamais les prix).
        /// </summary>
        private bool SyncPrixActif(ZALTALOR.Model.Local.Article Article)
        {
            // For example, Art_SyncPrice true with stockOnly true gives false. Prices, range price
            // lists, the tariff category and specific prices are then all skipped, while stock is
            // still written.
            return Article.Art_SyncPrice && !stockOnly;
        }

        /// <summary>
        /// Syncs one article, identified by the id given to ReadArticle. log_chrono gets timing
        /// lines when ChronoSynchroStockPriceActif is on, plus any specific-price lines. pre_id
        /// stays 0 unless the linked PrestaShop product is found and the sync step runs; it then
        /// holds that product's id.
        /// </summary>
        public void Exec(int ArticleSend, out List<string> log_chrono, out uint pre_id, bool stockOnly = false)
        {
            // Stored first because SyncPrixActif reads it in every nested method.
            this.stockOnly = stockOnly;

            // Both out values are set before the try, so the caller gets an empty list and 0 even
            // when an exception is caught.
            log_chrono = new List<string>();
            pre_id = 0;
            // Diagnostic : trace chaque étape (horodatée) de cette synchro.
            void DiagStep(int step, string label)
            {
                // Writes only when Log.DiagEnabled is on. Each line carries the time to the
                // millisecond and ArticleSend, so a stalled run shows the last step it reached.
                if (Log.DiagEnabled)
                {
                    Log.WriteLog(string.Format("{0:HH:mm:ss.fff} TransfertStockPrice.Exec[diag] Sag_Id={1} : {2}", DateTime.Now, ArticleSend, label), false);
                }
            }

            try
            {
                DiagStep(0, "entrée Exec");
                // The local record supplies Pre_Id (the PrestaShop product), Sag_Id (the Sage
                // article), the article type and the sync dates that are saved back below.
                ZALTALOR.Model.Local.Article article = ZALTALOR.Model.Local.Article.ReadArticle(ArticleSend);
                PsProductRepository PsProductRepository = new PsProductRepository();
                // UTC start time, used both for the opening chrono line and for the elapsed time
                // written at the end.
                DateTime chrono = DateTime.UtcNow;
                // The opening line looks like ----REF----14:05:03.127. The invariant culture keeps
                // the separators independent of the machine's locale.
                if (Global.GetConfig().ChronoSynchroStockPriceActif) { log_chrono.Add("----" + article.Art_Ref + "----" + chrono.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture)); }

                // Without a Pre_Id the article is not linked to a product: nothing is written,
                // pre_id stays 0 and only the chrono lines are added.
                if (article.Pre_Id != null)
                {
                    DiagStep(11, "avant PsProductRepository.ReadId (MySQL)");
                    // Pre_Id is nullable and is cast to the unsigned id type the repository
                    // expects.
                    PsProduct PsProduct = PsProductRepository.ReadId((uint)article.Pre_Id);
                    DiagStep(12, "après ReadId (MySQL)");

                    if (PsProduct == null)
                    {
                        // Garde défensive : le produit pointé par Pre_Id n'existe plus côté PrestaShop
                        // (orphelin). Ne pas requêter Sage ni passer une référence nulle.
                        DiagStep(13, "produit PrestaShop introuvable (Pre_Id orphelin) - sortie sans requete Sage");
                    }
                    else
                    {
                        DiagStep(21, "avant F_ARTICLE.ReadArticle (Sage)");
                        // The Sage article is looked up by Sag_Id and may be null; the guard below
                        // decides whether that is acceptable.
                        F_ARTICLE F_ARTICLE = ZALTALOR.Model.Sage.F_ARTICLE.ReadArticle(article.Sag_Id);
                        DiagStep(22, "après F_ARTICLE.ReadArticle (Sage)");

                        // Garde : article absent côté Sage, poursuivre seulement si c'est une composition
                        // (qui reconstruit le produit depuis les déclinaisons). Évite la NRE en aval sur F_ARTICLE.*.
                        if (F_ARTICLE != null || article.TypeArticle == Model.Local.Article.enum_TypeArticle.ArticleComposition)
                        {
                            // On this path F_ARTICLE may still be null for a composition, hence
                            // the null-conditional in the label.
                            DiagStep(31, "avant ExecLocalToDistant (AR_Ref=" + F_ARTICLE?.AR_Ref + ")");
                            // ExecLocalToDistant catches its own exceptions, so control normally
                            // comes back here even after a failed sync, and the steps below still
                            // run.
                            ExecLocalToDistant(article, PsProduct, F_ARTICLE, out List<string> paramFunction);
                            DiagStep(32, "après ExecLocalToDistant");
                            // Only non-empty results are merged, after the opening chrono line and
                            // before the closing one.
                            if (paramFunction != null && paramFunction.Count > 0)
                            {
                                log_chrono.AddRange(paramFunction);
                            }
                            // The product id is reported to the caller only on this path, after
                            // the sync step.
                            pre_id = PsProduct.IdProduct;

                            // With PrixNoTracking set the sync dates keep their old values, yet
                            // the article is still saved below.
                            if (!Global.GetConfig().PrixNoTracking)
                            {
                                if (stockOnly)
                                {
                                    // A stock-only run updates only the stock date, leaving the
                                    // price date at its last full sync.
                                    article.Art_DateSyncStock = DateTime.Now;
                                }
                                else
                                {
                                    // A full run stamps both dates with a single DateTime.Now
                                    // value, so the two are exactly equal.
                                    article.Art_DateSyncPrice = DateTime.Now;
                                    article.Art_DateSyncStock = article.Art_DateSyncPrice;
                                }
                            }
                            DiagStep(41, "avant Article.Save (ZaltaLor DB)");
                            // Persists the dates to the local database. It runs only on this path,
                            // after the PrestaShop writes.
                            article.Save();
                            DiagStep(42, "après Article.Save");
                        }
                    }
                }

                // Elapsed time is written as a TimeSpan; for example, a run of 1.5 seconds ends
                // with 00:00:01.5000000.
                if (Global.GetConfig().ChronoSynchroStockPriceActif) { log_chrono.Add("----" + article.Art_Ref + "----" + (DateTime.UtcNow - chrono).ToString()); }
                DiagStep(1, "fin Exec (succès)");
            }
            catch (Exception ex)
            {
                // The error is traced and mailed in full, then swallowed. The caller sees no
                // exception and gets whatever log_chrono and pre_id held at that point.
                DiagStep(2, "EXCEPTION dans Exec : " + ex.Message);
                Error.SendMailError(ex.ToString());
            }
        }

        //Compare Article et liste
        private void ExecLocalToDistant(ZALTALOR.Model.Local.Article Article, PsProduct Product, F_ARTICLE F_ARTICLE, out List<string> log_chrono)
        {
            // Diagnostic : trace chaque étape (horodatée) de cette synchro.
            void DiagStep(int step, string label)
            {
                // Same timestamped trace as in Exec, but keyed by both Art_Id and Sag_Id of the
                // local article.
                if (Log.DiagEnabled)
                {
                    Log.WriteLog(string.Format("{0:HH:mm:ss.fff} TransfertStockPrice.ExecLocalToDistant[diag] Art_Id={1} Sag_Id={2} : {3}", DateTime.Now, Article.Art_Id, Article.Sag_Id, label), false);
                }
            }

            // Created before the try so the caller always gets a list. It stays empty when price
            // sync is off or the composition path is taken.
            log_chrono = new List<string>();
            try
            {
                DiagStep(0, "entrée ExecLocalToDistant");
                PsProductRepository PsProductRepository = new PsProductRepository();

                //Article composé : Reconstituer le produit depuis les déclinaisons en attribut
                if (Article.TypeArticle == Model.Local.Article.enum_TypeArticle.ArticleComposition)
                {
                    //Version Pro/Premium
                    if (UpdateVersion.License.Option2)
                    {
                        // A composed product carries its price and stock through its declinations,
                        // so the parent's price and quantity are zeroed and written first. Without
                        // UpdateVersion.License.Option2 nothing is written for a composition,
                        // though Exec still sets pre_id and saves the dates.
                        Log.WriteLog("produit en déclinaison. Remise à 0 du prix du produit pour insertion par déclinaison", false);
                        Product.Price = 0;
                        Product.Quantity = 0;
                        DiagStep(61, "avant PsProductRepository.Update (MySQL)");
                        // Update persists the zeroed values, then WriteDate marks the product as
                        // modified.
                        PsProductRepository.Update(Product);
                        DiagStep(62, "avant PsProductRepository.WriteDate (MySQL)");
                        PsProductRepository.WriteDate(Product.IdProduct);
                        DiagStep(63, "avant ExecShopProductStockPrice (MySQL)");
                        // The zeroed values are pushed to the shop-level rows and to
                        // stock-available before the compositions run.
                        SynchronisationArticle.ExecShopProductStockPrice(Product);
                        DiagStep(64, "avant WriteStockAvailableProduct (MySQL)");
                        SynchronisationArticle.WriteStockAvailableProduct(Product);
                        DiagStep(65, "avant ExecCompositionArticle");
                        // Each composition then gets its own price, stock and weight as a
                        // declination of this product.
                        ExecCompositionArticle(Article, Product);
                        DiagStep(66, "après ExecCompositionArticle");
                    }
                }
                //Article simple
                else
                {
                    DiagStep(71, "avant ReadQuantity (Sage)");
                    // F_ARTICLE is set here, because Exec lets a null Sage article through only
                    // for compositions, which take the branch above. The quantity read here may be
                    // replaced by the pack rule below or by the declination total in
                    // ExecAttribute.
                    Product.Quantity = SynchronisationArticle.ReadQuantity(F_ARTICLE, Product);
                    DiagStep(72, "après ReadQuantity");

                    // Article pack ou avec nomenclature : le stock est calculé
                    // d'après les stocks des composants.
                    if ((Article.Art_Pack
                            || F_ARTICLE.AR_Nomencl == 3 || F_ARTICLE.AR_Nomencl == 2 || (F_ARTICLE.AR_Nomencl == 4 && Global.GetConfig().ArticleStockNomenclatureLie))
                        && (Global.GetConfig().ArticleStock != 0))
                    {
                        // Reached for packs and for AR_Nomencl 2 or 3 (or 4 with
                        // ArticleStockNomenclatureLie), and only when ArticleStock is not 0.
                        // Otherwise the plain Sage quantity stays.
                        DiagStep(81, "avant GetStockPackParComposant (Sage)");
                        // With AR_Nomencl 4 and ArticleStockNomenclatureBase, the quantity just
                        // read from Sage is passed as the base; every other case passes null.
                        if (F_ARTICLE.AR_Nomencl == 4 && Global.GetConfig().ArticleStockNomenclatureBase)
                        {
                            Product.Quantity = SynchronisationArticle.GetStockPackParComposant(Article, F_ARTICLE, Product.Quantity);
                        }
                        else
                        {
                            Product.Quantity = SynchronisationArticle.GetStockPackParComposant(Article, F_ARTICLE, null);
                        }
                        DiagStep(82, "après GetStockPackParComposant");
                    }

                    //Lecture du poids
                    if (Global.GetConfig().MajPoidsSynchroStock)
                    {
                        // Weight is refreshed during a stock sync only when MajPoidsSynchroStock
                        // is on.
                        DiagStep(91, "avant ReadWeight (Sage)");
                        SynchronisationArticle.ReadWeight(F_ARTICLE, Product);
                        DiagStep(92, "après ReadWeight");
                    }

                    //Date disponibilité
                    if (Global.GetConfig().ArticleDateDispoInfoLibreActif)
                    {
                        DiagStep(101, "avant ReadDateDispo (Sage)");
                        SynchronisationArticle.ReadDateDispo(Product, F_ARTICLE);
                        DiagStep(102, "après ReadDateDispo");
                    }

                    //Quantité mini
                    if (Global.GetConfig().ArticleQuantiteMiniActif && Global.GetConfig().ArticleQuantiteMiniInfoLibre)
                    {
                        // Both switches are required. When the Sage article has a packaging
                        // (AR_Condition set and not 0), the product's minimal quantity is forced
                        // to 1 after the read, overriding the value read.
                        DiagStep(111, "avant ReadMinimalQuantity (Sage)");
                        SynchronisationArticle.ReadMinimalQuantity(Product, F_ARTICLE);
                        if (F_ARTICLE.AR_Condition != null && F_ARTICLE.AR_Condition != 0)
                        {
                            Product.MinimalQuantity = 1;
                        }
                        DiagStep(112, "après ReadMinimalQuantity");
                    }

                    //Lecture TVA + EcoTaxe
                    int idCategorieTarifaire = Global.GetConfig().ConfigArticleCatComptable;
                    // Taxes are read whatever the price setting, because TaxeTVA is handed to
                    // ReadEcoTaxe, ReadPrice, ExecAttribute, ExecConditioning and
                    // ExecSpecificPrice below.
                    DiagStep(131, "avant ReadTaxe (Sage)");
                    F_TAXE TaxeTVA = SynchronisationArticle.ReadTaxe(F_ARTICLE, Product, idCategorieTarifaire);
                    DiagStep(132, "après ReadTaxe, avant ReadEcoTaxe (Sage)");
                    SynchronisationArticle.ReadEcoTaxe(F_ARTICLE, Product, TaxeTVA, idCategorieTarifaire);
                    DiagStep(133, "après ReadEcoTaxe");

                    //Lecture Prix
                    if (SyncPrixActif(Article))
                    {
                        // The product-level price read happens only when SyncPrixActif allows it;
                        // a stock-only run skips it.
                        DiagStep(121, "avant ReadPrice (Sage)");
                        SynchronisationArticle.ReadPrice(F_ARTICLE, Product, TaxeTVA);
                        DiagStep(122, "après ReadPrice");
                    }

                    // Marque le produit comme modifié dès maintenant, avant les étapes
                    // suivantes de cette synchro.
                    DiagStep(151, "avant PsProductRepository.WriteDate #1 (MySQL)");
                    PsProductRepository.WriteDate(Product.IdProduct);
                    DiagStep(152, "après WriteDate #1 (MySQL)");

                    //Lecture des déclinaisons
                    DiagStep(161, "avant ExecAttribute");
                    // Declinations come after the product-level values because ExecAttribute may
                    // replace Product.Quantity with the sum of the declination stocks.
                    // WriteStockAvailableProduct then receives that total.
                    ExecAttribute(Article, Product, F_ARTICLE, TaxeTVA);
                    DiagStep(162, "après ExecAttribute, avant ExecConditioning");
                    //Lecture des conditionnements
                    ExecConditioning(Article, Product, F_ARTICLE, TaxeTVA);
                    // ExecConditioning may likewise change Product.Quantity when
                    // LimiteStockConditionnement is on.
                    DiagStep(163, "après ExecConditioning");

                    //Lecture des remises spécifiques
                    if (SyncPrixActif(Article))
                    {
                        DiagStep(171, "avant SynchronisationArticle.ExecSpecificPrice");
                        // The out value is discarded; the helper's own log_chrono is copied
                        // instead, and only when prices are synced.
                        SynchronisationArticle.ExecSpecificPrice(F_ARTICLE, Product, Article, null, TaxeTVA, false, out _);
                        DiagStep(172, "après ExecSpecificPrice");
                        log_chrono.AddRange(SynchronisationArticle.log_chrono);
                    }
                    DiagStep(181, "avant ExecShopProductStockPrice (MySQL)");
                    // These two writes come last, so they receive Product with every change made
                    // above, including quantities set by the declination steps.
                    SynchronisationArticle.ExecShopProductStockPrice(Product);
                    DiagStep(182, "après ExecShopProductStockPrice (MySQL)");
                    DiagStep(183, "avant WriteStockAvailableProduct (MySQL)");
                    SynchronisationArticle.WriteStockAvailableProduct(Product);
                    DiagStep(184, "après WriteStockAvailableProduct (MySQL)");
                }
                DiagStep(191, "fin ExecLocalToDistant (succès)");
            }
            catch (Exception ex)
            {
                DiagStep(192, "EXCEPTION dans ExecLocalToDistant : " + ex.Message);
                // The error is mailed and swallowed, so Exec goes on to stamp and save the
                // article.
                Error.SendMailError(ex.ToString());
            }
        }

        //Compare Declinaison et liste
        private void ExecAttribute(ZALTALOR.Model.Local.Article Article, PsProduct PsProduct, F_ARTICLE F_ARTICLE, F_TAXE TaxeTVA)
        {
            // Diagnostic : trace chaque étape (horodatée) de cette synchro.
            int declinaisonIndex = 0;   //index de la déclinaison en cours de traitement (pour localiser un blocage dans le log)
            // Both counters are captured by DiagStep, so every trace line shows the position, such
            // as decl=3/12, including the line written in the catch.
            int totalDeclinaisons = 0;  //nombre total de déclinaisons à traiter (calculé plus loin)
            void DiagStep(int step, string label)
            {
                if (Log.DiagEnabled)
                {
                    Log.WriteLog(string.Format("{0:HH:mm:ss.fff} TransfertStockPrice.ExecAttribute[diag] Art_Id={1} Sag_Id={2} decl={3}/{4} : {5}", DateTime.Now, Article.Art_Id, Article.Sag_Id, declinaisonIndex, totalDeclinaisons, label), false);
                }
            }

            try
            {
                DiagStep(0, "entrée ExecAttribute");
                int quantite = 0;
                PsProductRepository PsProductRepository = new PsProductRepository();

                // Présence des AttributeGroup PrestaShop miroir des gammes Sage (gamme1/gamme2)
                PsAttributeGroupRepository PsAttributeGroupRepository = new PsAttributeGroupRepository();
                DiagStep(21, "avant AttributeGroup.ReadSage (gamme1/gamme2)");
                // A null range id becomes 0 before the local lookup.
                var AttributeGroupGamme1 = Model.Local.AttributeGroup.ReadSage((F_ARTICLE?.AR_Gamme1).GetValueOrDefault());
                var AttributeGroupGamme2 = Model.Local.AttributeGroup.ReadSage((F_ARTICLE?.AR_Gamme2).GetValueOrDefault());
                DiagStep(22, "après AttributeGroup.ReadSage, avant PsAttributeGroupRepository.ExistAttributeGroup (MySQL)");
                // Declinations are handled only if range 1 is set, mapped locally and present in
                // PrestaShop, and range 2 is either unset or mapped and present likewise. Example:
                // AR_Gamme1 5 with an existing group and AR_Gamme2 0 gives true; AR_Gamme2 7 with
                // no local mapping gives false.
                bool hasAttributes = F_ARTICLE.AR_Gamme1 != null && F_ARTICLE.AR_Gamme1 != 0
                    && AttributeGroupGamme1 != null && PsAttributeGroupRepository.ExistAttributeGroup((uint)AttributeGroupGamme1.Pre_Id)
                    && ((F_ARTICLE.AR_Gamme2 != null && F_ARTICLE.AR_Gamme2 != 0
                            && AttributeGroupGamme2 != null && PsAttributeGroupRepository.ExistAttributeGroup((uint)AttributeGroupGamme2.Pre_Id))
                        || F_ARTICLE.AR_Gamme2 == null || F_ARTICLE.AR_Gamme2 == 0);
                DiagStep(23, $"après ExistAttributeGroup (MySQL), hasAttributes={hasAttributes}");

                if (hasAttributes)
                {
                    DiagStep(31, "avant AttributeArticle.ListArticleSync");
                    List<AttributeArticle> ListArticle = Model.Local.AttributeArticle.ListArticleSync(Article.Art_Id, true);
                    DiagStep(32, $"après ListArticleSync, count={ListArticle.Count}");

                    PsProductAttributeRepository PsProductAttributeRepository = new PsProductAttributeRepository();
                    List<F_TARIFGAM> listTarifGam = new List<F_TARIFGAM>();
                    // Range price lists are fetched only for a price sync, the only case in which
                    // ReadPriceAttribute is called with them.
                    if (SyncPrixActif(Article))
                    {
                        DiagStep(41, "avant Model.Sage.F_TARIFGAM.ListReference (Sage)");
                        listTarifGam = Model.Sage.F_TARIFGAM.ListReference(F_ARTICLE.AR_Ref);
                        DiagStep(42, $"après F_TARIFGAM.ListReference (Sage), count={listTarifGam.Count}");
                    }

                    DiagStep(51, "avant Model.Sage.F_GAMSTOCK.ListReference (Sage)");
                    // Range stock rows are read once for the whole article, then handed to every
                    // per-declination quantity and price call.
                    List<F_GAMSTOCK> listF_GAMSTOCK = Model.Sage.F_GAMSTOCK.ListReference(F_ARTICLE.AR_Ref);
                    DiagStep(52, $"après F_GAMSTOCK.ListReference (Sage), count={listF_GAMSTOCK.Count}");

                    //Lecture de la catégorie tarifaire
                    string filtre = null;
                    // filtre and tttc stay null and false unless price sync is on and a numeric
                    // tariff category is configured.
                    bool tttc = false;

                    Model.Local.Config ConfigCatCompta = null;
                    if (SyncPrixActif(Article))
                    {
                        DiagStep(61, "avant Model.Local.Config.ReadName(ConfigArticleCatTarif)");
                        ConfigCatCompta = Model.Local.Config.ReadName(Global.ConfigArticleCatTarif);
                        DiagStep(62, "après Config.ReadName(ConfigArticleCatTarif)");
                    }
                    // The config value must be numeric. The number is padded to two digits: 3
                    // gives filtre "a03" and 12 gives "a12".
                    if (ConfigCatCompta != null && Global.IsNumeric(ConfigCatCompta.Con_Value))
                    {
                        int idCatTarifaire = Convert.ToInt32(ConfigCatCompta.Con_Value);
                        filtre = "a" + (idCatTarifaire < 10 ? "0" : "") + idCatTarifaire;

                        DiagStep(71, "avant Model.Sage.F_ARTCLIENT.ReadReferenceCategorie (Sage)");
                        F_ARTCLIENT F_ARTCLIENT = Model.Sage.F_ARTCLIENT.ReadReferenceCategorie(F_ARTICLE.AR_Ref, idCatTarifaire);
                        DiagStep(72, "après F_ARTCLIENT.ReadReferenceCategorie (Sage)");
                        if (F_ARTCLIENT != null)
                        {
                            // Prices count as tax-included only when the client-article row for
                            // that category exists and its AC_PrixTTC equals TarifTTC.TTC.
                            tttc = F_ARTCLIENT.AC_PrixTTC == (short)Parametres.TarifTTC.TTC;
                        }
                    }

                    // Only declinations with an enumerated reference and a non-zero PrestaShop id
                    // are processed; the others are also left out of the count.
                    List<AttributeArticle> ListDeclinaison = ListArticle.Where(a => a.EnumereF_ARTENUMREF != null && a.Pre_Id != null && a.Pre_Id != 0).ToList();
                    totalDeclinaisons = ListDeclinaison.Count;
                    // Written whatever DiagEnabled says, so the planned count always appears in
                    // the log.
                    Log.WriteLog($"TransfertStockPrice.ExecAttribute : début traitement de {totalDeclinaisons} déclinaison(s) pour Art_Id={Article.Art_Id} (Sag_Id={Article.Sag_Id}, AR_Ref={F_ARTICLE.AR_Ref}).", false);

                    // stockGammeLu tells a total of 0 apart from no stock read at all. This keeps
                    // the parent from being zeroed when ArticleStock is 0 or no declination is
                    // found in PrestaShop.
                    int stockGamme = 0;
                    bool stockGammeLu = false;
                    foreach (AttributeArticle attributeArticle in ListDeclinaison)
                    {
                        // Incremented before the read, so traces of this iteration show its
                        // 1-based position.
                        declinaisonIndex++;
                        DiagStep(81, "début itération, avant PsProductAttributeRepository.ReadProductAttribute (MySQL)");
                        PsProductAttribute psPsProductAttribute = PsProductAttributeRepository.ReadProductAttribute((uint)attributeArticle.Pre_Id.Value);
                        DiagStep(82, "après ReadProductAttribute (MySQL)");
                        // A declination whose PrestaShop row is missing is skipped: no stock is
                        // counted and nothing is written.
                        if (psPsProductAttribute != null)
                        {

                            //Lecture des stocks
                            if (Global.GetConfig().ArticleStock != 0)
                            {
                                //Lecture du poids
                                if (Global.GetConfig().MajPoidsSynchroStock)
                                {
                                    DiagStep(91, "avant ReadWeightAttribute (Sage)");
                                    SynchronisationArticle.ReadWeightAttribute(PsProduct, psPsProductAttribute, F_ARTICLE, attributeArticle.EnumereGamme1);
                                    DiagStep(92, "après ReadWeightAttribute");
                                }

                                //Lecture des quantités
                                DiagStep(101, "avant ReadQuantityAttribute (Sage, en cache)");
                                // quantite is declared outside the loop. With ArticleStock at 0 it
                                // is never assigned, so 0 is written for each declination below.
                                quantite = this.SynchronisationArticle.ReadQuantityAttribute(psPsProductAttribute, F_ARTICLE, attributeArticle.EnumereGamme1, attributeArticle.EnumereGamme2, listF_GAMSTOCK);
                                DiagStep(102, "après ReadQuantityAttribute");
                                // Cumul stock gammes pour le stock du produit parent
                                stockGamme += quantite;
                                stockGammeLu = true;

                            }

                            //Lecture Prix
                            if (SyncPrixActif(Article))
                            {
                                DiagStep(111, "avant ReadPriceAttribute (Sage, en cache)");
                                Decimal? price;
                                price = SynchronisationArticle.ReadPriceAttribute(PsProduct, psPsProductAttribute, F_ARTICLE, attributeArticle.EnumereGamme1, attributeArticle.EnumereGamme2, TaxeTVA, null, listTarifGam, listF_GAMSTOCK, filtre, tttc);
                                DiagStep(112, "après ReadPriceAttribute");
                                // A null price leaves the declination at its current price.
                                if (price != null)
                                {
                                    psPsProductAttribute.Price = (decimal)price;
                                }
                            }

                            //Quantité mini
                            if (Global.GetConfig().ArticleQuantiteMiniActif && Global.GetConfig().ArticleQuantiteMiniInfoLibre)
                            {
                                DiagStep(121, "avant ReadMinimalQuantity (Sage)");
                                SynchronisationArticle.ReadMinimalQuantity(psPsProductAttribute, F_ARTICLE);
                                DiagStep(122, "après ReadMinimalQuantity");
                            }

                            DiagStep(131, "avant PsProductAttributeRepository.Save (MySQL)");
                            // Save comes before the shop-level and stock writes, which take the
                            // same object.
                            PsProductAttributeRepository.Save(psPsProductAttribute);
                            DiagStep(132, "après Save (MySQL), avant ExecShopProductAttribute (MySQL)");
                            SynchronisationArticle.ExecShopProductAttribute(psPsProductAttribute);
                            DiagStep(133, "après ExecShopProductAttribute (MySQL)");

                            // The extra shop check runs unless both UniqueShop and
                            // UniqueShopAttribute are set.
                            if (!Global.GetConfig().UniqueShop || !Global.GetConfig().UniqueShopAttribute)
                            {
                                SynchronisationArticle.CheckShopProductAttribute(psPsProductAttribute);
                            }

                            DiagStep(141, "avant boucle PsProductAttributeLangRepository (MySQL)");
                            PsProductAttributeLangRepository PsProductAttributeLangRepository = new PsProductAttributeLangRepository();
                            // Adds a language row with empty availability texts for each active
                            // language of the current shop that lacks one; existing rows are not
                            // changed.
                            foreach (PsLang PsLang in new PsLangRepository().ListActive(1, Global.CurrentShop.IdShop))
                            {
                                if (!PsProductAttributeLangRepository.Exist(psPsProductAttribute.IDProductAttribute, PsLang.IDLang))
                                {
                                    PsProductAttributeLangRepository.Add(new PsProductAttributeLang
                                    {
                                        IdLang = PsLang.IDLang,
                                        IdProductAttribute = psPsProductAttribute.IDProductAttribute,
                                        
                                        AvailableNow = "",
                                        AvailableLater = ""
                                    });
                                }
                            }
                            DiagStep(142, "après boucle PsProductAttributeLangRepository (MySQL)");

                            DiagStep(151, "avant WriteStockAvailableProductAttribute (MySQL)");
                            SynchronisationArticle.WriteStockAvailableProductAttribute(PsProduct, psPsProductAttribute, quantite);
                            DiagStep(152, "après WriteStockAvailableProductAttribute (MySQL)");
                        }
                        DiagStep(161, "fin itération");
                    }
                    DiagStep(171, "fin boucle déclinaisons");

                    // Met à jour le stock du produit parent si différent
                    if (stockGammeLu && PsProduct.Quantity != stockGamme)
                    {
                        // Written only when the total differs; for example, a parent at 10 with a
                        // total of 10 is left alone.
                        PsProduct.Quantity = stockGamme;
                        DiagStep(181, "avant PsProductRepository.Update (MySQL, cumul stock gammes)");
                        PsProductRepository.Update(PsProduct);
                        DiagStep(182, "après PsProductRepository.Update (MySQL)");
                    }

                    DiagStep(191, "avant PsProductAttributeRepository.WriteDate (MySQL)");
                    // Marks this product's declinations as modified once, after the loop.
                    PsProductAttributeRepository.WriteDate(PsProduct.IdProduct);
                    DiagStep(192, "après WriteDate (MySQL)");
                }
                DiagStep(201, "fin ExecAttribute (succès)");

            }
            catch (Exception ex)
            {
                DiagStep(202, "EXCEPTION dans ExecAttribute : " + ex.Message);
                // An exception stops the remaining declinations but not the caller, which goes on
                // with ExecConditioning.
                Error.SendMailError(ex.ToString());
            }
        }

        //Compare conditionnement et liste
        private void ExecConditioning(Model.Local.Article Article, PsProduct PsProduct, F_ARTICLE F_ARTICLE, F_TAXE TaxeTVA)
        {
            try
            {
                // As in ExecAttribute, quantite stays 0 when ArticleStock is 0 and is written
                // as-is for each packaging.
                int quantite = 0;
                PsAttributeGroupRepository PsAttributeGroupRepository = new PsAttributeGroupRepository();
                // F_ARTICLE is used without a null check; this method is reached only from the
                // simple-article path, where Exec has ensured it is set.
                PsProductRepository PsProductRepository = new PsProductRepository();

                //Lecture
                var ConditioningGroup = Model.Local.ConditioningGroup.ReadSage(F_ARTICLE.AR_Condition.GetValueOrDefault());

                //Présence de l'attribute group
                if (F_ARTICLE.AR_Condition != null && F_ARTICLE.AR_Condition != 0 && ConditioningGroup != null && PsAttributeGroupRepository.ExistAttributeGroup((uint)ConditioningGroup.Pre_Id))
                {
                    var ListArticle = Model.Local.ConditioningArticle.ListArticleSync(Article.Art_Id, true);
                    PsProductAttributeRepository PsProductAttributeRepository = new PsProductAttributeRepository();
                    // Highest packaging quantity seen so far, starting at 0.
                    int stock = 0;

                    // Only packaging rows with an enumerated condition and a non-zero PrestaShop
                    // id are processed.
                    foreach (var item in ListArticle.Where(c => c.EnumereF_CONDITION != null && c.Pre_Id != null && c.Pre_Id != 0))
                    {
                        PsProductAttribute psPsProductAttribute = PsProductAttributeRepository.ReadProductAttribute((uint)item.Pre_Id.Value);
                        if (psPsProductAttribute != null)
                        {
                            if (Global.GetConfig().ArticleStock != 0)
                            {
                                //Lecture du poids
                                if (Global.GetConfig().MajPoidsSynchroStock)
                                {
                                    this.SynchronisationArticle.ReadWeightConditioning(PsProduct, psPsProductAttribute, item.EnumereF_CONDITION);
                                }

                                //Lecture des quantités
                                quantite = this.SynchronisationArticle.ReadQuantityConditioning(psPsProductAttribute, F_ARTICLE, item.EnumereF_CONDITION);

                                // With LimiteStockConditionnement, the parent takes the highest
                                // packaging quantity and is updated each time that value is
                                // matched or exceeded. Example: 5, 3, 8 writes 5, then 8. A first
                                // quantity of 0 also writes 0, since 0 >= 0.
                                if (Global.GetConfig().LimiteStockConditionnement && quantite >= stock)
                                {
                                    stock = quantite;
                                    PsProduct.Quantity = stock;
                                    PsProductRepository.Update(PsProduct);
                                }
                            }
                            //Lecture prix
                            if (SyncPrixActif(Article))
                            {
                                // A packaging without a CO_No gets no price, only a log line.
                                if (item.EnumereF_CONDITION.CO_No != null && item.EnumereF_CONDITION.CO_No != 0)
                                {
                                    this.SynchronisationArticle.ReadPriceConditioning(PsProduct, psPsProductAttribute, F_ARTICLE, item.EnumereF_CONDITION, TaxeTVA);
                                }
                                else
                                {
                                    Log.WriteLog("pas de synchro prix : ConditioningArticle.EnumereF_CONDITION.CO_No = " + (item.EnumereF_CONDITION.CO_No?.ToString() ?? "null"), false);
                                }
                            }

                            //Quantité mini
                            if (Global.GetConfig().ArticleQuantiteMiniActif && Global.GetConfig().ArticleQuantiteMiniInfoLibre)
                            {
                                // A packaging row with Sag_Id 0 reads its minimal quantity from
                                // Sage; any other row gets 1.
                                if (item.Sag_Id == 0)
                                {
                                    this.SynchronisationArticle.ReadMinimalQuantity(psPsProductAttribute, F_ARTICLE);
                                }
                                else
                                {
                                    psPsProductAttribute.MinimalQuantity = 1;
                                }
                            }

                            // Same save, shop-check and language sequence as for range
                            // declinations.
                            PsProductAttributeRepository.Save(psPsProductAttribute);
                            SynchronisationArticle.ExecShopProductAttribute(psPsProductAttribute);
                            if (!Global.GetConfig().UniqueShop || !Global.GetConfig().UniqueShopAttribute)
                            {
                                SynchronisationArticle.CheckShopProductAttribute(psPsProductAttribute);
                            }

                            PsProductAttributeLangRepository PsProductAttributeLangRepository = new PsProductAttributeLangRepository();
                            foreach (PsLang PsLang in new PsLangRepository().ListActive(1, Global.CurrentShop.IdShop))
                            {
                                if (!PsProductAttributeLangRepository.Exist(psPsProductAttribute.IDProductAttribute, PsLang.IDLang))
                                {
                                    PsProductAttributeLangRepository.Add(new PsProductAttributeLang
                                    {
                                        IdLang = PsLang.IDLang,
                                        IdProductAttribute = psPsProductAttribute.IDProductAttribute,
                                        
                                        AvailableNow = "",
                                        AvailableLater = ""
                                    });
                                }
                            }

                            this.SynchronisationArticle.WriteStockAvailableProductAttribute(PsProduct, psPsProductAttribute, quantite);
                        }
                    }
                    // Marks this product's declinations as modified once, after all packagings.
                    PsProductAttributeRepository.WriteDate(PsProduct.IdProduct);
                }
            }
            catch (Exception ex)
            {
                // The error is mailed and swallowed, so ExecLocalToDistant continues with specific
                // prices and the product writes.
                Error.SendMailError(ex.ToString());
            }
        }



        /// <summary>
        /// Rebuilds each composition of a composed article as a declination of Product, taking
        /// stock, price and weight from the Sage article it points to.
        /// </summary>
        private void ExecCompositionArticle(Model.Local.Article Article, PsProduct Product)
        {
            // Une composition n'est synchronisée que si son article parent est actif ;
            // s'il est inactif, aucune de ses compositions ne doit l'être.
            if (!Article.Art_Active)
            {
                // Logged directly with its own timestamp, whatever DiagEnabled says.
                Log.WriteLog($"{DateTime.Now:HH:mm:ss.fff} TransfertStockPrice.ExecCompositionArticle Art_Id={Article.Art_Id} : article inactif (Art_Active=false), synchronisation composition ignoree.", false);
                return;
            }

            // This list read sits outside any try, so a failure here falls to ExecLocalToDistant's
            // catch. Each composition then has its own try, so one failure skips only that
            // composition.
            foreach (CompositionArticle CompositionArticle in CompositionArticle.ListArticle(Article.Art_Id))
            {
                try
                {
                    int quantite = 0;

                    // The Sage record is read by article, range reference and packaging ids; a
                    // null result skips the composition.
                    F_ARTICLE_Composition F_ARTICLE_Composition = ZALTALOR.Model.Sage.F_ARTICLE.ReadComposition(CompositionArticle.ComArt_F_ARTICLE_SagId, CompositionArticle.ComArt_F_ARTENUMREF_SagId, CompositionArticle.ComArt_F_CONDITION_SagId);
                    if (F_ARTICLE_Composition != null)
                    {

                        // Ids left empty on the local composition are cleared on the Sage record
                        // too, so the branch below follows the local record. For example, a local
                        // composition without a range id is not priced as a range even if Sage has
                        // one.
                        if(CompositionArticle.ComArt_F_ARTENUMREF_SagId == null) { F_ARTICLE_Composition.F_ARTENUMREF_SagId = null; }
                        if (CompositionArticle.ComArt_F_CONDITION_SagId == null)
                        {
                            F_ARTICLE_Composition.F_CONDITION_SagId = null;
                        }

                        // Full Sage article of the component, the source of tax, weight, stock and
                        // price below.
                        F_ARTICLE F_ARTICLE = ZALTALOR.Model.Sage.F_ARTICLE.ReadArticle(CompositionArticle.ComArt_F_ARTICLE_SagId);

                        PsProductAttributeRepository PsProductAttributeRepository = new PsProductAttributeRepository();
                        PsProductAttribute PsProductAttribute = new PsProductAttribute();

                        //Test si la composition de l'article est déjà dans PrestaShop
                        bool art = false;

                        // Only compositions already linked to an existing PrestaShop declination
                        // are updated. Unlinked ones are not created here and get only the end log
                        // line.
                        if (CompositionArticle.Pre_Id != null && PsProductAttributeRepository.ExistProductAttribute((uint)CompositionArticle.Pre_Id))
                        {
                            PsProductAttribute = PsProductAttributeRepository.ReadProductAttribute((uint)CompositionArticle.Pre_Id);
                            if(PsProductAttribute != null ) { art = true; }
                        }

                        if (art)
                        {
                            // Taxes and ecotax are read against the parent Product, then shared:
                            // artP takes the tax family and the declination takes the parent's
                            // ecotax.
                            int idCategorieTarifaire = Global.GetConfig().ConfigArticleCatComptable;
                            F_TAXE TaxeTVA = SynchronisationArticle.ReadTaxe(F_ARTICLE, Product, idCategorieTarifaire);
                            SynchronisationArticle.ReadEcoTaxe(F_ARTICLE, Product, TaxeTVA, idCategorieTarifaire);

                            PsProduct artP = new PsProduct();
                            artP.taxe_famillesage = Product.taxe_famillesage;
                            PsProductAttribute.Ecotax = Product.Ecotax;

                            //Quantité mini
                            if (Global.GetConfig().ArticleQuantiteMiniActif && Global.GetConfig().ArticleQuantiteMiniInfoLibre)
                            {
                                this.SynchronisationArticle.ReadMinimalQuantity(PsProductAttribute, F_ARTICLE);
                            }

                            //Déclinaison
                            if ((F_ARTICLE_Composition.F_ARTENUMREF_SagId == null || F_ARTICLE_Composition.F_ARTENUMREF_SagId == 0)
                                && (F_ARTICLE_Composition.F_CONDITION_SagId == null || F_ARTICLE_Composition.F_CONDITION_SagId == 0))
                            {
                                //Lecture du poids
                                if (Global.GetConfig().MajPoidsSynchroStock)
                                {
                                    // Branch choice: with neither a range id nor a packaging id,
                                    // the composition is handled as a plain article. A positive
                                    // range id wins over a packaging id; for example, range 12
                                    // with packaging 5 takes the range branch.
                                    this.SynchronisationArticle.ReadWeight(F_ARTICLE, PsProductAttribute);
                                }
                                //Quantité
                                quantite = this.SynchronisationArticle.ReadQuantity(F_ARTICLE, PsProductAttribute);

                                //Lecture Prix
                                if (SyncPrixActif(Article))
                                {
                                    this.SynchronisationArticle.ReadPrice(F_ARTICLE, PsProductAttribute, TaxeTVA);
                                }
                                Log.WriteLog(DateTime.Now.ToString() + "Final(simple) PsProductAttributeComposition.Price = " + PsProductAttribute.Price.ToString(), false);
                            }
                            //gamme
                            else if (F_ARTICLE_Composition.F_ARTENUMREF_SagId != null && F_ARTICLE_Composition.F_ARTENUMREF_SagId > 0)
                            {
                                // artP2 is a scratch product that receives the base article's
                                // weight and price; these are then added to the declination's own
                                // values.
                                PsProduct artP2 = new PsProduct();
                                if (Global.GetConfig().MajPoidsSynchroStock)
                                {
                                    this.SynchronisationArticle.ReadWeight(F_ARTICLE, artP2);
                                }
                                this.SynchronisationArticle.ReadQuantity(F_ARTICLE, artP2);
                                if (SyncPrixActif(Article))
                                {
                                    this.SynchronisationArticle.ReadPrice(F_ARTICLE, artP2, TaxeTVA);
                                }

                                if (Global.GetConfig().MajPoidsSynchroStock)
                                {
                                    this.SynchronisationArticle.ReadWeightAttribute(artP2, PsProductAttribute, F_ARTICLE, CompositionArticle.EnumereGamme1);
                                    PsProductAttribute.Weight += artP2.Weight;
                                }

                                // No cached range stock list is passed here, unlike in
                                // ExecAttribute.
                                quantite = this.SynchronisationArticle.ReadQuantityAttribute(PsProductAttribute, F_ARTICLE, CompositionArticle.EnumereGamme1, CompositionArticle.EnumereGamme2, null);

                                if (SyncPrixActif(Article))
                                {
                                    var price = this.SynchronisationArticle.ReadPriceAttribute(artP2, PsProductAttribute, F_ARTICLE, CompositionArticle.EnumereGamme1, CompositionArticle.EnumereGamme2, TaxeTVA, null, null, null, null);
                                    if (price != null)
                                    {
                                        // Example: a base price of 10.00 and a range price of 2.50
                                        // give 12.50. When no range price is found, the
                                        // declination keeps its price and the base is not added.
                                        PsProductAttribute.Price = (decimal)price + artP2.Price;
                                    }
                                }

                                Log.WriteLog(DateTime.Now.ToString() + "Final(Gamme) PsProductAttributeComposition.Price = " + PsProductAttribute.Price.ToString(), false);
                            }
                            //conditionnement
                            else if (F_ARTICLE_Composition.F_CONDITION_SagId != null && F_ARTICLE_Composition.F_CONDITION_SagId > 0)
                            {
                                // Same scratch-product pattern as the range branch, with the
                                // packaging readers.
                                PsProduct artP2 = new PsProduct();
                                if (Global.GetConfig().MajPoidsSynchroStock)
                                {
                                    this.SynchronisationArticle.ReadWeight(F_ARTICLE, artP2);
                                }
                                this.SynchronisationArticle.ReadQuantity(F_ARTICLE, artP2);
                                if (SyncPrixActif(Article))
                                {
                                    this.SynchronisationArticle.ReadPrice(F_ARTICLE, artP2, TaxeTVA);
                                }

                                if (Global.GetConfig().MajPoidsSynchroStock)
                                {
                                    this.SynchronisationArticle.ReadWeightConditioning(artP2, PsProductAttribute, CompositionArticle.EnumereF_CONDITION);
                                    PsProductAttribute.Weight += artP2.Weight;
                                }

                                quantite = this.SynchronisationArticle.ReadQuantityConditioning(PsProductAttribute, F_ARTICLE, CompositionArticle.EnumereF_CONDITION);

                                if (SyncPrixActif(Article))
                                {
                                    if (CompositionArticle.EnumereF_CONDITION.CO_No != null && CompositionArticle.EnumereF_CONDITION.CO_No != 0)
                                    {
                                        this.SynchronisationArticle.ReadPriceConditioning(artP2, PsProductAttribute, F_ARTICLE, CompositionArticle.EnumereF_CONDITION, TaxeTVA);
                                        // The packaging price is added onto the declination price
                                        // only when the packaging has a CO_No.
                                        PsProductAttribute.Price += artP2.Price;
                                    }
                                }

                                Log.WriteLog(DateTime.Now.ToString() + "Final(conditionning) PsProductAttributeComposition.Price = " + PsProductAttribute.Price.ToString(), false);
                            }

                            // First save, before the shop rows and stock. The declination is saved
                            // again after the availability date is read.
                            PsProductAttributeRepository.Save(PsProductAttribute);
                            SynchronisationArticle.ExecShopProductAttribute(PsProductAttribute);
                            if (!Global.GetConfig().UniqueShop || !Global.GetConfig().UniqueShopAttribute)
                            {
                                SynchronisationArticle.CheckShopProductAttribute(PsProductAttribute);
                            }

                            //Lecture des stocks
                            if (Article.Art_Pack || F_ARTICLE.AR_Nomencl == 3 || F_ARTICLE.AR_Nomencl == 2 || (F_ARTICLE.AR_Nomencl == 4 && Global.GetConfig().ArticleStockNomenclatureLie))
                            {
                                // Pack and bill-of-material stock replaces the quantity found
                                // above, only when ArticleStock is not 0, with the same base rule
                                // as at product level.
                                if (Global.GetConfig().ArticleStock != 0)
                                {
                                    if (F_ARTICLE.AR_Nomencl == 4 && Global.GetConfig().ArticleStockNomenclatureBase)
                                    {
                                        quantite = this.SynchronisationArticle.GetStockPackParComposant(Article, F_ARTICLE, quantite);
                                    }
                                    else
                                    {
                                        quantite = this.SynchronisationArticle.GetStockPackParComposant(Article, F_ARTICLE);
                                    }
                                }
                            }

                            Log.WriteLog(DateTime.Now.ToString() + "WriteStockAvailable " + PsProductAttribute.IDProductAttribute.ToString(), false);
                            // Stock is written for this declination together with the parent
                            // Product.
                            this.SynchronisationArticle.WriteStockAvailableComposition(Product, PsProductAttribute, quantite);
                            Log.WriteLog(DateTime.Now.ToString() + "End WriteStockAvailable " + PsProductAttribute.IDProductAttribute.ToString(), false);

                            if(SyncPrixActif(Article))
                            {
                                Log.WriteLog(DateTime.Now.ToString() + "SyncPrice " + PsProductAttribute.IDProductAttribute.ToString(), false);
                                // artP carries this declination's price and wholesale price, the
                                // parent's id and the tax family, so specific prices are computed
                                // for this composition.
                                artP.Price = PsProductAttribute.Price;
                                artP.WholesalePrice = PsProductAttribute.WholesalePrice;
                                artP.IdProduct = Product.IdProduct;

                                this.SynchronisationArticle.ExecSpecificPrice(F_ARTICLE, artP, Article, CompositionArticle, TaxeTVA, false, out _);
                                Log.WriteLog(DateTime.Now.ToString() + "End SyncPrice " + PsProductAttribute.IDProductAttribute.ToString(), false);
                            }

                            if (Global.GetConfig().ArticleDateDispoInfoLibreActif)
                            {
                                this.SynchronisationArticle.ReadDateDispo(PsProductAttribute, F_ARTICLE);
                            }

                            // Second save, which persists the availability date and any other
                            // change made since the first save.
                            PsProductAttributeRepository.Save(PsProductAttribute);

                            PsProductAttributeLangRepository PsProductAttributeLangRepository = new PsProductAttributeLangRepository();
                            // Language rows are added only where missing, as for range and
                            // packaging declinations.
                            foreach (PsLang item in new PsLangRepository().ListActive(1, Global.CurrentShop.IdShop))
                            {
                                if(!PsProductAttributeLangRepository.Exist(PsProductAttribute.IDProductAttribute, item.IDLang))
                                {
                                    PsProductAttributeLangRepository.Add(new PsProductAttributeLang
                                    {
                                        IdLang = item.IDLang,
                                        IdProductAttribute = PsProductAttribute.IDProductAttribute,
                                        
                                        AvailableNow = "",
                                        AvailableLater = ""
                                    });
                                }
                            }
                        }
                        // Runs for every composition that has a Sage record, including unlinked
                        // ones, which log the id of the new object created above.
                        Log.WriteLog(DateTime.Now.ToString() + "End PsProductAttributeComposition = " + PsProductAttribute.IDProductAttribute.ToString(), false);
                    }
                   
                }
                catch (Exception ex)
                {
                    // The error is mailed and the loop moves on to the next composition.
                    Error.SendMailError(ex.ToString());
                }
            }

            
        }
    }
}
