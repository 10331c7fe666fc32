/*
 * Models the discount candidates found for one product declination at one quantity tier, for a
 * single customer (client_key) or a customer group (group_key), each with a PsSpecificPrice to
 * fill for the shop. Callers fill the remise_* fields and then ask the key which discount applies:
 * the sum, the largest, or the one chosen by the five priority settings read through
 * Global.GetConfig(). Each value method has a companion that returns the matching reduction type,
 * and the pair must be asked the same way so that amount and type agree. PsSpecificPriceComparer
 * gives specific prices an identity that leaves out their amounts.
 */
using System.Collections.Generic;

namespace ZALTALOR.Core.Sync
{
    /// <summary>
    /// Clé pour les remises par client
    /// </summary>
    public class client_key
    {
        public int product_attribute;
        public int tiers_cbMarq;
        /// <summary>
        /// Every constructor overwrites this default with its tiers_cattarif argument, so the key
        /// can still end up null here.
        /// </summary>
        public int? cattarif_cbMarq = 0;
        public long pallierqte;

        /// <summary>
        /// Set only by callers of client_key; no method of this class reads it.
        /// </summary>
        public decimal enumere_price_basic;

        /// <summary>
        /// Each key gets its own PsSpecificPrice, so filling one key never changes another;
        /// ToString reads it without a null check.
        /// </summary>
        public Model.Prestashop.PsSpecificPrice PsSpecificPrice = new ZALTALOR.Model.Prestashop.PsSpecificPrice();

        public int prestashop_group;
        /// <summary>
        /// Reads the customer id from the attached specific price rather than from tiers_cbMarq,
        /// and yields null when PsSpecificPrice has been set to null.
        /// </summary>
        public uint? prestashop_id_customer { get { return PsSpecificPrice?.IDCustomer; }  }

        public decimal remise_articleclient;
        public decimal remise_articlecategorie;
        public decimal remise_familleclient;
        public decimal remise_famillecategorie;
        public decimal remise_client;

        public bool horsremise;
        /// <summary>
        /// Only the article-level customer discount carries its own type; the type methods report
        /// every other discount as "percentage".
        /// </summary>
        public string remise_articleclient_type = "percentage";

        // Prix fixé directement pour le client (null quand le prix vient d'une remise)
        public decimal? prixFixationDirecteClient;

        // Identifiant du tiers de la clé
        public int id { get { return tiers_cbMarq; } set { tiers_cbMarq = value; } }

        /// <summary>
        /// Builds a key for the base quantity tier by passing a tier of 0.
        /// </summary>
        public client_key(int productattribute, int tiers_cbmarq, int? tiers_cattarif) : this(productattribute, tiers_cbmarq, tiers_cattarif, 0)
        {
        }

        public client_key(int productattribute, int tiers_cbmarq, int? tiers_cattarif, long pallier)
        {
            product_attribute = productattribute; tiers_cbMarq = tiers_cbmarq; cattarif_cbMarq = tiers_cattarif; pallierqte = pallier;
        }

        /// <summary>
        /// Also presets the two category discounts, leaving the three customer discounts at 0 for
        /// callers to fill.
        /// </summary>
        public client_key(int productattribute, int tiers_cbmarq, int? tiers_cattarif, long pallier, decimal remise_articlecat, decimal remise_famillecat)
        {
            product_attribute = productattribute; tiers_cbMarq = tiers_cbmarq; cattarif_cbMarq = tiers_cattarif; pallierqte = pallier; remise_articlecategorie = remise_articlecat; remise_famillecategorie = remise_famillecat;
        }

        /// <summary>
        /// Adds all five discounts without any conflict rule, e.g. 5 on the article for the
        /// customer plus 3 on the customer itself gives 8.
        /// </summary>
        public decimal cumulremise()
        {
            return remise_articleclient + remise_articlecategorie + remise_client + remise_familleclient + remise_famillecategorie;
        }

