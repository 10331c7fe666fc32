using System;
using System.Data.SqlClient;
using System.Net;
using System.Windows;
using MySqlConnector;
using ZALTALOR.View;

namespace ZALTALOR.Core
{
    /// <summary>
    /// Notification des erreurs fatales à l'utilisateur via une boîte de dialogue
    /// dépliable : le détail technique reste accessible sans polluer le message principal.
    /// Les traductions ci-dessous tiennent compte des trois connexions réellement utilisées
    /// par l'application : Sage, ZaltaLor (SQL Server) et Prestashop (MySQL).
    /// </summary>
    public static class ErrorNotifier
    {
        /// <summary>
        /// Mode interactif = lancement manuel de l'application. Les traitements déclenchés
        /// en ligne de commande (chemin d'une config passé en paramètre) s'exécutent en
        /// arrière-plan – typiquement une tâche planifiée Windows. Aucune boîte de dialogue
        /// ne doit alors être affichée, faute d'utilisateur devant l'écran : la boîte
        /// modale bloquerait le fil appelant et empêcherait le processus de se terminer.
        /// </summary>
        public static bool IsInteractive =>
            Environment.GetCommandLineArgs().Length <= 1;

        /// <summary>
        /// Notifie une erreur fatale survenue pendant l'exécution d'un traitement.
        /// </summary>
        public static void ShowFatal(string context, Exception ex)
        {
            // In scheduled runs nothing is shown or logged here.
            if (!IsInteractive) return;

            string message =
                context + " a échoué.\r\n\r\n" +
                GetFriendlyMessage(ex);

            try
            {
                // Invoke runs synchronously even when already on the UI thread. The full
                // ex.ToString() goes into the expandable detail. Failures to show the dialog are
                // swallowed.
                Application.Current.Dispatcher.Invoke(() =>
                    new PrestaMessage(message, "Erreur", MessageBoxButton.OK, MessageBoxImage.Error,
                        true, ex.ToString()).ShowDialog());
            }
            catch { }
        }

        /// <summary>
        /// Convertit une exception technique en message lisible pour l'utilisateur final.
        /// </summary>
        public static string GetFriendlyMessage(Exception ex)
        {
            // A null exception yields an empty text, so the dialog shows only the context line.
            if (ex == null) return string.Empty;
            // Matching runs on ToString(), which includes inner exceptions and stack text. A
            // wrapped MySqlException or SqlException still matches. Several tests look for French
            // runtime messages, so they only match when those messages are in French.
            string details = ex.ToString();

            // Prestashop (MySQL)
            if (details.Contains("Unable to connect to any of the specified MySQL hosts")
                || (details.Contains("SocketException") && details.Contains("Aucune connexion n'a pu être établie")))
                return "Le serveur de base de données Prestashop est inaccessible. Vérifiez votre connexion réseau.";

            if (details.Contains("Access denied for user"))
                return "Les identifiants d'accès à la base de données Prestashop sont invalides.";

            if (details.Contains("Unknown database"))
                return "La base de données Prestashop est introuvable sur le serveur.";

            // ZaltaLor / Sage (SQL Server)
            if (details.Contains("SqlException")
                && details.Contains("Impossible d'ouvrir la base de données"))
                return "Une base de données SQL Server (Sage ou ZaltaLor) est introuvable. Contactez votre administrateur.";

            if (details.Contains("Échec de l'ouverture de session"))
                return "La connexion au serveur de base de données a été refusée (identifiants invalides ou droits insuffisants).";

            // Order matters. The more specific "Impossible d'ouvrir la base de données" and
            // "Échec de l'ouverture de session" tests must stay above this broader SqlException
            // test, or they would never be reached.
            if (details.Contains("SqlException") || details.Contains("Une erreur liée au réseau"))
                return "Le serveur de base de données (Sage ou ZaltaLor) est inaccessible. Vérifiez votre connexion réseau.";

            if (details.Contains("COMException") || details.Contains("DISP_E") || details.Contains("objets métiers")
                || details.Contains("Objets100c"))
                return "La connexion aux objets métiers Sage a échoué. Vérifiez que Sage 100c est correctement installé et que la version des objets métiers correspond à celle configurée.";

            // Transferts FTP / SSH
            if (details.Contains("WebException") || details.Contains("FtpWebRequest") || details.Contains("SshException"))
                return "Le transfert de fichier (FTP/SSH) a échoué. Vérifiez la configuration FTP et votre connexion réseau.";

            if (details.Contains("UnauthorizedAccessException"))
                return "Accès au fichier refusé. Vérifiez les droits d'accès au dossier concerné.";

            if (details.Contains("OutOfMemoryException"))
                return "Mémoire insuffisante pour effectuer l'opération.";

            // The fallback exposes only the outer exception's Message, not inner ones.
            return "Une erreur inattendue est survenue : " + ex.Message;
        }
    }
}
