/*
 * Names the DO_Type codes of Sage document headers, grouped by family in ranges of ten: sales from
 * 0, purchases from 10, stock from 20, and internal documents from 40. The short underlying type
 * lets a stored code be cast straight to a member and back.
 */
namespace ZALTALOR.Model.Sage
{
    /// <summary>
    /// Type of a Sage document. Each value is the DO_Type stored in F_DOCENTETE
    /// (see F_DOCENTETE.DocumentTypeToSQLValue / SQLValueToDocumentType).
    /// </summary>
    public enum DocumentType : short
    {
        // Ventes
        DocumentTypeVenteDevis = 0,
        DocumentTypeVenteCommande = 1,
        DocumentTypeVentePrepaLivraison = 2,
        DocumentTypeVenteLivraison = 3,
        DocumentTypeVenteReprise = 4,
        DocumentTypeVenteAvoir = 5,
        DocumentTypeVenteFacture = 6,
        DocumentTypeVenteFactureCpta = 7,
        /// <summary>
        /// Codes between families, such as 9 or 19, have no member; casting such a stored value
        /// gives an unnamed enum value rather than an error.
        /// </summary>
        DocumentTypeVenteArchive = 8,
        // Achats
        DocumentTypeAchatDemande = 10,
        DocumentTypeAchatCommande = 11,
        DocumentTypeAchatCommandeConf = 12,
        DocumentTypeAchatLivraison = 13,
        DocumentTypeAchatReprise = 14,
        DocumentTypeAchatAvoir = 15,
        DocumentTypeAchatFacture = 16,
        DocumentTypeAchatFactureCpta = 17,
        /// <summary>
        /// Purchase codes are the matching sales codes plus 10 up to the archive, for example
        /// commande 1 and 11, facture 6 and 16, but purchases add CommandeConf at 12 where sales
        /// have PrepaLivraison at 2.
        /// </summary>
        DocumentTypeAchatArchive = 18,
        // Stocks
        DocumentTypeStockMouvIn = 20,
        DocumentTypeStockMouvOut = 21,
        DocumentTypeStockDeprec = 22,
        DocumentTypeStockVirement = 23,
        DocumentTypeStockPreparation = 24,
        DocumentTypeStockOrdreFabrication = 25,
        DocumentTypeStockFabrication = 26,
        /// <summary>
        /// Stock codes run without gaps from 20 to 27 and end with the archive code, as sales and
        /// purchases do.
        /// </summary>
        DocumentTypeStockArchive = 27,
        // Documents internes
        DocumentTypeInterne1 = 40,
        DocumentTypeInterne2 = 41,
        DocumentTypeInterne3 = 42,
        DocumentTypeInterne4 = 43,
        DocumentTypeInterne5 = 44,
        DocumentTypeInterne6 = 45,
        /// <summary>
        /// No member uses 46, so a stored 46 casts to an unnamed value between Interne6 and the
        /// archive.
        /// </summary>
        DocumentTypeInterneArchive = 47
    }
}
