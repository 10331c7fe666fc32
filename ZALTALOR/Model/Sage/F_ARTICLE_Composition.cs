using System;

namespace ZALTALOR.Model.Sage
{
    /// <summary>
    /// One composition row of an article, as the composition readers of F_ARTICLE return it: the
    /// article with one of its enumerated references (F_ARTENUMREF) and/or one of its
    /// conditionnements (F_CONDITION). The ids of the parts not used stay null.
    /// </summary>
    public class F_ARTICLE_Composition
    {
        public int cbMarq { get; set; }
        public string AR_Ref { get; set; }
        public string AR_Design { get; set; }
        public string FA_CodeFamille { get; set; }
        public string FA_Intitule { get; set; }
        public short? AR_Gamme1 { get; set; }
        public string Gamme1 { get; set; }
        public short? AR_Gamme2 { get; set; }
        public string Gamme2 { get; set; }
        public short? AR_Condition { get; set; }
        public string TypeConditionnement { get; set; }
        public short? AR_SuiviStock { get; set; }
        public short? AR_Sommeil { get; set; }
        public short? AR_Publie { get; set; }
        public int? CL_No1 { get; set; }
        public string Catalogue1 { get; set; }
        public int? Catalogue1_SagId { get; set; }
        public int? CL_No2 { get; set; }
        public string Catalogue2 { get; set; }
        public int? Catalogue2_SagId { get; set; }
        public int? CL_No3 { get; set; }
        public string Catalogue3 { get; set; }
        public int? Catalogue3_SagId { get; set; }
        public int? CL_No4 { get; set; }
        public string Catalogue4 { get; set; }
        public int? Catalogue4_SagId { get; set; }

        // F_ARTENUMREF part
        public int? F_ARTENUMREF_SagId { get; set; }
        public string AE_Ref { get; set; }
        public short? AE_Sommeil { get; set; }
        public string EnumereGamme1 { get; set; }
        public string EnumereGamme2 { get; set; }

        // F_CONDITION part
        public int? F_CONDITION_SagId { get; set; }
        public string EC_Enumere { get; set; }
        public decimal? EC_Quantite { get; set; }
        public string CO_Ref { get; set; }

        // Tax codes of the article, then of its family, for the configured accounting category
        public string TA_Code1 { get; set; }
        public string TA_Code2 { get; set; }
        public string TA_Code3 { get; set; }
        public string TA_CodeFamille1 { get; set; }
        public string TA_CodeFamille2 { get; set; }
        public string TA_CodeFamille3 { get; set; }

        /// <summary>
        /// Gamme text in the form the search of ListCompositionLienSage matches ("Couleur : Rouge"),
        /// the second gamme added after " / ". Null without an enumerated reference.
        /// </summary>
        public string Gamme
        {
            get
            {
                if (F_ARTENUMREF_SagId == null)
                    return null;
                string gamme = Gamme1 + " : " + EnumereGamme1;
                if (!string.IsNullOrEmpty(EnumereGamme2))
                    gamme += " / " + Gamme2 + " : " + EnumereGamme2;
                return gamme;
            }
        }

        /// <summary>
        /// Conditionnement text in the form the search of ListCompositionLienSage matches
        /// ("Carton : 12"). Null without a conditionnement.
        /// </summary>
        public string Conditionnement
        {
            get
            {
                return F_CONDITION_SagId == null ? null : TypeConditionnement + " : " + EC_Enumere;
            }
        }

        /// <summary>
        /// False when the article, or the enumerated reference it uses, is in sommeil (1).
        /// </summary>
        public bool CompoActive
        {
            get
            {
                return AR_Sommeil != 1 && (F_ARTENUMREF_SagId == null || AE_Sommeil != 1);
            }
        }
    }
}
