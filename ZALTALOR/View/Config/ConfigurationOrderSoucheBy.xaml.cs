/*
 * Window that links shop carriers to Sage sales souches and lists the stored links as
 * OrderSoucheBy records in a grid. LoadOrderSoucheBy fills both pickers and the grid, and it runs
 * again after each delete or association so the grid matches storage. Associating a carrier first
 * removes the record ReadCarrier returns for that carrier, then adds a new record that pairs the
 * chosen souche's cbMarq with the carrier id.
 */
using ZALTALOR.Contexts;
using ZALTALOR.Core;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using System.Windows;
using System.Windows.Controls;

namespace ZALTALOR.View.Config
{
    public partial class ConfigurationOrderSoucheBy : Window
    {
        /// <summary>
        /// Hides the base DataContext with a typed view; the private setter means only this window
        /// assigns it.
        /// </summary>
        internal ConfigurationContext DataContext
        {
            get { return (ConfigurationContext)base.DataContext; }
            private set { base.DataContext = value; }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e) => DataContext.Load();

        public ConfigurationOrderSoucheBy()
        {
            // Any exception during construction goes to Error.SendMailError and is not rethrown,
            // so the window can still open with parts left unfilled.
            try
            {
                // The context is assigned before InitializeComponent so that XAML bindings find it
                // when they are created.
                DataContext = new ConfigurationContext();
                InitializeComponent();
                LoadOrderSoucheBy();
            }
            catch (System.Exception ex)
            {
                Error.SendMailError(ex.ToString());
            }
        }

        private void LoadOrderSoucheBy()
        {
            PsCarrierRepository repo = new PsCarrierRepository();
            ComboBoxCarrierPrestashop.ItemsSource = repo.ListActive(1, Global.CurrentShop.IdShop);
            ComboBoxSoucheSage.ItemsSource = P_SOUCHEVENTE.ListIntitule();
            DataGridOrderSoucheBy.ItemsSource = OrderSoucheBy.List();
            // A picker with no entries is disabled, and Associer needs both. For example, with no
            // souches, both the souche combo and the button are disabled.
            ComboBoxSoucheSage.IsEnabled = ComboBoxSoucheSage.Items.Count > 0;
            ComboBoxCarrierPrestashop.IsEnabled = ComboBoxCarrierPrestashop.Items.Count > 0;
            ButtonAssocier.IsEnabled = ComboBoxSoucheSage.IsEnabled && ComboBoxCarrierPrestashop.IsEnabled;
        }

        private void DataGridOrderSoucheByButtonDelete_Click(object sender, RoutedEventArgs e)
        {
            if (DataGridOrderSoucheBy.SelectedItem != null)
            {
                OrderSoucheBy soucheBySelected = DataGridOrderSoucheBy.SelectedItem as OrderSoucheBy;
                // The row is looked up again by souche id and choice; if no record is found,
                // nothing is deleted and the grid is not reloaded.
                OrderSoucheBy soucheBy = OrderSoucheBy.ReadSouche(soucheBySelected.Ord_IdSouche, soucheBySelected.Ord_Choise);
                if (soucheBy != null)
                {
                    soucheBy.Delete();
                    LoadOrderSoucheBy();
                }
            }
        }

        private void ButtonAssocier_Click(object sender, RoutedEventArgs e)
        {
            if(ComboBoxSoucheSage.SelectedItem != null && ComboBoxCarrierPrestashop.SelectedItem != null)
            {
                OrderSoucheBy existingCarrier = OrderSoucheBy.ReadCarrier(((PsCarrier)ComboBoxCarrierPrestashop.SelectedItem).IDCarrier);
                if (existingCarrier != null)
                    existingCarrier.DeleteCarrier();

                OrderSoucheBy soucheBy = new OrderSoucheBy();
                soucheBy.Ord_IdSouche = ((P_SOUCHEVENTE)ComboBoxSoucheSage.SelectedItem).cbMarq;
                soucheBy.Ord_TypeBy = 0;
                // The carrier id is stored as text in Ord_Choise, which is also the value
                // ReadSouche matches on when deleting.
                soucheBy.Ord_Choise = ((PsCarrier)ComboBoxCarrierPrestashop.SelectedItem).IDCarrier.ToString();
                soucheBy.Add();
            }
            // Runs even when a picker has no selection, so a click with nothing chosen only
            // refreshes the lists.
            LoadOrderSoucheBy();
        }
    }
}
