/*
 * Drives the window that links one local article, or one of its declinations, to a Sage article
 * and to a PrestaShop product. Two independent searches fill result lists from the typed filter
 * fields, and each search clears the selected row of its own list. The two save methods then read
 * both selections: product-level links need only one side, but a declination link is found through
 * the other side's selected row. The PrestaShop search reads the shop database directly through
 * MySqlConnector and builds product-level and declination-level rows in memory.
 */
using MySqlConnector;
using ZALTALOR.Core;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using ZALTALOR.Properties;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace ZALTALOR.Contexts
{
    /// <summary>
    /// Article traité par la fenêtre de liaison : fiche locale et article Sage
    /// </summary>
    public class ArticleContextItem
    {
        /// <summary>
        /// Local record whose links are written by both save methods; it must be set before any
        /// list property or save is used, since all of them read its Art_Id or Pre_Id.
        /// </summary>
        public Article Local { get; set; }
        public F_ARTICLE Sage { get; set; }
    }

    /// <summary>
    /// Contexte de la fenêtre de liaison d'un article (ou d'une déclinaison) avec Sage et PrestaShop
    /// </summary>
    public class ArticleContext : Context
    {
        /// <summary>
        /// Set once per opened article; the setter notifies so bindings that go through Item
        /// refresh.
        /// </summary>
        private ArticleContextItem _Item;
        /// <summary>
        /// Filled only by SearchArticleLienSage; each row describes a Sage article, optionally
        /// narrowed to one gamme or one conditioning.
        /// </summary>
        private List<F_ARTICLE_Composition> _ArticleLienSageSeachList;
        /// <summary>
        /// Cleared after every Sage search; ModifierArticleLienPrestaShop also reads it to choose
        /// which local declination gets the PrestaShop id.
        /// </summary>
        private F_ARTICLE_Composition _ArticleLienSageSeachListSelected;
        private string _ArticleLienSageSearchId;
        private string _ArticleLienSageSearchRef;
        private string _ArticleLienSageSearchDesign;
        private string _ArticleLienSageSearchGamme;
        private string _ArticleLienSageSearchCondition;
        /// <summary>
        /// Filled only by SearchArticleLienPrestaShop; product-level rows have a null
        /// id_product_attribute.
        /// </summary>
        private List<ProductDeclinaison> _ArticleLienPrestashopSeachList;
        /// <summary>
        /// Cleared after every PrestaShop search; ModifierArticleLienSage also reads it to find the
        /// local declination by its Pre_Id.
        /// </summary>
        private ProductDeclinaison _ArticleLienPrestashopSeachListSelected;
        private string _ArticleLienPrestaShopSearchId;
        private string _ArticleLienPrestaShopSearchRef;
        private string _ArticleLienPrestaShopSearchName;
        private string _ArticleLienPrestaShopSearchDeclinaison;

        public ArticleContextItem Item
        {
            get { return _Item; }
            set { _Item = value; OnPropertyChanged(nameof(Item)); }
        }

        // Déclinaisons locales de l'article, proposées dans les listes de la fenêtre de liaison
        public List<AttributeArticle> ListAttributeArticle { get { return AttributeArticle.ListArticle(Item.Local.Art_Id); } }
        /// <summary>
        /// Each read runs a new query, so a binding refreshed after a save sees the updated Pre_Id
        /// or Sag_Id values.
        /// </summary>
        public List<ConditioningArticle> ListConditioningArticle { get { return ConditioningArticle.ListArticle(Item.Local.Art_Id); } }
        public List<ZALTALOR.Model.Local.CompositionArticle> ListCompositionArticle { get { return ZALTALOR.Model.Local.CompositionArticle.ListArticle(Item.Local.Art_Id); } }

        #region Sage

        public List<F_ARTICLE_Composition> ArticleLienSageSeachList
        {
            get { return _ArticleLienSageSeachList; }
            set { _ArticleLienSageSeachList = value; OnPropertyChanged(nameof(ArticleLienSageSeachList)); }
        }

        /// <summary>
        /// A null value here makes ModifierArticleLienSage refuse, and makes
        /// ModifierArticleLienPrestaShop refuse a declination-level link.
        /// </summary>
        public F_ARTICLE_Composition ArticleLienSageSeachListSelected
        {
            get { return _ArticleLienSageSeachListSelected; }
            set { _ArticleLienSageSeachListSelected = value; OnPropertyChanged(nameof(ArticleLienSageSeachListSelected)); }
        }

        /// <summary>
        /// Raw text; SearchArticleLienSage turns it into the integer passed to the Sage search.
        /// </summary>
        public string ArticleLienSageSearchId
        {
            get { return _ArticleLienSageSearchId; }
            set { _ArticleLienSageSearchId = value; OnPropertyChanged(nameof(ArticleLienSageSearchId)); }
        }

        public string ArticleLienSageSearchRef
        {
            get { return _ArticleLienSageSearchRef; }
            set { _ArticleLienSageSearchRef = value; OnPropertyChanged(nameof(ArticleLienSageSearchRef)); }
        }

        public string ArticleLienSageSearchDesign
        {
            get { return _ArticleLienSageSearchDesign; }
            set { _ArticleLienSageSearchDesign = value; OnPropertyChanged(nameof(ArticleLienSageSearchDesign)); }
        }

        public string ArticleLienSageSearchGamme
        {
            get { return _ArticleLienSageSearchGamme; }
            set { _ArticleLienSageSearchGamme = value; OnPropertyChanged(nameof(ArticleLienSageSearchGamme)); }
        }

        public string ArticleLienSageSearchCondition
        {
            get { return _ArticleLienSageSearchCondition; }
            set { _ArticleLienSageSearchCondition = value; OnPropertyChanged(nameof(ArticleLienSageSearchCondition)); }
        }

        #endregion

        #region PrestaShop

        public List<ProductDeclinaison> ArticleLienPrestashopSeachList
        {
            get { return _ArticleLienPrestashopSeachList; }
            set { _ArticleLienPrestashopSeachList = value; OnPropertyChanged(nameof(ArticleLienPrestashopSeachList)); }
        }

        public ProductDeclinaison ArticleLienPrestashopSeachListSelected
        {
            get { return _ArticleLienPrestashopSeachListSelected; }
            set { _ArticleLienPrestashopSeachListSelected = value; OnPropertyChanged(nameof(ArticleLienPrestashopSeachListSelected)); }
        }

        /// <summary>
        /// Raw text; SearchArticleLienPrestaShop parses it as an unsigned product id.
        /// </summary>
        public string ArticleLienPrestaShopSearchId
        {
            get { return _ArticleLienPrestaShopSearchId; }
            set { _ArticleLienPrestaShopSearchId = value; OnPropertyChanged(nameof(ArticleLienPrestaShopSearchId)); }
        }

        public string ArticleLienPrestaShopSearchRef
        {
            get { return _ArticleLienPrestaShopSearchRef; }
            set { _ArticleLienPrestaShopSearchRef = value; OnPropertyChanged(nameof(ArticleLienPrestaShopSearchRef)); }
        }

        public string ArticleLienPrestaShopSearchName
        {
            get { return _ArticleLienPrestaShopSearchName; }
            set { _ArticleLienPrestaShopSearchName = value; OnPropertyChanged(nameof(ArticleLienPrestaShopSearchName)); }
        }

        /// <summary>
        /// Matched against the joined attribute names built in SearchPrestaShop, for example "XL"
        /// matches "Rouge - XL".
        /// </summary>
        public string ArticleLienPrestaShopSearchDeclinaison
        {
            get { return _ArticleLienPrestaShopSearchDeclinaison; }
            set { _ArticleLienPrestaShopSearchDeclinaison = value; OnPropertyChanged(nameof(ArticleLienPrestaShopSearchDeclinaison)); }
        }

        #endregion

        #region Recherche

        /// <summary>
        /// Recherche Sage sur les champs saisis ; un champ vide ne filtre pas.
        /// </summary>
        public void SearchArticleLienSage()
        {
            // Empty or non-numeric text leaves cbMarq at 0, because TryParse writes 0 whenever it
            // fails.
            int cbMarq;
            int.TryParse(ArticleLienSageSearchId, out cbMarq);
            ArticleLienSageSeachList = F_ARTICLE.ListCompositionLienSage(cbMarq, ArticleLienSageSearchRef, ArticleLienSageSearchDesign, ArticleLienSageSearchGamme, ArticleLienSageSearchCondition);
            // Resetting the selection keeps a row from the previous result from being saved once
            // the list has changed.
            ArticleLienSageSeachListSelected = null;
        }

        /// <summary>
        /// Recherche PrestaShop sur les champs saisis ; un champ vide ne filtre pas.
        /// </summary>
        public void SearchArticleLienPrestaShop()
        {
            uint idProduct;
            // Text such as "abc" or "-3" fails to parse and gives 0, which SearchPrestaShop treats
            // as no id filter, so every product is searched.
            uint.TryParse(ArticleLienPrestaShopSearchId, out idProduct);
            // Passing 0 as the declination id keeps every declination as a candidate; only the
            // text filters narrow the result.
            ArticleLienPrestashopSeachList = SearchPrestaShop(idProduct, 0, ArticleLienPrestaShopSearchRef, ArticleLienPrestaShopSearchName, ArticleLienPrestaShopSearchDeclinaison);
            ArticleLienPrestashopSeachListSelected = null;
        }

        /// <summary>
        /// Produit et ses déclinaisons, ou la seule déclinaison demandée quand idProductAttribute n'est pas 0.
        /// </summary>
        public List<ProductDeclinaison> SearchArticleLienPrestaShop(int idProduct, int idProductAttribute)
        {
            // The text filters are null, so the only filters are the ids; with idProductAttribute
            // 0 the product row and all of its declinations come back.
            return SearchPrestaShop((uint)idProduct, (uint)idProductAttribute, null, null, null);
        }

        /// <summary>
        /// Runs three queries on one connection: the products with their name in the current
        /// language and shop, their declinations, and the attribute names of those declinations. It
        /// then merges them in memory into one list that holds, per product, an optional product
        /// row followed by its declination rows. An id of 0 or an empty string disables that
        /// filter.
        /// </summary>
        private static List<ProductDeclinaison> SearchPrestaShop(uint idProduct, uint idProductAttribute, string reference, string name, string declinaison)
        {
            List<ProductDeclinaison> list = new List<ProductDeclinaison>();
            // Only products that have a language row for this language and shop are returned,
            // since the join below is an inner join.
            uint idLang = Global.Lang;
            uint idShop = Global.CurrentShop.IdShop;

            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
            {
                var produits = from p in db.PsProduct
                               join l in db.PsProductLang on p.IdProduct equals l.IDProduct
                               where l.IDLang == idLang && l.IDShop == idShop
                               select new { p.IdProduct, p.Reference, l.Name };
                // The product id and name filters run in SQL, while the reference filter runs in
                // memory below, because a declination with no reference of its own is matched on
                // the product's reference.
                if (idProduct != 0)
                    produits = produits.Where(p => p.IdProduct == idProduct);
                if (!string.IsNullOrEmpty(name))
                    produits = produits.Where(p => p.Name.Contains(name));
                // The query runs here; with no product found the method returns an empty list
                // before the declination queries, so ids below is never empty.
                var listProduits = produits.ToList();
                if (listProduits.Count == 0)
                    return list;

                // Distinct removes repeated ids in case the language join returns the same product
                // more than once.
                List<uint> ids = listProduits.Select(p => p.IdProduct).Distinct().ToList();
                // The list Contains becomes an IN over the product ids found above.
                var declinaisons = db.PsProductAttribute.Where(pa => ids.Contains(pa.IDProduct));
                if (idProductAttribute != 0)
                    declinaisons = declinaisons.Where(pa => pa.IDProductAttribute == idProductAttribute);
                var listDeclinaisons = declinaisons.Select(pa => new { pa.IDProduct, pa.IDProductAttribute, pa.Reference }).ToList();

                // Nom de chaque déclinaison : valeurs de ses attributs dans la langue courante
                List<uint> idsDeclinaisons = listDeclinaisons.Select(d => d.IDProductAttribute).ToList();
                // Builds one display name per declination by joining its attribute values with " -
                // ", for example attributes "Rouge" and "XL" give "Rouge - XL"; a declination with
                // no attribute row in this language has no entry and gets "" below.
                var noms = (from c in db.PsProductAttributeCombination
                            join al in db.PsAttributeLang on c.IDAttribute equals al.IDAttribute
                            where al.IDLang == idLang && idsDeclinaisons.Contains(c.IDProductAttribute)
                            select new { c.IDProductAttribute, al.Name }).ToList()
                            .GroupBy(n => n.IDProductAttribute)
                            .ToDictionary(g => g.Key, g => string.Join(" - ", g.Select(n => n.Name)));

                foreach (var produit in listProduits)
                {
                    // The product-level row is added only when no single declination was asked for
                    // and no declination filter is set, and the reference filter is matched on the
                    // product reference, with a null reference treated as "".
                    if (idProductAttribute == 0 && string.IsNullOrEmpty(declinaison)
                        && (string.IsNullOrEmpty(reference) || (produit.Reference ?? "").Contains(reference)))
                    {
                        list.Add(new ProductDeclinaison() { id_product = produit.IdProduct, id_product_attribute = null, reference = produit.Reference, name = produit.Name, declinaison = "" });
                    }
                    foreach (var decl in listDeclinaisons.Where(d => d.IDProduct == produit.IdProduct))
                    {
                        string nom;
                        // A missing dictionary entry gives an empty name, so any non-empty
                        // declination filter then skips that row.
                        if (!noms.TryGetValue(decl.IDProductAttribute, out nom))
                            nom = "";
                        // Example: product reference "AB12" and a declination with an empty
                        // reference give "AB12" for both the reference filter and the displayed
                        // row.
                        string referenceDecl = string.IsNullOrEmpty(decl.Reference) ? produit.Reference : decl.Reference;
                        if (!string.IsNullOrEmpty(reference) && !(referenceDecl ?? "").Contains(reference))
                            continue;
                        // Declination rows are still added when the product row was skipped, so a
                        // reference filter can return only declinations.
                        if (!string.IsNullOrEmpty(declinaison) && !nom.Contains(declinaison))
                            continue;
                        list.Add(new ProductDeclinaison() { id_product = produit.IdProduct, id_product_attribute = decl.IDProductAttribute, reference = referenceDecl, name = produit.Name, declinaison = nom });
                    }
                }
            }
            return list;
        }

        #endregion

        #region Enregistrement

        /// <summary>
        /// Lie l'article au produit PrestaShop choisi, ou, pour une déclinaison, lie la déclinaison
        /// locale correspondant à la ligne Sage choisie.
        /// </summary>
        public bool ModifierArticleLienPrestaShop()
        {
            // Either links the article itself to a PrestaShop product, or sets the PrestaShop
            // declination id on the local declination found from the selected Sage row. Returns
            // false after a warning box whenever nothing is saved.
            ProductDeclinaison decl = ArticleLienPrestashopSeachListSelected;
            if (decl == null)
            {
                MessageBox.Show("Aucun produit PrestaShop sélectionné.", "Liaison PrestaShop", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            Article local = Item.Local;

            // A product row, or a declination id of 0, links the article itself; links already
            // stored on its declinations are left as they are.
            if (decl.id_product_attribute == null || decl.id_product_attribute == 0)
            {
                local.Pre_Id = (int)decl.id_product;
                local.Save();
                return true;
            }

            // A declination can only be linked once the article is linked to that declination's
            // product, so the product link has to be saved first.
            if (local.Pre_Id != (int)decl.id_product)
            {
                MessageBox.Show("La déclinaison choisie n'appartient pas au produit PrestaShop lié à l'article.", "Liaison PrestaShop", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            // The Sage selection identifies which local declination receives the PrestaShop id.
            F_ARTICLE_Composition compo = ArticleLienSageSeachListSelected;
            if (compo == null)
            {
                MessageBox.Show("Sélectionnez la déclinaison Sage à lier.", "Liaison PrestaShop", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            int preId = (int)decl.id_product_attribute.Value;
            // A composition article is matched on the article, gamme and conditioning Sage ids
            // together; when none matches, the gamme and conditioning branches are not tried and
            // the warning below is shown.
            if (local.TypeArticle == Article.enum_TypeArticle.ArticleComposition)
            {
                ZALTALOR.Model.Local.CompositionArticle composition = ZALTALOR.Model.Local.CompositionArticle.ListArticle(local.Art_Id)
                    .FirstOrDefault(c => c.ComArt_F_ARTICLE_SagId == compo.cbMarq && c.ComArt_F_ARTENUMREF_SagId == compo.F_ARTENUMREF_SagId && c.ComArt_F_CONDITION_SagId == compo.F_CONDITION_SagId);
                if (composition != null)
                {
                    composition.Pre_Id = preId;
                    composition.Save();
                    return true;
                }
            }
            else if (compo.F_ARTENUMREF_SagId != null)
            {
                // Chosen when the Sage row carries a gamme id; the local declination with the same
                // Sag_Id gets the PrestaShop id.
                AttributeArticle attribute = AttributeArticle.ListArticle(local.Art_Id).FirstOrDefault(a => a.Sag_Id == compo.F_ARTENUMREF_SagId.Value);
                if (attribute != null)
                {
                    attribute.Pre_Id = preId;
                    attribute.Save();
                    return true;
                }
            }
            else if (compo.F_CONDITION_SagId != null)
            {
                // Reached only for a Sage row with a conditioning id and no gamme id.
                ConditioningArticle conditioning = ConditioningArticle.ListArticle(local.Art_Id).FirstOrDefault(c => c.Sag_Id == compo.F_CONDITION_SagId.Value);
                if (conditioning != null)
                {
                    conditioning.Pre_Id = preId;
                    conditioning.Save();
                    return true;
                }
            }
            // Shown when no local declination matches, and also when the Sage row has neither a
            // gamme id nor a conditioning id.
            MessageBox.Show("Aucune déclinaison de l'article ne correspond à la ligne Sage choisie.", "Liaison PrestaShop", MessageBoxButton.OK, MessageBoxImage.Warning);
            return false;
        }

        /// <summary>
        /// Lie l'article à l'article Sage choisi, ou, pour une déclinaison, lie la déclinaison
        /// locale correspondant à la ligne PrestaShop choisie.
        /// </summary>
        public bool ModifierArticleLienSage()
        {
            // Either links the article itself to a Sage article, or sets the Sage ids on the local
            // declination that already carries the selected PrestaShop declination id. Returns
            // false after a warning box whenever nothing is saved.
            F_ARTICLE_Composition compo = ArticleLienSageSeachListSelected;
            if (compo == null)
            {
                MessageBox.Show("Aucun article Sage sélectionné.", "Liaison Sage", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            Article local = Item.Local;
            ProductDeclinaison decl = ArticleLienPrestashopSeachListSelected;

            // Without a PrestaShop declination only a plain Sage article can be linked; a row with
            // a gamme or conditioning id needs a declination to attach to.
            if (decl == null || decl.id_product_attribute == null || decl.id_product_attribute == 0)
            {
                if (compo.F_ARTENUMREF_SagId != null || compo.F_CONDITION_SagId != null)
                {
                    MessageBox.Show("Sélectionnez la déclinaison PrestaShop à lier.", "Liaison Sage", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
                // The article link stores only cbMarq; the article's declinations keep their own
                // Sage ids.
                local.Sag_Id = compo.cbMarq;
                local.Save();
                return true;
            }

            int preId = (int)decl.id_product_attribute.Value;
            if (local.TypeArticle == Article.enum_TypeArticle.ArticleComposition)
            {
                // The local declination is found by its PrestaShop id, so it must already have
                // been linked on the PrestaShop side; the first match is used if several share the
                // id.
                ZALTALOR.Model.Local.CompositionArticle composition = ZALTALOR.Model.Local.CompositionArticle.ListArticle(local.Art_Id).FirstOrDefault(c => c.Pre_Id == preId);
                if (composition != null)
                {
                    composition.ComArt_F_ARTICLE_SagId = compo.cbMarq;
                    // All three ids are copied as they are, so a null gamme or conditioning on the
                    // Sage row also clears the stored value.
                    composition.ComArt_F_ARTENUMREF_SagId = compo.F_ARTENUMREF_SagId;
                    composition.ComArt_F_CONDITION_SagId = compo.F_CONDITION_SagId;
                    composition.Save();
                    return true;
                }
            }
            else if (compo.F_ARTENUMREF_SagId != null)
            {
                // The local declination is found by its PrestaShop id, then given the gamme id as
                // its Sag_Id.
                AttributeArticle attribute = AttributeArticle.ListArticle(local.Art_Id).FirstOrDefault(a => a.Pre_Id == preId);
                if (attribute != null)
                {
                    attribute.Sag_Id = compo.F_ARTENUMREF_SagId.Value;
                    attribute.Save();
                    return true;
                }
            }
            else if (compo.F_CONDITION_SagId != null)
            {
                // Reached only when the Sage row has a conditioning id and no gamme id.
                ConditioningArticle conditioning = ConditioningArticle.ListArticle(local.Art_Id).FirstOrDefault(c => c.Pre_Id == preId);
                if (conditioning != null)
                {
                    conditioning.Sag_Id = compo.F_CONDITION_SagId.Value;
                    conditioning.Save();
                    return true;
                }
            }
            // Shown when no local declination carries the selected PrestaShop declination id, or
            // the Sage row has neither a gamme id nor a conditioning id.
            MessageBox.Show("Aucune déclinaison de l'article ne correspond à la ligne PrestaShop choisie.", "Liaison Sage", MessageBoxButton.OK, MessageBoxImage.Warning);
            return false;
        }

        #endregion
    }
}