        /// <summary>
        /// Reports whether two or more of the five discounts are non-zero; negative values count as
        /// present too, because the test is != 0 rather than &gt; 0.
        /// </summary>
        public bool conflitderemise()
        {
            // The first non-zero discount sets present; any later non-zero one then sets conflit,
            // which never goes back to false.
            bool present = false;
            bool conflit = false;
            if (remise_articleclient != 0) 
            { 
                present = true;
            }
            if (remise_articlecategorie != 0) 
            {
                if (present)
                    conflit = true;
                else
                    present = true;
            }
            if (remise_client != 0)
            {
                if (present)
                    conflit = true;
                else
                    present = true;
            }
            if (remise_familleclient != 0)
            {
                if (present)
                    conflit = true;
                else
                    present = true;
            }
            if (remise_famillecategorie != 0)
            {
                if (present)
                    conflit = true;
                else
                    present = true;
            }

            return conflit;
        }

        /// <summary>
        /// Returns the largest of the five discounts, or 0 when none is positive, e.g.
        /// article/customer 5, customer 10, family/category 10 gives 10.
        /// </summary>
        public decimal meilleureremise()
        {
            // Starting at 0 means negative discounts never win, and the strict > keeps the earlier
            // field when two values tie.
            decimal reduction = 0;
            if (remise_articleclient > reduction)
            {
                reduction = remise_articleclient;
            }
            if (remise_articlecategorie > reduction)
            {
                reduction = remise_articlecategorie;
            }
            if (remise_client > reduction)
            {
                reduction = remise_client;
            }
            if (remise_familleclient > reduction)
            {
                reduction = remise_familleclient;
            }
            if (remise_famillecategorie > reduction)
            {
                reduction = remise_famillecategorie;
            }
            return reduction;
        }

        
        /// <summary>
        /// Picks one discount according to the configured priorities ConflitPriorite1..5, where 1
        /// ranks highest; it returns 0 when no ranked discount is non-zero.
        /// </summary>
        public decimal prioritearticlefamilleclient()
        {
            decimal reduction = 0;

            // The settings are read on every call, so two calls can choose differently if the
            // configuration changes between them.
            var config = Global.GetConfig();
            var p1 = config.ConflitPriorite1;
            var p2 = config.ConflitPriorite2;
            var p3 = config.ConflitPriorite3;
            var p4 = config.ConflitPriorite4;
            var p5 = config.ConflitPriorite5;

            // Règle spécifique activée
            if (config.ConflitPrioriteCatTarif && remise_articlecategorie != 0 && remise_famillecategorie != 0 && remise_familleclient == 0 && remise_articleclient == 0)
            {
                // This branch runs only when the option is on, both category discounts are
                // non-zero and both customer-specific article/family discounts are 0; it takes the
                // larger category value and ignores remise_client, e.g. 4 and 7 give 7.
                if (remise_articlecategorie < remise_famillecategorie)
                    reduction = remise_famillecategorie;
                else
                    reduction = remise_articlecategorie;
            }
            else
            {
                // The slots are checked from 5 down to 1 and each match overwrites reduction, so
                // the highest-ranked slot whose discount is non-zero wins. Each slot names one
                // discount kind, so at most one branch per slot can apply.
                if (p5 != Parametres.RemisePriorite.Aucun)
                {
                    if (remise_articleclient != 0 && p5 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseTarifExceptionArticle)
                        reduction = remise_articleclient;
                    else if (remise_articlecategorie != 0 && p5 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieArticle)
                        reduction = remise_articlecategorie;
                    else if (remise_familleclient != 0 && p5 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseTarifExceptionFamille)
                        reduction = remise_familleclient;
                    else if (remise_famillecategorie != 0 && p5 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieFamille)
                        reduction = remise_famillecategorie;
                    else if (remise_client != 0 && p5 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseClient)
                        reduction = remise_client;
                }

                if (p4 != Parametres.RemisePriorite.Aucun)
                {
                    if (remise_articleclient != 0 && p4 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseTarifExceptionArticle)
                        reduction = remise_articleclient;
                    else if (remise_articlecategorie != 0 && p4 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieArticle)
                        reduction = remise_articlecategorie;
                    else if (remise_familleclient != 0 && p4 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseTarifExceptionFamille)
                        reduction = remise_familleclient;
                    else if (remise_famillecategorie != 0 && p4 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieFamille)
                        reduction = remise_famillecategorie;
                    else if (remise_client != 0 && p4 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseClient)
                        reduction = remise_client;
                }

                if (p3 != Parametres.RemisePriorite.Aucun)
                {
                    if (remise_articleclient != 0 && p3 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseTarifExceptionArticle)
                        reduction = remise_articleclient;
                    else if (remise_articlecategorie != 0 && p3 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieArticle)
                        reduction = remise_articlecategorie;
                    else if (remise_familleclient != 0 && p3 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseTarifExceptionFamille)
                        reduction = remise_familleclient;
                    else if (remise_famillecategorie != 0 && p3 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieFamille)
                        reduction = remise_famillecategorie;
                    else if (remise_client != 0 && p3 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseClient)
                        reduction = remise_client;
                }

                if (p2 != Parametres.RemisePriorite.Aucun)
                {
                    if (remise_articleclient != 0 && p2 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseTarifExceptionArticle)
                        reduction = remise_articleclient;
                    else if (remise_articlecategorie != 0 && p2 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieArticle)
                        reduction = remise_articlecategorie;
                    else if (remise_familleclient != 0 && p2 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseTarifExceptionFamille)
                        reduction = remise_familleclient;
                    else if (remise_famillecategorie != 0 && p2 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieFamille)
                        reduction = remise_famillecategorie;
                    else if (remise_client != 0 && p2 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseClient)
                        reduction = remise_client;
                }

                // Example: with p1 = RemiseClient and p2 = RemiseCategorieArticle, remise_client 0
                // and remise_articlecategorie 8 give 8 from p2, but remise_client 3 gives 3
                // because p1 overwrites last.
                if (p1 != Parametres.RemisePriorite.Aucun)
                {
                    if (remise_articleclient != 0 && p1 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseTarifExceptionArticle)
                        reduction = remise_articleclient;
                    else if (remise_articlecategorie != 0 && p1 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieArticle)
                        reduction = remise_articlecategorie;
                    else if (remise_familleclient != 0 && p1 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseTarifExceptionFamille)
                        reduction = remise_familleclient;
                    else if (remise_famillecategorie != 0 && p1 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieFamille)
                        reduction = remise_famillecategorie;
                    else if (remise_client != 0 && p1 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseClient)
                        reduction = remise_client;
                }
            }

            // A discount that is non-zero but named by none of the five slots is never returned.
            return reduction;
        }

