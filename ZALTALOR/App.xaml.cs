/*
 * Starts the WPF application and handles its process-wide errors and theme switching. OnStartup
 * first hooks three unhandled-exception sources, then records the initial theme, then checks the
 * SSH tunnel and the Prestashop, ZaltaLor and Sage connections in that order. Any failed check, an
 * inactive licence, command-line arguments or a pending update turns off the five sync flags,
 * closes Sage and shuts the application down. OnExit disposes the tunnel, and ChangeTheme swaps
 * the merged dictionary held in CurrentThemeDictionary.
 */
using ZALTALOR.Core;
using System;
using System.Windows;

namespace ZALTALOR
{
    public partial class App : Application
    {
        /// <summary>
        /// The merged dictionary that ChangeTheme removes on the next switch; it is set at startup
        /// and replaced on every successful switch.
        /// </summary>
        ResourceDictionary CurrentThemeDictionary;

        protected override void OnStartup(StartupEventArgs e)
        {
            // ExceptionObject is typed as object, so a non-Exception value is logged through its
            // ToString instead.
            AppDomain.CurrentDomain.UnhandledException += (sender, ex) =>
            {
                // The empty catch keeps a failure in logging or mailing from raising a new
                // exception inside the handler.
                try
                {
                    Exception currentExeption = ex.ExceptionObject as Exception;
                    if (currentExeption != null)
                        Log.WriteLogError(currentExeption);
                    else
                        Log.WriteLog($"[AppDomain] {DateTime.Now}: Exception ={ex.ToString()}; ExceptionObject={ex.ExceptionObject}");
                    Error.SendMailError(currentExeption?.ToString() ?? ex.ExceptionObject.ToString());
                }
                catch
                {

                }
            };
            this.DispatcherUnhandledException += (sender, ex) =>
            {
                try
                {
                    Log.WriteLogError(ex.Exception);
                    Error.SendMailError(ex.Exception.ToString());
                }
                catch
                {

                }
                // Marking the exception handled keeps the dispatcher running instead of ending the
                // application.
                ex.Handled = true;
            };
            System.Threading.Tasks.TaskScheduler.UnobservedTaskException += (sender, ex) =>
            {
                try
                {
                    Log.WriteLogError(ex.Exception);
                    Error.SendMailError(ex.Exception.ToString());
                }
                catch
                {

                }
                // Marks the task exception observed so the runtime never escalates it, even where
                // it is configured to.
                ex.SetObserved();
            };

            // The handlers are attached before base.OnStartup raises the Startup event, so
            // subscribers to that event are covered too.
            base.OnStartup(e);

            // Keeps the last merged dictionary that has a Source; if none has one, the field stays
            // null.
            foreach (var dictionaryItem in this.Resources.MergedDictionaries)
            {
                if (dictionaryItem.Source != null)
                    this.CurrentThemeDictionary = dictionaryItem;
            }

            // Gestion des erreurs au démarrage
            try
            {
                // 1. Tunnel SSH
                SshTunnel.Start();

                // 2. Vérification Prestashop
                if (!ConnectionInfos.PrestashopConnectionIsValid(out Exception prestashopEx))
                {
                    // This teardown (five sync flags off, Sage closed) is repeated on every path
                    // that ends startup early.
                    Global.GetConfig().UpdateCheckSyncCommande(false);
                    Global.GetConfig().UpdateCheckSyncArticle(false);
                    Global.GetConfig().UpdateCheckSyncPrice(false);
                    Global.GetConfig().UpdateCheckSyncClient(false);
                    Global.GetConfig().UpdateCheckSyncAdresse(false);
                    Global.CloseSageApplication();
                    Error.DisplayErrorMessage(
                        prestashopEx?.ToString() ?? string.Empty,
                        "Votre connexion Prestashop n'est pas valide.\r\n" +
                        "Veuillez vérifier auprès de votre Prestataire WEB et Serveur si un changement a été effectué sur vos serveurs.",
                        "Erreur de connexion Prestashop");
                    // Shutdown does not leave this method, so the return is what stops the later
                    // checks from running.
                    this.Shutdown();
                    return;
                }

                // 3. Vérification SQL Server — sauf si c'est seulement la base qui manque (code 4060)
                if (!ConnectionInfos.ZaltalorConnectionIsValid(out Exception zaltalorEx))
                {
                    // A non-SqlException makes the null-conditional give null, which is not 4060,
                    // so it counts as fatal; only error 4060 lets startup go on to the Sage check.
                    if ((zaltalorEx as System.Data.SqlClient.SqlException)?.Number != 4060)
                    {
                        // Same teardown as the Prestashop failure.
                        Global.GetConfig().UpdateCheckSyncCommande(false);
                        Global.GetConfig().UpdateCheckSyncArticle(false);
                        Global.GetConfig().UpdateCheckSyncPrice(false);
                        Global.GetConfig().UpdateCheckSyncClient(false);
                        Global.GetConfig().UpdateCheckSyncAdresse(false);
                        Global.CloseSageApplication();
                        Error.DisplayErrorMessage(
                            zaltalorEx?.ToString() ?? string.Empty,
                            "La connexion à la base de données ZaltaLor est impossible.\r\n" +
                            "Vérifiez que le serveur SQL Server contenant la base ZaltaLor est démarré et accessible depuis ce poste.",
                            "Erreur de connexion ZaltaLor");
                        this.Shutdown();
                        return;
                    }
                }

                // 4. Vérification Sage
                if (!ConnectionInfos.SageConnectionIsValid(out Exception sageEx))
                {
                    // Same teardown as the earlier connection failures.
                    Global.GetConfig().UpdateCheckSyncCommande(false);
                    Global.GetConfig().UpdateCheckSyncArticle(false);
                    Global.GetConfig().UpdateCheckSyncPrice(false);
                    Global.GetConfig().UpdateCheckSyncClient(false);
                    Global.GetConfig().UpdateCheckSyncAdresse(false);
                    Global.CloseSageApplication();
                    Error.DisplayErrorMessage(
                        sageEx?.ToString() ?? string.Empty,
                        "La connexion à la base de données Sage est impossible.\r\n" +
                        "Vérifiez que le serveur Sage est démarré et accessible depuis ce poste.",
                        "Erreur de connexion Sage");
                    this.Shutdown();
                    return;
                }

                // The window is built before the cleanup and licence checks, so it exists even on
                // the paths that shut down.
                this.MainWindow = new MainWindow();

                #region Nettoyage du répertoire temporaire au lancement de l'application

                // A failure here is only mailed; startup continues.
                try
                {
                    if (System.IO.Directory.Exists(Global.GetConfig().Folders.Temp))
                        System.IO.Directory.Delete(Global.GetConfig().Folders.Temp, true);
                }
                catch(Exception ex)
                {
                    Error.SendMailError(ex.ToString());
                }

                #endregion

                // Example: an enabled licence, no arguments and no pending update shows the
                // window; one argument leads to the else branch and a shutdown without the licence
                // dialog.
                if (UpdateVersion.LicenseIsActive == UpdateVersion.LicenceActivation.enabled &&
                    e.Args.Length == 0 && !UpdateVersion.LaunchUpdate)
                {
                    this.MainWindow.Show();
                }
                else
                {
                    // The licence dialog appears only for an inactive licence with no arguments;
                    // ShowDialog blocks until it closes, and the shutdown still follows.
                    if (UpdateVersion.LicenseIsActive != UpdateVersion.LicenceActivation.enabled && e.Args.Length == 0)
                    {
                        var license = new License();
                        license.ShowDialog();
                    }

                    Global.GetConfig().UpdateCheckSyncCommande(false);
                    Global.GetConfig().UpdateCheckSyncArticle(false);
                    Global.GetConfig().UpdateCheckSyncPrice(false);
                    Global.GetConfig().UpdateCheckSyncClient(false);
                    Global.GetConfig().UpdateCheckSyncAdresse(false);
                    Global.CloseSageApplication();

                    this.Shutdown();
                }

                // Runs on both branches; Show returns at once, so on the shown path this executes
                // while the main window stays open.
                Global.CloseSageApplication();
            }
            catch (Exception ex)
            {
                // Mailing comes before the teardown, so the report is attempted even when a
                // teardown step then fails.
                Error.SendMailError(ex.ToString());
                Global.GetConfig().UpdateCheckSyncCommande(false);
                Global.GetConfig().UpdateCheckSyncArticle(false);
                Global.GetConfig().UpdateCheckSyncPrice(false);
                Global.GetConfig().UpdateCheckSyncClient(false);
                Global.GetConfig().UpdateCheckSyncAdresse(false);
                Global.CloseSageApplication();
                Error.DisplayErrorMessage(
                    ex.ToString(),
                    $"Une erreur inattendue est survenue au démarrage : {ex.Message}\r\n\r\nL'application va se fermer.",
                    "Erreur au démarrage");
                this.Shutdown();
            }
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // The tunnel is disposed before base.OnExit raises the Exit event.
            SshTunnel.Dispose();
            base.OnExit(e);
        }

        void LogError(Exception ex)
        {
            // The relative path resolves against the process's current directory; each call
            // appends one timestamped line.
            System.IO.File.AppendAllText("error.log", $"{DateTime.Now} - {ex}\n");

        }

        public void ChangeTheme(Uri dictionnaryUri)
        {
            // An empty original string is ignored and the current theme stays.
            if (string.IsNullOrEmpty(dictionnaryUri.OriginalString))
                return;

            // Load Theme
            ResourceDictionary newThemeDictionary = (ResourceDictionary)Application.LoadComponent(dictionnaryUri);

            // Map Theme
            if (newThemeDictionary != null)
            {
                // The old theme is removed before the new one is added, and the field is updated
                // last so the next call removes this one.
                this.Resources.MergedDictionaries.Remove(this.CurrentThemeDictionary);
                this.Resources.MergedDictionaries.Add(newThemeDictionary);
                this.CurrentThemeDictionary = newThemeDictionary;
            }
        }

    }
}
