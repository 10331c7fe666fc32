namespace ZALTALOR.Model.Sage
{
    /// <summary>
    /// Direction of a tax: the TA_Sens stored in F_TAXE.
    /// </summary>
    public enum TaxeSensType : short
    {
        TaxeSensTypeDeductible = 0,
        TaxeSensTypeCollecte = 1
    }
}
