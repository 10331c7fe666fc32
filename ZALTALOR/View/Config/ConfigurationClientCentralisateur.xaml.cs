/*
 * Dialog that searches customer accounts by number and label, lets the user pick one from the
 * combo box, and returns that account, read again from storage, in CompteResult with DialogResult
 * set to true.
 */
using ZALTALOR.Core;
using ZALTALOR.Model.Sage;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace ZALTALOR.View.Config
{
    /// <summary>
    /// Logique d'interaction pour ConfigurationClientCentralisateur.xaml
    /// </summary>
    public partial class ConfigurationClientCentralisateur : Window
    {
        /// <summary>
        /// Starts as an empty account, so a caller that reads it after the dialog is cancelled gets
        /// this empty instance rather than null.
        /// </summary>
        public F_COMPTET CompteResult = new F_COMPTET();

        private List<F_COMPTET> HSBToB = new List<F_COMPTET>();

        public ConfigurationClientCentralisateur()
        {
            InitializeComponent();
            DataContext = this;
        }

        private void BtSubmit_Click(object sender, RoutedEventArgs e)
        {
            if (CbClient.SelectedItem != null)
            {
                F_COMPTET selectedCompte = (F_COMPTET)CbClient.SelectedItem;
                // The result is read again by cbMarq, so the caller gets the record as loaded by
                // Read and not the object from the search list.
                CompteResult = F_COMPTET.Read(selectedCompte.cbMarq);
                DialogResult = true;
            }
            else
            {
                MessageBox.Show("Veuillez d'abord choisir un client.");
            }
        }

        private void ButtonSearchClientCentralisateur_Click(object sender, RoutedEventArgs e)
        {
            // The combo is emptied before the query, so if the search throws, no earlier results
            // stay on show.
            CbClient.ItemsSource = new List<F_COMPTET>();
            HSBToB = F_COMPTET.ListCtNumAndIntituleLike(TextBoxSageToPrestashopNumero.Text, TextBoxSageToPrestashopIntitule.Text).ToList();
            CbClient.ItemsSource = HSBToB;
        }
    }
}
