using System.ComponentModel;

namespace ZALTALOR.Core.Parametres
{
    #region Remises

    // Mode de calcul des remises Sage envoyées en prix spécifiques
    public enum RemiseMode
    {
        PasDeRemise = 0,
        RemiseDefault,
        RemiseClient = RemiseDefault,
        RemiseArticle,
        RemiseFamille,
        RemiseCumulee,
        RemiseEnCascade,
        RemiseCumuleeCatFamille,
        RemiseEnCascadeCatFamille
    }

    // Règle appliquée quand plusieurs remises s'appliquent au même article
    public enum RemiseConflit
    {
        CumulCascade = 0,
        MeilleureRemise,
        PrioriteArticleFamilleClient
    }

    // Ordre de priorité des remises (numéros affichés dans la configuration)
    public enum RemisePriorite
    {
        Aucun = -1,
        Rien = Aucun,
        RemiseClient = 0,
        RemiseCategorieFamille = 1,
        RemiseTarifExceptionFamille = 2,
        RemiseCategorieArticle = 3,
        RemiseTarifExceptionArticle = 4
    }

    #endregion

    #region Prix et taxes Sage

    // Code taxe de la fiche article utilisé (TVA, éco-taxe)
    public enum TaxSage
    {
        Empty = 0,
        CodeTaxe1,
        CodeTaxe2,
        CodeTaxe3,
        CodeTaxe2et3
    }

    // F_TAXE.TA_Type des taxes parafiscales
    public enum TaxeType : short
    {
        Montant = 2,
        Montant_TTC = 3,
        Poids = 4
    }

    // AR_PrixTTC / AC_PrixTTC
    public enum TarifTTC : short
    {
        HT = 0,
        TTC = 1
    }

    // P_ARRONDI.AR_Type, les autres valeurs arrondissent au plus proche
    public enum ArrondiType : short
    {
        Proche = 0,
        Superieur = 1,
        Inferieur = 2,
        Legislation1 = 3,
        Legislation2 = 4,
        LegislationStd = 5
    }

    // P_PARAMETRECIAL.P_BaseEncours : base de calcul de l'encours client
    public enum P_BaseEncours
    {
        NonDefini = -1,
        SoldeComptable = 0,
        SC_FA = 1,
        SC_FA_BL = 2,
        SC_FA_BL_PL = 3,
        SC_FA_BL_PL_BC = 4
    }

    #endregion

    #region Articles

    // Informations de la fiche article envoyées en caractéristiques (InformationArticle.Sag_InfoArt)
    public enum SageInfoArticle
    {
        Substitut = 0,
        FamilleCode = 1,
        FamilleIntitule = 2,
        Garantie = 3,
        Pays = 4,
        PoidsNet = 5,
        PoidsBrut = 6
    }

    // Affectation des médias (MediaAssignmentRule.Rule)
    public enum MediaRule
    {
        [Description("Image de l'article")]
        Image = 0,
        [Description("Document joint de l'article")]
        Document = 1
    }

    #endregion

    #region Adresses des fournisseurs et clients

    public enum AliasValue
    {
        IntituleCompteAdresse = 0,
        NumeroClient,
        AbregeClient
    }

    public enum LastNameValue
    {
        IntituleCompteAdresse = 0,
        NumeroClient,
        AbregeClient,
        IntituleCompteAdresseP1,
        IntituleCompteAdresseP2,
        Contact,
        ContactP1,
        ContactP2,
        Espace
    }

    public enum FirstNameValue
    {
        NumeroClient = 0,
        AbregeClient,
        Contact,
        IntituleCompteAdresseP1,
        IntituleCompteAdresseP2,
        ContactP1,
        ContactP2,
        Espace
    }

    public enum CompanyValue
    {
        Empty = 0,
        Contact,
        AbregeClient,
        IntituleCompteAdresse
    }

    #endregion
}
