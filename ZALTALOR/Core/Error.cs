using System;
using System.Windows;

namespace ZALTALOR.Core
{
    /// <summary>
    /// Remontée des erreurs
    /// </summary>
    public static class Error
    {
        /// <summary>
        /// Rapport d'erreur. Aucun serveur de messagerie n'est paramétré : le rapport (poste,
        /// session, version, connexion Sage) est écrit dans Erreurs_aaaa-MM-jj.log du dossier Log
        /// </summary>
        public static void SendMailError(string message)
        {
            try
            {
                string report = "---------- " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine
                    + "ZaltaLor version : " + typeof(Error).Assembly.GetName().Version + Environment.NewLine
                    + "Serveur d'exécution : " + Environment.MachineName + Environment.NewLine
                    + "Session utilisateur de : " + Environment.UserDomainName + "\\" + Environment.UserName + Environment.NewLine
                    + "Connexion objets métiers Sage : " + Properties.Settings.Default.GCMFILE + " - " + Properties.Settings.Default.SAGEUSER + Environment.NewLine
                    + message;
                Log.WriteFile("Erreurs_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log", report);
            }
            catch
            {
                Log.WriteFile("Erreurs_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log", message);
            }
        }

        /// <summary>
        /// Message d'erreur à l'utilisateur, le détail technique dans la zone dépliable.
        /// Sans utilisateur (lancement en ligne de commande) le message est seulement journalisé
        /// </summary>
        public static void DisplayErrorMessage(string detail, string message, string title)
        {
            Log.WriteLog(title + " : " + message, false);

            if (!ErrorNotifier.IsInteractive || Application.Current == null)
                return;

            Application.Current.Dispatcher.Invoke(() =>
                new PrestaMessage(message, title, MessageBoxButton.OK, MessageBoxImage.Error, false, detail).ShowDialog());
        }
    }
}
