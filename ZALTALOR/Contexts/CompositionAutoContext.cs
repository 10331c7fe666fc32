/*
 * Turns a set of Sage F_ARTICLE rows that share one value in a chosen free field into a single
 * local composed article, whose variants map to PrestaShop attribute values. The constructor loads
 * catalogs, article free fields, saved templates from a JSON file, and fresh link and
 * description-column lists. The user ticks links and columns, then LoadComposition queries the
 * matching rows into ArticleComposition objects and rebuilds the grid columns. CreateComposition
 * reads the ticked rows, refuses duplicate attribute combinations, builds an HTML description
 * table, and writes the local article, its catalog link, its attribute groups and one composition
 * line per row, adding missing attribute values to the shop. SaveModele and LoadModele store and
 * reapply the ticked links, columns, catalog name and linking field.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZALTALOR.Contexts;
using ZALTALOR.Core;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using ZALTALOR.Properties;
using ZALTALOR.View.CompositionArticle;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZALTALOR.Contexts
{
    /// <summary>
    /// Each command built in the constructor runs one private or public method of this class. Only
    /// CreateCompositionCommand has a can-execute check, and that check reads CanCreateComposition.
    /// </summary>
    internal sealed class CompositionAutoContext : Context
    {
        /// <summary>
        /// Holds only the top-level catalogs returned by ListParent. Deeper catalogs are reached
        /// through each catalog's Children, which is why both FindCatalogRecursive overloads are
        /// needed.
        /// </summary>
        private List<Model.Local.Catalog> listLocalCatalog = new List<Model.Local.Catalog>();
        private ZALTALOR.Model.Local.Catalog selectedLocalCatalog;
        private bool isOpenPopUpCatalogue;
        private string contentCatalogue;
        private string referenceComposition;
        /// <summary>
        /// Snapshot of the ticked links taken by LoadComposition. The query columns, the row
        /// dictionaries and the dynamic grid columns are all built from this same snapshot, so they
        /// stay aligned.
        /// </summary>
        private ObservableCollection<LiaisonPrestashopSage> liaisonPrestashopSagesComposition;
        private bool _canCreateComposition;
        /// <summary>
        /// Free fields of the F_ARTICLE file, ordered by position. LoadModele checks saved field
        /// names against this list before reapplying them.
        /// </summary>
        private List<Model.Sage.cbSysLibre> infoLibreArticle;
        private ZALTALOR.Model.Sage.cbSysLibre selectedInfoLibreLiaison;
        /// <summary>
        /// The value that the selected linking field must equal for a row to be loaded. Setting it
        /// through the property also switches CanCreateComposition on or off.
        /// </summary>
        private string codeLiaisonComposition;
        private ObservableCollection<ArticleComposition> articleCompositions;
        /// <summary>
        /// Filled in by LoadDataModele. SaveModele writes to this path, so LoadDataModele must have
        /// run first; the constructor guarantees this.
        /// </summary>
        private string jsonFilePath;

        /// <summary>
        /// One entry per shop attribute group. IsUsed marks the groups that take part in the
        /// composition.
        /// </summary>
        private ObservableCollection<LiaisonPrestashopSage> liaisonPrestashopSages;
        /// <summary>
        /// Candidate description-table columns, one per article free field. The property setter and
        /// Item_PropertyChanged keep this collection ordered by Position, then Priority.
        /// </summary>
        private ObservableCollection<TableauDescriptionSage> tableauDescriptionSages;

        private ObservableCollection<DataGridColumn> _dynamicColumns = new ObservableCollection<DataGridColumn>();
        /// <summary>
        /// Templates live in a ModeleCompoJson folder under the application base directory.
        /// </summary>
        string folderPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ModeleCompoJson");


        /// <summary>
        /// The order of steps matters. LoadDataModele sets jsonFilePath before any save can run.
        /// TableauDescriptionSages is assigned through its property so that change handlers are
        /// attached and the list is sorted from the start.
        /// </summary>
        public CompositionAutoContext()
        {

            ListLocalCatalog = ZALTALOR.Model.Local.Catalog.ListParent().ToList();
            InfoLibreArticle = ZALTALOR.Model.Sage.cbSysLibre.ListFileOrderByPosition(ZALTALOR.Model.Sage.cbSysLibre.CB_FileEnum.F_ARTICLE);
            LoadDataModele();
           
            LiaisonPrestashopSagesComposition = new ObservableCollection<LiaisonPrestashopSage>();
            LiaisonPrestashopSages = LiaisonPrestashopSage.GetAllLiaison();
            TableauDescriptionSages = TableauDescriptionSage.GetTableauDescriptions();
            ContentCatalogue = "Aucun";
            IsOpenPopUpCatalogue = false;

            // A non-zero Core.Temp.selectedcatalog_composition preselects a catalog. The top-level
            // list is searched first, then the whole tree.
            if (Core.Temp.selectedcatalog_composition != 0)
            {
                var catalogdefault = ListLocalCatalog.Where(c => c.Cat_Id == Core.Temp.selectedcatalog_composition).FirstOrDefault();
                if (SelectedLocalCatalog == null)
                {
                    catalogdefault = FindCatalogRecursive(ListLocalCatalog, Core.Temp.selectedcatalog_composition);
                }
                // Assigning through the property refreshes ContentCatalogue to the catalog's name.
                // If nothing was found, the value is null and the label keeps "Aucun".
                SelectedLocalCatalog = catalogdefault;
            }
            this.OpenPopUpCatalogueCommand = new RelayCommand((_) =>
            {
                this.OpenPopup();
            });

            this.LoadCompositionCommand = new RelayCommand((_) =>
            {
                this.LoadComposition();
            });
            this.SaveModeleCommand = new RelayCommand((_) =>
            {
                this.SaveModele();
            });
            this.LoadModeleCommand = new RelayCommand((_) =>
            {
                this.LoadModele();
            });

            // The button stays disabled until CodeLiaisonComposition is non-empty, because its
            // setter is the only place that sets CanCreateComposition.
            this.CreateCompositionCommand = new RelayCommand((_) =>
            {
                this.CreateComposition();
            }, (_) => CanCreateComposition);
        }

        /// <summary>
        /// Depth-first search that tests a parent before its children and returns the first match
        /// in list order, or null. Example: for a root with Cat_Id 1 whose child has Cat_Id 5,
        /// searching 5 fails on the root, recurses into its Children and returns the child.
        /// </summary>
        public ZALTALOR.Model.Local.Catalog FindCatalogRecursive(List<ZALTALOR.Model.Local.Catalog> catalogs, int catalogId)
        {
            foreach (var cat in catalogs)
            {
                if (cat.Cat_Id == catalogId)
                    return cat;

                if (cat.Children != null && cat.Children.Any())
                {
                    var found = FindCatalogRecursive(cat.Children, catalogId);
                    if (found != null)
                        return found;
                }
            }

            return null; // Si aucun catalogue trouvé
        }
        /// <summary>
        /// Same depth-first walk as the id overload, but it matches Cat_Name with case-sensitive
        /// string equality. Catalogs without children are not descended into.
        /// </summary>
        public ZALTALOR.Model.Local.Catalog FindCatalogRecursive(List<ZALTALOR.Model.Local.Catalog> catalogs, string CatalogName)
        {
            foreach (var cat in catalogs)
            {
                if (cat.Cat_Name == CatalogName)
                    return cat;

                if (cat.Children != null && cat.Children.Any())
                {
                    var found = FindCatalogRecursive(cat.Children, CatalogName);
                    if (found != null)
                        return found;
                }
            }

            return null; // Si aucun catalogue trouvé
        }


        /// <summary>
        /// Renvoi la liste des catalogues
        /// </summary>
        /// <libelle>PC-13</libelle>
        public List<ZALTALOR.Model.Local.Catalog> ListLocalCatalog
        {
            get
            {
                return this.listLocalCatalog;
            }
            set
            {
                this.listLocalCatalog = value;
                OnPropertyChanged(nameof(ListLocalCatalog));
            }
        }

        /// <summary>
        /// Renvoi le catalogue sélectionné
        /// </summary>
        /// <libelle>PC-14</libelle>
        public ZALTALOR.Model.Local.Catalog SelectedLocalCatalog
        {
            get
            {
                return this.selectedLocalCatalog;
            }
            set
            {
                this.selectedLocalCatalog = value;
                OnPropertyChanged(nameof(SelectedLocalCatalog));
                // Keeps the label shown for the catalog selector in step with every assignment,
                // including those made in the constructor and in LoadModele.
                UpdateContentCatalogue(); // Mettre à jour le ContentCatalogue lorsque SelectedLocalCatalog change
        }
        }
        /// <summary>
        /// Permet d'ouvrir le pop up catalogue ou de le fermer
        /// </summary>
        /// <libelle>PC-15</libelle>
        public bool IsOpenPopUpCatalogue
        {
            get
            {
                return this.isOpenPopUpCatalogue;
            }
            set
            {
                this.isOpenPopUpCatalogue = value;
                OnPropertyChanged(nameof(IsOpenPopUpCatalogue));
            }
        }

        /// <summary>
        /// Renvoi le contenu du catalogue sélectionné
        /// </summary>
        /// <libelle>PC-16</libelle>
        public string ContentCatalogue
        {
            get
            {
                return this.contentCatalogue;
            }
            set
            {
                this.contentCatalogue = value;
                OnPropertyChanged(nameof(ContentCatalogue));
            }
        }
        /// <summary>
        /// Permet d'ouvrir le popup
        /// </summary>
        public ICommand OpenPopUpCatalogueCommand { get; set; }
        /// <summary>
        /// Only opens the popup; nothing in this class sets IsOpenPopUpCatalogue back to false
        /// after the constructor.
        /// </summary>
        private void OpenPopup()
        {
            this.IsOpenPopUpCatalogue = true;
            OnPropertyChanged(nameof(IsOpenPopUpCatalogue));
        }
        /// <summary>
        /// A null selection leaves the previous label untouched instead of clearing it.
        /// </summary>
        private void UpdateContentCatalogue()
        {
            if (selectedLocalCatalog != null)
            {
                ContentCatalogue = this.SelectedLocalCatalog.Name;
            }
        }

        public string ReferenceComposition
        {
            get
            {
                return this.referenceComposition;
            }
            set
            {
                this.referenceComposition = value;
                OnPropertyChanged(nameof(ReferenceComposition));
            }
        }
        public ObservableCollection<LiaisonPrestashopSage> LiaisonPrestashopSagesComposition
        {
            get
            {
                return this.liaisonPrestashopSagesComposition;
            }
            set
            {
                this.liaisonPrestashopSagesComposition = value;
                OnPropertyChanged(nameof(LiaisonPrestashopSagesComposition));
            }
        }
        public ObservableCollection<DataGridColumn> DynamicColumns
        {
            get => _dynamicColumns;
            set
            {
                _dynamicColumns = value;
                OnPropertyChanged(nameof(DynamicColumns));
            }
        }

        public ICommand LoadCompositionCommand { get; set; }

        public ICommand CreateCompositionCommand { get; set; }


        /// <summary>
        /// Fills ReferenceComposition with the link code when it is empty. It then snapshots the
        /// ticked links and columns, queries the matching articles and rebuilds the grid columns.
        /// SelectedInfoLibreLiaison must be set, because its CB_Name names the filter column of the
        /// query.
        /// </summary>
        private void LoadComposition()
        {

            if (string.IsNullOrEmpty(ReferenceComposition))
            {
                ReferenceComposition = CodeLiaisonComposition;
            }

            // A new collection on every load, so a link ticked or unticked later does not change
            // the rows already loaded until the next load.
            LiaisonPrestashopSagesComposition = new ObservableCollection<LiaisonPrestashopSage>(LiaisonPrestashopSages.Where(l => l.IsUsed).ToList());

            // Filtrer uniquement les colonnes cochées ("IsUsed")
            var filteredTableauDescriptions = new ObservableCollection<TableauDescriptionSage>(tableauDescriptionSages.Where(l => l.IsUsed).ToList());

            // Building each row also writes that row's value into ValeurInfoLibreSageSelected on
            // the shared link objects. After the call, those fields hold the values of the last
            // row read.
            ArticleCompositions = ArticleComposition.GetArticles(SelectedInfoLibreLiaison.CB_Name, codeLiaisonComposition, LiaisonPrestashopSagesComposition, filteredTableauDescriptions);
            GenerateColumns();
        }
        /// <summary>
        /// Clears and rebuilds the grid columns in a fixed layout. First comes an editable checkbox
        /// bound to ToAdd, then a read-only star-width Reference column, then one read-only text
        /// column per ticked link, in snapshot order.
        /// </summary>
        private void GenerateColumns()
        {
            DynamicColumns.Clear();

            // Style pour les cellules de texte
            var textBlockStyle = new Style(typeof(TextBlock));
            textBlockStyle.Setters.Add(new Setter(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center));
            textBlockStyle.Setters.Add(new Setter(TextBlock.PaddingProperty, new Thickness(5, 0, 0, 0)));

            // Style pour les cellules de type checkbox
            var checkBoxStyle = new Style(typeof(CheckBox));
            checkBoxStyle.Setters.Add(new Setter(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center));
            checkBoxStyle.Setters.Add(new Setter(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center));
            // Colonne case à cocher
            DynamicColumns.Add(new DataGridCheckBoxColumn
            {
                Header = "Add",
                Binding = new System.Windows.Data.Binding("ToAdd") { UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged },
                IsThreeState = false,
                IsReadOnly = false,
                ElementStyle = checkBoxStyle
            });

            // Colonne fixe
            DynamicColumns.Add(new DataGridTextColumn
            {
                Header = "Reference",
                Binding = new System.Windows.Data.Binding("Reference"),
                IsReadOnly = true,
                Width = new DataGridLength(1, DataGridLengthUnitType.Star),
                ElementStyle = textBlockStyle,

            });

            // Générer les colonnes dynamiques pour chaque InfoLibreSage
            foreach (var infoLibre in LiaisonPrestashopSagesComposition)
            {
                // The header is the field name, and the binding reads the row dictionary through
                // its indexer. For example, a link on a field named TAILLE produces the header
                // TAILLE and the path InfoLibresValeurs[TAILLE].
                DynamicColumns.Add(new DataGridTextColumn
                {
                    Header = infoLibre.InfoLibreSageSelected.CB_Name,
                    Binding = new System.Windows.Data.Binding($"InfoLibresValeurs[{infoLibre.InfoLibreSageSelected.CB_Name}]"),
                    IsReadOnly = true,
                    ElementStyle = textBlockStyle
                });
            }

            // The DynamicColumns instance itself is unchanged. This notification lets bindings
            // that read the property pick up the rebuilt set.
            OnPropertyChanged(nameof(DynamicColumns));
        }
        /// <summary>
        /// Loads rows first if none are held, then keeps only those with ToAdd ticked; rows start
        /// ticked when loaded. Nothing is written when a duplicate combination is found. Otherwise
        /// it writes the article, its catalog link, one attribute-group record per ticked link, and
        /// one composition line with its attribute links per row.
        /// </summary>
        public void CreateComposition()
        {
            if (articleCompositions == null || articleCompositions.Count <= 0)
            {
                LoadComposition();
            }

            List <ArticleComposition> articleCompositionsToAdd = ArticleCompositions.Where(a => a.ToAdd).ToList();

            // These lists come from the current full lists at call time, not from the snapshot
            // that LoadComposition took.
            List<TableauDescriptionSage> TableauDescriptionsUsedList = TableauDescriptionSages.Where(a => a.IsUsed).ToList();
            List<LiaisonPrestashopSage> LiaisonPrestashopSagesUsedList = LiaisonPrestashopSages.Where(a => a.IsUsed).ToList();

            //verfie que les articles n'ont pas la même combinaison
            if (HasDuplicateCombinations(articleCompositionsToAdd, LiaisonPrestashopSagesUsedList))
            {
                // Stops before any database write, so a duplicate leaves no partial composition
                // behind.
                MessageBox.Show(
                    $"Impossible de créer la composition.\nDeux articles génèrent la même combinaison d'attributs.",
                    "Doublon détecté",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                return;
            }

            if (articleCompositionsToAdd.Count > 0)
            {
                //creation tableau description du produit
                string descriptionProduit = "";
                // With no candidate columns, the article description stays an empty string.
                if (tableauDescriptionSages.Count > 0)
                {
                    // Excludes a column named "Ordre de priorité". Position and Priority are
                    // compared as strings here, so "10" sorts before "2" and null sorts first.
                    List<TableauDescriptionSage> colonnes = TableauDescriptionsUsedList.Where(p => !p.ColumnName.Equals("Ordre de priorité")).OrderBy(p => p.Position).ThenBy(p => p.Priority).ToList();
                    // Rows are sorted by one key per description column, in column order: a value
                    // that parses as an int becomes an int, anything else stays text and null
                    // becomes "". For example, "2" and "10" sort as 2 then 10, not as text. When
                    // one column mixes both, SequenceComparer puts int values before text.
                    List<ArticleComposition> articlesTriees = articleCompositionsToAdd.OrderBy(a => colonnes.Select(c =>
                    {
                        // Looks the value up by ColumnName in the row's own copies. A column the
                        // row lacks yields null, which becomes an empty string below.
                        var valeur = a.TableauDescriptionV.FirstOrDefault(v => v.ColumnName == c.ColumnName)?.Value;

                        // Essayer de convertir en int
                        if (int.TryParse(valeur, out var valeurInt))
                        {
                            // Boxing the int keeps it distinguishable from text, so
                            // SequenceComparer can place numbers first.
                            return (object)valeurInt;
                        }

                        // Sinon retourner en string
                        return valeur ?? "";
                    }).ToArray(),new SequenceComparer()).ToList();

                    // Opens the table and its grey header row. Values are appended as raw strings
                    // into the HTML.
                    descriptionProduit = @"<p>Tableau Description</p><table style=""height: 90px; width: 100%; border-collapse: collapse; margin-left: auto; margin-right: auto;"" border=""1""><tbody>"
+ @" <tr style=""height: 18px; background-color: #d3d3d3;"">";

                    // En-têtes fixes
                    descriptionProduit += @"<td style=""width: 14.2857%; height: 18px; text-align: center;"">Référence</td>";
                    // Reference and Designation always lead, followed by one header per column in
                    // the same order used for the cells.
                    descriptionProduit += @"<td style=""width: 14.2857%; height: 18px; text-align: center;"">Désignation</td>";

                    // En-têtes dynamiques (colonnes de articleCompositionsToAdd)
                    foreach (var col in colonnes)
                    {
                        // Uses ColumnName, which a template can set to a label different from the
                        // field name.
                        descriptionProduit += @"<td style=""width: 14.2857%; height: 18px; text-align: center;"">" + col.ColumnName + "</td>";
                    }

                    descriptionProduit += "</tr>";

                    // Boucle pour les lignes des articles
                    foreach (var article in articlesTriees)
                    {
                        // One row per article in sorted order. The cell order matches the header
                        // order so that columns line up.
                        descriptionProduit += @"<tr style=""height: 18px;"">";

                        // Valeurs fixes
                        descriptionProduit += @"<td style=""width: 14.2857%; height: 18px;"">" + article.Reference + "</td>";
                        descriptionProduit += @"<td style=""width: 14.2857%; height: 18px;"">" + article.Designation + "</td>";

                        // Valeurs dynamiques (basées sur TableauDescriptionV)
                        foreach (var col in colonnes)
                        {
                            // A missing value becomes an empty cell, so every row has as many
                            // cells as the header.
                            var valeur = article.TableauDescriptionV.FirstOrDefault(v => v.ColumnName == col.ColumnName)?.Value ?? ""; // Récupérer ou vide
                            descriptionProduit += @"<td style=""width: 14.2857%; height: 18px; text-align: center;"">" + valeur + "</td>";
                        }

                        descriptionProduit += "</tr>";
                    }

                    // Closes the table after the last row; this is the finished string stored as
                    // Art_Description.
                    descriptionProduit += "</tbody></table>";
                }

                //------------------------------

                string redirectDefault = !string.IsNullOrEmpty(Global.GetConfig().ArticleRedirectionDefaut) ? Global.GetConfig().ArticleRedirectionDefaut : "404";
                // Redirect catalog and product ids are copied from the configuration unchanged.
                // Only the redirect type has a fallback, the string "404".
                int catalogRedirect = Global.GetConfig().ArticleRedirectionDefautCatalog;
                int productRedirect = Global.GetConfig().ArticleRedirectionDefautArticle;

                // The product name comes from the first ticked row in grid order, not in sorted
                // order, and is read again from F_ARTICLE by its reference.
                var reference = F_ARTICLE.ReadReference(articleCompositionsToAdd.First().Reference);
                var designation = reference.AR_Design;

                // Art_Ref is taken from ReferenceComposition, which LoadComposition fills with the
                // link code when it is left empty. Art_Sync starts false, and the catalog is set
                // just below.
                var localArticle = new Model.Local.Article
                {
                    Art_Name = designation,
                    Art_Type = 1, // 1 pour non virtuel
                    Art_Description = descriptionProduit,
                    Art_Description_Short = designation,
                    Art_MetaTitle = designation,
                    Art_MetaDescription = designation,
                    Art_MetaKeyword = Global.RemovePurgeMeta(designation, 255),
                    Art_LinkRewrite = Global.ReadLinkRewrite(designation),
                    Art_Active = Global.GetConfig().ImportArticleStatutActif,
                    Art_Dispo = true,
                    Art_AffPrix = true,
                    Art_Date = DateTime.Now,
                    Art_SyncPrice = true,
                    Art_Solde = false,
                    Art_Sync = false, // On n'importe pas l'éga dans Prestashop
                    Sag_Id = 0,
                    Cat_Id = 0,
                    Art_RedirectType = redirectDefault,
                    Art_RedirectCatalog = catalogRedirect,
                    Art_RedirectProduct = productRedirect,
                    Art_Pack = false,
                    Art_Ref = this.ReferenceComposition,
                    Art_Ean13 = string.Empty
                };
                // La première catégorie est la catégorie par défaut
                if (selectedLocalCatalog != null)
                {
                    // The selected catalog wins. The preset from Core.Temp is used only when
                    // nothing is selected; with neither, Cat_Id stays 0.
                    localArticle.Cat_Id = selectedLocalCatalog.Cat_Id;
                }
                if (localArticle.Cat_Id == 0 && Core.Temp.selectedcatalog_composition != 0)
                {
                    localArticle.Cat_Id = Core.Temp.selectedcatalog_composition;
                }
                // The steps that follow use localArticle.Art_Id as their foreign key, so they must
                // come after Add.
                localArticle.Add();

                // Maj ArticleCatalog
                var localArticleCatalog = Model.Local.ArticleCatalog.ReadArticleCatalog(localArticle.Art_Id, localArticle.Cat_Id);
                // Adds the article-to-catalog link only when it does not already exist, so a
                // repeated link is not inserted.
                if (localArticleCatalog == null)
                {
                    new Model.Local.ArticleCatalog { Art_Id = localArticle.Art_Id, Cat_Id = localArticle.Cat_Id }.Add();
                }




                // Records each ticked attribute group once for the article, before any per-row
                // attribute link refers to it.
                foreach (var liaison in LiaisonPrestashopSagesUsedList)
                {
                    var localcompoag = new Model.Local.CompositionArticleAttributeGroup()
                    {
                        Cag_ArtId = localArticle.Art_Id,
                        Cag_AttributeGroup_PreId = (int)liaison.AttributeGroupPs.IDAttributeGroup
                    };
                    localcompoag.Add();
                }

                // Only the first row in grid order becomes the default combination. For example,
                // with three ticked rows the first gets ComArt_Default true and the other two
                // false.
                bool IsCompositionDefault = true;
                foreach (var article in articleCompositionsToAdd)
                {

                    // One composition line per ticked row, pointing to that row's Sage cbMarq,
                    // with quantity 1, inactive and marked for sync.
                    var localComArt = new Model.Local.CompositionArticle
                    {
                        ComArt_Active = false, // désactivé par défaut : on défini l'ordre des attributs pour chaque déclinaison
                        ComArt_ArtId = localArticle.Art_Id, // local
                        ComArt_F_ARTICLE_SagId = article.CbMarqSage,
                        ComArt_F_ARTENUMREF_SagId = null, // n.a. pour composition
                        ComArt_F_CONDITION_SagId = null,
                        ComArt_Quantity = 1,
                        ComArt_Sync = true,
                        ComArt_Default = IsCompositionDefault
                    };
                    localComArt.Add();
                    IsCompositionDefault = false;

                    //Prestashop combinaison
                    foreach (var item in LiaisonPrestashopSagesUsedList)
                    {
                        var psRepository = new PsAttributeLangRepository();
                        // Finds the selected field's definition by name in the link's field list;
                        // its CB_Type chooses the formatting below.
                        var sageInfoLibre = item.InfoLibreSageList.Where(c => c.CB_Name == item.InfoLibreSageSelected.CB_Name).FirstOrDefault();

                        string rawValue = "";
                        // The key is the field name, which is the same key the row constructor
                        // used when filling InfoLibresValeurs.
                        rawValue = article.InfoLibresValeurs[item.InfoLibreSageSelected.CB_Name];

                        string formattedValue = rawValue; // valeur finale à comparer avec PsAttributeLang.Name
                        // Normalises the raw text so it can be compared with existing attribute
                        // names. Numbers get two decimals in the current culture; under a culture
                        // that uses a comma, "3" becomes "3,00". Text that fails to parse is kept
                        // as it is.
                        switch (sageInfoLibre.CB_Type)
                        {
                            // Si Type = Texte Long(9) ou Texte Court(22), ne rien faire
                            case 9:
                            case 22:
                                formattedValue = rawValue; break;

                            //Nombre réel
                            case 7:
                                if (double.TryParse(rawValue, out double dblVal))
                                {
                                    formattedValue = dblVal.ToString("F2"); // deux décimales
                                }
                                break;

                            //Montant
                            case 20:
                                if (decimal.TryParse(rawValue, out decimal decVal))
                                {
                                    formattedValue = decVal.ToString("F2"); // deux décimales
                                }
                                break;
                            case 3:  // Date Non Sage
                            case 14: // Date Sage
                                // Parses with the current culture and writes two-digit day and
                                // month and a four-digit year. The slashes are replaced by the
                                // culture's date separator.
                                if (DateTime.TryParse(rawValue, out DateTime dateVal))
                                {
                                    formattedValue = dateVal.ToString("dd/MM/yyyy"); // format actuel
                                }
                                break;

                            // Any other field type is compared exactly as read from the row.
                            default:
                                formattedValue = rawValue; break;
                        }
                        item.AttributeGroupPs.LoadPsAttributeLang((int)item.AttributeGroupPs.IDAttributeGroup);
                        // Matching is exact, case-sensitive equality between an attribute name and
                        // formattedValue. "Red" and "red" therefore count as different values.
                        var values = item.AttributeGroupPs.ListPsAttributeLang?.FirstOrDefault(a => a.Name == formattedValue);



                        // No existing name matched, so a new attribute is created in the group at
                        // the next position for the current shop. It is then given formattedValue
                        // as its name in each active language that lacks one. values ends up
                        // holding the last name created, whose IDAttribute is the new attribute.
                        if (values == null)
                        {
                            // On recupere le formatedValue en prestashop via la liaision par rapport a InfolibreSelected
                            var psAttributeRepository = new PsAttributeRepository();


                            // AJOUT AU NIVEAU PID
                            var prestashopattributeListtoAdd = new PsAttribute();
                            prestashopattributeListtoAdd.IDAttributeGroup = item.AttributeGroupPs.IDAttributeGroup;
                            prestashopattributeListtoAdd.Color = string.Empty;
                            prestashopattributeListtoAdd.Position = (int)psAttributeRepository.NextPosition();

                            prestashopattributeListtoAdd = psAttributeRepository.Add(prestashopattributeListtoAdd, Global.CurrentShop.IdShop);

                            var langRepository = new PsLangRepository();
                            var actifLang = langRepository.ListActive(1, Global.CurrentShop.IdShop);
                            foreach (var lang in actifLang)
                            {
                                // Skips a language that already has a name for this attribute, so
                                // no duplicate name row is added.
                                if (!psRepository.ExistAttributeLang(prestashopattributeListtoAdd.IDAttribute, lang.IDLang))
                                {
                                    values = new PsAttributeLang
                                    {
                                        IDAttribute = prestashopattributeListtoAdd.IDAttribute,
                                        IDLang = lang.IDLang,
                                        Name = formattedValue
                                    };
                                    psRepository.Add(values);
                                }
                            }


                        }

                        // Links this composition line to the group and to either the matched or
                        // the newly created attribute.
                        var localcompoaa = new Model.Local.CompositionArticleAttribute
                        {
                            Caa_ComArtId = localComArt.ComArt_Id,
                            Caa_AttributeGroup_PreId = (int)item.AttributeGroupPs.IDAttributeGroup,
                            Caa_Attribute_PreId = (int)values.IDAttribute
                        };
                        localcompoaa.Add();
                        values = null;
                    }

                }
                // On success, clearing the link code through its property also disables the create
                // command. The stored rows are replaced with an empty collection, so the next call
                // runs LoadComposition again.
                MessageBox.Show("Création effectué");
                CodeLiaisonComposition = "";
                ReferenceComposition = "";
                articleCompositions = new ObservableCollection<ArticleComposition>();
            }

            else
            {
                // Reached when rows were loaded but none is ticked; nothing is written.
                MessageBox.Show("Aucun Article dans la composition as créer");
            }


        }


        /// <summary>
        /// Orders key arrays column by column and returns at the first difference. At each
        /// position, an int sorts before a non-int; values of the same kind use
        /// Comparer&lt;object&gt;.Default. Example: [2,"x"] against [10,"a"] gives -1 from 2 &lt;
        /// 10. Arrays built in CreateComposition have one element per column, so both arrays have
        /// the same length.
        /// </summary>
        public class SequenceComparer : IComparer<object[]>
        {
            public int Compare(object[] x, object[] y)
            {
                for (int i = 0; i < x.Length; i++)
                {
                    int comparison = (x[i] is int) != (y[i] is int) ? (x[i] is int ? -1 : 1) : Comparer<object>.Default.Compare(x[i], y[i]);
                    if (comparison != 0)
                    {
                        return comparison; // Retourne le résultat de la première colonne différente
                    }
                }
                return 0; // Les tableaux sont égaux colonne par colonne
            }
        }

        /// <summary>
        /// Builds one key per article by joining its trimmed, lower-cased link values with "|", in
        /// link order, and reports true at the first key seen twice. Example: "Rouge " with "M",
        /// and "rouge" with "m", both give "rouge|m". Null values join as empty, and an empty list
        /// returns false.
        /// </summary>
        private bool HasDuplicateCombinations(List<ArticleComposition> compositions, List<LiaisonPrestashopSage> liaisons)
        {
            var combinationSet = new HashSet<string>();

            foreach (var article in compositions)
            {
                // Concatène toutes les valeurs dans l'ordre des liaisons
                string combination = string.Join("|", liaisons.Select(l =>
                    article.InfoLibresValeurs[l.InfoLibreSageSelected.CB_Name]?.Trim().ToLower()));

                if (!combinationSet.Add(combination))
                {
                    return true; // Doublon détecté
                }
            }

            return false;
        }


        /// <summary>
        /// Raises notifications only on a real change. InvalidateRequerySuggested makes WPF call
        /// CanExecute again, so the create button enables or disables at once.
        /// </summary>
        public bool CanCreateComposition
        {
            get => _canCreateComposition;
            set
            {
                if (_canCreateComposition != value)
                {
                    _canCreateComposition = value;
                    OnPropertyChanged(nameof(CanCreateComposition));
                    //  Déclenche la réévaluation de toutes les commandes dépendantes
                    CommandManager.InvalidateRequerySuggested();
                }
            }
        }

        /// <summary>
        /// Liste des infolibres article
        /// </summary>
        public List<ZALTALOR.Model.Sage.cbSysLibre> InfoLibreArticle
        {
            get { return this.infoLibreArticle; }
            set
            {
                this.infoLibreArticle = value;
                OnPropertyChanged(nameof(this.InfoLibreArticle));
            }
        }
        /// <summary>
        /// InfoLibre de  Liaison selected
        /// </summary>
        public ZALTALOR.Model.Sage.cbSysLibre SelectedInfoLibreLiaison
        {
            get
            {
                return this.selectedInfoLibreLiaison;
            }
            set
            {
                this.selectedInfoLibreLiaison = value;
                OnPropertyChanged(nameof(SelectedInfoLibreLiaison));
            }
        }
        /// <summary>
        /// Permet de stocker le code de liaison
        /// </summary>
        public string CodeLiaisonComposition
        {
            get
            {
                return this.codeLiaisonComposition;
            }
            // Any non-empty code enables creation. Null or "" disables it, which is what happens
            // after a successful CreateComposition.
            set
            {
                this.codeLiaisonComposition = value;
                OnPropertyChanged(nameof(CodeLiaisonComposition));
                if (!string.IsNullOrEmpty(codeLiaisonComposition))
                {
                    this.CanCreateComposition = true;
                }
                else
                {
                    this.CanCreateComposition= false;
                }
            }
        }

        public ObservableCollection<ArticleComposition> ArticleCompositions
        {
            get
            {
                return this.articleCompositions;
            }
            set
            {
                this.articleCompositions = value;
                OnPropertyChanged(nameof(ArticleCompositions));
            }
        }

        public ICommand SaveModeleCommand { get; set; }
        public ICommand LoadModeleCommand { get; set; }


        private List<Modele> modelesList;
        public List<Modele> ModelesList
        {
            get { return modelesList; }
            set
            {
                modelesList = value;
                OnPropertyChanged(nameof(ModelesList));
            }
        }

        private Modele selectedModele;
        public Modele SelectedModele
        {
            get { return selectedModele; }
            set
            {
                selectedModele = value;
                OnPropertyChanged(nameof(SelectedModele));
            }
        }
        /// <summary>
        /// Asks for a name, then builds a template from the ticked links, the ticked columns, the
        /// catalog name and the linking field. A template with the same name is replaced. The whole
        /// list is written to the JSON file and reloaded. Any exception, including a missing
        /// linking field, is shown in a message box.
        /// </summary>
        private void SaveModele()
        {
            try
            {
                ChoixModeleName choixmodelename = new ChoixModeleName("");
                var dialog = choixmodelename.ShowDialog();
                // Cancelling the dialog returns without changing the list or the file.
                if (dialog != true) return;

                Modele newModele = new Modele();
                newModele.ModeleName = choixmodelename.ModeleName;

                // Template names match with exact, case-sensitive equality.
                var modActuel = ModelesList.FirstOrDefault(m => m.ModeleName == newModele.ModeleName);

                // Ajouter les données actuelles dans le modèle
                newModele.LiaisonPrestashopSages = new ObservableCollection<LiaisonPrestashopSage>(LiaisonPrestashopSages.Where(l => l.IsUsed).ToList());
                newModele.TableauDescriptionSages = new ObservableCollection<TableauDescriptionSage>(TableauDescriptionSages.Where(t => t.IsUsed).ToList());

                if (selectedLocalCatalog != null)
                {
                    newModele.SelectedLocalCatalogName = SelectedLocalCatalog.Name;
                }
                if (selectedInfoLibreLiaison == null)
                {
                    // Thrown before the list is changed, so the file and the in-memory templates
                    // stay as they were.
                    throw new Exception("Un code de liaison doit être sélectionner pour le modéle");
                }
                else
                {
                    newModele.SelectedInfoLibreLiaison = SelectedInfoLibreLiaison;
                }
               
                // The template with the same name is removed, and the new one is appended at the
                // end of the list.
                if (modActuel != null)
                {
                    ModelesList.Remove(modActuel);
                }
                ModelesList.Add(newModele);

                // Sérialiser en JSON
                string json = JsonConvert.SerializeObject(ModelesList, Formatting.Indented);
                File.WriteAllText(jsonFilePath, json);
                SelectedModele = newModele;
                MessageBox.Show("Modèle sauvegardé avec succès !");
                // Reloads the list from the file, so ModelesList holds fresh objects read back
                // from disk.
                LoadDataModele();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur lors de la sauvegarde : " + ex.Message);
            }
        }

        /// <summary>
        /// Does nothing without a selected template. It rebuilds both lists from source, then
        /// reapplies the template onto them. Links are matched by attribute group Name, and only
        /// when their field still exists among the article fields. Columns are matched by field
        /// name, and their name, position and priority are copied.
        /// </summary>
        private void LoadModele()
        {
            if (selectedModele != null)
            {
                LiaisonPrestashopSages = LiaisonPrestashopSage.GetAllLiaison();
                // Reassigning through the property re-attaches the change handlers and sorts the
                // list. Each Position or Priority copied below therefore triggers another sort.
                TableauDescriptionSages = TableauDescriptionSage.GetTableauDescriptions();

                foreach (var liaison in SelectedModele.LiaisonPrestashopSages)
                {

                    if (InfoLibreArticle.Exists(i => i.CB_Name == liaison.InfoLibreSageSelected.CB_Name))
                    {
                        var match = LiaisonPrestashopSages.FirstOrDefault(l => l.AttributeGroupPs.Name == liaison.AttributeGroupPs.Name);
                        if (match != null)
                        {

                            match.IsUsed = true;
                            // The field object assigned here comes from the template file.
                            match.InfoLibreSageSelected = liaison.InfoLibreSageSelected;
                            OnPropertyChanged(nameof(LiaisonPrestashopSages));
                        }
                        }
                }

                foreach (var tableau in SelectedModele.TableauDescriptionSages)
                {
                    var match = TableauDescriptionSages.FirstOrDefault(l => l.InfoLibreSage.CB_Name == tableau.InfoLibreSage.CB_Name);
                    if (match != null)
                    {
                        match.IsUsed = true;
                        match.ColumnName = tableau.ColumnName;
                        match.Position = tableau.Position;
                        match.Priority = tableau.Priority;
                        OnPropertyChanged(nameof(TableauDescriptionSages));
                    }
                }
                // Looks for the saved name among top-level catalogs by Name, then through the tree
                // by Cat_Name. With no match, SelectedLocalCatalog becomes null and the label
                // keeps its old text.
                if (!string.IsNullOrEmpty(SelectedModele.SelectedLocalCatalogName))
                {
                    var catalogue = ListLocalCatalog.Where(c => c.Name == SelectedModele.SelectedLocalCatalogName).FirstOrDefault();
                    if (catalogue == null)
                    {
                        catalogue = FindCatalogRecursive(ListLocalCatalog, SelectedModele.SelectedLocalCatalogName);

                    }
                    SelectedLocalCatalog = catalogue;
                }
                // Picks the instance held in InfoLibreArticle rather than the deserialized copy,
                // so the selection is the same object the list contains.
                if (infoLibreArticle.Exists(i => i.CB_Name == selectedModele.SelectedInfoLibreLiaison.CB_Name))
                {
                    SelectedInfoLibreLiaison = InfoLibreArticle.Where(c => c.CB_Name == selectedModele.SelectedInfoLibreLiaison.CB_Name).FirstOrDefault();
                }
                
            }

        }

        /// <summary>
        /// Sets the template path, creates the folder if needed and reads the file. A missing file
        /// gives an empty list. Errors are shown in a message box and leave ModelesList as it was.
        /// </summary>
        private void LoadDataModele()
        {
            try
            {
               
                jsonFilePath = Path.Combine(folderPath, "modeles.json");


                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                // Charger depuis JSON
                if (File.Exists(jsonFilePath))
                {
                    string json = File.ReadAllText(jsonFilePath);
                    // With ObjectCreationHandling.Replace, Json.NET creates new collection and
                    // object values instead of filling ones that already exist.
                    ModelesList = JsonConvert.DeserializeObject<List<Modele>>(json, new JsonSerializerSettings
                    {
                        ObjectCreationHandling = ObjectCreationHandling.Replace
                    });
                }
                else
                {
                    ModelesList = new List<Modele>();
                }

                OnPropertyChanged(nameof(ModelesList));
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur lors du chargement des modèles : " + ex.Message);
            }
        }



        public ObservableCollection<LiaisonPrestashopSage> LiaisonPrestashopSages
        {
            get { return liaisonPrestashopSages; }
            set
            {
                liaisonPrestashopSages = value;
                OnPropertyChanged(nameof(LiaisonPrestashopSages));
            }
        }

        /// <summary>
        /// Moves the PropertyChanged handler from the old items to the new ones, then sorts. Items
        /// added to the collection later are not hooked.
        /// </summary>
        public ObservableCollection<TableauDescriptionSage> TableauDescriptionSages
        {
            get { return tableauDescriptionSages; }
            set
            {
                // Détachez les anciens événements
                if (tableauDescriptionSages != null)
                {
                    foreach (var item in tableauDescriptionSages)
                    {
                        item.PropertyChanged -= Item_PropertyChanged;
                    }
                }

                tableauDescriptionSages = value;

                // Attachez les événements aux nouveaux éléments
                if (tableauDescriptionSages != null)
                {
                    foreach (var item in tableauDescriptionSages)
                    {
                        item.PropertyChanged += Item_PropertyChanged;
                    }
                }

                OnPropertyChanged(nameof(TableauDescriptionSages));
                OrderByPosition();
            }
        }
        /// <summary>
        /// Only a change to Position or Priority triggers a sort, because only those two keys
        /// affect the order.
        /// </summary>
        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(TableauDescriptionSage.Position) || e.PropertyName == nameof(TableauDescriptionSage.Priority))
            {
                OrderByPosition();
            }
        }

        /// <summary>
        /// Sorts by Position, then Priority, parsed as ints. Empty or non-numeric values go last
        /// through int.MaxValue. Example: positions "10", null, "2" become 2, 10, null. The same
        /// instances are then cleared and added back into the existing collection, so bindings to
        /// it stay valid.
        /// </summary>
        private void OrderByPosition()
        {
            var sortedList = tableauDescriptionSages
                        .OrderBy(p => int.TryParse(p.Position, out var pos) ? pos : int.MaxValue)
                        .ThenBy(p => int.TryParse(p.Priority, out var pri) ? pri : int.MaxValue)
                        .ToList();

            tableauDescriptionSages.Clear();
            foreach (var item in sortedList)
            {
                tableauDescriptionSages.Add(item);
            }
            
        }

        /// <summary>
        /// Pairs one shop attribute group with the article free field that supplies its values;
        /// IsUsed marks it as part of the composition.
        /// </summary>
        public class LiaisonPrestashopSage : Context
        {
            #region Variables

            private PsAttributeGroupLang attributeGroupPs;
            private bool isUsed;
            private List<cbSysLibre> infoLibreSageList;
            private cbSysLibre infoLibreSageSelected;
            /// <summary>
            /// Overwritten by every row built in ArticleComposition, so it holds the value of the
            /// last row read.
            /// </summary>
            private string valeurInfoLibreSageSelected;
            #endregion
            
            public PsAttributeGroupLang AttributeGroupPs
            {
                get 
                { 
                    return this.attributeGroupPs; 
                }
                set 
                { 
                    this.attributeGroupPs = value; 
                    OnPropertyChanged(nameof(AttributeGroupPs)); 
                }
            }
            public bool IsUsed
            {
                get
                {
                    return this.isUsed;
                }
                set
                {
                    this.isUsed = value;
                    OnPropertyChanged(nameof(IsUsed));
                }
            }
            /// <summary>
            /// Kept out of template files; GetAllLiaison fills it again for every entry.
            /// </summary>
            [JsonIgnore]
            public List<cbSysLibre> InfoLibreSageList
            {
                get { return this.infoLibreSageList; }
                set
                {
                    this.infoLibreSageList = value;
                    OnPropertyChanged(nameof(InfoLibreSageList));
                }
            }

            public cbSysLibre InfoLibreSageSelected
            {
                get
                {
                    return this.infoLibreSageSelected;
                }
                set
                {
                    this.infoLibreSageSelected = value;
                    OnPropertyChanged(nameof(InfoLibreSageSelected));
                }
            }
            [JsonIgnore]
            public string ValeurInfoLibreSageSelected
            {
                get
                {
                    return this.valeurInfoLibreSageSelected;
                }
                set
                {
                    this.valeurInfoLibreSageSelected = value;
                    OnPropertyChanged(nameof(ValeurInfoLibreSageSelected));
                }
            }

            private LiaisonPrestashopSage()
            {
            }

            /// <summary>
            /// Lists the attribute groups in the Global.lang language and makes one unticked entry
            /// per group with no field chosen. All entries share the same field-list instance.
            /// </summary>
            public static ObservableCollection<LiaisonPrestashopSage> GetAllLiaison()
            {
                var liaisonPrestashopSages = new ObservableCollection<LiaisonPrestashopSage>();
                PsAttributeGroupLangRepository psAttributeGroupLang = new PsAttributeGroupLangRepository();
                var attributeGroups = psAttributeGroupLang.List(Global.lang.Value);
                var infoLibreSageList = ZALTALOR.Model.Sage.cbSysLibre.ListFileOrderByPosition(ZALTALOR.Model.Sage.cbSysLibre.CB_FileEnum.F_ARTICLE);

                foreach (var attributeGroupPs in attributeGroups)
                {
                    liaisonPrestashopSages.Add(new LiaisonPrestashopSage
                    {
                        AttributeGroupPs = attributeGroupPs,
                        InfoLibreSageList = infoLibreSageList,
                        IsUsed = false,
                        InfoLibreSageSelected = null
                    });
                }
                return liaisonPrestashopSages;
            }
        }

        /// <summary>
        /// Describes one column of the product description table. Per-row copies kept in
        /// ArticleComposition.TableauDescriptionV also carry that row's Value.
        /// </summary>
        public class TableauDescriptionSage : Context
        {
            #region Variables
            private bool isUsed;
            private ZALTALOR.Model.Sage.cbSysLibre infoLibreSage;
            private string position;
            private string priority;
            private string columnName;
            /// <summary>
            /// A plain field, set only on per-row copies and raising no change notification.
            /// Json.NET serializes public fields too, so it appears in template files.
            /// </summary>
            public string Value;

            public bool IsUsed
            {
                get
                {
                    return this.isUsed;
                }
                set
                {
                    this.isUsed = value;
                    OnPropertyChanged(nameof(IsUsed));
                }
            }

            public ZALTALOR.Model.Sage.cbSysLibre InfoLibreSage
            {
                get {
                    return this.infoLibreSage;
                }
                set
                {
                    this.infoLibreSage = value;
                    OnPropertyChanged(nameof(InfoLibreSage));
                }
            }
            /// <summary>
            /// Kept as text so the user can enter anything. The context parses it as an int when
            /// sorting, and CreateComposition compares it as text.
            /// </summary>
            public string Position
            {
                get
                {
                    return this.position;
                }
                set
                {
                    this.position = value;
                    OnPropertyChanged(nameof(Position));

                }
            }
            public string Priority
            {
                get
                {
                    return this.priority;
                }
                set
                {
                    this.priority = value;
                    OnPropertyChanged(nameof(Priority));

                }
            }
            public string ColumnName
            {
                get
                {
                    return this.columnName;
                }
                set
                {
                    this.columnName = value;
                    OnPropertyChanged(nameof(ColumnName));
                }
            }
            #endregion
            public string Error
            {
                // Always returns null.
                get { return null; }
            }

            public TableauDescriptionSage() { }
            /// <summary>
            /// One unticked entry per article free field, in field order, with ColumnName
            /// defaulting to the field name. Position and Priority are set through their fields, so
            /// building the list raises no sort.
            /// </summary>
            public static ObservableCollection<TableauDescriptionSage> GetTableauDescriptions()
            {
                var tableauDescriptions = new ObservableCollection<TableauDescriptionSage>();

                foreach (var sage in cbSysLibre.ListFileOrderByPosition(cbSysLibre.CB_FileEnum.F_ARTICLE))
                {
                    tableauDescriptions.Add(new TableauDescriptionSage
                    {
                        IsUsed = false,
                        InfoLibreSage = sage,
                        position = null,
                        priority = null,
                        ColumnName = sage.CB_Name
                    });
                }
                return tableauDescriptions;
            }
        }

        /// <summary>
        /// The shape each template takes in modeles.json.
        /// </summary>
        public class Modele
        {
            public string ModeleName { get; set; }
            public cbSysLibre SelectedInfoLibreLiaison { get; set; } // Stocke la sélection de la liaison
            public string SelectedLocalCatalogName { get; set; }
            public ObservableCollection<LiaisonPrestashopSage> LiaisonPrestashopSages { get; set; }
            public ObservableCollection<TableauDescriptionSage> TableauDescriptionSages { get; set; }
        }

        /// <summary>
        /// One F_ARTICLE row matched by the linking value. It holds the values of the ticked links,
        /// keyed by field name, and copies of the description columns with their values.
        /// </summary>
        public class ArticleComposition : Context
        {
            #region Variables
            private bool toAdd;
            private string reference;
            private string designation;
            private int cbMarqSage;
            #endregion

            public bool ToAdd
            {
                get
                {
                    return this.toAdd;
                }
                set
                {
                    this.toAdd = value;
                    OnPropertyChanged(nameof(ToAdd));
                }
            }

            public string Reference { get; set; }
            public string Designation { get; set; }

            public int CbMarqSage { get; set; }

            /// <summary>
            /// Keys are field names of the ticked links. Two ticked links on the same field make
            /// Dictionary.Add throw an ArgumentException while the row is being built.
            /// </summary>
            public Dictionary<string, string> InfoLibresValeurs { get; set; } = new Dictionary<string, string>();

            public List<TableauDescriptionSage> TableauDescriptionV { get; set; } = new List<TableauDescriptionSage>();

            private ArticleComposition()
            {
            }

            /// <summary>
            /// The direct casts need AR_Ref and AR_Design to hold non-null strings and cbMarq to
            /// hold an int. A DBNull there throws InvalidCastException. Rows start ticked for
            /// addition.
            /// </summary>
            private ArticleComposition(SqlDataReader reader, ObservableCollection<LiaisonPrestashopSage> InfoLibresSage, ObservableCollection<TableauDescriptionSage> tableauDescriptionSages)
            {
                // Initialiser `ToAdd`
                ToAdd = true;

                Reference = (string)reader["AR_Ref"];
                CbMarqSage = (int)reader["cbMarq"];
                Designation = (string)reader["AR_Design"];



                foreach (var columnOk in tableauDescriptionSages)
                {
                    // A DBNull value turns into an empty string through ToString, so every
                    // description column gets a value.
                    var readerValue1 = reader[columnOk.InfoLibreSage.CB_Name ?? ""];
                    TableauDescriptionV.Add(new TableauDescriptionSage { ColumnName = columnOk.ColumnName, InfoLibreSage = columnOk.InfoLibreSage, IsUsed = true, Value = readerValue1.ToString(), Position = columnOk.Position, Priority = columnOk.Priority });


                    }

                // Dynamically add InfoLibresSage properties
                foreach (var infoLibreSage in InfoLibresSage)
                {
                    var readerValue = reader[infoLibreSage.InfoLibreSageSelected.CB_Name ?? ""];

                    // A DBNull value is stored as an empty string, so the grid and the duplicate
                    // check see "" rather than null.
                    if (readerValue != DBNull.Value)
                    {
                        infoLibreSage.ValeurInfoLibreSageSelected = readerValue.ToString();
                    }
                    else
                    {
                        infoLibreSage.ValeurInfoLibreSageSelected = string.Empty;
                    }

                    InfoLibresValeurs.Add(infoLibreSage.InfoLibreSageSelected.CB_Name, infoLibreSage.ValeurInfoLibreSageSelected);
                }
            }



            /// <summary>
            /// Selects AR_Ref, cbMarq and AR_Design, one column per ticked link and one per ticked
            /// description column. Rows are filtered on the linking field equal to a parameter and
            /// returned in reader order. The query has no ORDER BY, so SQL Server does not
            /// guarantee that order, and it decides which row ends up first.
            /// </summary>
            public static ObservableCollection<ArticleComposition> GetArticles(string InfoLibreLiaison, string InfoLibreLiaisonValue, ObservableCollection<LiaisonPrestashopSage> InfoLibresSage, ObservableCollection<TableauDescriptionSage> tableauDescriptions)
            {
                var articles = new ObservableCollection<ArticleComposition>();
                using (SqlConnection conn = new SqlConnection(Settings.Default.SAGEConnectionString))
                {
                    // Construction dynamique de la requête
                    string query = "SELECT AR_Ref, cbMarq,AR_Design ";

                    // Ajout dynamique des InfoLibresSage
                    foreach (var infoLibreSage in InfoLibresSage)
                    {
                        // Adds one bracketed column per ticked link, built from its selected
                        // field.
                        query += $", [{infoLibreSage.InfoLibreSageSelected}]";
                    }

                    foreach (var tableauDescription in tableauDescriptions)
                    {
                        query += ", [" + tableauDescription.InfoLibreSage.CB_Name + "]";
                    }


                    // The table name gets the configured Sage prefix. The linking field name goes
                    // into the query text, while its value is passed as the @valeurLiaison
                    // parameter.
                    query += "FROM " + Global.prefixtableSage + "F_ARTICLE WHERE [" + InfoLibreLiaison + "] = @valeurLiaison";

                    conn.Open();
                    using (SqlCommand cmd = Global.CreateCommandWithTimeout(query, conn, 60))
                    {
                        // A null link value is sent as an empty string, so only rows whose field
                        // equals "" match.
                        cmd.Parameters.AddWithValue("@valeurLiaison", (object)InfoLibreLiaisonValue ?? string.Empty);
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                articles.Add(new ArticleComposition(reader, InfoLibresSage, tableauDescriptions));
                            }
                        }
                    }
                }
                return articles;
            }
        }
    }
}
