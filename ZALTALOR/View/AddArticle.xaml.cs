/*
 * A window that searches Sage articles by reference and imports the chosen one into the catalogue
 * passed to the constructor. Pressing Return in the search box fills the result list. Selecting a
 * result turns the import button on or off depending on the article's Exist flag. The import
 * button runs the import for that article into the catalogue's id and appends any returned log
 * lines to the public Logs list. It then reports success or failure in a message box, and the
 * window closes only on success.
 */
using ZALTALOR.Core;
using ZALTALOR.Core.ImportSage;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Sage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace ZALTALOR.View
{
    public partial class AddArticle : Window
    {
        /// <summary>
        /// Catalogue selectionnée dans la liste des catalogues dans le modèle
        /// </summary>
        private Model.Local.Catalog catalog;

        /// <summary>
        /// Collection de logs des articles importées
        /// </summary>
        public List<string> Logs = new List<string>();

        /// <summary>
        /// Initialise une nouvelle instance de la classe et affiche la fenêtre pour la sélection des articles sage à importer
        /// </summary>
        /// <param name="catalogue">Catalogue qui va reçevoir les nouvelles articles</param>
        public AddArticle(Model.Local.Catalog catalogue)
        {
            InitializeComponent();
            catalog = catalogue;            
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                LancerRecherche();
            }
        }

        private void LancerRecherche()
        {
            // The search text is matched by ReadReferenceLike, the matches go through
            // ImportSageFilter, and the result is materialised so Count can be checked.
            List<F_ARTICLE> Articles = Core.Tools.FiltreImportSage.ImportSageFilter(F_ARTICLE.ReadReferenceLike(SearchArticle.Text)).ToList();
            if (Articles.Count > 0)
            {
                ArticleSelected.ItemsSource = Articles;
                ArticleSelected.IsEnabled = true;
            }
            else
            {
                // An empty result clears the list and disables both the list and the import
                // button, so no earlier result stays importable.
                ArticleSelected.ItemsSource = null;
                ArticleSelected.IsEnabled = false;
                ImportArticle.IsEnabled = false;
            }
        }

        private void ArticleSelected_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            F_ARTICLE Selected = ArticleSelected.SelectedItem as F_ARTICLE;
            // An article flagged Exist cannot be imported again; the button stays off and the
            // message is shown instead.
            if (Selected != null && Selected.Exist)
            {
                ImportArticle.IsEnabled = false;
                MessageImportation.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                ImportArticle.IsEnabled = true;
                MessageImportation.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        private void AnnulerImport_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ImportArticle_Click(object sender, RoutedEventArgs e)
        {
            ZALTALOR.Core.ImportSage.ImportArticle ImportCtrl = new ImportArticle();
            Model.Sage.F_ARTICLE Selected = ArticleSelected.SelectedItem as Model.Sage.F_ARTICLE;
            // Without a selected article the click does nothing.
            if (Selected == null)
            {
                return;
            }
            try
            {
                List<string> RetourLogs;
                // The Sage record's cbMarq and the catalogue's Cat_Id identify what to import and
                // where.
                ImportCtrl.Exec(Selected.cbMarq, catalog.Cat_Id, out RetourLogs);
                if (RetourLogs != null && RetourLogs.Count > 0)
                {
                    // The lock serialises this append with any other code that locks the same Logs
                    // list.
                    lock (Logs)
                    {
                        Logs.AddRange(RetourLogs);
                    }
                }
                System.Windows.MessageBox.Show("Import de l'article " + Selected.AR_Ref + " réussis", "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                Close();
            }
            catch (Exception exc)
            {
                // On failure the window stays open and the full exception text is shown.
                System.Windows.MessageBox.Show("Import de l'article " + Selected.AR_Ref + " echoué \r\n " + exc.ToString(), "Erreur", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }

        }
    }
}
