namespace ZALTALOR.Core
{
    /// <summary>
    /// Information de la fiche article Sage envoyée en caractéristique Prestashop
    /// </summary>
    public class SageInfoArticle
    {
        public Parametres.SageInfoArticle _SageInfoArticle { get; set; }

        public SageInfoArticle(Parametres.SageInfoArticle value)
        {
            _SageInfoArticle = value;
        }
    }
}
