/*
 * Runs an outstanding-balance synchronisation for a list of customers inside a progress window.
 * The constructor picks the customers, finds the current fiscal year in the first Sage dossier,
 * reads the portfolio base parameter and loads the third-party outstanding list for that year. It
 * then hands every customer to Sync in parallel. Sync runs the Core.Module
 * GARDENIACustomerOutstanding for one customer, gathers its detail lines into logs and its
 * failures into the error collector, then reports progress. ReportProgress posts to the captured
 * UI context, which writes the log, shows an error summary and closes the window once every
 * customer is counted.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows;
using System.Threading;
using ZALTALOR.Core;
using ZALTALOR.Core.Module;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Sage;
using System.Threading.Tasks;
using ZALTALOR.Core.Parametres;

namespace ZALTALOR
{
    /// <summary>
    /// Logique d'interaction pour GARDENIACustomerOutstanding.xaml
    /// </summary>
    public partial class GARDENIACustomerOutstanding : Window
    {
        public static int MaximumThreadCount = Global.GetMaximumThreadCount();
        /// <summary>
        /// Incremented with Interlocked by worker threads and compared with ListCount to detect the
        /// end of the run.
        /// </summary>
        public int CurrentCount = 0;
        public int ListCount = 0;
        /// <summary>
        /// Only read and set inside the posted UI callback, so the closing block runs once even
        /// when several queued updates see the final count.
        /// </summary>
        private bool _finished;

        public SynchronizationContext Context = null;
        public List<string> logs = new List<string>();

        /// <summary>
        /// Both placeholders are overwritten through the out parameters of current_exercice in the
        /// constructor.
        /// </summary>
        private DateTime DebutExo = new DateTime(1753, 1, 1);
        private DateTime FinExo = new DateTime(1753, 1, 1);
        private readonly List<KeyValuePair<string, decimal>> ListENCOURSTIERS = new List<KeyValuePair<string, decimal>>();
        private readonly ParallelOptions ParallelOptions = new ParallelOptions() { MaxDegreeOfParallelism = MaximumThreadCount };
        private P_BaseEncours ParametrePortefeuille = P_BaseEncours.NonDefini;
        private readonly ErrorCollector _errorCollector = new ErrorCollector();

        public GARDENIACustomerOutstanding(List<Customer> ListCustomer = null)
        {
            InitializeComponent();
            if (ListCustomer == null)
            {
                Config config = Config.ReadName(Global.ConfigClientCompteCentralisateur);
                // centralisateurId stays 0 when the setting is missing or not a number.
                int centralisateurId = 0; if (config != null) { int.TryParse(config.Con_Value, out centralisateurId); }
                ListCustomer = Customer.ListSansCentralisateur(centralisateurId);
            }
            ListCount = ListCustomer.Count;

            // When no fiscal year contains today, no customer is processed and ReportProgress is
            // never called, so the window stays open.
            if (current_exercice(out DebutExo, out FinExo))
            {
                read_param_portefeuille();
                ListENCOURSTIERS = DP_ENCOURSTIERS.ListTiers(DebutExo, FinExo);

                // Captured before the loop so worker threads can post UI updates. With an empty
                // list, ReportProgress(0) already meets CurrentCount == ListCount and closes the
                // window.
                Context = SynchronizationContext.Current;
                ParallelOptions.MaxDegreeOfParallelism = MaximumThreadCount;
                ReportProgress(0);
                // Parallel.ForEach returns only after every customer has gone through Sync.
                Parallel.ForEach(ListCustomer, ParallelOptions, Sync);
            }
        }

        public void Sync(Customer Customer)
        {
            // One lock object per shop customer id, so two entries with the same id never run Exec
            // at the same time.
            object customerLock = elementLocks.GetOrAdd(Customer.Pre_Id, _ => new object());
            try
            {
                // A new module object is built per customer, but all of them share the same
                // period, parameter and ENCOURSTIERS list.
                Core.Module.GARDENIACustomerOutstanding customerOutstanding = new Core.Module.GARDENIACustomerOutstanding
                {
                    DebutExo = DebutExo,
                    FinExo = FinExo,
                    ParametrePortefeuille = ParametrePortefeuille,
                    ListENCOURSTIERS = ListENCOURSTIERS
                };

                List<string> Detail;
                lock (customerLock)
                {
                    customerOutstanding.Exec(Customer, out Detail);
                }
                // The "[-]" line separates one customer's details from the next in the shared log;
                // logs is locked because several threads append to it.
                if (Detail.Count > 0) { Detail.Add("[-]"); lock (logs) { logs.AddRange(Detail); } }
            }
            catch (Exception ex)
            {
                Error.SendMailError(ex.ToString());
                // cumul sans spam
                _errorCollector.Add($"Client PS #{Customer.Pre_Id}",
                                    ErrorNotifier.GetFriendlyMessage(ex));
            }
            finally
            {
                Interlocked.Increment(ref CurrentCount);
                // Integer percentage: 3 done out of 8 gives 300 / 8 = 37. CurrentCount is read
                // again here, so it may include other threads' increments.
                ReportProgress((CurrentCount * 100) / ListCount);
            }
        }

        public void ReportProgress(int Percentage)
        {
            // The lambda runs later on the UI thread, so it can touch controls; Percentage is the
            // value captured when the post was made.
            Context.Post(state =>
            {
                ProgressBar.Value = Percentage;
                LabelInformation.Content = "Informations : " + Percentage.ToString() + " %";
                if (CurrentCount == ListCount && !_finished) // <= Fin de l'envoi
                {
                    _finished = true;
                    if (logs != null && logs.Count > 0) Log.WriteSpecificLog(logs, Log.LogIdentifier.SynchroEncoursClient);

                    // résumé regroupé (si erreurs)
                    _errorCollector.ShowSummaryIfNeeded("Envoi des encours clients", ListCount);

                    Close();
                }
            }, null);
        }

        /// <summary>
        /// Checks exercises 5 down to 1 and keeps one whose start is on or before today and whose
        /// end is on or after today. Each later check also needs a start and an end strictly later
        /// than the kept ones, so exercise 1 replaces exercise 2 only if both its dates are later.
        /// Returns false when nothing matched, leaving both dates at the 1900 minimum.
        /// </summary>
        private bool current_exercice(out DateTime debutexo, out DateTime finexo)
        {
            debutexo = new DateTime(1900, 1, 1);
            finexo = new DateTime(1900, 1, 1);
            DateTime now = DateTime.Now.Date;
            DateTime minimum = new DateTime(1900, 1, 1);
            Objets100cLib.BSCPTAApplication100c fac = Global.SageApplication.CptaApplication;
            // Takes the dossier at index 1 of the Sage factory list. Its indexer yields an
            // exercise start date and get_D_FinExo yields the matching end date.
            Objets100cLib.IBPDossier2 fc = (Objets100cLib.IBPDossier2)fac.FactoryDossier.List[1];

            if (fc[5] > debutexo && fc[5] <= now && fc.get_D_FinExo(5) > finexo && fc.get_D_FinExo(5) >= now)
            {
                debutexo = fc[5];
                finexo = fc.get_D_FinExo(5);
            }
            if (fc[4] > debutexo && fc[4] <= now && fc.get_D_FinExo(4) > finexo && fc.get_D_FinExo(4) >= now)
            {
                debutexo = fc[4];
                finexo = fc.get_D_FinExo(4);
            }
            if (fc[3] > debutexo && fc[3] <= now && fc.get_D_FinExo(3) > finexo && fc.get_D_FinExo(3) >= now)
            {
                debutexo = fc[3];
                finexo = fc.get_D_FinExo(3);
            }
            if (fc[2] > debutexo && fc[2] <= now && fc.get_D_FinExo(2) > finexo && fc.get_D_FinExo(2) >= now)
            {
                debutexo = fc[2];
                finexo = fc.get_D_FinExo(2);
            }
            if (fc[1] > debutexo && fc[1] <= now && fc.get_D_FinExo(1) > finexo && fc.get_D_FinExo(1) >= now)
            {
                debutexo = fc[1];
                finexo = fc.get_D_FinExo(1);
            }
            return (debutexo != minimum && finexo != minimum);
        }

        private void read_param_portefeuille()
        {
            // A null parameter record leaves NonDefini in place and adds a TEC21 line to logs.
            P_PARAMETRECIAL Param = P_PARAMETRECIAL.Read();
            if (Param != null)
            {
                // An empty value or one outside P_BaseEncours is ignored and NonDefini is kept.
                if (Param.P_BaseEncours != null && Enum.IsDefined(typeof(P_BaseEncours), Param.P_BaseEncours)) { ParametrePortefeuille = (P_BaseEncours)Param.P_BaseEncours.Value; }
            }
            else { logs.Add("TEC21- Impossible de récupérer le paramètre de calcul de la base de l'encours !"); }
        }
        /// <summary>
        /// Static, so it is shared by every window in the process. A lock is added per Pre_Id and
        /// is never removed.
        /// </summary>
        private static ConcurrentDictionary<int, object> elementLocks = new ConcurrentDictionary<int, object>();
    }
}
