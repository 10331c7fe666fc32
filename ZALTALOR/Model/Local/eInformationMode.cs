namespace ZALTALOR.Model.Local
{
    /// <summary>
    /// Inf_Mode of InformationArticle, InformationLibre and InformationLibreClient.
    /// </summary>
    public enum eInformationMode : short
    {
        None = 0,
        Nouveau = 1,
        Modification = 2
    }
}
