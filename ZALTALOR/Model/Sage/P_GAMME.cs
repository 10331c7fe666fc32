namespace ZALTALOR.Model.Sage
{
    /// <summary>
    /// A gamme of Sage (P_GAMME), as a filter of F_ARTICLE.ListCompositionSearch: its cbMarq is
    /// the value of AR_Gamme1 / AR_Gamme2.
    /// </summary>
    public class P_GAMME
    {
        public int cbMarq { get; set; }
    }
}
