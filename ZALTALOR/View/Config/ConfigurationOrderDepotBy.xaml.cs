/*
 * Links Sage depots to Prestashop carriers and lists the stored links. The constructor sets a
 * ConfigurationContext as the data context, builds the controls and fills the two combo boxes and
 * the grid through LoadOrderDepotBy. The Loaded event then calls Load on that context. Associating
 * a depot first removes any link it already has and then adds the new one. Both the associate and
 * delete handlers reload every list so the grid shows the stored state.
 */
namespace ZALTALOR.View.Config {
    public partial class ConfigurationOrderDepotBy : System.Windows.Window {
        /// <summary>
        /// Hides the base DataContext with a typed view; the hard cast throws if the base property
        /// holds anything other than a ConfigurationContext, and the private setter means only this
        /// class assigns it.
        /// </summary>
        internal ZALTALOR.Contexts.ConfigurationContext DataContext {
            get {
                return ((ZALTALOR.Contexts.ConfigurationContext)(base.DataContext));
            }
            private set {
                base.DataContext = value;
            }
        }

        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            DataContext.Load();
        }

        public ConfigurationOrderDepotBy() {
            try {
                // The context is assigned before InitializeComponent so it is already in place
                // when the controls are built.
                DataContext = new ZALTALOR.Contexts.ConfigurationContext();
                InitializeComponent();
                LoadOrderDepotBy();
            } catch (System.Exception e) {
                // Any failure while building the window is mailed as text and not rethrown, so the
                // window can still open partly filled.
                ZALTALOR.Core.Error.SendMailError(e.ToString());
            }
        }

        /// <summary>
        /// Rebinds all three item sources on each call, which is how the handlers below refresh the
        /// window after a change.
        /// </summary>
        private void LoadOrderDepotBy() {
            ZALTALOR.Model.Prestashop.PsCarrierRepository repository = new ZALTALOR.Model.Prestashop.PsCarrierRepository();
            ComboBoxCarrierPrestashop.ItemsSource = repository.ListActive(1, ZALTALOR.Core.Global.CurrentShop.IdShop);

            ComboBoxDepotSage.ItemsSource = Model.Sage.F_DEPOT.List();

            DataGridOrderDepotBy.ItemsSource = Model.Local.OrderDepotBy.List();

            // Déactivé les combobox si il n'y a pas d'item dans les listes
            ComboBoxDepotSage.IsEnabled = ComboBoxDepotSage.Items.Count > 0;
            ComboBoxCarrierPrestashop.IsEnabled = ComboBoxCarrierPrestashop.Items.Count > 0;
            // Associating needs both a depot and a carrier, so the button is usable only when both
            // lists have items.
            ButtonAssocier.IsEnabled = ComboBoxDepotSage.IsEnabled && ComboBoxCarrierPrestashop.IsEnabled;
        }

        private void DataGridOrderDepotByButtonDelete_Click(object sender, System.Windows.RoutedEventArgs e) {
            if (DataGridOrderDepotBy.SelectedItem != null) {
                // The link is read again by its depot id instead of using the grid row; if no
                // stored link is found, nothing is deleted and the lists are not reloaded.
                ZALTALOR.Model.Local.OrderDepotBy orderDepotBy = ZALTALOR.Model.Local.OrderDepotBy.ReadDepot((DataGridOrderDepotBy.SelectedItem as ZALTALOR.Model.Local.OrderDepotBy).Ord_IdDepot);
                if (orderDepotBy != null) {
                    orderDepotBy.Delete();
                    LoadOrderDepotBy();
                }
            }
        }

        private void ButtonAssocier_Click(object sender, System.Windows.RoutedEventArgs e) {
            if ((ComboBoxDepotSage.SelectedItem != null) && (ComboBoxCarrierPrestashop.SelectedItem != null)) {
                // Each depot keeps a single link: an existing one is deleted first, so associating
                // the same depot again replaces its carrier.
                ZALTALOR.Model.Local.OrderDepotBy orderDepotBy = ZALTALOR.Model.Local.OrderDepotBy.ReadDepot((ComboBoxDepotSage.SelectedItem as ZALTALOR.Model.Sage.F_DEPOT).cbMarq);
                if (orderDepotBy != null) {
                    orderDepotBy.Delete();
                }

                orderDepotBy = new ZALTALOR.Model.Local.OrderDepotBy();
                orderDepotBy.Ord_IdDepot = (ComboBoxDepotSage.SelectedItem as ZALTALOR.Model.Sage.F_DEPOT).cbMarq;
                orderDepotBy.Ord_TypeBy = 0;
                // The carrier id is stored as text, with Ord_TypeBy set to 0.
                orderDepotBy.Ord_Choise = (ComboBoxCarrierPrestashop.SelectedItem as ZALTALOR.Model.Prestashop.PsCarrier).IDCarrier.ToString();
                orderDepotBy.Add();
            }
            // Runs even when a combo box had no selection, so the window always refreshes.
            LoadOrderDepotBy();
        }
    }
}
