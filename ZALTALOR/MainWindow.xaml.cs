/*
 * Runs named maintenance tasks in two ways: from command-line arguments in the constructor, after
 * a licence check and under a database application lock, or from buttons that start the same
 * ExecuteTask on a background thread or open a dedicated window. ExecuteTask picks the work by
 * task name, loads the shared depot or customer lists that the article tasks read first, and
 * records start, end and error entries in the static logInformations. ArticlesSynchronises narrows
 * the synchronised article ids to one reference. The other handlers read the selected customer,
 * the reference, the piece number or the FTP fields on the UI thread, then open windows or start
 * Task.Run work.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using MySqlConnector;
using ZALTALOR.Contexts;
using ZALTALOR.Core;
using ZALTALOR.Core.Tools;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;

namespace ZALTALOR
{
    /// <summary>
    /// Fenêtre principale. Avec des arguments (tâche planifiée ou programme externe Sage :
    /// "&lt;Tâche&gt; -Ref=&lt;référence&gt;"), la tâche s'exécute ici dans le constructeur et la
    /// fenêtre n'est jamais affichée.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Static, so ExecuteTask and the background handlers write to it from worker threads. The
        /// first argument is 0 for start and end entries, 1 for an unavailable task or an unmapped
        /// column, and 2 for errors.
        /// </summary>
        public static LogInformations logInformations = new LogInformations();

        public MainWindow()
        {
            InitializeComponent();

            // App laisse passer l'erreur SQL 4060 (base absente) : la base est créée ici ; refusée, ZaltaLor se ferme.
            if (!creerBDZaltaLor.checkBD())
                Environment.Exit(0);

            // GetCommandLineArgs puts the executable path first, so it is dropped; args[0] is then
            // the task name. For example, "SynchroStock -Ref=A12" gives ["SynchroStock",
            // "-Ref=A12"].
            string[] args = Environment.GetCommandLineArgs().Skip(1).ToArray();
            // Without arguments nothing runs here, and the window is used through the handlers
            // below.
            if (args.Length > 0)
            {
                // The prefix test ignores case and Substring(5) drops the five characters of
                // "-Ref=", so "-ref=A12" gives "A12". The first match wins; with none the
                // reference is null, and ExecuteTask then works on all synchronised articles.
                string reference = args.Where(a => a.StartsWith("-Ref=", StringComparison.OrdinalIgnoreCase))
                    .Select(a => a.Substring(5)).FirstOrDefault();
                // The first read of LicenseIsActive triggers the server request. Every result
                // other than enabled (disabled, refused, unreachable) skips the task.
                if (UpdateVersion.LicenseIsActive == UpdateVersion.LicenceActivation.enabled)
                {
                    // Une tâche planifiée encore en cours n'est pas relancée (verrou sp_getapplock de la base ZaltaLor)
                    try
                    {
                        // The lock name joins all arguments, so "SynchroStock -Ref=A" and
                        // "SynchroStock -Ref=B" get different names and are not kept apart. The
                        // lambda ignores the connection and transaction it receives. Any exception
                        // from this call is written to the log and the task does not run.
                        SqlLockExecutor.ExecuteWithAppLock("ZALTALOR " + string.Join(" ", args), (connection, transaction) => { ExecuteTask(args[0], reference); return true; });
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("Tâche " + args[0] + " non exécutée : " + ex.Message, false);
                    }
                }
                else
                    Log.WriteLog("Licence non active : la tâche " + args[0] + " n'est pas exécutée.", false);
            }
        }

        /// <summary>
        /// Lance la tâche nommée comme dans la fiche des tâches (FicheTaches). Les tâches sans
        /// traitement dans ZaltaLor sont seulement signalées dans le journal.
        /// </summary>
        public static void ExecuteTask(string task, string reference)
        {
            // Written before the try block; the reference is added only when one was given.
            logInformations.Add(0, DateTime.Now.ToString(), task, "Début de la tâche " + task + (string.IsNullOrEmpty(reference) ? "" : " -Ref=" + reference), "");
            // From here on, an exception in any task is logged, mailed and recorded at level 2
            // instead of reaching the caller.
            try
            {
                // Dépôts lus par les tâches qui synchronisent les articles (stock, prix)
                if (task == "SynchroArticle" || task == "SynchroStock" || task == "SynchroStockPrice")
                    Core.Sync.SynchronisationArticle.Supplies = Supply.ListActive(true);
                switch (task)
                {
                    // Customers are loaded for this task and SynchroStockPrice, but not for
                    // SynchroStock.
                    case "SynchroArticle":
                        Temp.LoadListCustomer();
                        foreach (int article in ArticlesSynchronises(reference))
                        {
                            Core.Sync.SynchronisationArticle synchronisation = new Core.Sync.SynchronisationArticle();
                            // pre_id comes back as 0 when no shop id is produced; only a nonzero
                            // id sends the conditionings.
                            synchronisation.Exec(article, out uint pre_id);
                            // Conditionnements vers les caractéristiques, après celles de l'article envoyé
                            if (pre_id != 0)
                                synchronisation.SendConditioningToFeature(Article.ReadArticle(article));
                        }
                        break;
                    // Goes through the stock-only Core.Transfert class, which writes each log line
                    // as its own entry.
                    case "SynchroStock":
                        foreach (int article in ArticlesSynchronises(reference))
                            new Core.Transfert.TransfertStock().Exec(article);
                        break;
                    case "SynchroStockPrice":
                        Temp.LoadListCustomer();
                        foreach (int article in ArticlesSynchronises(reference))
                        {
                            // Unlike SynchroStock, all the lines for one article are joined into a
                            // single log entry.
                            new Core.Transfert.TransfertStockPrice().Exec(article, out List<string> log_chrono, out uint pre_id);
                            if (log_chrono.Count > 0)
                                Log.WriteLog(string.Join(Environment.NewLine, log_chrono), false);
                        }
                        break;
                    case "SynchroFournisseur":
                        // The reference is not used; every synchronised supplier is processed.
                        foreach (int supplier in Supplier.ListIdSync(true))
                            new Core.Sync.SynchronisationFournisseur().Exec(supplier);
                        break;
                    case "ImportSageStatInfolibreArticle":
                        foreach (int article in ArticlesSynchronises(reference))
                            new Core.ImportSage.ImportStatInfoLibreArticle().Exec(article);
                        break;
                    // Ces fenêtres font leur travail dans leur constructeur.
                    case "SynchroEncoursClient":
                        // Created without arguments and never shown.
                        new GARDENIACustomerOutstanding();
                        break;
                    case "ExportGARDENIABalance":
                        new GARDENIABalanceOutstanding();
                        break;
                    case "SynchroGroupCodeRisque":
                        new SynchroGroupInfoLibre();
                        break;
                    case "ImportSageArticle":
                        // Needs a reference. ShowDialog blocks the calling thread until the dialog
                        // closes.
                        F_ARTICLE f_article = string.IsNullOrEmpty(reference) ? null : F_ARTICLE.ReadReference(reference);
                        if (f_article != null)
                            new View.Import.ImportSage.ChoixCatalogueImportArticle(f_article).ShowDialog();
                        break;
                    default:
                        // The return skips the dispatcher pass and the "Fin" entry, so an unknown
                        // task leaves only its start entry and this level-1 entry.
                        logInformations.Add(1, DateTime.Now.ToString(), task, "Tâche " + task + " non disponible dans cette version", "");
                        return;
                }
                // Laisse passer les journaux que les fenêtres ont postés avant l'arrêt de l'application
                System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(() => { }, System.Windows.Threading.DispatcherPriority.Background);
                logInformations.Add(0, DateTime.Now.ToString(), task, "Fin de la tâche " + task, "");
            }
            catch (Exception ex)
            {
                // On this path the "Fin" entry is not written.
                Log.WriteLogError(ex, false);
                Error.SendMailError(ex.ToString());
                logInformations.Add(2, DateTime.Now.ToString(), task, "Erreur de la tâche " + task + " : " + ex.Message, "");
            }
        }

        /// <summary>
        /// Articles synchronisés ; avec une référence, seulement l'article de cette référence.
        /// </summary>
        private static List<int> ArticlesSynchronises(string reference)
        {
            // With a reference, the result holds at most that article, and only if it is in the
            // synchronised list. For example, a reference that resolves to Art_Id 42 gives [42]
            // from [7, 42], but [] from [7]. An unknown reference also gives [].
            List<int> list = Article.ListIdSync(true);
            if (string.IsNullOrEmpty(reference))
                return list;
            Article article = Article.ReadReference(reference);
            return article == null ? new List<int>() : list.Where(id => id == article.Art_Id).ToList();
        }

        /// <summary>
        /// Errors are mailed and the window still opens, with whatever lists were filled before the
        /// failure.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                ComboBoxCustomer.ItemsSource = Customer.List();
                ComboBoxCatalog.ItemsSource = Catalog.List();
                // Un bouton par fichier Commentaires\<clef>.txt
                string commentaires = AppDomain.CurrentDomain.BaseDirectory + "\\Commentaires";
                // Without the folder there are no warning buttons. Each file name without its
                // extension becomes a button's Content, which ButtonAvertissement_Click passes
                // back.
                if (Directory.Exists(commentaires))
                    ItemsControlAvertissements.ItemsSource = Directory.GetFiles(commentaires, "*.txt").Select(Path.GetFileNameWithoutExtension).ToList();
            }
            catch (Exception ex)
            {
                Error.SendMailError(ex.ToString());
            }
        }

        private void RunInBackground(string task)
        {
            // Read here because WPF controls belong to the UI thread; an empty text gives "",
            // which ExecuteTask treats as no reference.
            string reference = TextBoxReference.Text.Trim();
            // Not awaited; the outcome is visible only through logInformations.
            Task.Run(() => ExecuteTask(task, reference));
        }

        private Customer SelectedCustomer()
        {
            // Shows a message and returns null when no customer is chosen; callers test for null.
            if (ComboBoxCustomer.SelectedItem == null)
                MessageBox.Show("Veuillez d'abord choisir un client.", "ZaltaLor", MessageBoxButton.OK, MessageBoxImage.Information);
            return ComboBoxCustomer.SelectedItem as Customer;
        }

        private List<Customer> SelectedCustomers()
        {
            // Returns null rather than an empty list when no customer is selected, which is the
            // state ButtonTousClients_Click sets.
            return ComboBoxCustomer.SelectedItem is Customer customer ? new List<Customer> { customer } : null;
        }

        private void ButtonTousClients_Click(object sender, RoutedEventArgs e)
        {
            ComboBoxCustomer.SelectedItem = null;
        }

        private Article SelectedArticle()
        {
            // Reads the ZaltaLor article by trimmed reference; both a blank box and an unknown
            // reference show the same message and return null.
            Article article = string.IsNullOrWhiteSpace(TextBoxReference.Text) ? null : Article.ReadReference(TextBoxReference.Text.Trim());
            if (article == null)
                MessageBox.Show("Aucun article ZaltaLor pour cette référence.", "ZaltaLor", MessageBoxButton.OK, MessageBoxImage.Information);
            return article;
        }

        #region Articles

        private void ButtonSynchroArticle_Click(object sender, RoutedEventArgs e)
        {
            RunInBackground("SynchroArticle");
        }

        private void ButtonTransfertStock_Click(object sender, RoutedEventArgs e)
        {
            // Here TransfertStock is a window, not the Core.Transfert class ExecuteTask uses; with
            // a reference it receives the trimmed text.
            if (string.IsNullOrWhiteSpace(TextBoxReference.Text))
                new TransfertStock().Show();
            else
                new TransfertStock(TextBoxReference.Text.Trim()).Show();
        }

        private void ButtonSynchroStockPrice_Click(object sender, RoutedEventArgs e)
        {
            RunInBackground("SynchroStockPrice");
        }

        private void ButtonTransfertPack_Click(object sender, RoutedEventArgs e)
        {
            new TransfertPack().Show();
        }

        private void ButtonImportStatInfoLibre_Click(object sender, RoutedEventArgs e)
        {
            RunInBackground("ImportSageStatInfolibreArticle");
        }

        private void ButtonAddArticle_Click(object sender, RoutedEventArgs e)
        {
            // A catalog must be chosen before the add dialog opens.
            if (ComboBoxCatalog.SelectedItem is Catalog catalog)
                new View.AddArticle(catalog).ShowDialog();
            else
                MessageBox.Show("Veuillez d'abord choisir un catalogue.", "ZaltaLor", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void ButtonChoixCatalogueImportArticle_Click(object sender, RoutedEventArgs e)
        {
            // Looks up the Sage article by reference, unlike SelectedArticle, which reads the
            // ZaltaLor article.
            F_ARTICLE f_article = string.IsNullOrWhiteSpace(TextBoxReference.Text) ? null : F_ARTICLE.ReadReference(TextBoxReference.Text.Trim());
            if (f_article != null)
                new View.Import.ImportSage.ChoixCatalogueImportArticle(f_article).ShowDialog();
            else
                MessageBox.Show("Aucun article Sage pour cette référence.", "ZaltaLor", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void ButtonArticleAssociation_Click(object sender, RoutedEventArgs e)
        {
            Article article = SelectedArticle();
            if (article != null)
            {
                // Pairs the ZaltaLor article with its Sage article through Sag_Id.
                ArticleContext articleContext = new ArticleContext
                {
                    Item = new ArticleContextItem { Local = article, Sage = F_ARTICLE.ReadArticle(article.Sag_Id) }
                };
                new View.Annexes.ArticleAssociationSagePrestaShop(articleContext).ShowDialog();
            }
        }

        private void ButtonReimportSage_Click(object sender, RoutedEventArgs e)
        {
            // An empty box passes every synchronised article; an unknown reference passes an empty
            // list and the window still opens.
            List<int> articles = ArticlesSynchronises(TextBoxReference.Text.Trim());
            new View.Module.ReimportSage(articles).ShowDialog();
        }

        private void ButtonCompositionAuto_Click(object sender, RoutedEventArgs e)
        {
            new View.CompositionAuto().ShowDialog();
        }

        private void ButtonImportPrestashopArticleManuel_Click(object sender, RoutedEventArgs e)
        {
            new View.ImportPrestashopArticleManuel().ShowDialog();
        }

        private void ButtonSuppressionArticlesNonLiees_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is nullable, so an indeterminate box counts as unchecked.
            new SuppressionArticlesNonLiees(CheckBoxArchive.IsChecked == true).Show();
        }

        private void ButtonSuppressionFeature_Click(object sender, RoutedEventArgs e)
        {
            new SuppressionFeaturePrestashop().Show();
        }

        private void ButtonRelisterFeature_Click(object sender, RoutedEventArgs e)
        {
            new RelisterFeature().Show();
        }

        #endregion

        #region Clients et fournisseurs

        private void ButtonGestionStatutClient_Click(object sender, RoutedEventArgs e)
        {
            // The window processes customers from its constructor and closes itself when done.
            new GestionStatutClient().Show();
        }

        private void ButtonSynchroGroupInfoLibre_Click(object sender, RoutedEventArgs e)
        {
            new SynchroGroupInfoLibre(SelectedCustomers()).Show();
        }

        private void ButtonModifierClientVisualiser_Click(object sender, RoutedEventArgs e)
        {
            Customer customer = SelectedCustomer();
            if (customer != null)
                new View.ModifierClientVisualiser(Customer.ReadPrestashopSage(customer.Pre_Id, customer.Sag_Id)).ShowDialog();
        }

        private void ButtonSynchroFournisseur_Click(object sender, RoutedEventArgs e)
        {
            RunInBackground("SynchroFournisseur");
        }

        private void ButtonSynchroLivraison_Click(object sender, RoutedEventArgs e)
        {
            Customer customer = SelectedCustomer();
            if (customer != null)
                Task.Run(() =>
                {
                    // The address ids are read first and the connection is disposed before each
                    // address is synchronised. Deleted addresses are excluded.
                    uint id_customer = (uint)customer.Pre_Id;
                    List<uint> addresses;
                    using (DataClassesPrestashop db = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                        addresses = db.PsAddress.Where(a => a.IDCustomer == id_customer && a.Deleted == 0).Select(a => a.IDAddress).ToList();
                    foreach (uint address in addresses)
                        Core.Sync.SynchronisationLivraison.Exec(address, id_customer);
                });
        }

        #endregion

        #region GARDENIA

        private void ButtonGARDENIABalanceAccounting_Click(object sender, RoutedEventArgs e)
        {
            new GARDENIABalanceAccounting().Show();
        }

        private void ButtonGARDENIABalanceOutstanding_Click(object sender, RoutedEventArgs e)
        {
            new GARDENIABalanceOutstanding(SelectedCustomers()).Show();
        }

        private void ButtonGARDENIACustomerOutstanding_Click(object sender, RoutedEventArgs e)
        {
            new GARDENIACustomerOutstanding(SelectedCustomers()).Show();
        }

        private void ButtonTransfertDonneesOuvertes_Click(object sender, RoutedEventArgs e)
        {
            // Either date may be null when its picker is empty.
            new TransfertDonneesOuvertes(DatePickerDebut.SelectedDate, DatePickerFin.SelectedDate, SelectedCustomers()).Show();
        }

        private void ButtonPrintSage_Click(object sender, RoutedEventArgs e)
        {
            F_DOCENTETE document = string.IsNullOrWhiteSpace(TextBoxPiece.Text) ? null : F_DOCENTETE.ReadPiece(TextBoxPiece.Text.Trim());
            if (document == null)
            {
                MessageBox.Show("Aucune pièce Sage pour ce numéro.", "ZaltaLor", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            // A null DO_Type is passed as 0.
            string file = PrintSage.PrintSage_Extract(new Piece { DO_Piece = document.DO_Piece, DO_Date = document.DO_Date, cbMarq = document.cbMarq }, (uint)(document.DO_Type ?? 0), document.DO_Tiers);
            // A null path from PrintSage_Extract is replaced by a message naming the piece.
            MessageBox.Show(file ?? "Aucun PDF pour la pièce " + document.DO_Piece + ".", "Pièce Sage", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void ButtonFtpCleaner_Click(object sender, RoutedEventArgs e)
        {
            // The fields are read on the UI thread before the background task starts.
            string url = TextBoxFtp.Text.Trim(), user = TextBoxFtpUser.Text, password = PasswordBoxFtp.Password;
            // Sans la case cochée, les fichiers orphelins sont seulement listés
            bool testMode = CheckBoxFtpSupprimer.IsChecked != true;
            // With the box unchecked testMode is true, so orphan files are only listed, not
            // deleted.
            Task.Run(() =>
            {
                try
                {
                    // The list of valid files comes from the PrestaShop database and is compared
                    // with the FTP content at url.
                    new FtpCleaner(user, password, testMode).CleanOrphanFilesFTP(url, FtpCleaner.GetValidFilesFromDB(Properties.Settings.Default.PRESTASHOPConnectionString));
                    logInformations.Add(0, DateTime.Now.ToString(), "FtpCleaner", "Fin du nettoyage FTP " + url, "");
                }
                catch (Exception ex)
                {
                    Error.SendMailError(ex.ToString());
                    logInformations.Add(2, DateTime.Now.ToString(), "FtpCleaner", "Erreur du nettoyage FTP : " + ex.Message, "");
                }
            });
        }

        #endregion

        #region Configuration

        private void ButtonClientCentralisateur_Click(object sender, RoutedEventArgs e)
        {
            var window = new View.Config.ConfigurationClientCentralisateur();
            // Only a confirmed dialog changes the configuration.
            if (window.ShowDialog() == true)
            {
                // Lu par les traitements GARDENIA (Customer.ListSansCentralisateur).
                Config config = Config.ReadName(Global.ConfigClientCompteCentralisateur);
                // Stores the chosen account's cbMarq as text, creating the entry on first use and
                // updating it afterwards.
                if (config == null)
                {
                    config = new Config { Con_Name = Global.ConfigClientCompteCentralisateur, Con_Value = window.CompteResult.cbMarq.ToString() };
                    config.Add();
                }
                else
                {
                    config.Con_Value = window.CompteResult.cbMarq.ToString();
                    config.Save();
                }
            }
        }

        private void ButtonOrderDepotBy_Click(object sender, RoutedEventArgs e)
        {
            new View.Config.ConfigurationOrderDepotBy().ShowDialog();
        }

        private void ButtonOrderSoucheBy_Click(object sender, RoutedEventArgs e)
        {
            new View.Config.ConfigurationOrderSoucheBy().ShowDialog();
        }

        private void ButtonPrioriteRemise_Click(object sender, RoutedEventArgs e)
        {
            new View.Config.ConfigurationPrioriteRemise().ShowDialog();
        }

        private void ButtonSchemaCheck_Click(object sender, RoutedEventArgs e)
        {
            Task.Run(() =>
            {
                // Runs on a worker thread; each column is logged at level 1, then the summary is
                // shown through the window's Dispatcher on the UI thread.
                List<string> columns = PrestashopSchemaCheck.FindUnmappedRequiredColumns();
                foreach (string column in columns)
                    logInformations.Add(1, DateTime.Now.ToString(), "SchemaPrestashop", "Colonne obligatoire non mappée : " + column, "");
                Dispatcher.Invoke(() => MessageBox.Show(columns.Count == 0 ? "Aucune colonne obligatoire non mappée." : string.Join(Environment.NewLine, columns),
                    "Schéma PrestaShop", MessageBoxButton.OK, MessageBoxImage.Information));
            });
        }

        private void ButtonFicheTaches_Click(object sender, RoutedEventArgs e)
        {
            new View.Annexes.FicheTaches().Show();
        }

        private void ButtonAvertissement_Click(object sender, RoutedEventArgs e)
        {
            // The button Content is the warning file name set in Window_Loaded.
            Avertissement.GetAvertissement((string)((Button)sender).Content);
        }

        #endregion
    }
}
