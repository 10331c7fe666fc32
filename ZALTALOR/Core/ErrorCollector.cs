using System.Collections.Concurrent;
using System.Linq;
using System.Windows;
using ZALTALOR.View;

namespace ZALTALOR.Core
{
    /// <summary>
    /// Collecteur d'erreurs thread-safe destiné aux traitements par lots
    /// (synchronisation produits, clients, factures...) : au lieu d'afficher
    /// une dizaine de boîtes de dialogue, les erreurs sont accumulées ici puis
    /// restituées en une seule fois via <see cref="ShowSummaryIfNeeded"/>.
    /// </summary>
    public class ErrorCollector
    {
        /// <summary>
        /// ConcurrentBag lets parallel workers add errors without locking. It keeps no insertion
        /// order, so the detail list may not follow processing order.
        /// </summary>
        private readonly ConcurrentBag<string> _errors = new ConcurrentBag<string>();

        /// <summary>
        /// Indique si au moins une erreur a été enregistrée.
        /// </summary>
        public bool HasErrors => !_errors.IsEmpty;

        /// <summary>
        /// Nombre d'erreurs enregistrées.
        /// </summary>
        public int Count => _errors.Count;

        /// <summary>
        /// Enregistre une erreur liée à un élément précis du lot (référence article,
        /// numéro de commande, nom client...).
        /// </summary>
        public void Add(string itemLabel, string reason)
        {
            // A null or empty reason stores the label alone, e.g. "REF42" rather than "REF42 : ".
            _errors.Add(string.IsNullOrEmpty(reason) ? itemLabel : itemLabel + " : " + reason);
        }

        /// <summary>
        /// Affiche un résumé dépliable regroupant les erreurs accumulées si des erreurs
        /// ont été enregistrées. L'affichage s'exécute sur le thread de l'interface
        /// de Application.Current.
        /// </summary>
        public void ShowSummaryIfNeeded(string operationName, int totalCount = 0)
        {
            if (!HasErrors) return;
            // Non-interactive runs show nothing, and the collected errors stay in the bag.
            if (!ErrorNotifier.IsInteractive) return;

            // Instantané pour ne pas énumérer un ConcurrentBag en cours d'écriture.
            var items = _errors.ToList();
            // A totalCount of zero or less means the total is unknown. For example, 3 errors out
            // of 120 gives "3 élément(s) sur 120…", while 3 with no total gives "3 élément(s)
            // n'ont pas pu…".
            string summary = totalCount > 0
                ? $"{items.Count} élément(s) sur {totalCount} n'ont pas pu être traités."
                : $"{items.Count} élément(s) n'ont pas pu être traités.";
            string message =
                $"{operationName} terminée avec des erreurs.\r\n" +
                summary + "\r\n\r\n" +
                "Dépliez le détail ci-dessous pour voir la liste des éléments concernés.";

            string detail = string.Join("\r\n", items.Select(e => "• " + e));

            // Display failures, such as a null Application.Current, are swallowed so reporting
            // never breaks the batch.
            try
            {
                // On the UI thread the dialog is shown directly. From a worker, Invoke blocks that
                // worker until the dialog is closed.
                if (Application.Current.Dispatcher.CheckAccess())
                {
                    new PrestaMessage(message, "Traitement partiel",
                        MessageBoxButton.OK, MessageBoxImage.Warning,
                        false, 560, detail).ShowDialog();
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(() =>
                        new PrestaMessage(message, "Traitement partiel",
                            MessageBoxButton.OK, MessageBoxImage.Warning,
                            false, 560, detail).ShowDialog());
                }
            }
            catch { }
        }
    }
}