        /// <summary>
        /// Retraces the comparisons of meilleureremise to report the type of the amount that wins
        /// there, so the two results describe the same discount.
        /// </summary>
        public string meilleureremisetype()
        {
            decimal reduction = 0;
            string reductiontype = "percentage";
            // remise_articleclient is tested first, so its own type is kept when a later discount
            // only ties it; a strictly larger later discount switches the type to "percentage".
            if (remise_articleclient > reduction)
            {
                reduction = remise_articleclient;
                reductiontype = remise_articleclient_type;
            }
            if (remise_articlecategorie > reduction)
            {
                reduction = remise_articlecategorie;
                reductiontype = "percentage";
            }
            if (remise_client > reduction)
            {
                reduction = remise_client;
                reductiontype = "percentage";
            }
            if (remise_familleclient > reduction)
            {
                reduction = remise_familleclient;
                reductiontype = "percentage";
            }
            if (remise_famillecategorie > reduction)
            {
                reduction = remise_famillecategorie;
                reductiontype = "percentage";
            }
            return reductiontype;
        }

        /// <summary>
        /// Mirrors prioritearticlefamilleclient branch for branch, so it must change with that
        /// method to keep amount and type in step.
        /// </summary>
        public string prioritearticlefamilleclienttype()
        {
            string reduction = "percentage";

            var config = Global.GetConfig();
            var p1 = config.ConflitPriorite1;
            var p2 = config.ConflitPriorite2;
            var p3 = config.ConflitPriorite3;
            var p4 = config.ConflitPriorite4;
            var p5 = config.ConflitPriorite5;

            // Règle spécifique activée
            if (config.ConflitPrioriteCatTarif && remise_articlecategorie != 0 && remise_famillecategorie != 0 && remise_familleclient == 0 && remise_articleclient == 0)
            {
                // The category rule always yields a category discount, and those are always
                // percentages.
                reduction = "percentage";
            }
            else
            {
                // As in the amount method, lower slots are overwritten by higher ones, and only a
                // win by remise_articleclient gives remise_articleclient_type.
                if (p5 != Parametres.RemisePriorite.Aucun)
                {
                    if (remise_articleclient != 0 && p5 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseTarifExceptionArticle)
                        reduction = remise_articleclient_type;
                    else if (remise_articlecategorie != 0 && p5 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieArticle)
                        reduction = "percentage";
                    else if (remise_familleclient != 0 && p5 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseTarifExceptionFamille)
                        reduction = "percentage";
                    else if (remise_famillecategorie != 0 && p5 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieFamille)
                        reduction = "percentage";
                    else if (remise_client != 0 && p5 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseClient)
                        reduction = "percentage";
                }

                if (p4 != Parametres.RemisePriorite.Aucun)
                {
                    if (remise_articleclient != 0 && p4 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseTarifExceptionArticle)
                        reduction = remise_articleclient_type;
                    else if (remise_articlecategorie != 0 && p4 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieArticle)
                        reduction = "percentage";
                    else if (remise_familleclient != 0 && p4 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseTarifExceptionFamille)
                        reduction = "percentage";
                    else if (remise_famillecategorie != 0 && p4 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieFamille)
                        reduction = "percentage";
                    else if (remise_client != 0 && p4 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseClient)
                        reduction = "percentage";
                }

                if (p3 != Parametres.RemisePriorite.Aucun)
                {
                    if (remise_articleclient != 0 && p3 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseTarifExceptionArticle)
                        reduction = remise_articleclient_type;
                    else if (remise_articlecategorie != 0 && p3 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieArticle)
                        reduction = "percentage";
                    else if (remise_familleclient != 0 && p3 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseTarifExceptionFamille)
                        reduction = "percentage";
                    else if (remise_famillecategorie != 0 && p3 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieFamille)
                        reduction = "percentage";
                    else if (remise_client != 0 && p3 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseClient)
                        reduction = "percentage";
                }

                if (p2 != Parametres.RemisePriorite.Aucun)
                {
                    if (remise_articleclient != 0 && p2 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseTarifExceptionArticle)
                        reduction = remise_articleclient_type;
                    else if (remise_articlecategorie != 0 && p2 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieArticle)
                        reduction = "percentage";
                    else if (remise_familleclient != 0 && p2 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseTarifExceptionFamille)
                        reduction = "percentage";
                    else if (remise_famillecategorie != 0 && p2 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieFamille)
                        reduction = "percentage";
                    else if (remise_client != 0 && p2 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseClient)
                        reduction = "percentage";
                }

                if (p1 != Parametres.RemisePriorite.Aucun)
                {
                    if (remise_articleclient != 0 && p1 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseTarifExceptionArticle)
                        reduction = remise_articleclient_type;
                    else if (remise_articlecategorie != 0 && p1 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieArticle)
                        reduction = "percentage";
                    else if (remise_familleclient != 0 && p1 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseTarifExceptionFamille)
                        reduction = "percentage";
                    else if (remise_famillecategorie != 0 && p1 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieFamille)
                        reduction = "percentage";
                    else if (remise_client != 0 && p1 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseClient)
                        reduction = "percentage";
                }
            }

            return reduction;
        }

