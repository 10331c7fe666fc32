namespace ZALTALOR.Model.Sage
{
    /// <summary>
    /// Domain of a Sage document: the DO_Domaine stored in F_DOCENTETE.
    /// </summary>
    public enum DomaineType : short
    {
        DomaineTypeVente = 0,
        DomaineTypeAchat = 1,
        DomaineTypeStock = 2,
        DomaineTypeTicket = 3,
        DomaineTypeInterne = 4
    }
}
