using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using MySqlConnector;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;

namespace ZALTALOR.Core
{
    /// <summary>
    /// Données partagées le temps de l'exécution (fenêtres, synchronisations en cours)
    /// </summary>
    public static class Temp
    {
        #region Fenêtres

        // Etat de la fenêtre principale, repris par les fenêtres ouvertes depuis elle
        public static WindowState Current { get; set; } = WindowState.Normal;

        // Catalogue choisi pour la création de compositions
        public static int selectedcatalog_composition { get; set; }

        // Catalogues locaux du niveau choisi à l'import d'un article Sage
        public static List<int> ListCatalogLocal { get; set; } = new List<int>();

        #endregion

        #region Synchronisation des articles

        // Article en cours de synchronisation (Art_Id)
        public static int Article { get; set; }

        // Date de l'article mise à jour après l'import des informations libres
        public static bool UpdateDateActive { get; set; } = true;

        // Un article a été créé dans Prestashop : l'index de recherche est à reconstruire
        public static bool SyncArticle_LaunchIndex { get; set; }

        // Import des statistiques / informations libres lancé en tâche de fond
        public static Task TaskImportStatInfoLibreFilter { get; set; }

        // Marques et fournisseurs en cours de création, verrouillés par leur intitulé Sage
        public static List<string> ListManufacturerLocked { get; set; } = new List<string>();
        public static List<string> ListSupplierLocked { get; set; } = new List<string>();

        // Fournisseurs locaux, null tant qu'ils ne sont pas chargés
        public static List<Supplier> ListSupplier { get; set; }

        public static PsFeatureValueLangRepository PsFeatureValueLangRepository { get; set; } = new PsFeatureValueLangRepository();

        #endregion

        #region Tarifs clients

        // Clients locaux et comptes Sage chargés pour le calcul des prix spécifiques
        public static List<Customer> ListLocalCustomer { get; set; } = new List<Customer>();
        public static List<Customer> ListLocalCustomer_Remise { get; set; } = new List<Customer>();
        public static Dictionary<string, F_COMPTET> ListF_COMPTET { get; set; } = new Dictionary<string, F_COMPTET>();
        public static List<F_COMPTET> ListF_COMPTET_Centrales { get; set; } = new List<F_COMPTET>();
        public static Dictionary<uint, Sync.idcustomer> ListPrestashopCustomer { get; set; } = new Dictionary<uint, Sync.idcustomer>();

        // Chargés avant la synchronisation des prix : tiers Sage de type client rattachés (table Customer)
        // à un compte PrestaShop actif de la boutique courante, leurs centrales d'achat, et les remises familles
        public static void LoadListCustomer()
        {
            uint id_shop = Global.CurrentShop.IdShop;
            using (DataClassesPrestashop db = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                ListPrestashopCustomer = db.PsCustomer.Where(c => c.Active == 1 && c.Deleted == 0 && c.IDShop == id_shop)
                    .Select(c => c.IDCustomer).ToList().ToDictionary(id => id, id => new Sync.idcustomer { id_customer = id });
            ListLocalCustomer = Customer.List().Where(c => ListPrestashopCustomer.ContainsKey((uint)c.Pre_Id)).ToList();
            HashSet<int> sag_ids = new HashSet<int>(ListLocalCustomer.Select(c => c.Sag_Id));
            List<F_COMPTET> clients = F_COMPTET.ListLight(0);
            ListF_COMPTET = clients.Where(c => sag_ids.Contains(c.cbMarq)).ToDictionary(c => c.CT_Num);
            HashSet<string> centrales = new HashSet<string>(ListF_COMPTET.Values.Select(c => c.CT_NumCentrale).Where(n => !string.IsNullOrEmpty(n)));
            ListF_COMPTET_Centrales = clients.Where(c => centrales.Contains(c.CT_Num)).ToList();
            // Clients remisés : taux de remise (CT_Taux01) positif
            HashSet<int> remises = new HashSet<int>(ListF_COMPTET.Values.Where(c => c.CT_Taux01 > 0).Select(c => c.cbMarq));
            ListLocalCustomer_Remise = ListLocalCustomer.Where(c => remises.Contains(c.Sag_Id)).ToList();
            Sync.TarifsFamilleCache.Init();
        }

        #endregion

        // Adresses Prestashop déjà traitées pendant la synchronisation en cours
        public static List<uint> ListAddressOnCurrentSync { get; set; } = new List<uint>();
    }
}