        /// <summary>
        /// Throws if PsSpecificPrice has been set to null, because it reads the price fields
        /// without a null check.
        /// </summary>
        public override string ToString()
        {
            return "Produit/Déclinaison : " + PsSpecificPrice.IdProduct.ToString() + "-" + product_attribute.ToString() + " / Client : " + tiers_cbMarq.ToString() + " / PallierQte : " + pallierqte.ToString() + " / Prix : " + PsSpecificPrice.Price.ToString() + " / Remise : " + PsSpecificPrice.Reduction.ToString() + " / PsSpecificPrice : " + PsSpecificPrice.ToString();
        }
    }

    /// <summary>
    /// Clé pour les remises par groupe
    /// </summary>
    public class group_key
    {
        /// <summary>
        /// Key for a customer group, with only the two category discounts and a separate exclusion
        /// flag for each level.
        /// </summary>
        public int product_attribute;
        public int? cattarif_cbMarq = 0;
        public long pallierqte;
        public decimal enumere_price_basic;

        public Model.Prestashop.PsSpecificPrice PsSpecificPrice = new ZALTALOR.Model.Prestashop.PsSpecificPrice();

        public int prestashop_group;

        public decimal remise_articlecategorie;
        public decimal remise_famillecategorie;

        public bool horsremise_article;
        public bool horsremise_famille;

