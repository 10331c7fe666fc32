using System;

namespace ZALTALOR.Model.Sage
{
    /// <summary>
    /// The F_ARTICLE columns of F_ARTICLE.FIELDSImport, read by the import lists of F_ARTICLE.
    /// </summary>
    public class F_ARTICLE_Import
    {
        public int cbMarq { get; set; }
        public string AR_Ref { get; set; }
        public string AR_Design { get; set; }
        public string FA_CodeFamille { get; set; }
        public short? AR_Gamme1 { get; set; }
        public short? AR_Gamme2 { get; set; }
        public short? AR_Condition { get; set; }
        public short? AR_SuiviStock { get; set; }
        public short? AR_Sommeil { get; set; }
        public short? AR_Publie { get; set; }
        public string AR_CodeBarre { get; set; }
        public int? CL_No1 { get; set; }
        public int? CL_No2 { get; set; }
        public int? CL_No3 { get; set; }
        public int? CL_No4 { get; set; }
        public DateTime cbModification { get; set; }
        // Supplier reference from the main F_ARTFOURNISS row, null without one
        public string AF_Ref { get; set; }

        /// <summary>
        /// True when a local article is already linked to this Sage article. Read from the local
        /// store on every call, like F_ARTICLE.Exist.
        /// </summary>
        public bool Exist
        {
            get { return Local.Article.ReadSag_Id(cbMarq) != null; }
        }
    }
}
