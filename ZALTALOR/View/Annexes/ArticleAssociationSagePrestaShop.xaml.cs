/*
 * Lets the user view and change which Sage record and which PrestaShop product or declinaison one
 * article is linked to. All state lives on the ArticleContext passed in and set as DataContext.
 * Each handler casts it back and writes a search list, its selected entry and the search text
 * fields for each pane. The constructor fills both panes with defaults. Picking a gamme,
 * composition or conditionnement narrows the panes to the matching record, and clearing a pick
 * restores the defaults. The submit buttons save through the context and close the window only
 * when the save reports success.
 */
using ZALTALOR.Contexts;
using ZALTALOR.Core;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ZALTALOR.View.Annexes
{
    public partial class ArticleAssociationSagePrestaShop : Window
    {
        /// <summary>
        /// Item on the given context must be non-null, because both search methods dereference it
        /// straight away.
        /// </summary>
        public ArticleAssociationSagePrestaShop(ArticleContext articleContext)
        {
            InitializeComponent();
            // DataContext must be set before the two searches, since they reach the context only
            // through this cast.
            this.DataContext = articleContext;
            SearchSageArticle();
            SearchPrestaShopProduit();

            //WindowState
            if (Temp.Current != WindowState.Minimized) { this.WindowState = Temp.Current; };
        }

        #region Data

        /// <summary>
        /// Resets the Sage pane. When the article has a Sage record, the list comes from
        /// F_ARTICLE.ListComposition for its AR_Ref and the first entry is preselected, or null if
        /// the list is empty. Otherwise the list is empty with no selection. Both branches blank
        /// the five search fields.
        /// </summary>
        private void SearchSageArticle()
        {
            if (((ArticleContext)this.DataContext).Item.Sage != null)
            {
                ((ArticleContext)this.DataContext).ArticleLienSageSeachList = F_ARTICLE.ListComposition(((ArticleContext)this.DataContext).Item.Sage.AR_Ref);
                ((ArticleContext)this.DataContext).ArticleLienSageSeachListSelected = ((ArticleContext)this.DataContext).ArticleLienSageSeachList.FirstOrDefault();
                ((ArticleContext)this.DataContext).ArticleLienSageSearchId = "";
                ((ArticleContext)this.DataContext).ArticleLienSageSearchRef = "";
                ((ArticleContext)this.DataContext).ArticleLienSageSearchDesign = "";
                ((ArticleContext)this.DataContext).ArticleLienSageSearchGamme = "";
                ((ArticleContext)this.DataContext).ArticleLienSageSearchCondition = "";
            }
            else
            {
                ((ArticleContext)this.DataContext).ArticleLienSageSeachList = new List<F_ARTICLE_Composition>();
                ((ArticleContext)this.DataContext).ArticleLienSageSeachListSelected = null;
                ((ArticleContext)this.DataContext).ArticleLienSageSearchId = "";
                ((ArticleContext)this.DataContext).ArticleLienSageSearchRef = "";
                ((ArticleContext)this.DataContext).ArticleLienSageSearchDesign = "";
                ((ArticleContext)this.DataContext).ArticleLienSageSearchGamme = "";
                ((ArticleContext)this.DataContext).ArticleLienSageSearchCondition = "";
            };

        }

        /// <summary>
        /// Resets the PrestaShop pane. When the local record carries a prestashopProduct, the list
        /// comes from SearchArticleLienPrestaShop, nothing is preselected, and the id, reference
        /// and name fields are prefilled from that product. In every other case the list is set to
        /// null, not to an empty list as in the Sage pane, and all fields are blanked.
        /// </summary>
        private void SearchPrestaShopProduit()
        {
            if (((ArticleContext)this.DataContext).Item.Local != null)
            {
                // GetValueOrDefault turns a null Pre_Id into 0. For example, Pre_Id 42 gives
                // SearchArticleLienPrestaShop(42, 0), and a null Pre_Id gives
                // SearchArticleLienPrestaShop(0, 0).
                if (((ArticleContext)this.DataContext).Item.Local.prestashopProduct != null)
                {
                    ((ArticleContext)this.DataContext).ArticleLienPrestashopSeachList = ((ArticleContext)this.DataContext).SearchArticleLienPrestaShop(((ArticleContext)this.DataContext).Item.Local.Pre_Id.GetValueOrDefault(), 0);
                    ((ArticleContext)this.DataContext).ArticleLienPrestashopSeachListSelected = null;
                                                
                    ((ArticleContext)this.DataContext).ArticleLienPrestaShopSearchId = ((ArticleContext)this.DataContext).Item.Local.prestashopProduct.id_product.ToString();
                    ((ArticleContext)this.DataContext).ArticleLienPrestaShopSearchRef = ((ArticleContext)this.DataContext).Item.Local.prestashopProduct.reference;
                    ((ArticleContext)this.DataContext).ArticleLienPrestaShopSearchName = ((ArticleContext)this.DataContext).Item.Local.prestashopProduct.name;
                    ((ArticleContext)this.DataContext).ArticleLienPrestaShopSearchDeclinaison = "";
                }
                else
                {
                    ((ArticleContext)this.DataContext).ArticleLienPrestashopSeachList = null;
                    ((ArticleContext)this.DataContext).ArticleLienPrestashopSeachListSelected = null;
                    ((ArticleContext)this.DataContext).ArticleLienPrestaShopSearchId = "";
                    ((ArticleContext)this.DataContext).ArticleLienPrestaShopSearchRef = "";
                    ((ArticleContext)this.DataContext).ArticleLienPrestaShopSearchName = "";
                    ((ArticleContext)this.DataContext).ArticleLienPrestaShopSearchDeclinaison = "";
                };
            }
            else
            {
                ((ArticleContext)this.DataContext).ArticleLienPrestashopSeachList = null;
                ((ArticleContext)this.DataContext).ArticleLienPrestashopSeachListSelected = null;
                ((ArticleContext)this.DataContext).ArticleLienPrestaShopSearchId = "";
                ((ArticleContext)this.DataContext).ArticleLienPrestaShopSearchRef = "";
                ((ArticleContext)this.DataContext).ArticleLienPrestaShopSearchName = "";
                ((ArticleContext)this.DataContext).ArticleLienPrestaShopSearchDeclinaison = "";
            };
        }

        #endregion

        #region Bouton submit
       
        /// <summary>
        /// Saves the PrestaShop link after an OK/Cancel confirmation. If
        /// ModifierArticleLienPrestaShop returns false, the window stays open with the user's
        /// choices intact.
        /// </summary>
        private void ButtonSubmitPrestaShop_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Etes-vous sûr de vouloir modifier les liaisons avec Prestashop de cet article (déclinaison) ?", "Confirmation du changement", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // Keeps the current cursor so the exact previous cursor is put back after the wait
                // cursor, rather than a fixed default.
                var oldCursor = this.Cursor;
                this.Cursor = System.Windows.Input.Cursors.Wait;
                bool result = ((ArticleContext)this.DataContext).ModifierArticleLienPrestaShop();
                this.Cursor = oldCursor;
                if (result)
                {
                    // WPF accepts DialogResult only on a window opened with ShowDialog, so callers
                    // must open this window that way. The true value tells the caller a link was
                    // changed.
                    this.DialogResult = true;
                    this.Close();
                };
            };
        }

        /// <summary>
        /// Saves the Sage link the same way as the PrestaShop submit, using
        /// ModifierArticleLienSage.
        /// </summary>
        private void ButtonSubmitSage_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Etes-vous sûr de vouloir modifier les liaisons avec Sage de cet article (déclinaison) ?", "Confirmation du changement", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                var oldCursor = this.Cursor;
                this.Cursor = System.Windows.Input.Cursors.Wait;
                bool result = ((ArticleContext)this.DataContext).ModifierArticleLienSage();
                this.Cursor = oldCursor;
                if (result)
                {
                    this.DialogResult = true;
                    this.Close();
                };
            };
        }

        #endregion

        #region Combobox Gamme / Composition / Condition
        /// <summary>
        /// If a gamme was selected, setting it to null raises cbGamme_SelectionChanged, whose null
        /// branch resets both panes. The explicit SearchSageArticle call then resets the Sage pane
        /// once more. It also covers the case where nothing was selected and no event fires.
        /// </summary>
        private void ButtonUnselectAttributeArticle_Click(object sender, RoutedEventArgs e)
        {
            this.cbGamme.SelectedItem = null;
            SearchSageArticle();
        }

        /// <summary>
        /// A chosen AttributeArticle narrows the Sage pane to the one composition for this article
        /// and gamme. It narrows the PrestaShop pane to one declinaison only when both the article
        /// and the gamme have a PrestaShop id. Item.Sage and Item.Local are dereferenced here
        /// without checks.
        /// </summary>
        private void cbGamme_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.cbGamme.SelectedItem != null)
            {
                AttributeArticle att = ((AttributeArticle)this.cbGamme.SelectedItem);
                // The article's cbMarq and the gamme's Sag_Id select the composition, with no
                // condition. For example, cbMarq 10 and Sag_Id 3 give ReadComposition(10, 3,
                // null), so the condition search field is blanked below.
                F_ARTICLE_Composition rech = F_ARTICLE.ReadComposition(((ArticleContext)this.DataContext).Item.Sage.cbMarq, att.Sag_Id, null);
                ((ArticleContext)this.DataContext).ArticleLienSageSeachList = new List<F_ARTICLE_Composition>();
                ((ArticleContext)this.DataContext).ArticleLienSageSeachList.Add(rech);
                ((ArticleContext)this.DataContext).ArticleLienSageSeachListSelected = rech;

                ((ArticleContext)this.DataContext).ArticleLienSageSearchId = rech.cbMarq.ToString();
                ((ArticleContext)this.DataContext).ArticleLienSageSearchRef = rech.AR_Ref;
                ((ArticleContext)this.DataContext).ArticleLienSageSearchDesign = rech.AR_Design;
                ((ArticleContext)this.DataContext).ArticleLienSageSearchGamme = rech.Gamme;
                ((ArticleContext)this.DataContext).ArticleLienSageSearchCondition = "";

                // lien avec prestashop
                if (((ArticleContext)this.DataContext).Item.Local.Pre_Id != null)
                {
                    // The product id comes from the article and the declinaison id from the gamme.
                    // These two null checks are what make the int casts below valid.
                    if (att.Pre_Id != null)
                    {
                        // Only the first match is kept. The PrestaShop list is replaced by a
                        // one-element list holding it, which is also selected and copied into the
                        // search fields.
                        ProductDeclinaison decl = ((ArticleContext)this.DataContext).SearchArticleLienPrestaShop((int)((ArticleContext)this.DataContext).Item.Local.Pre_Id, (int)att.Pre_Id).FirstOrDefault();
                        ((ArticleContext)this.DataContext).ArticleLienPrestashopSeachList = new List<ProductDeclinaison>();
                        ((ArticleContext)this.DataContext).ArticleLienPrestashopSeachList.Add(decl);
                        ((ArticleContext)this.DataContext).ArticleLienPrestashopSeachListSelected = decl;
                                                
                        ((ArticleContext)this.DataContext).ArticleLienPrestaShopSearchId = decl.id_product.ToString();
                        ((ArticleContext)this.DataContext).ArticleLienPrestaShopSearchRef = decl.reference;
                        ((ArticleContext)this.DataContext).ArticleLienPrestaShopSearchName = decl.name;
                        ((ArticleContext)this.DataContext).ArticleLienPrestaShopSearchDeclinaison = decl.declinaison;
                    }
                    else
                    {
                        // The gamme has no PrestaShop id, so the PrestaShop pane falls back to the
                        // article-level defaults.
                        SearchPrestaShopProduit();
                    };
                }
                else
                {
                    // The article itself has no PrestaShop product id, so no declinaison lookup is
                    // possible.
                    SearchPrestaShopProduit();
                };
            }
            else
            {
                // A cleared gamme restores both panes to their article-level defaults.
                SearchSageArticle();
                SearchPrestaShopProduit();
            };
        }


        /// <summary>
        /// Works like the gamme unselect button, but for the composition combobox and its handler.
        /// </summary>
        private void ButtonUnselectCompositionArticle_Click(object sender, RoutedEventArgs e)
        {
            this.cbComposition.SelectedItem = null;
            SearchSageArticle();
        }

        /// <summary>
        /// Unlike the gamme handler, the ids for ReadComposition come from the selected composition
        /// row itself: article, enumerated reference and condition. The condition field is filled
        /// too. When the row has no Sage article id, the Sage pane keeps whatever it showed before.
        /// </summary>
        private void cbComposition_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.cbComposition.SelectedItem != null)
            {
                Model.Local.CompositionArticle rech = ((Model.Local.CompositionArticle)this.cbComposition.SelectedItem);
                if (rech != null)
                {
                    // An id of 0 means the row names no Sage article. The Sage pane is then left
                    // untouched, not reset.
                    if (rech.ComArt_F_ARTICLE_SagId != 0)
                    {
                        // For example, a row with article 10, enumref 3 and condition 7 gives
                        // ReadComposition(10, 3, 7).
                        F_ARTICLE_Composition composition = F_ARTICLE.ReadComposition(rech.ComArt_F_ARTICLE_SagId, rech.ComArt_F_ARTENUMREF_SagId, rech.ComArt_F_CONDITION_SagId);
                        ((ArticleContext)this.DataContext).ArticleLienSageSeachList = new List<F_ARTICLE_Composition>();
                        ((ArticleContext)this.DataContext).ArticleLienSageSeachList.Add(composition);
                        ((ArticleContext)this.DataContext).ArticleLienSageSeachListSelected = composition;

                        ((ArticleContext)this.DataContext).ArticleLienSageSearchId = composition.cbMarq.ToString();
                        ((ArticleContext)this.DataContext).ArticleLienSageSearchRef = composition.AR_Ref;
                        ((ArticleContext)this.DataContext).ArticleLienSageSearchDesign = composition.AR_Design;
                        ((ArticleContext)this.DataContext).ArticleLienSageSearchGamme = composition.Gamme;
                        ((ArticleContext)this.DataContext).ArticleLienSageSearchCondition = composition.Conditionnement;
                    };

                    // lien avec prestashop
                    if (((ArticleContext)this.DataContext).Item.Local.Pre_Id != null)
                    {
                        // The declinaison id comes from the composition row, paired with the
                        // article's product id.
                        if (rech.Pre_Id != null)
                        {
                            // Keeps only the first declinaison returned and makes it the sole
                            // entry and the selection in the PrestaShop pane.
                            ProductDeclinaison decl = ((ArticleContext)this.DataContext).SearchArticleLienPrestaShop((int)((ArticleContext)this.DataContext).Item.Local.Pre_Id, (int)rech.Pre_Id).FirstOrDefault();
                            ((ArticleContext)this.DataContext).ArticleLienPrestashopSeachList = new List<ProductDeclinaison>();
                            ((ArticleContext)this.DataContext).ArticleLienPrestashopSeachList.Add(decl);
                            ((ArticleContext)this.DataContext).ArticleLienPrestashopSeachListSelected = decl;

                            ((ArticleContext)this.DataContext).ArticleLienPrestaShopSearchId = decl.id_product.ToString();
                            ((ArticleContext)this.DataContext).ArticleLienPrestaShopSearchRef = decl.reference;
                            ((ArticleContext)this.DataContext).ArticleLienPrestaShopSearchName = decl.name;
                            ((ArticleContext)this.DataContext).ArticleLienPrestaShopSearchDeclinaison = decl.declinaison;
                        }
                        else
                        {
                            // The row has no PrestaShop id, so the PrestaShop pane shows the
                            // article defaults.
                            SearchPrestaShopProduit();
                        };
                    }
                    else
                    {
                        SearchPrestaShopProduit();
                    };
                }
                else
                {
                    SearchPrestaShopProduit();
                };
            }
            else
            {
                // A cleared composition restores both panes.
                SearchSageArticle();
                SearchPrestaShopProduit();
            };
        }

        /// <summary>
        /// Works like the gamme unselect button, but for the conditionnement combobox.
        /// </summary>
        private void ButtonUnselectConditionnementArticle_Click(object sender, RoutedEventArgs e)
        {
            this.cbConditionnement.SelectedItem = null;
            SearchSageArticle();
        }

        /// <summary>
        /// A chosen conditioning with a Sage id narrows the Sage pane to the article's composition
        /// for that condition, with the gamme field blanked. With no Sage id, the Sage pane is
        /// reset to its defaults, whereas the composition handler leaves it unchanged. The
        /// PrestaShop pane follows the same rules as the other handlers.
        /// </summary>
        private void cbConditionnement_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.cbConditionnement.SelectedItem != null)
            {
                ConditioningArticle condition = ((ConditioningArticle)this.cbConditionnement.SelectedItem);

                if (condition.Sag_Id != 0)
                {
                    // For example, article cbMarq 10 and condition Sag_Id 7 give
                    // ReadComposition(10, null, 7).
                    F_ARTICLE_Composition rech = F_ARTICLE.ReadComposition(((ArticleContext)this.DataContext).Item.Sage.cbMarq, null, condition.Sag_Id);
                    ((ArticleContext)this.DataContext).ArticleLienSageSeachList = new List<F_ARTICLE_Composition>();
                    ((ArticleContext)this.DataContext).ArticleLienSageSeachList.Add(rech);
                    ((ArticleContext)this.DataContext).ArticleLienSageSeachListSelected = rech;

                    ((ArticleContext)this.DataContext).ArticleLienSageSearchId = rech.cbMarq.ToString();
                    ((ArticleContext)this.DataContext).ArticleLienSageSearchRef = rech.AR_Ref;
                    ((ArticleContext)this.DataContext).ArticleLienSageSearchDesign = rech.AR_Design;
                    ((ArticleContext)this.DataContext).ArticleLienSageSearchGamme = "";
                    ((ArticleContext)this.DataContext).ArticleLienSageSearchCondition = rech.Conditionnement;
                }
                else
                {
                    // A Sag_Id of 0 gives nothing to read, so the Sage pane goes back to the
                    // article's full composition list.
                    SearchSageArticle();
                };

                // lien avec prestashop
                if (((ArticleContext)this.DataContext).Item.Local.Pre_Id != null)
                {
                    // The declinaison id comes from the conditioning, paired with the article's
                    // product id.
                    if (condition.Pre_Id != null)
                    {
                        // Only the first matching declinaison is shown and selected.
                        ProductDeclinaison decl = ((ArticleContext)this.DataContext).SearchArticleLienPrestaShop((int)((ArticleContext)this.DataContext).Item.Local.Pre_Id, (int)condition.Pre_Id).FirstOrDefault();
                        ((ArticleContext)this.DataContext).ArticleLienPrestashopSeachList = new List<ProductDeclinaison>();
                        ((ArticleContext)this.DataContext).ArticleLienPrestashopSeachList.Add(decl);
                        ((ArticleContext)this.DataContext).ArticleLienPrestashopSeachListSelected = decl;

                        ((ArticleContext)this.DataContext).ArticleLienPrestaShopSearchId = decl.id_product.ToString();
                        ((ArticleContext)this.DataContext).ArticleLienPrestaShopSearchRef = decl.reference;
                        ((ArticleContext)this.DataContext).ArticleLienPrestaShopSearchName = decl.name;
                        ((ArticleContext)this.DataContext).ArticleLienPrestaShopSearchDeclinaison = decl.declinaison;
                    }
                    else
                    {
                        // The conditioning has no PrestaShop id, so the PrestaShop pane falls back
                        // to the article defaults.
                        SearchPrestaShopProduit();
                    };
                }
                else
                {
                    SearchPrestaShopProduit();
                };
            }
            else
            {
                // A cleared conditionnement restores both panes.
                SearchSageArticle();
                SearchPrestaShopProduit();
            };
        }

        #endregion

        #region Search
        /// <summary>
        /// Runs the context's parameterless Sage search under a wait cursor. The context updates
        /// the bound properties, and this window does nothing with the result.
        /// </summary>
        private void ButtonSearchSage_Click(object sender, RoutedEventArgs e)
        {
            var oldCursor = this.Cursor;
            this.Cursor = System.Windows.Input.Cursors.Wait;
            ((ArticleContext)this.DataContext).SearchArticleLienSage();
            this.Cursor = oldCursor;
        }

        /// <summary>
        /// Calls the parameterless overload of SearchArticleLienPrestaShop. This differs from the
        /// two-int overload used above, whose returned list this window assigns itself.
        /// </summary>
        private void ButtonSearchPrestashop_Click(object sender, RoutedEventArgs e)
        {
            var oldCursor = this.Cursor;
            this.Cursor = System.Windows.Input.Cursors.Wait;
            ((ArticleContext)this.DataContext).SearchArticleLienPrestaShop();
            this.Cursor = oldCursor;
        }
        #endregion

    }
}
