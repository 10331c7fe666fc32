/*
 * Modal dialog that asks for a model name, prefilled with the given text. OK stores the trimmed
 * name and closes with a true result unless it is blank, while Cancel closes with false.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ZALTALOR.View.CompositionArticle
{
    public partial class ChoixModeleName : Window
    {
        public string ModeleName { get; private set; }

        public ChoixModeleName(string Name = "")
        {
            InitializeComponent();
            TxtNomModele.Text = Name;
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            // Trimming first makes input of only spaces count as empty, so the dialog stays open
            // after the warning.
            ModeleName = TxtNomModele.Text.Trim();
            if (string.IsNullOrWhiteSpace(ModeleName))
            {
                MessageBox.Show("Le nom du modèle ne peut pas être vide.", "Erreur", MessageBoxButton.OK,
                    MessageBoxImage.Warning);
            }
            else
            {
                // Setting DialogResult closes a window shown with ShowDialog, so no Close call is
                // needed here.
                DialogResult = true;
            }
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
