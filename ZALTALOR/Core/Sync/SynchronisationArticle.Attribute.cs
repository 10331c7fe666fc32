/*
 * Synchronises the variants of one Sage article into PrestaShop combinations. ExecAttribute first
 * loads the Sage article if none was given. It stops unless the article's first range, and its
 * second range when one is set, map to PrestaShop attribute groups that exist. Existing
 * combinations, range prices and stocks, and the customer tariff category are loaded once before
 * the loop over the article's local attribute rows. Each row updates or creates a combination and
 * rebuilds its language rows and attribute links. Product stock, dates and, optionally, deletion
 * of combinations unknown locally follow the loop.
 */
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;

namespace ZALTALOR.Core.Sync
{
    /// <summary>
    /// Synchronisation des déclinaisons
    /// </summary>
    public partial class SynchronisationArticle
    {
        /// <summary>
        /// Gere la synchronisation des déclinaisons
        /// </summary>
        /// <param name="Article"></param>
        /// <param name="PsProduct"></param>
        /// <param name="TaxeTVA"></param>
        /// <param name="F_ARTICLE"></param>
        public void ExecAttribute(Article Article, PsProduct PsProduct, F_TAXE TaxeTVA, F_ARTICLE F_ARTICLE = null)
        {
            // Used after the loop for two product writes: the default combination id and the
            // summed stock.
            PsProductRepository psProductRepository = new PsProductRepository();

            // --- Diagnostic blocages MySQL (utilisé uniquement quand Log.DiagEnabled = true) ---
            int declinaisonIndex = 0;
            // Stays 0 until the loop is about to start, so diagnostic lines written before it show
            // decl=0/0.
            int totalDeclinaisons = 0;
            // Local function that captures Article, declinaisonIndex and totalDeclinaisons, so
            // each line shows the current position; it writes nothing unless Log.DiagEnabled is
            // true.
            void LogStep(string step)
            {
                if (Log.DiagEnabled)
                {
                    // Produces a line such as "... ExecAttribute[diag] Art_Id=5 Sag_Id=9 decl=2/4
                    // : début itération", with the time to the millisecond first, so the gaps
                    // between steps show where a call waited.
                    Log.WriteLog(string.Format("{0:HH:mm:ss.fff} ExecAttribute[diag] Art_Id={1} Sag_Id={2} decl={3}/{4} : {5}", DateTime.Now, Article.Art_Id, Article.Sag_Id, declinaisonIndex, totalDeclinaisons, step), false);
                }
            }

            // Everything runs inside one try, so a failure at any step is mailed and not rethrown;
            // nothing here rolls back the writes already made for earlier combinations.
            try
            {
                LogStep("entrée ExecAttribute");
                // Callers that already hold the Sage article pass it in to avoid a second read.
                if (F_ARTICLE == null)
                {
                    LogStep("avant F_ARTICLE.ReadArticle");
                    F_ARTICLE = F_ARTICLE.ReadArticle(Article.Sag_Id);
                    LogStep("après F_ARTICLE.ReadArticle");
                }

                // One repository of each kind is created per call and reused for every combination
                // in the loop.
                PsAttributeGroupRepository psAttributeGroupRepository = new PsAttributeGroupRepository();
                PsProductAttributeRepository psProductAttributeRepository = new PsProductAttributeRepository();
                PsProductAttributeCombinationRepository psProductAttributeCombinationRepository = new PsProductAttributeCombinationRepository();

                //Verifier que les gammes de l'article existent dans PresConnect
                LogStep("avant AttributeGroup.ReadSage (gamme1/gamme2)");
                // A null range number becomes 0 before the lookup; Pre_Id on the result is the
                // PrestaShop attribute group id checked just below.
                AttributeGroup attributeGroup1 = AttributeGroup.ReadSage(F_ARTICLE?.AR_Gamme1 ?? 0);
                AttributeGroup attributeGroup2 = AttributeGroup.ReadSage(F_ARTICLE?.AR_Gamme2 ?? 0);
                LogStep("après AttributeGroup.ReadSage");
                LogStep("avant PsAttributeGroupRepository.ExistAttributeGroup (MySQL)");
                // True when the first range is null or 0, unmapped, or its group is missing in
                // PrestaShop, or when a second range is set but unmapped or missing. Example:
                // AR_Gamme1=3 mapped and present, AR_Gamme2=0 gives false, and the article is
                // handled as single-range. A true value returns before any write, including stock.
                bool earlyReturn = F_ARTICLE.AR_Gamme1 == null
                    || F_ARTICLE.AR_Gamme1 == 0
                    || attributeGroup1 == null
                    || !psAttributeGroupRepository.ExistAttributeGroup((uint)attributeGroup1.Pre_Id)
                    || (F_ARTICLE.AR_Gamme2 != null
                        && F_ARTICLE.AR_Gamme2 != 0
                        && (attributeGroup2 == null || !psAttributeGroupRepository.ExistAttributeGroup((uint)attributeGroup2.Pre_Id)));
                LogStep($"après PsAttributeGroupRepository.ExistAttributeGroup, earlyReturn={earlyReturn}");
                if (earlyReturn)
                {
                    //Gamme1 ou gamme2 non synchronisee
                    return;
                }

                //Liste des attributs de l'article
                LogStep("avant AttributeArticle.ListArticleSync");
                // These local rows drive the loop; a row's Pre_Id holds the PrestaShop combination
                // id once one has been created.
                List<AttributeArticle> attArts = AttributeArticle.ListArticleSync(Article.Art_Id, true);
                LogStep($"après AttributeArticle.ListArticleSync, count={attArts.Count}");
                // Préchargement en lot des déclinaisons existantes pour cet article
                LogStep("avant PsProductAttributeRepository.List (MySQL)");
                // Keyed by combination id so each row can check in memory whether its Pre_Id still
                // exists; combinations created later in this call are not added to it.
                Dictionary<int, PsProductAttribute> psProductAttributeById = psProductAttributeRepository.List(PsProduct.IdProduct)
                    .ToDictionary(a => (int)a.IDProductAttribute, a => a);
                LogStep($"après PsProductAttributeRepository.List (MySQL), count={psProductAttributeById.Count}");


                //On met la quantité a 0
                int quantity = 0;

                // Cache paresseux des informations libres (regroupées par table)
                // Lues une fois par article via ReadAllInfoLibre*, le résultat est ensuite reutilisé
                // pour chaque déclinaison.
                Dictionary<string, decimal> infoLibreNumericsAttribute = null;
                Dictionary<string, decimal> infoLibreNumericsLang = null;
                Dictionary<string, string> infoLibreTextsAttribute = null;
                Dictionary<string, string> infoLibreTextsLang = null;
                Dictionary<string, DateTime?> infoLibreDatesAttribute = null;
                Dictionary<string, DateTime?> infoLibreDatesLang = null;

                // The first dictionary doubles as the loaded marker, and all six are filled
                // together from two field lists: attribute-level and language-level fields, each
                // read as numeric, text and date. It is only called for rows that have a Pre_Id,
                // so an article whose rows have none never triggers these reads.
                void LoadInfoLibreArticle()
                {
                    // Idempotent : ne pas recharger si le cache est déjà rempli pour cet article
                    if (infoLibreNumericsAttribute != null)
                    {
                        return;
                    }

                    IEnumerable<ArticleCustomField> attributeCustomFields = ArticleCustomField.ListProductAttribute();
                    IEnumerable<ArticleCustomField> langCustomFields = ArticleCustomField.ListProductLang();

                    infoLibreNumericsAttribute = F_ARTICLE.ReadAllInfoLibreNumerique(F_ARTICLE.AR_Ref, attributeCustomFields);
                    infoLibreTextsAttribute = F_ARTICLE.ReadAllInfoLibreText(F_ARTICLE.AR_Ref, attributeCustomFields);
                    infoLibreDatesAttribute = F_ARTICLE.ReadAllInfoLibreDate(F_ARTICLE.AR_Ref, attributeCustomFields);
                    infoLibreNumericsLang = F_ARTICLE.ReadAllInfoLibreNumerique(F_ARTICLE.AR_Ref, langCustomFields);
                    infoLibreTextsLang = F_ARTICLE.ReadAllInfoLibreText(F_ARTICLE.AR_Ref, langCustomFields);
                    infoLibreDatesLang = F_ARTICLE.ReadAllInfoLibreDate(F_ARTICLE.AR_Ref, langCustomFields);
                }


                LogStep("avant AttributeArticle.CheckDefaultAttribute (MySQL)");
                // Runs before the loop, which reads AttArt_Default on the same list objects, so
                // any change it makes to those flags is seen below.
                AttributeArticle.CheckDefaultAttribute(attArts, PsProduct);
                LogStep("après AttributeArticle.CheckDefaultAttribute (MySQL)");
                //On parcourt les attributs de l'article
                // --- Préchargement hors boucle : une requête Sage au lieu d'une par déclinaison ---
                // On charge une seule fois les tarifs et stocks par gamme filtrés par AR_Ref, puis ReadPriceAttribute /
                // ReadQuantityAttribute filtrent en mémoire pour la déclinaison courante.
                LogStep("avant F_TARIFGAM.ListReference (Sage)");
                // Both lists are filtered only by AR_Ref; the stock list is shared by the price
                // read and the quantity read.
                List<F_TARIFGAM> cachedTarifgams = F_TARIFGAM.ListReference(F_ARTICLE.AR_Ref);
                LogStep($"après F_TARIFGAM.ListReference (Sage), count={cachedTarifgams.Count}");
                LogStep("avant F_GAMSTOCK.ListReference (Sage)");
                List<F_GAMSTOCK> cachedGamstocks = F_GAMSTOCK.ListReference(F_ARTICLE.AR_Ref);
                LogStep($"après F_GAMSTOCK.ListReference (Sage), count={cachedGamstocks.Count}");

                // Valeurs des tarifs clients par gammes : calcule une fois hors boucle
                string cachedAR_CatTariffAttribute = null;
                bool cachedTestPrix = false;
                LogStep("avant Config.ReadName(ConfigArticleCatTarif)");
                // The config value is read as a customer tariff category number; a missing or
                // non-numeric value leaves the key null and cachedTestPrix false.
                Config configCatTarif = Config.ReadName(Global.ConfigArticleCatTarif);
                LogStep("après Config.ReadName(ConfigArticleCatTarif)");
                if (configCatTarif != null && Global.IsNumeric(configCatTarif.Con_Value))
                {
                    int idCatTarifAttribute = Convert.ToInt32(configCatTarif.Con_Value);
                    // Pads the category to two digits: "3" gives "a03", "12" gives "a12".
                    cachedAR_CatTariffAttribute = "a" + (idCatTarifAttribute < 10 ? "0" : "") + idCatTarifAttribute;
                    LogStep("avant F_ARTCLIENT.ReadReferenceCategorie (Sage)");
                    F_ARTCLIENT referenceCategorie = F_ARTCLIENT.ReadReferenceCategorie(F_ARTICLE.AR_Ref, idCatTarifAttribute);
                    LogStep("après F_ARTCLIENT.ReadReferenceCategorie (Sage)");
                    if (referenceCategorie != null)
                    {
                        // True when the article's price for that category is stored tax included;
                        // when no row exists for the category the flag stays false.
                        cachedTestPrix = referenceCategorie.AC_PrixTTC == (short)Parametres.TarifTTC.TTC;
                    }
                }
                // Set here so the per-combination diagnostic lines read as, for example, decl=2/4.
                totalDeclinaisons = attArts.Count;
                // Written through Log.WriteLog directly, so this summary appears whether or not
                // diagnostics are on.
                Log.WriteLog($"ExecAttribute : début traitement de {totalDeclinaisons} déclinaison(s) pour Art_Id={Article.Art_Id} (Sag_Id={Article.Sag_Id}, AR_Ref={F_ARTICLE.AR_Ref}).", false);
                foreach (AttributeArticle attArt in attArts)
                {
                    // Incremented before the null check, so skipped rows still advance the
                    // counter.
                    declinaisonIndex++;
                    LogStep("début itération");
                    // Rows without an enumerated reference are skipped entirely and add nothing to
                    // the summed quantity.
                    if (attArt.EnumereF_ARTENUMREF is null)
                    {
                        LogStep("EnumereF_ARTENUMREF null, continue");
                        continue;
                    }

                    // A row is new when Pre_Id is null or 0, or when it points to a combination no
                    // longer listed for the product. Example: Pre_Id=57 with 57 missing gives a
                    // new combination, and Pre_Id is then overwritten with the new id.
                    bool isNewAttribute = attArt.Pre_Id is null || attArt.Pre_Id == 0 || !psProductAttributeById.ContainsKey((int)attArt.Pre_Id);
                    PsProductAttribute toCreate = isNewAttribute
                        ? new PsProductAttribute()
                        : psProductAttributeById[(int)attArt.Pre_Id];

                    //On remplit les propriétés avec des valeurs vides
                    EnsureEmptyIdentifiers(toCreate);

                    //Prix
                    // ReadPriceAttribute utilisé avec le cache préchargé (hors boucle)
                    if (Article.Art_SyncPrice)
                    {
                        LogStep("avant ReadPriceAttribute (Sage, en cache)");
                        // Price is only touched when the article syncs prices; a null impact keeps
                        // the combination's current price.
                        decimal? priceImpact = ReadPriceAttribute(PsProduct, toCreate, F_ARTICLE, attArt.EnumereGamme1, attArt.EnumereGamme2, TaxeTVA, null,
                            cachedTarifgams,
                            cachedGamstocks,
                            cachedAR_CatTariffAttribute,
                            cachedTestPrix);
                        if (priceImpact != null)
                        {
                            toCreate.Price = (decimal)priceImpact;
                        }
                        LogStep("après ReadPriceAttribute");
                    }

                    //Poids (supplément)
                    LogStep("avant ReadWeightAttribute (Sage)");
                    // Weight is read from the first range value only.
                    ReadWeightAttribute(PsProduct, toCreate, F_ARTICLE, attArt.EnumereGamme1);

                    //Ref / EAN13
                    LogStep("avant ReadRefEANAttribute (Sage)");
                    // Reference and EAN13 are read from both range values of this row.
                    ReadRefEANAttribute(toCreate, F_ARTICLE, attArt.EnumereGamme1, attArt.EnumereGamme2);
                    LogStep("après ReadRefEANAttribute");

                    //On recupere la declinaison par defaut
                    toCreate.DefaultOn = attArt.AttArt_Default ? 1 : null;
                    // Clears the product's default flag before this combination is saved as
                    // default, so the product keeps one default.
                    if (attArt.AttArt_Default)
                    {
                        LogStep("avant PsProductAttributeRepository.EraseDefault (MySQL)");
                        psProductAttributeRepository.EraseDefault(PsProduct.IdProduct, toCreate.IDProductAttribute);
                        LogStep("après EraseDefault (MySQL)");
                    }

                    //On cree la quantite de la declinaison
                    int quantityAttribute = 0;
                    // ArticleStock is a member of the class; when it is 0, no quantity is read,
                    // the sum stays 0 and the product stock update after the loop is skipped.
                    if (ArticleStock != 0)
                    {
                        LogStep("avant ReadQuantityAttribute (Sage, en cache)");
                        quantityAttribute = ReadQuantityAttribute(toCreate, F_ARTICLE, attArt.EnumereGamme1, attArt.EnumereGamme2,
                            cachedGamstocks);
                        // Running total across all combinations: quantities 2, 0 and 5 give 7 for
                        // the product.
                        quantity += quantityAttribute;
                        LogStep("après ReadQuantityAttribute");
                    }

                    // Update path for a combination that already exists in PrestaShop.
                    if (!isNewAttribute)
                    {
                        //Update : s'assurer que id_product est correct
                        if (PsProduct.IdProduct != 0 && toCreate.IDProduct != PsProduct.IdProduct)
                        {
                            Log.WriteLog($"ExecAttribute : correction id_product de la déclinaison {toCreate.IDProductAttribute} (était {toCreate.IDProduct}, doit être {PsProduct.IdProduct}) pour l'article Art_Id={Article.Art_Id} (Sag_Id={Article.Sag_Id}).", false);
                            toCreate.IDProduct = PsProduct.IdProduct;
                        }

                        //Quantite minimum d'une declinaison
                        if (QuantiteMiniActif && QuantiteMiniInfoLibre)
                        {
                            // Without both flags, an updated combination keeps its current minimal
                            // quantity.
                            ReadMinimalQuantity(toCreate, F_ARTICLE);
                        }

                        LogStep("avant PsProductAttributeRepository.Save (MySQL)");
                        // The combination is saved before its shop-level record is written.
                        psProductAttributeRepository.Save(toCreate);
                        LogStep("après Save (MySQL), avant ExecShopProductAttribute (MySQL)");
                        ExecShopProductAttribute(toCreate);
                        LogStep("après ExecShopProductAttribute (MySQL)");

                    }
                    else
                    {
                        //Add
                        // Garde-fou : pas de création de déclinaison si PsProduct.IdProduct vaut 0
                        if (PsProduct.IdProduct == 0)
                        {
                            // The row is skipped after the mail; its Pre_Id stays unset, so a
                            // later run tries to create it again.
                            Error.SendMailError($"ExecAttribute : PsProduct.IdProduct = 0 pour l'article Art_Id={Article.Art_Id} (Sag_Id={Article.Sag_Id}) - création de la déclinaison annulée pour éviter un id_product orphelin.");
                            continue;
                        }
                        toCreate.IDProduct = PsProduct.IdProduct;
                        // New combinations start with a minimal quantity of 1, which the Sage
                        // value may replace just below.
                        toCreate.MinimalQuantity = 1;
                        if (QuantiteMiniActif && QuantiteMiniInfoLibre)
                        {
                            ReadMinimalQuantity(toCreate, F_ARTICLE);
                        }

                        LogStep("avant PsProductAttributeRepository.Add (MySQL)");
                        // The returned object carries the id assigned by PrestaShop, and every
                        // following step uses it.
                        toCreate = psProductAttributeRepository.Add(toCreate, Global.CurrentShop.IdShop);
                        LogStep("après Add (MySQL), avant CheckShopProductAttribute (MySQL)");
                        CheckShopProductAttribute(toCreate);
                        LogStep("après CheckShopProductAttribute (MySQL)");

                        //On met a jour l'attribut
                        attArt.Pre_Id = (int)toCreate.IDProductAttribute;
                        LogStep("avant attr.Save (ZaltaLor DB)");
                        attArt.Save();
                        LogStep("après attr.Save");


                    }

                    //Ajout des langues pour l'attribut
                    LogStep("avant boucle PsProductAttributeLangRepository (MySQL)");
                    PsProductAttributeLangRepository psProductAttributeLangRepository = new PsProductAttributeLangRepository();
                    // Only missing language rows are added, with empty availability texts;
                    // existing rows are left as they are.
                    foreach (PsLang psLang in new PsLangRepository().ListActive(1, Global.CurrentShop.IdShop))
                    {
                        if (!psProductAttributeLangRepository.Exist(toCreate.IDProductAttribute, psLang.IDLang))
                        {
                            PsProductAttributeLang psProductAttributeLang = new PsProductAttributeLang();

                            psProductAttributeLang.IdLang = psLang.IDLang;
                            psProductAttributeLang.IdProductAttribute = toCreate.IDProductAttribute;
                            psProductAttributeLang.AvailableNow = "";
                            psProductAttributeLang.AvailableLater = "";

                            psProductAttributeLangRepository.Add(psProductAttributeLang);
                        }
                    }
                    LogStep("après boucle PsProductAttributeLangRepository (MySQL)");

                    //On met à jour la valeur par défaut de Prestashop
                    if (attArt.AttArt_Default)
                    {
                        // Written once for each default row; if several rows are flagged as
                        // default, the last one processed wins.
                        PsProduct.CacheDefaultAttribute = toCreate.IDProductAttribute;
                        LogStep("avant PsProductRepository.Update (MySQL, CacheDefaultAttribute)");
                        psProductRepository.Update(PsProduct);
                        LogStep("après PsProductRepository.Update (MySQL)");
                    }


                    //Ajout des attributs
                    //On efface ceux qui existe
                    LogStep("avant PsProductAttributeCombinationRepository.ListProductAttribute (MySQL)");
                    // Links are deleted and rebuilt on every run, so they follow the current range
                    // values of the row.
                    List<PsProductAttributeCombination> psProductAttributeCombinations = psProductAttributeCombinationRepository.ListProductAttribute(toCreate.IDProductAttribute);
                    LogStep($"après ListProductAttribute (MySQL), count={psProductAttributeCombinations.Count}, avant DeleteAll (MySQL)");
                    psProductAttributeCombinationRepository.DeleteAll(psProductAttributeCombinations);
                    LogStep("après DeleteAll (MySQL)");

                    //On ajoute les combinaisons attributs
                    LogStep("avant ExistAttributeProductAttribute #1 (MySQL)");
                    // After the delete, this check matters when both range values point to the
                    // same attribute: the second link is then skipped.
                    if (!psProductAttributeCombinationRepository.ExistAttributeProductAttribute(attArt.Att_IdFirst, toCreate.IDProductAttribute))
                    {
                        LogStep("avant Add combinaison #1 (MySQL)");
                        psProductAttributeCombinationRepository.Add(new PsProductAttributeCombination { IDAttribute = attArt.Att_IdFirst, IDProductAttribute = toCreate.IDProductAttribute });
                        LogStep("après Add combinaison #1 (MySQL)");
                    }
                    // A null second attribute means a single-range combination with one link.
                    if (attArt.Att_IdSecond != null)
                    {
                        LogStep("avant ExistAttributeProductAttribute #2 (MySQL)");
                        if (!psProductAttributeCombinationRepository.ExistAttributeProductAttribute((uint)attArt.Att_IdSecond, toCreate.IDProductAttribute))
                        {
                            LogStep("avant Add combinaison #2 (MySQL)");
                            psProductAttributeCombinationRepository.Add(new PsProductAttributeCombination { IDAttribute = (uint)attArt.Att_IdSecond, IDProductAttribute = toCreate.IDProductAttribute });
                            LogStep("après Add combinaison #2 (MySQL)");
                        }
                    }

                    //On synchronise les informations libres
                    if (attArt.Pre_Id != null && attArt.Pre_Id != 0)
                    {
                        // Chargement paresseux : 1 fois par article (au lieu de 1 fois par déclinaison), cf. bloc de cache défini avant la boucle
                        LogStep("avant ReadAllInfoLibre* (Sage) ProductAttribute + ProductLang (lus une seule fois par article)");
                        LoadInfoLibreArticle();
                        // These locals hold the same dictionary objects as the cache, so every
                        // combination of the article reads the same values.
                        Dictionary<string, decimal> cachedNumericsAttribute = infoLibreNumericsAttribute;
                        Dictionary<string, string> cachedTextsAttribute = infoLibreTextsAttribute;
                        Dictionary<string, DateTime?> cachedDatesAttribute = infoLibreDatesAttribute;
                        Dictionary<string, decimal> cachedNumericsLang = infoLibreNumericsLang;
                        Dictionary<string, string> cachedTextsLang = infoLibreTextsLang;
                        Dictionary<string, DateTime?> cachedDatesLang = infoLibreDatesLang;
                        LogStep("après ReadAllInfoLibre*");
                        // Aucune relecture Sage : toutes les valeurs proviennent du cache
                        // pour cet article (cf. bloc préchargé avant la boucle des declinaisons)
                        LogStep("avant TransfertInfoLibreGenerique product_attribute (MySQL)");
                        // Writes the attribute-level fields to the combination whose id is Pre_Id.
                        ArticleCustomField.TransfertInfoLibreGenerique(
                            F_ARTICLE.AR_Ref, (uint)attArt.Pre_Id,
                            cachedNumericsAttribute, cachedTextsAttribute, cachedDatesAttribute,
                            "product_attribute");
                        LogStep("après TransfertInfoLibreGenerique product_attribute (MySQL)");
                        LogStep("avant TransfertInfoLibreGenerique product_lang (MySQL)");
                        // Writes the language-level fields to the same combination id for the
                        // language in Global.Lang.
                        ArticleCustomField.TransfertInfoLibreGenerique(
                            F_ARTICLE.AR_Ref, (uint)attArt.Pre_Id,
                            cachedNumericsLang, cachedTextsLang, cachedDatesLang,
                            "product_lang", Global.Lang);

                        LogStep("après TransfertInfoLibreGenerique product_lang (MySQL)");
                    }
                    LogStep("fin itération");
                }

                LogStep("fin boucle déclinaisons");
                //On met a  jour le stock de l'article
                if (ArticleStock != 0 && PsProduct.Quantity != quantity)
                {
                    // Written only when stock is handled and the sum differs: product quantity 10
                    // and sum 7 give an update to 7.
                    PsProduct.Quantity = quantity;
                    LogStep("avant PsProductRepository.Update stock (MySQL)");
                    psProductRepository.Update(PsProduct);
                    LogStep("après PsProductRepository.Update stock (MySQL)");
                }
                LogStep("avant WriteStockAvailableProduct (MySQL)");
                // Runs even when ArticleStock is 0 or the quantity did not change.
                WriteStockAvailableProduct(PsProduct);
                LogStep("après WriteStockAvailableProduct (MySQL), avant PsProductAttributeRepository.WriteDate (MySQL)");
                // Called once per article, after all combinations have been written.
                psProductAttributeRepository.WriteDate(PsProduct.IdProduct);
                LogStep("après WriteDate (MySQL)");

                //On verifie les attributs a supprimer (uniquement si le parametre est actif)
                if (ArticleConditionnementSuppressionSage)
                {
                    LogStep("avant bloc suppression attributs absents (MySQL)");
                    // Une requête MySQL pour lister toutes les déclinaisons du produit + 1 autre pour les PreId valides,
                    // puis comparaison en mémoire.
                    List<PsProductAttribute> psPAttributes = psProductAttributeRepository.List(PsProduct.IdProduct);
                    // Read again after the loop so Pre_Ids assigned in it are included. Grouping
                    // by Pre_Id ?? 0 keeps the first row of each id and sends rows without one to
                    // key 0. Example: Pre_Ids 10, 10 and null give keys 10 and 0.
                    Dictionary<int, AttributeArticle> attArtByPreId = AttributeArticle.ListArticleSync(Article.Art_Id, true)
                        .GroupBy(a => a.Pre_Id ?? 0).ToDictionary(g => g.Key, g => g.First());

                    foreach (PsProductAttribute psPAttribute in psPAttributes)
                    {
                        // Any PrestaShop combination of the product whose id matches no local
                        // Pre_Id is deleted.
                        if (!attArtByPreId.ContainsKey((int)psPAttribute.IDProductAttribute))
                        {
                            psProductAttributeRepository.Delete(psPAttribute);
                        }
                    }
                    LogStep("après bloc suppression attributs absents (MySQL)");
                }
                LogStep("fin ExecAttribute (succès)");
            }
            catch (Exception ex)
            {
                // The diagnostic line is written only when diagnostics are on; the full exception
                // text is always mailed.
                LogStep("EXCEPTION dans ExecAttribute : " + ex.Message);
                Error.SendMailError(ex.ToString());
            }

        }
    }
}
