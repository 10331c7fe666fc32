/*
 * Copies article data from the source catalogue into shop product features, where a feature value
 * row, its per-language text rows and a product-to-value link together make one displayed
 * characteristic. ExecFeature handles three mapping lists in turn (free fields, statistics,
 * article information). For each list it first deletes the product's links to the mapped features,
 * then reads the article's value and optionally splits it on ';'. For every piece it finds or
 * creates the value and its main-language text, copies the text to other active shop languages and
 * adds a new link. SendConditioningToFeature instead keeps one link per packaging feature and
 * updates its single value in place; both methods read settings through Global and catch every
 * exception, the first by logging it and the second by mailing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALTALOR.Model.Internal;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;

namespace ZALTALOR.Core.Sync
{
    public partial class SynchronisationArticle
    {
        #region Feature
        /// <summary>
        ///  Envoi des informations libres du catalogue article vers les caractéristiques
        /// </summary>
        internal void ExecFeature(Article Article)
        {
            try
            {
                PsFeatureValueRepository PsFeatureValueRepository = new PsFeatureValueRepository();
                PsFeatureValueLangRepository PsFeatureValueLangRepository = new PsFeatureValueLangRepository();
                PsFeatureProductRepository PsFeatureProductRepository = new PsFeatureProductRepository();
                // The source article is read once by Sag_Id and reused by all three sections
                // below.
                F_ARTICLE F_ARTICLE = F_ARTICLE.ReadArticle(Article.Sag_Id);

                // The product's existing feature links are listed once, before any write, and the
                // same sequence is reused by the three deletion passes; Pre_Id must have a value
                // here, since .Value throws on a null id and the catch then ends the method.
                IEnumerable<PsFeatureProduct> pftToDelete = PsFeatureProductRepository.List((uint)Article.Pre_Id.Value);
                bool featureValueExist = false;
                bool featureValueLangExist = false;
                PsFeatureRepository PsFeatureRepository = new PsFeatureRepository();
                // Mapping list for free fields; its Cha_Id entries name the shop features whose
                // links are rebuilt for this product. The loop further down calls ListSync again
                // rather than reusing this result.
                IEnumerable<InformationLibre> LibreInfoFiltered = InformationLibre.ListSync();

                foreach (PsFeatureProduct PsFeatureProduct in pftToDelete)
                {
                    // Only links whose feature is mapped from a free field are deleted; other
                    // links are left untouched. Example: mappings with Cha_Id 5 and 8 and a
                    // product linked to features 5, 8 and 12 remove the links to 5 and 8 and keep
                    // 12.
                    if (LibreInfoFiltered.Any(i => i.Cha_Id == PsFeatureProduct.IDFeature))
                    {
                        // Deleting before rebuilding keeps stale values off the product, because
                        // the rebuild below always adds a new link and never updates an existing
                        // one.
                        PsFeatureProductRepository.Delete(PsFeatureProduct);
                    }
                } 

                foreach (InformationLibre carac in InformationLibre.ListSync())
                {
                    // The free field's definition is read from the article file's field list; its
                    // CB_Type decides which typed reader fetches the value.
                    cbSysLibre LibreInfoSage = cbSysLibre.ReadInformationLibre(carac.Sag_InfoLibre, cbSysLibre.CB_FileEnum.F_ARTICLE);
                    // When no definition is found the type is cast from 0, and a case below runs
                    // only if that number equals one of the handled enum members; otherwise value
                    // stays empty and nothing is written for this mapping.
                    cbSysLibre.CB_TypeEnum CB_Type = (cbSysLibre.CB_TypeEnum)(LibreInfoSage == null ? 0 : LibreInfoSage.CB_Type); ;  // int

                    // A mapping is skipped when its target feature does not exist in the shop or
                    // the article was not found; in both cases its links were already removed by
                    // the deletion pass.
                    if (PsFeatureRepository.Exist((uint)carac.Cha_Id) && F_ARTICLE != null)
                    {
                        PsFeature psFeature = PsFeatureRepository.Read((uint)carac.Cha_Id);

                        PsFeatureValue PsFeatureValue = new PsFeatureValue();
                        PsFeatureValueLang PsFeatureValueLang = new PsFeatureValueLang();
                        PsFeatureProduct PsFeatureProduct = new PsFeatureProduct();

                        // The flags belong to the whole method and are reset for each mapped
                        // field and for each piece of its value.
                        featureValueExist = false;
                        featureValueLangExist = false;
                        // Value starts empty so that any field type not handled by the switch, or
                        // a null read, reaches the emptiness check and writes nothing.
                        string value = String.Empty;
                        List<string> listValueSplit = new List<string>();

                        switch (CB_Type)
                        {
                            // Texte
                            case cbSysLibre.CB_TypeEnum.SageText:
                            case cbSysLibre.CB_TypeEnum.SageTable:
                                // Text and table fields are both read as plain text by field name
                                // and the article reference AR_Ref.
                                value = F_ARTICLE.ReadArticleInformationLibreText(carac.Sag_InfoLibre, F_ARTICLE.AR_Ref);
                                break;

                            // Valeur / Montant
                            case cbSysLibre.CB_TypeEnum.SageValeur:
                            case cbSysLibre.CB_TypeEnum.SageMontant:
                                // A missing number comes back null; the null-conditional call then
                                // leaves value null, which the emptiness check treats as no value.
                                decimal? valeur = F_ARTICLE.ReadArticleInformationLibreNumerique(carac.Sag_InfoLibre, F_ARTICLE.AR_Ref);
                                // Amounts keep at least two and at most six decimals, plain values
                                // drop trailing zeros: 12.5 gives "12.50" as an amount and "12.5"
                                // as a value, 3 gives "3.00" and "3". The decimal separator
                                // follows the current culture.
                                value = valeur?.ToString(CB_Type == cbSysLibre.CB_TypeEnum.SageMontant ? "0.00####" : "0.######");
                                break;

                            // Date
                            case cbSysLibre.CB_TypeEnum.SageSmallDate:
                            case cbSysLibre.CB_TypeEnum.SageDate:
                                DateTime? datetime = F_ARTICLE.ReadArticleInformationLibreDate(carac.Sag_InfoLibre, F_ARTICLE.AR_Ref);
                                // DateTime.ToString() without a format uses the current culture's
                                // general pattern, so the text includes the time part and depends
                                // on the machine's culture.
                                value = datetime?.ToString();
                                break;
                        }

                        if (!string.IsNullOrEmpty(value))
                        {
                            // Only ';' separates values; any other punctuation stays inside a
                            // piece.
                            char[] delimiterChars = { ';' };

                            // With this setting on, one field can yield several feature values;
                            // with it off, the whole text becomes a single value.
                            if (Global.GetConfig().ArticleSeparationPVirguleCaracteristique)
                            {
                                // RemoveEmptyEntries drops pieces that are empty before trimming;
                                // a piece of spaces only trims to "" and is dropped later by the
                                // whitespace check. Example: "Rouge; Bleu;;Vert" gives "Rouge",
                                // "Bleu" and "Vert".
                                listValueSplit = value.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToList();
                            }
                            else
                            {
                                listValueSplit.Add(value);
                            }

                            foreach (string s in listValueSplit)
                            {
                                List<string> listValueSplitConverted = new List<string>();
                                // The raw piece is logged before replacement, so the log shows the
                                // source text rather than what gets stored.
                                Log.WriteLog($"Information Libre {carac.Sag_InfoLibre} : valeur texte = {s}");

                                // The result of SageValueReplacement is what gets stored; a piece
                                // whose replaced form is null or whitespace is skipped without
                                // touching the shop.
                                if (!string.IsNullOrWhiteSpace(Global.SageValueReplacement(s)))
                                {
                                    string sTemp = Global.SageValueReplacement(s);

                                    if (Global.GetConfig().ArticleSeparationPVirguleCaracteristique)
                                    {
                                        // The replaced text is split again by the same rule, so a
                                        // ';' present after replacement also yields separate
                                        // values; with the setting off, the replaced text is used
                                        // whole.
                                        listValueSplitConverted = sTemp.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToList();
                                    }
                                    else
                                    {
                                        listValueSplitConverted.Add(sTemp);
                                    }

                                    foreach (string valuePart in listValueSplitConverted)
                                    {
                                        // Resetting the flags and objects for each piece is
                                        // required: otherwise a piece with no stored text would
                                        // carry the previous piece's objects and ids into the Save
                                        // calls and overwrite that earlier value.
                                        featureValueExist = featureValueLangExist = false; PsFeatureValue = new PsFeatureValue(); PsFeatureValueLang = new PsFeatureValueLang(); PsFeatureProduct = new PsFeatureProduct();
                                        // An existing text row is matched on exact text, main
                                        // language, feature and the mapping's Inf_Mode; when
                                        // found, its value row is reused, so identical text on
                                        // different products shares one value, and a piece
                                        // repeated in the same field finds the row created for its
                                        // first occurrence.
                                        if (PsFeatureValueLangRepository.ExistFeatureValueLang(valuePart, Global.Lang, psFeature.IDFeature, carac.Inf_Mode))
                                        {
                                            PsFeatureValueLang = PsFeatureValueLangRepository.ReadFeatureValueLang(valuePart, Global.Lang, psFeature.IDFeature, carac.Inf_Mode);
                                            featureValueLangExist = true;
                                            PsFeatureValue = PsFeatureValueRepository.ReadFeatureValue(PsFeatureValueLang.IDFeatureValue);
                                            featureValueExist = true;
                                        }

                                        //PsFeatureValue
                                        PsFeatureValue.Custom = (carac.Inf_Mode == 2) ? (byte)1 : (byte)0;
                                        // Custom, set just above, is 1 only when Inf_Mode is 2 and
                                        // 0 otherwise; the feature id is also set on reused rows,
                                        // so Save rewrites both fields.
                                        PsFeatureValue.IDFeature = Convert.ToUInt32(carac.Cha_Id);

                                        if (featureValueExist)
                                        {
                                            PsFeatureValueRepository.Save(PsFeatureValue);
                                        }
                                        else
                                        {
                                            // Add returns the stored row, and its IDFeatureValue
                                            // is needed by the text row, the other languages and
                                            // the link below, so the result must be assigned back.
                                            PsFeatureValue = PsFeatureValueRepository.Add(PsFeatureValue);
                                        }

                                        //PsFeatureArticleValueLang
                                        PsFeatureValueLang.IDLang = Global.Lang;
                                        // The text row is tied to the value id obtained above; for
                                        // a reused row this is the id it already had.
                                        PsFeatureValueLang.IDFeatureValue = PsFeatureValue.IDFeatureValue;
                                        PsFeatureValueLang.Value = valuePart;

                                        if (featureValueLangExist)
                                        {
                                            PsFeatureValueLangRepository.Save(PsFeatureValueLang);
                                        }
                                        else
                                        {
                                            PsFeatureValueLangRepository.Add(PsFeatureValueLang);
                                        }

                                        // Every other active language of the current shop gets a
                                        // copy of the same text, but only when the value has no
                                        // row in that language yet, so existing translations are
                                        // never overwritten. The active-language list is queried
                                        // again for each piece.
                                        foreach (PsLang psLang in new PsLangRepository().ListActive(1, Global.CurrentShop.IdShop))
                                        {
                                            if (psLang.IDLang != Global.Lang)
                                            {
                                                if (!PsFeatureValueLangRepository.ExistFeatureValueLang(PsFeatureValue.IDFeatureValue, psLang.IDLang))
                                                {
                                                    PsFeatureValueLangRepository.Add(new PsFeatureValueLang()
                                                    {
                                                        IDLang = psLang.IDLang,
                                                        IDFeatureValue = PsFeatureValue.IDFeatureValue,
                                                        Value = valuePart,
                                                    });
                                                }
                                            }
                                        }

                                        //PsFeatureArticle
                                        PsFeatureProduct.IDFeatureValue = PsFeatureValue.IDFeatureValue;
                                        // The feature id is copied from the value row, so the link
                                        // and its value always name the same feature.
                                        PsFeatureProduct.IDProduct = Convert.ToUInt32(Article.Pre_Id);
                                        PsFeatureProduct.IDFeature = PsFeatureValue.IDFeature;
                                        // A new link is added for every piece and never saved over
                                        // an existing one; this relies on the deletion pass having
                                        // removed the product's earlier links to this feature.
                                        PsFeatureProduct = PsFeatureProductRepository.Add(PsFeatureProduct);
                                    }
                                }
                            }
                        }
                    }
                }

                //
                // Envoi des informations Statistiques sur les caracteristiques si le filtre temporaire des statistiques est vide
                //
                if (Temp.TaskImportStatInfoLibreFilter == null)
                {
                    // The statistics section and the article-information section both sit inside
                    // this check, so while the temporary filter is set, links to their features
                    // are neither deleted nor rebuilt.
                    IEnumerable<StatistiqueArticle> StatArt_Lsit = StatistiqueArticle.ListSync();
                    // Suppression des features existence dans le SC et plus dans la conf
                    foreach (PsFeatureProduct PsFeatureProduct in pftToDelete)
                    {
                        // Same deletion rule as for free fields, limited to features mapped from
                        // statistics.
                        if (StatArt_Lsit.Any(i => i.Cha_Id == PsFeatureProduct.IDFeature))
                        {
                            PsFeatureProductRepository.Delete(PsFeatureProduct);
                        }
                    }
                    
                    foreach (StatistiqueArticle intStat in StatArt_Lsit)
                    {
                        // A statistic mapping whose definition is not found is skipped.
                        P_INTSTATART P_INTSTATART = P_INTSTATART.ReadStatArt(intStat.Sag_StatArt);
                        if (P_INTSTATART != null)
                        {
                            string StatArt = null;

                            // cbMarq selects which of the five statistic columns holds the value:
                            // 1 reads AR_Stat01, 3 reads AR_Stat03, and any number outside 1 to 5
                            // leaves StatArt null so nothing is written.
                            switch (P_INTSTATART.cbMarq)
                            {
                                case 1:
                                    StatArt = F_ARTICLE.AR_Stat01;
                                    break;

                                case 2:
                                    StatArt = F_ARTICLE.AR_Stat02;
                                    break;

                                case 3:
                                    StatArt = F_ARTICLE.AR_Stat03;
                                    break;

                                case 4:
                                    StatArt = F_ARTICLE.AR_Stat04;
                                    break;

                                case 5:
                                    StatArt = F_ARTICLE.AR_Stat05;
                                    break;

                                default:
                                    break;
                            }

                            // An empty statistic leaves the product with no link for this feature,
                            // since the deletion pass has already run.
                            if (!string.IsNullOrEmpty(StatArt))
                            {
                                char[] delimiterChars = { ';' };

                                // The target feature is read by the mapping's Cha_Id; its
                                // IDFeature is one of the keys used to match existing text rows
                                // below.
                                PsFeature psFeature = PsFeatureRepository.Read((uint)intStat.Cha_Id);

                                PsFeatureValue PsFeatureValue = new PsFeatureValue();
                                PsFeatureValueLang PsFeatureValueLang = new PsFeatureValueLang();
                                PsFeatureProduct PsFeatureProduct = new PsFeatureProduct();

                                featureValueExist = false;
                                featureValueLangExist = false;

                                // Logs the whole statistic text before replacement and splitting.
                                Log.WriteLog($"Statistique {P_INTSTATART.cbMarq} : valeur texte = {StatArt}");
                                if (!string.IsNullOrWhiteSpace(Global.SageValueReplacement(StatArt)))
                                {
                                    List<string> listValueSplitStat = new List<string>();
                                    string sStat = Global.SageValueReplacement(StatArt);

                                    if (Global.GetConfig().ArticleSeparationPVirguleCaracteristique)
                                    {
                                        // Here replacement runs once on the whole text before
                                        // splitting, whereas free-field values are split both
                                        // before and after replacement; "A ; B" still gives "A"
                                        // and "B".
                                        listValueSplitStat = sStat.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToList();
                                    }
                                    else
                                    {
                                        listValueSplitStat.Add(sStat);
                                    }

                                    foreach (string sTStat in listValueSplitStat)
                                    {
                                        // Per-piece reset for the same reason as in the free-field
                                        // loop: each piece starts from fresh objects and false
                                        // flags.
                                        featureValueExist = featureValueLangExist = false; PsFeatureValue = new PsFeatureValue(); PsFeatureValueLang = new PsFeatureValueLang(); PsFeatureProduct = new PsFeatureProduct();
                                        // Matching uses this statistic mapping's Inf_Mode, which
                                        // also sets Custom below (1 only for mode 2).
                                        if (PsFeatureValueLangRepository.ExistFeatureValueLang(sTStat, Global.Lang, psFeature.IDFeature, intStat.Inf_Mode))
                                        {
                                            PsFeatureValueLang = PsFeatureValueLangRepository.ReadFeatureValueLang(sTStat, Global.Lang, psFeature.IDFeature, intStat.Inf_Mode);
                                            featureValueLangExist = true;
                                            PsFeatureValue = PsFeatureValueRepository.ReadFeatureValue(PsFeatureValueLang.IDFeatureValue);
                                            featureValueExist = true;
                                        }

                                        //PsFeatureValue
                                        PsFeatureValue.Custom = (intStat.Inf_Mode == 2) ? (byte)1 : (byte)0;
                                        PsFeatureValue.IDFeature = Convert.ToUInt32(intStat.Cha_Id);

                                        if (featureValueExist)
                                        {
                                            PsFeatureValueRepository.Save(PsFeatureValue);
                                        }
                                        else
                                        {
                                            // Assigning the returned row gives the new
                                            // IDFeatureValue needed for the text rows and the
                                            // link.
                                            PsFeatureValue = PsFeatureValueRepository.Add(PsFeatureValue);
                                        }

                                        //PsFeatureArticleValueLang
                                        PsFeatureValueLang.IDLang = Global.Lang;
                                        PsFeatureValueLang.IDFeatureValue = PsFeatureValue.IDFeatureValue;
                                        PsFeatureValueLang.Value = sTStat;

                                        if (featureValueLangExist)
                                        {
                                            PsFeatureValueLangRepository.Save(PsFeatureValueLang);
                                        }
                                        else
                                        {
                                            PsFeatureValueLangRepository.Add(PsFeatureValueLang);
                                        }

                                        // Other active languages get a copy of the statistic text
                                        // only when they have none for this value.
                                        foreach (PsLang psLang in new PsLangRepository().ListActive(1, Global.CurrentShop.IdShop))
                                        {
                                            if (psLang.IDLang != Global.Lang)
                                            {
                                                if (!PsFeatureValueLangRepository.ExistFeatureValueLang(PsFeatureValue.IDFeatureValue, psLang.IDLang))
                                                {
                                                    PsFeatureValueLangRepository.Add(new PsFeatureValueLang()
                                                    {
                                                        IDLang = psLang.IDLang,
                                                        IDFeatureValue = PsFeatureValue.IDFeatureValue,
                                                        Value = sTStat,
                                                    });
                                                }
                                            }
                                        }

                                        //PsFeatureArticle
                                        PsFeatureProduct.IDFeatureValue = PsFeatureValue.IDFeatureValue;
                                        PsFeatureProduct.IDProduct = Convert.ToUInt32(Article.Pre_Id);
                                        PsFeatureProduct.IDFeature = PsFeatureValue.IDFeature;
                                        // Always a new link, relying on the statistics deletion
                                        // pass above.
                                        PsFeatureProduct = PsFeatureProductRepository.Add(PsFeatureProduct);
                                    }
                                }
                            }
                        }
                    }


                    //
                    // Envoi des informations Libre sur les caracteristiques
                    //
                    {
                        // Article-information mappings name a fixed article attribute rather than
                        // a free field; the same delete-then-rebuild order applies.
                        IEnumerable<InformationArticle> InfoArticle_List = InformationArticle.ListSync();
                        // Suppression des features existence dans le SC et plus dans la conf
                        foreach (PsFeatureProduct PsFeatureProduct in pftToDelete)
                        {
                            // Removes this product's links to features mapped from article
                            // information.
                            if (InfoArticle_List.Any(i => i.Cha_Id == PsFeatureProduct.IDFeature))
                            {
                                PsFeatureProductRepository.Delete(PsFeatureProduct);
                            }
                        }

                        foreach (InformationArticle infoArt in InformationArticle.ListSync())
                        {
                            // Sag_InfoArt is cast to the SageInfoArticle enum and wrapped; the
                            // switch reads the enum back through _SageInfoArticle.
                            SageInfoArticle SageInfoArticle = new SageInfoArticle((ZALTALOR.Core.Parametres.SageInfoArticle)infoArt.Sag_InfoArt);
                            string InfoArticleValue = null;

                            // Recherche de la valeur correspondante
                            switch (SageInfoArticle._SageInfoArticle)
                            {
                                // Each case copies one article attribute as text; enum members
                                // with no case leave InfoArticleValue null, so the mapping writes
                                // nothing.
                                case ZALTALOR.Core.Parametres.SageInfoArticle.Substitut:
                                    InfoArticleValue = F_ARTICLE.AR_Substitut;
                                    break;

                                case ZALTALOR.Core.Parametres.SageInfoArticle.FamilleCode:
                                    InfoArticleValue = F_ARTICLE.FA_CodeFamille;
                                    break;

                                case ZALTALOR.Core.Parametres.SageInfoArticle.FamilleIntitule:
                                    // The family label needs a second read by family code; a
                                    // missing family or an empty label leaves the value null.
                                    F_FAMILLE F_FAMILLE = F_FAMILLE.Read(F_ARTICLE.FA_CodeFamille);
                                    if (F_FAMILLE != null && !string.IsNullOrEmpty(F_FAMILLE.FA_Intitule))
                                    {
                                        InfoArticleValue = F_FAMILLE.FA_Intitule;
                                    }
                                    break;

                                case ZALTALOR.Core.Parametres.SageInfoArticle.Garantie:
                                    // Warranty is written only when set; concatenating with ""
                                    // turns the number into its default string, for example 24
                                    // becomes "24".
                                    if (F_ARTICLE.AR_Garantie.HasValue)
                                        InfoArticleValue = F_ARTICLE.AR_Garantie + "";
                                    break;

                                case ZALTALOR.Core.Parametres.SageInfoArticle.Pays:
                                    InfoArticleValue = F_ARTICLE.AR_Pays;
                                    break;

                                case ZALTALOR.Core.Parametres.SageInfoArticle.PoidsNet:
                                    // Weights that are null or zero are skipped, so a zero weight
                                    // never shows as a feature value; a set weight becomes text
                                    // through string concatenation.
                                    if (F_ARTICLE.AR_PoidsNet != null && F_ARTICLE.AR_PoidsNet != 0)
                                        InfoArticleValue = F_ARTICLE.AR_PoidsNet + "";
                                    break;

                                case ZALTALOR.Core.Parametres.SageInfoArticle.PoidsBrut:
                                    if (F_ARTICLE.AR_PoidsBrut != null && F_ARTICLE.AR_PoidsBrut != 0)
                                        InfoArticleValue = F_ARTICLE.AR_PoidsBrut + "";
                                    break;

                                default:
                                    break;
                            }

                            // Whitespace-only attribute values count as absent here.
                            if (!string.IsNullOrWhiteSpace(InfoArticleValue))
                            {
                                char[] delimiterChars = { ';' };

                                PsFeature psFeature = PsFeatureRepository.Read((uint)infoArt.Cha_Id);

                                PsFeatureValue PsFeatureValue = new PsFeatureValue();
                                PsFeatureValueLang PsFeatureValueLang = new PsFeatureValueLang();
                                PsFeatureProduct PsFeatureProduct = new PsFeatureProduct();

                                featureValueExist = false;
                                featureValueLangExist = false;
                                // As in the statistics section, replacement runs on the whole
                                // value before the optional ';' split.
                                if (!string.IsNullOrWhiteSpace(Global.SageValueReplacement(InfoArticleValue)))
                                {
                                    List<string> listValueSplit = new List<string>();
                                    string s = Global.SageValueReplacement(InfoArticleValue);
                                    if (Global.GetConfig().ArticleSeparationPVirguleCaracteristique)
                                    {
                                        listValueSplit = s.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToList();
                                    }
                                    else
                                    {
                                        listValueSplit.Add(s);
                                    }

                                    foreach(string sSplit in listValueSplit)
                                    {
                                        // Fresh objects and false flags for each piece, so a new
                                        // piece never reuses the previous piece's ids.
                                        featureValueExist = featureValueLangExist = false; PsFeatureValue = new PsFeatureValue(); PsFeatureValueLang = new PsFeatureValueLang(); PsFeatureProduct = new PsFeatureProduct();
                                        // Existing text rows are matched on text, main language,
                                        // feature and this mapping's Inf_Mode.
                                        if (PsFeatureValueLangRepository.ExistFeatureValueLang(sSplit, Global.Lang, psFeature.IDFeature, infoArt.Inf_Mode))
                                        {
                                            PsFeatureValueLang = PsFeatureValueLangRepository.ReadFeatureValueLang(sSplit, Global.Lang, psFeature.IDFeature, infoArt.Inf_Mode);
                                            featureValueLangExist = true;
                                            PsFeatureValue = PsFeatureValueRepository.ReadFeatureValue(PsFeatureValueLang.IDFeatureValue);
                                            featureValueExist = true;
                                        }

                                        //PsFeatureValue
                                        PsFeatureValue.Custom = (infoArt.Inf_Mode == 2) ? (byte)1 : (byte)0;
                                        PsFeatureValue.IDFeature = Convert.ToUInt32(infoArt.Cha_Id);

                                        if (featureValueExist)
                                        {
                                            PsFeatureValueRepository.Save(PsFeatureValue);
                                        }
                                        else
                                        {
                                            // The returned row carries the new IDFeatureValue used
                                            // below.
                                            PsFeatureValue = PsFeatureValueRepository.Add(PsFeatureValue);
                                        }

                                        //PsFeatureArticleValueLang
                                        PsFeatureValueLang.IDLang = Global.Lang;
                                        PsFeatureValueLang.IDFeatureValue = PsFeatureValue.IDFeatureValue;
                                        PsFeatureValueLang.Value = sSplit;

                                        if (featureValueLangExist)
                                        {
                                            PsFeatureValueLangRepository.Save(PsFeatureValueLang);
                                        }
                                        else
                                        {
                                            PsFeatureValueLangRepository.Add(PsFeatureValueLang);
                                        }

                                        // Copies the piece's text to the other active languages
                                        // that lack a row for this value.
                                        foreach (PsLang psLang in new PsLangRepository().ListActive(1, Global.CurrentShop.IdShop))
                                        {
                                            if (psLang.IDLang != Global.Lang)
                                            {
                                                if (!PsFeatureValueLangRepository.ExistFeatureValueLang(PsFeatureValue.IDFeatureValue, psLang.IDLang))
                                                {
                                                    PsFeatureValueLangRepository.Add(new PsFeatureValueLang()
                                                    {
                                                        IDLang = psLang.IDLang,
                                                        IDFeatureValue = PsFeatureValue.IDFeatureValue,
                                                        Value = sSplit,
                                                    });
                                                }
                                            }
                                        }

                                        //PsFeatureArticle
                                        PsFeatureProduct.IDFeatureValue = PsFeatureValue.IDFeatureValue;
                                        PsFeatureProduct.IDProduct = Convert.ToUInt32(Article.Pre_Id);
                                        PsFeatureProduct.IDFeature = PsFeatureValue.IDFeature;
                                        // Adds a new link per piece; earlier links for this
                                        // feature were removed by this section's deletion pass.
                                        PsFeatureProduct = PsFeatureProductRepository.Add(PsFeatureProduct);
                                    }

                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception ends the method at that point: later mappings and sections are not
                // processed, links already deleted stay deleted, and rows already written are
                // kept.
                Log.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Writes the article's packaging into up to two shop features, one holding packaging
        /// labels and one holding quantities, each found by a configured name. Unlike ExecFeature,
        /// each feature keeps a single link per product, whose one value row is updated in place
        /// with the whole text, and only the main-language text is written.
        /// </summary>
        public void SendConditioningToFeature(Article Article)
        {
            try
            {
                PsFeatureRepository PsFeatureRepository = new PsFeatureRepository();
                PsFeatureProductRepository PsFeatureProductRepository = new PsFeatureProductRepository();
                PsFeatureValueRepository PsFeatureValueRepository = new PsFeatureValueRepository();
                PsFeatureValueLangRepository PsFeatureValueLangRepository = new PsFeatureValueLangRepository();

                #region INFORMATION LIBRE - Le vendeur possède le condtitionnement
                // Runs only when packaging export is enabled and a feature text row exists for the
                // configured label name; the same name is used below to read that row and its
                // feature.
                if (ArticleConditionnementToFeatureActif && new PsFeatureLangRepository().ExistSageInformationLibre(ArticleConditionnementToFeatureName))
                {
                    bool featureValueExist = false;
                    bool featureValueLangExist = false;
                    bool featureProductExist = false;
                    string value = "";

                    F_ARTICLE F_ARTICLE = F_ARTICLE.ReadArticle(Article.Sag_Id);
                    // Packaging is exported only when AR_Condition is set and non-zero; otherwise
                    // value stays empty and the existing link and value are left as they are.
                    if (F_ARTICLE.AR_Condition != null && (int)F_ARTICLE.AR_Condition != 0)
                    {
                        if (ArticleConditionnementToFeatureUnite)
                        {
                            // With the per-unit setting on, the label text starts with "A l'unité;
                            // " followed by whatever ConditionnementsToString returns for the
                            // article.
                            value += "A l'unité; ";
                        }
                        value += F_CONDITION.ConditionnementsToString(Article.Sag_Id);
                    }

                    // An empty value writes nothing and deletes nothing, so a previously stored
                    // packaging text stays on the product.
                    if (!string.IsNullOrEmpty(value))
                    {
                        PsFeatureLang PsFeatureLang = new PsFeatureLangRepository().ReadSageInformationLibre(ArticleConditionnementToFeatureName);
                        PsFeature PsFeature = PsFeatureRepository.Read(PsFeatureLang.IDFeature);
                        PsFeatureValue PsFeatureValue = new PsFeatureValue();
                        PsFeatureValueLang PsFeatureValueLang = new PsFeatureValueLang();
                        PsFeatureProduct PsFeatureProduct = new PsFeatureProduct();

                        // The lookups form a chain: the link is found by feature and product, the
                        // value through the link's IDFeatureValue, and the main-language text
                        // through the value's id. When no link exists, the later lookups run with
                        // the ids of freshly created objects.
                        if (PsFeatureProductRepository.ExistFeatureProduct(PsFeature.IDFeature, Convert.ToUInt32(Article.Pre_Id)))
                        {
                            PsFeatureProduct = PsFeatureProductRepository.ReadFeatureProduct(PsFeature.IDFeature, Convert.ToUInt32(Article.Pre_Id));
                            featureProductExist = true;
                        }
                        if (PsFeatureValueRepository.ExistFeatureValue(PsFeatureProduct.IDFeatureValue))
                        {
                            PsFeatureValue = PsFeatureValueRepository.ReadFeatureValue(PsFeatureProduct.IDFeatureValue);
                            featureValueExist = true;
                        }
                        if (PsFeatureValueLangRepository.ExistFeatureValueLang(PsFeatureValue.IDFeatureValue, Global.Lang))
                        {
                            PsFeatureValueLang = PsFeatureValueLangRepository.ReadFeatureValueLang(PsFeatureValue.IDFeatureValue, Global.Lang);
                            featureValueLangExist = true;
                        }

                        // Custom is forced to 0, and the value row found through the link is
                        // overwritten, so this value follows the product's link rather than being
                        // matched by text as in ExecFeature.
                        PsFeatureValue.Custom = 0;
                        PsFeatureValue.IDFeature = PsFeature.IDFeature;
                        if (featureValueExist)
                        {
                            PsFeatureValueRepository.Save(PsFeatureValue);
                        }
                        else
                        {
                            PsFeatureValue = PsFeatureValueRepository.Add(PsFeatureValue);
                        }

                        PsFeatureValueLang.IDLang = Global.Lang;
                        PsFeatureValueLang.IDFeatureValue = PsFeatureValue.IDFeatureValue;
                        // The whole joined text is stored as one value; its ';' separators are not
                        // split here, whatever the split setting.
                        PsFeatureValueLang.Value = value;
                        if (featureValueLangExist)
                        {
                            PsFeatureValueLangRepository.Save(PsFeatureValueLang);
                        }
                        else
                        {
                            // Only the main language gets a text row; other shop languages are not
                            // filled here.
                            PsFeatureValueLangRepository.Add(PsFeatureValueLang);
                        }

                        PsFeatureProduct.IDFeatureValue = PsFeatureValue.IDFeatureValue;
                        PsFeatureProduct.IDProduct = Convert.ToUInt32(Article.Pre_Id);
                        PsFeatureProduct.IDFeature = PsFeature.IDFeature;
                        // An existing link is saved with the same feature and product, so repeated
                        // calls keep one link instead of adding more.
                        if (featureProductExist)
                        {
                            PsFeatureProductRepository.Save(PsFeatureProduct);
                        }
                        else
                        {
                            PsFeatureProduct = PsFeatureProductRepository.Add(PsFeatureProduct);
                        }
                    }
                }
                #endregion

                #region QUANTITES - Le vendeur possède le condtitionnement

                // Same flow for the quantities feature, selected by its own configured name; the
                // article is read again for this region.
                if (ArticleConditionnementToFeatureActif && new PsFeatureLangRepository().ExistSageInformationLibre(ArticleConditionnementToFeatureQuantity))
                {
                    bool featureValueExist = false;
                    bool featureValueLangExist = false;
                    bool featureProductExist = false;
                    string value = "";

                    F_ARTICLE F_ARTICLE = F_ARTICLE.ReadArticle(Article.Sag_Id);
                    if (F_ARTICLE.AR_Condition != null && (int)F_ARTICLE.AR_Condition != 0)
                    {
                        if (ArticleConditionnementToFeatureUnite)
                        {
                            // With the per-unit setting on, quantity 1 is put first, matching the
                            // per-unit label that the first region puts first.
                            value += "1;";
                        }
                        value += F_CONDITION.QuantitesConditionnementsToString(Article.Sag_Id);
                    }

                    // An empty value leaves the existing quantities link and text unchanged.
                    if (!string.IsNullOrEmpty(value))
                    {
                        PsFeatureLang PsFeatureLang = new PsFeatureLangRepository().ReadSageInformationLibre(ArticleConditionnementToFeatureQuantity);
                        PsFeature PsFeature = PsFeatureRepository.Read(PsFeatureLang.IDFeature);
                        PsFeatureValue PsFeatureValue = new PsFeatureValue();
                        PsFeatureValueLang PsFeatureValueLang = new PsFeatureValueLang();
                        PsFeatureProduct PsFeatureProduct = new PsFeatureProduct();

                        // Same chain as above: link by feature and product, value through the
                        // link, main-language text through the value.
                        if (PsFeatureProductRepository.ExistFeatureProduct(PsFeature.IDFeature, Convert.ToUInt32(Article.Pre_Id)))
                        {
                            PsFeatureProduct = PsFeatureProductRepository.ReadFeatureProduct(PsFeature.IDFeature, Convert.ToUInt32(Article.Pre_Id));
                            featureProductExist = true;
                        }
                        if (PsFeatureValueRepository.ExistFeatureValue(PsFeatureProduct.IDFeatureValue))
                        {
                            PsFeatureValue = PsFeatureValueRepository.ReadFeatureValue(PsFeatureProduct.IDFeatureValue);
                            featureValueExist = true;
                        }
                        if (PsFeatureValueLangRepository.ExistFeatureValueLang(PsFeatureValue.IDFeatureValue, Global.Lang))
                        {
                            PsFeatureValueLang = PsFeatureValueLangRepository.ReadFeatureValueLang(PsFeatureValue.IDFeatureValue, Global.Lang);
                            featureValueLangExist = true;
                        }

                        PsFeatureValue.Custom = 0;
                        PsFeatureValue.IDFeature = PsFeature.IDFeature;
                        if (featureValueExist)
                        {
                            PsFeatureValueRepository.Save(PsFeatureValue);
                        }
                        else
                        {
                            PsFeatureValue = PsFeatureValueRepository.Add(PsFeatureValue);
                        }

                        PsFeatureValueLang.IDLang = Global.Lang;
                        PsFeatureValueLang.IDFeatureValue = PsFeatureValue.IDFeatureValue;
                        // The quantities text is stored whole, as one value.
                        PsFeatureValueLang.Value = value;
                        if (featureValueLangExist)
                        {
                            PsFeatureValueLangRepository.Save(PsFeatureValueLang);
                        }
                        else
                        {
                            PsFeatureValueLangRepository.Add(PsFeatureValueLang);
                        }

                        PsFeatureProduct.IDFeatureValue = PsFeatureValue.IDFeatureValue;
                        PsFeatureProduct.IDProduct = Convert.ToUInt32(Article.Pre_Id);
                        PsFeatureProduct.IDFeature = PsFeature.IDFeature;
                        // Saving an existing link keeps a single quantities link per product.
                        if (featureProductExist)
                        {
                            PsFeatureProductRepository.Save(PsFeatureProduct);
                        }
                        else
                        {
                            PsFeatureProduct = PsFeatureProductRepository.Add(PsFeatureProduct);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Errors here are mailed through Error.SendMailError rather than logged; an
                // exception in the first region also skips the second.
                Error.SendMailError(ex.ToString());
            }
        }

        #endregion Feature
    }
}
