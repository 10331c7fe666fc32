namespace ZALTALOR.Model.Sage
{
    /// <summary>
    /// Kind of rate of a tax: the TA_TTaux stored in F_TAXE.
    /// </summary>
    public enum TaxeTauxType : short
    {
        TaxeTauxTypePourcent = 0,
        TaxeTauxTypeMontant = 1,
        TaxeTauxTypeQuantite = 2
    }
}
