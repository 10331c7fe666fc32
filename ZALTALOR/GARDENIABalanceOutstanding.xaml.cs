/*
 * Fills in customers' outstanding balances while a progress window is shown. The constructor picks
 * the customers and the current fiscal year, preloads the portfolio parameter and the outstanding
 * amount of each account, then runs Sync on each customer in parallel. Each Sync passes these
 * shared values to a new Core.Module.GARDENIABalanceOutstanding, runs its Exec, and collects its
 * logs or errors. Every customer, whether it succeeds or fails, increments CurrentCount and posts
 * progress to the captured UI context. The callback that sees the full count writes the logs,
 * shows the error summary and closes the window.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using ZALTALOR.Core;
using ZALTALOR.Core.Module;
using ZALTALOR.Core.Parametres;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Sage;

namespace ZALTALOR
{
    /// <summary>
    /// Logique d'interaction pour GARDENIABalanceOutstanding.xaml
    /// </summary>
    public partial class GARDENIABalanceOutstanding : Window
    {
        public int CurrentCount;
        public int ListCount;
        private bool _finished;
        public SynchronizationContext Context;
        public static int MaximumThreadCount = Global.GetMaximumThreadCount();
        private ParallelOptions ParallelOptions = new ParallelOptions { MaxDegreeOfParallelism = MaximumThreadCount };
        /// <summary>
        /// Static, so the lock for a Pre_Id is shared by all instances and outlives the window; two
        /// customers with the same Pre_Id run Exec one after the other.
        /// </summary>
        private static ConcurrentDictionary<int, object> elementLocks = new ConcurrentDictionary<int, object>();
        public List<string> logs = new List<string>();
        private readonly ErrorCollector _errorCollector = new ErrorCollector();
        DateTime DebutExo = new DateTime(1900, 1, 1);
        DateTime FinExo = new DateTime(1900, 1, 1);

        // précharger les en-cours pour tous les tiers
        P_BaseEncours ParametrePortefeuille = P_BaseEncours.NonDefini;
        List<KeyValuePair<string, decimal>> ListENCOURSTIERS = new List<KeyValuePair<string, decimal>>();

        public GARDENIABalanceOutstanding(List<Customer> ListCustomer = null)
        {
            InitializeComponent();

            // With no list given, the customer whose id is stored under the centralisateur config
            // key is left out; a missing or non-numeric value leaves that id at 0.
            if (ListCustomer == null)
            {
                Config centralisateurConfig = Config.ReadName(Global.ConfigClientCompteCentralisateur);
                int id_centralisateur = 0;
                if (centralisateurConfig != null)
                    int.TryParse(centralisateurConfig.Con_Value, out id_centralisateur);
                ListCustomer = Customer.ListSansCentralisateur(id_centralisateur);
            }

            ListCount = ListCustomer.Count;

            DebutExo = new DateTime(1753, 1, 1);
            FinExo = new DateTime(1753, 1, 1);

            // The context, the preloaded data and the parallel run are set up only when a current
            // fiscal year is found; otherwise no customer is synced.
            if (Core.Module.GARDENIABalanceOutstanding.GetCurrentExercice(out DebutExo, out FinExo))
            {
                read_param_portefeuille();
                ListENCOURSTIERS = DP_ENCOURSTIERS.ListTiers(DebutExo, FinExo);
                Context = SynchronizationContext.Current; //Capture the current synchronization context. In this case, it is the main thread's context.
                ParallelOptions.MaxDegreeOfParallelism = MaximumThreadCount;
                ReportProgress(0);
                // Parallel.ForEach returns only after every customer's Sync has finished.
                Parallel.ForEach(ListCustomer, ParallelOptions, this.Sync);
            }
        }

        /// <summary>
        /// Méthode principale qui synchronize les montants d'encours
        /// </summary>
        /// <param name="Customer">Client</param>
        public void Sync(Customer Customer) // v3.7.2 : optimisé par l'ajout d'un en-tiers - précharger les encours
        {
            // Un verrou exclusif par client.
            object elementLock = elementLocks.GetOrAdd(Customer.Pre_Id, _ => new object());
            try
            {
                Core.Module.GARDENIABalanceOutstanding Module = new Core.Module.GARDENIABalanceOutstanding();
                Module.DebutExo = DebutExo;
                Module.FinExo = FinExo;

                Module.ParametrePortefeuille = ParametrePortefeuille;
                // passer des informations preloadées :
                Module.ListENCOURSTIERS = ListENCOURSTIERS;

                List<string> moduleLogs;
                lock (elementLock)
                {
                    Module.Exec(Customer, out moduleLogs);
                }

                // Non-empty module logs get a "[-]" separator, and logs is locked because several
                // threads append to it at once.
                if (moduleLogs.Count > 0)
                {
                    moduleLogs.Add("[-]");
                    lock (logs) { logs.AddRange(moduleLogs); }
                }
            }
            catch (Exception ex)
            {
                Error.SendMailError(ex.ToString());
                // The error is recorded with the customer's id and a readable message, and the
                // loop goes on with the other customers.
                _errorCollector.Add(
                    $"Client PS #{Customer.Pre_Id}",
                    Core.ErrorNotifier.GetFriendlyMessage(ex));
            }
            finally
            {
                Interlocked.Increment(ref CurrentCount);
                // Integer percentage, e.g. 3 of 8 customers gives 300 / 8 = 37.
                ReportProgress((CurrentCount * 100) / ListCount);
            }
        }

        /// <summary>
        /// Mise à jour de la barre de progression
        /// </summary>
        /// <param name="Percentage">Pourcentage avancement</param>
        public void ReportProgress(int Percentage)
        {
            Context.Post(state =>
            {
                ProgressBar.Value = Percentage; //Using closure to read progress
                LabelInformation.Content = "Informations : " + Percentage.ToString() + " %"; //Using closure to read progress

                // Several queued callbacks can read CurrentCount equal to ListCount, so _finished
                // limits the log write, summary and Close to the first one. With an empty list,
                // the ReportProgress(0) callback already sees 0 == 0 and closes the window.
                if (CurrentCount == ListCount && !_finished)
                {
                    _finished = true;
                    //Ecriture des logs
                    if (logs != null && logs.Count > 0)
                        Log.WriteSpecificLog(logs, Log.LogIdentifier.SynchroSuiviComptable);

                    //résumé d'erreurs accumulées pendant la synchro
                    _errorCollector.ShowSummaryIfNeeded(
                        "Envoi des soldes clients",
                        ListCount);

                    //Fermeture de la fenêtre
                    Close();
                }
            }, null);
        }

        /// <summary>
        /// Stores the portfolio parameter read by the module, and adds the text it returns to logs
        /// only when that text is non-empty.
        /// </summary>
        void read_param_portefeuille()
        {
            string log_p_cumulenlitige;
            ParametrePortefeuille = Core.Module.GARDENIABalanceOutstanding.ReadParametrePortefeuille(out log_p_cumulenlitige);
            if (!string.IsNullOrEmpty(log_p_cumulenlitige))
            {
                logs.Add(log_p_cumulenlitige);
            }
        }
    }
}
