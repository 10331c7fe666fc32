/*
 * Window that chooses a target catalog for importing one Sage article, then opens
 * ImportSageArticle for it. Catalog pickers cascade: a top-level choice loads level 3 children, a
 * level 3 choice loads level 4, and a level 4 choice loads level 5, each change clearing the
 * deeper lists. Every cascade step also rewrites Temp.ListCatalogLocal with the Sag_Id values of
 * the newly loaded children. On import, the deepest selected catalog is used, and it is passed on
 * only in manual mode.
 */
using ZALTALOR.Contexts;
using ZALTALOR.Core;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Sage;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ZALTALOR.View.Import.ImportSage
{
    /// <summary>
    /// Logique d'interaction pour ChoixCatalogueImportArticle.xaml
    /// </summary>
    public partial class ChoixCatalogueImportArticle : Window
    {
        private F_ARTICLE Article;

        public ChoixCatalogueImportArticle(F_ARTICLE F_ARTICLE)
        {
            // The context must exist before InitializeComponent so bindings resolve, and
            // LoadCatalogs fills it before the window is shown.
            DataContext = new ImportContext();
            InitializeComponent();
            LoadImportSage();
            Article = F_ARTICLE;
            // Inside the constructor, F_ARTICLE names the parameter, not the type.
            LabelArticle.Content = "Article choisi pour l'import : " + F_ARTICLE.AR_Ref + " - " + F_ARTICLE.AR_Design;


        }

        internal ImportContext DataContext
        {
            get { return (ImportContext)base.DataContext; }
            private set { base.DataContext = value; }
        }

        private void LoadImportSage()
        {
            DataContext.LoadCatalogs();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            DataContext.Load();
        }

        private void ButtonImportSageArticle_Click(object sender, RoutedEventArgs e)
        {
          
            // The catalog check applies only in manual mode; in any other mode the selection is
            // ignored and null is passed on.
            if (radioButtonImportSageCatalogueManuel.IsChecked == true && DataContext.SelectedLocalCatalog == null)
            {
                MessageBox.Show("Vous n'avez pas sélectionné de catalogue par défaut !", "Import Sage impossible", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            bool productAvailable = Global.GetConfig().ArticleEnSommeil;
            bool productPublishWeb = Global.GetConfig().ArticleNonPublieSurLeWeb;
            bool importArticleOnlyStandardProducts = Global.GetConfig().ImportArticleOnlyStandardProducts;

            Catalog selectedCatalog = new Catalog();
            // Picks the deepest non-null selection. For example, with the top level and Enfant
            // chosen but Enfant1 and Enfant2 empty, Enfant is used.
            selectedCatalog = DataContext.SelectedLocalCatalogEnfant2 != null ? DataContext.SelectedLocalCatalogEnfant2
               : DataContext.SelectedLocalCatalogEnfant1 != null ? DataContext.SelectedLocalCatalogEnfant1
               : DataContext.SelectedLocalCatalogEnfant != null ? DataContext.SelectedLocalCatalogEnfant
               : DataContext.SelectedLocalCatalog != null ? DataContext.SelectedLocalCatalog
               : null;

            // Keeps the cbMarq of every catalog article with Exist false and the same AR_Ref as
            // the chosen article. If none match, the set is empty and is still passed on.
            HashSet<int> importedArticles = F_ARTICLE.ListInCatalog("").Where(a => a.Exist == false &&
            Article.AR_Ref == a.AR_Ref)
             .Select(a => a.cbMarq)
             .ToHashSet();

            ImportSageArticle vw = new ImportSageArticle(importedArticles, radioButtonImportSageCatalogueManuel.IsChecked == true ? selectedCatalog : null);
            // ShowDialog blocks until the import window closes; only then does this chooser close
            // itself.
            vw.ShowDialog();
            Close();
         
        }

        private void ComboBoxImportSageChoixCatalogue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Catalog selectedCatalog = DataContext.SelectedLocalCatalog;
            // Deeper levels are emptied on every top-level change, so a child picked under the old
            // parent cannot remain selected.
            if (DataContext.LocalCatalogsEnfant != null)
                DataContext.LocalCatalogsEnfant.Clear();
            if (selectedCatalog != null)
            {
                // Level 3 children of the selected catalog replace the list, and their Sag_Id
                // values become the current Temp.ListCatalogLocal.
                DataContext.LocalCatalogsEnfant = new System.Collections.ObjectModel.ObservableCollection<Catalog>(Catalog.ListEnfant(3, selectedCatalog.Cat_Id));
                Temp.ListCatalogLocal = DataContext.LocalCatalogsEnfant.Where(c => c.Cat_Level == 3 && c.Cat_Parent ==selectedCatalog.Cat_Id).Select(c => c.Sag_Id).ToList();
            }
            if (DataContext.LocalCatalogsEnfant1 != null)
                DataContext.LocalCatalogsEnfant1.Clear();
            if (DataContext.LocalCatalogsEnfant2 != null)
                DataContext.LocalCatalogsEnfant2.Clear();
        }

        private void ComboBoxImportSageChoixCatalogueEnfant_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Catalog selectedCatalog = DataContext.SelectedLocalCatalogEnfant;
            if (DataContext.LocalCatalogsEnfant1 != null)
                DataContext.LocalCatalogsEnfant1.Clear();
            if (selectedCatalog != null)
            {
                DataContext.LocalCatalogsEnfant1 = new System.Collections.ObjectModel.ObservableCollection<Catalog>(Catalog.ListEnfantFirst(4, selectedCatalog.Cat_Id));
                // Same step one level down: level 4 children replace the list and their Sag_Id
                // values overwrite Temp.ListCatalogLocal.
                Temp.ListCatalogLocal = DataContext.LocalCatalogsEnfant1.Where(c => c.Cat_Level == 4 && c.Cat_Parent == selectedCatalog.Cat_Id).Select(c => c.Sag_Id).ToList();
            }
            if (DataContext.LocalCatalogsEnfant2 != null)
                DataContext.LocalCatalogsEnfant2.Clear();
        }

        private void ComboBoxImportSageChoixCatalogueEnfant1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Catalog selectedCatalog = DataContext.SelectedLocalCatalogEnfant1;
            if (DataContext.LocalCatalogsEnfant2 != null)
                DataContext.LocalCatalogsEnfant2.Clear();
            if (selectedCatalog != null)
            {
                // Last level: level 5 children are loaded, and there is no deeper list to clear.
                DataContext.LocalCatalogsEnfant2 = new System.Collections.ObjectModel.ObservableCollection<Catalog>(Catalog.ListEnfantSecond(5, selectedCatalog.Cat_Id));
                Temp.ListCatalogLocal = DataContext.LocalCatalogsEnfant2.Where(c => c.Cat_Level == 5 && c.Cat_Parent == selectedCatalog.Cat_Id).Select(c => c.Sag_Id).ToList();
            }
        }

       
    }
}