        public decimal? prixFixationDirecteClient;

        /// <summary>
        /// Builds the key with no tariff category, the base tier 0 and a basic price of 0.
        /// </summary>
        public group_key(int productattribute, int group_pre_id) : this(productattribute, group_pre_id, 0, 0, 0)
        {
        }

        public group_key(int productattribute, int group_pre_id, int? group_cattarif, long pallier, decimal enumerepricebasic)
        {
            product_attribute = productattribute; prestashop_group = group_pre_id; cattarif_cbMarq = group_cattarif; pallierqte = pallier; enumere_price_basic = enumerepricebasic;
        }

        /// <summary>
        /// Only the article and family category discounts are compared, so a conflict means both
        /// are non-zero.
        /// </summary>
        public bool conflitderemise()
        {
            bool present = false;
            bool conflit = false;
           
            if (remise_articlecategorie != 0)
            {
                if (present)
                    conflit = true;
                else
                    present = true;
            }
            if (remise_famillecategorie != 0)
            {
                if (present)
                    conflit = true;
                else
                    present = true;
            }

            return conflit;
        }

        /// <summary>
        /// Larger of the two category discounts, floored at 0, e.g. 6 and 9 give 9.
        /// </summary>
        public decimal meilleureremise()
        {
            decimal reduction = 0;
            if (remise_articlecategorie > reduction)
            {
                reduction = remise_articlecategorie;
            }
            if (remise_famillecategorie > reduction)
            {
                reduction = remise_famillecategorie;
            }
            return reduction;
        }

        /// <summary>
        /// Unlike client_key, there is no ConflitPrioriteCatTarif rule here: only the slot ranks
        /// decide.
        /// </summary>
        public decimal prioritearticlefamille()
        {

            var config = Global.GetConfig();
            var p1 = config.ConflitPriorite1;
            var p2 = config.ConflitPriorite2;
            var p3 = config.ConflitPriorite3;
            var p4 = config.ConflitPriorite4;
            var p5 = config.ConflitPriorite5;

            decimal reduction = 0;

            // 6 means not ranked; a non-zero discount named in slot i gets rank i, and the later,
            // higher slots overwrite it, so each value ends as the best rank found.
            int articleval = 6;
            int familleval = 6;
            // Slots are again scanned from 5 down to 1 so that the lowest slot number is written
            // last.
            if (p5 != Parametres.RemisePriorite.Aucun)
            {
                if (remise_articlecategorie != 0 && p5 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieArticle)
                    articleval = 5;
                else if (remise_famillecategorie != 0 && p5 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieFamille)
                    familleval = 5;
            }

            if (p4 != Parametres.RemisePriorite.Aucun)
            {
                if (remise_articlecategorie != 0 && p4 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieArticle)
                    articleval = 4;
                else if (remise_famillecategorie != 0 && p4 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieFamille)
                    familleval = 4;
            }

            if (p3 != Parametres.RemisePriorite.Aucun)
            {
                if (remise_articlecategorie != 0 && p3 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieArticle)
                    articleval = 3;
                else if (remise_famillecategorie != 0 && p3 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieFamille)
                    familleval = 3;
            }

            if (p2 != Parametres.RemisePriorite.Aucun)
            {
                if (remise_articlecategorie != 0 && p2 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieArticle)
                    articleval = 2;
                else if (remise_famillecategorie != 0 && p2 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieFamille)
                    familleval = 2;
            }

            if (p1 != Parametres.RemisePriorite.Aucun)
            {
                if (remise_articlecategorie != 0 && p1 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieArticle)
                    articleval = 1;
                else if (remise_famillecategorie != 0 && p1 == ZALTALOR.Core.Parametres.RemisePriorite.RemiseCategorieFamille)
                    familleval = 1;
            }

            // The lower rank wins. Example: p2 = RemiseCategorieFamille and p4 =
            // RemiseCategorieArticle with both non-zero give family 2 and article 4, so the family
            // discount is returned. Equal ranks occur only when both stay at 6, and then the
            // result is 0.
            if (articleval > familleval)
                reduction = remise_famillecategorie;
            else if (articleval < familleval)
                reduction = remise_articlecategorie;

            return reduction;
        }

