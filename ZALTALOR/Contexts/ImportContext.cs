/*
 * Holds the import catalog choice as a root catalog and three child levels, each with its own list
 * and selected entry, all notifying the view when replaced. LoadCatalogs fills the root list, and
 * Load resets every selection and empties the child lists, so the two calls work independently of
 * each other.
 */
using ZALTALOR.Model.Local;
using System.Collections.ObjectModel;

namespace ZALTALOR.Contexts
{
    /// <summary>
    /// Contexte du choix du catalogue d'import : catalogue racine puis trois niveaux d'enfants
    /// </summary>
    public class ImportContext : Context
    {
        /// <summary>
        /// Root catalogs only; replaced as a whole by LoadCatalogs, never changed item by item in
        /// this class.
        /// </summary>
        private ObservableCollection<Catalog> _LocalCatalogs;
        /// <summary>
        /// The child levels are only emptied here, so a bound view sees empty lists until they are
        /// filled elsewhere.
        /// </summary>
        private ObservableCollection<Catalog> _LocalCatalogsEnfant;
        private ObservableCollection<Catalog> _LocalCatalogsEnfant1;
        private ObservableCollection<Catalog> _LocalCatalogsEnfant2;
        /// <summary>
        /// The selections stay independent; setting one level does not reset or reload the levels
        /// below it.
        /// </summary>
        private Catalog _SelectedLocalCatalog;
        private Catalog _SelectedLocalCatalogEnfant;
        private Catalog _SelectedLocalCatalogEnfant1;
        private Catalog _SelectedLocalCatalogEnfant2;

        public ObservableCollection<Catalog> LocalCatalogs
        {
            get { return _LocalCatalogs; }
            set { _LocalCatalogs = value; OnPropertyChanged(nameof(LocalCatalogs)); }
        }

        public ObservableCollection<Catalog> LocalCatalogsEnfant
        {
            get { return _LocalCatalogsEnfant; }
            set { _LocalCatalogsEnfant = value; OnPropertyChanged(nameof(LocalCatalogsEnfant)); }
        }

        public ObservableCollection<Catalog> LocalCatalogsEnfant1
        {
            get { return _LocalCatalogsEnfant1; }
            set { _LocalCatalogsEnfant1 = value; OnPropertyChanged(nameof(LocalCatalogsEnfant1)); }
        }

        public ObservableCollection<Catalog> LocalCatalogsEnfant2
        {
            get { return _LocalCatalogsEnfant2; }
            set { _LocalCatalogsEnfant2 = value; OnPropertyChanged(nameof(LocalCatalogsEnfant2)); }
        }

        public Catalog SelectedLocalCatalog
        {
            get { return _SelectedLocalCatalog; }
            set { _SelectedLocalCatalog = value; OnPropertyChanged(nameof(SelectedLocalCatalog)); }
        }

        public Catalog SelectedLocalCatalogEnfant
        {
            get { return _SelectedLocalCatalogEnfant; }
            set { _SelectedLocalCatalogEnfant = value; OnPropertyChanged(nameof(SelectedLocalCatalogEnfant)); }
        }

        public Catalog SelectedLocalCatalogEnfant1
        {
            get { return _SelectedLocalCatalogEnfant1; }
            set { _SelectedLocalCatalogEnfant1 = value; OnPropertyChanged(nameof(SelectedLocalCatalogEnfant1)); }
        }

        public Catalog SelectedLocalCatalogEnfant2
        {
            get { return _SelectedLocalCatalogEnfant2; }
            set { _SelectedLocalCatalogEnfant2 = value; OnPropertyChanged(nameof(SelectedLocalCatalogEnfant2)); }
        }

        /// <summary>
        /// Catalogues racines
        /// </summary>
        public void LoadCatalogs()
        {
            // Each call builds a new collection, so the view rebinds to it and loses any previous
            // root selection item.
            LocalCatalogs = new ObservableCollection<Catalog>(Catalog.ListParent());
        }

        /// <summary>
        /// Part sans sélection : les niveaux enfants sont vides jusqu'au choix du parent.
        /// </summary>
        public void Load()
        {
            // Selections are cleared before the child lists are replaced, so no selected item is
            // left pointing into a list that has just been dropped.
            SelectedLocalCatalog = null;
            SelectedLocalCatalogEnfant = null;
            SelectedLocalCatalogEnfant1 = null;
            SelectedLocalCatalogEnfant2 = null;
            // Empty collections rather than null, so bound lists show nothing instead of failing
            // on a null source.
            LocalCatalogsEnfant = new ObservableCollection<Catalog>();
            LocalCatalogsEnfant1 = new ObservableCollection<Catalog>();
            LocalCatalogsEnfant2 = new ObservableCollection<Catalog>();
        }
    }
}