        /// <summary>
        /// Like client_key.ToString, this reads PsSpecificPrice without a null check.
        /// </summary>
        public override string ToString()
        {
            return "Produit/Déclinaison : " + PsSpecificPrice.IdProduct.ToString() + "-" + product_attribute.ToString() + " / Groupe : " + prestashop_group.ToString() + " / CatTarif : " + cattarif_cbMarq.ToString() + " / PallierQte : " + pallierqte.ToString() + " / Base/Prix : " + enumere_price_basic.ToString() + " " + PsSpecificPrice.Price.ToString() + " / Remise : " + PsSpecificPrice.Reduction.ToString();
        }
    }

    /// <summary>
    /// PsSpecificPrice Comparer
    /// </summary>
    public class PsSpecificPriceComparer : IEqualityComparer<ZALTALOR.Model.Prestashop.PsSpecificPrice>
    {
        /// <summary>
        /// Two specific prices are equal when they have the same scope and identity fields, tier
        /// and reduction type; Price and Reduction are not compared, so prices that differ only in
        /// amount count as the same entry.
        /// </summary>
        public bool Equals(Model.Prestashop.PsSpecificPrice x, Model.Prestashop.PsSpecificPrice y)
        {
            if (ReferenceEquals(x, y))
                return true;
            if (x == null || y == null)
                return false;

            return x.IDCart == y.IDCart &&
                   x.IDCountry == y.IDCountry &&
                   x.IDCurrency == y.IDCurrency &&
                   x.IDCustomer == y.IDCustomer &&
                   x.IDGroup == y.IDGroup &&
                   x.IdProduct == y.IdProduct &&
                   x.IDProductAttribute == y.IDProductAttribute && 
                   x.IDShop == y.IDShop && 
                   x.IDShopGroup == y.IDShopGroup && 
                   x.IDSpecificPrice == y.IDSpecificPrice && 
                   x.IDSpecificPriceRule == y.IDSpecificPriceRule && 
                   x.FromQuantity == y.FromQuantity &&
                   x.ReductionType == y.ReductionType;
        }
        /// <summary>
        /// Uses the same fields as Equals, so equal objects get equal hashes.
        /// </summary>
        public int GetHashCode(ZALTALOR.Model.Prestashop.PsSpecificPrice x)
        {
            if (x == null) return 0;

            // The usual 17/31 fold; any overflow wraps around under C#'s default unchecked
            // arithmetic.
            int hash = 17;
            hash = hash * 31 + x.IDCart.GetHashCode();
            hash = hash * 31 + x.IDCountry.GetHashCode();
            hash = hash * 31 + x.IDCurrency.GetHashCode();
            hash = hash * 31 + x.IDCustomer.GetHashCode();
            hash = hash * 31 + x.IDGroup.GetHashCode();
            hash = hash * 31 + x.IdProduct.GetHashCode();
            hash = hash * 31 + x.IDProductAttribute.GetHashCode();
            hash = hash * 31 + x.IDShop.GetHashCode();
            hash = hash * 31 + x.IDShopGroup.GetHashCode();
            hash = hash * 31 + x.IDSpecificPrice.GetHashCode();
            hash = hash * 31 + x.IDSpecificPriceRule.GetHashCode();
            hash = hash * 31 + x.FromQuantity.GetHashCode();
            // A null ReductionType adds 0 so that hashing never dereferences it.
            hash = hash * 31 + (x.ReductionType?.GetHashCode() ?? 0);

            return hash;
        }
    }
}
