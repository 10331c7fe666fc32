/*
 * Brings each customer's Active flag in the shop data into line with the sleep state of the
 * matching Sage account, then closes the window. The constructor keeps customers with a positive
 * Pre_Id and runs Sync for each of them on thread-pool workers. Each worker posts start and end
 * entries for the list box, and a progress percentage, to the context captured in the constructor.
 * Log lines go into the shared logs list. The posted callback that sees CurrentCount equal to
 * ListCount sends those logs and closes the window.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Collections.ObjectModel;
using ZALTALOR.Core;
using ZALTALOR.Model.Local;
using static ZALTALOR.Core.Temp;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;

namespace ZALTALOR
{
    /// <summary>
    /// Logique d'interaction pour GestionStatutClient.xaml
    /// </summary>
    public partial class GestionStatutClient : Window
    {
        /// <summary>
        /// Bound to listBoxProgress and changed only inside callbacks posted to Context, so only on
        /// the thread that built the window.
        /// </summary>
        ObservableCollection<Customer_Progress> list_progress = new ObservableCollection<Customer_Progress>();
        /// <summary>
        /// Each worker increments this with Interlocked when it finishes, whether it succeeded or
        /// not.
        /// </summary>
        public int CurrentCount;
        public int ListCount;
        /// <summary>
        /// Static, so it is read once per process and shared by every window of this type.
        /// </summary>
        public static int MaximumThreadCount = Global.GetMaximumThreadCount();

        public SynchronizationContext Context;
        ParallelOptions ParallelOptions = new ParallelOptions { MaxDegreeOfParallelism = MaximumThreadCount };

        public List<string> logs = new List<string>();

        public GestionStatutClient()
        {
            InitializeComponent();

            List<Customer> listCustomers = Customer.List().Where(c => c.Pre_Id > 0).ToList();
            ListCount = listCustomers.Count;
            // Both ReportProgress and ReportInfosSynchro post through this context, so the
            // constructor must run on the UI thread.
            Context = SynchronizationContext.Current;
            ParallelOptions.MaxDegreeOfParallelism = MaximumThreadCount;
            ReportProgress(0);
            // The loop is not awaited, so the constructor returns while customers are still being
            // handled.
            Task.Run(() => Parallel.ForEach(listCustomers, ParallelOptions, Sync));
        }

        /// <summary>
        /// Static, so the lock for a Pre_Id is shared across windows, and entries are never
        /// removed.
        /// </summary>
        private static ConcurrentDictionary<int, object> elementLocks = new ConcurrentDictionary<int, object>();
        public void Sync(Customer Customer)
        {
            // Work for the same shop id is serialised across threads.
            var padlock = elementLocks.GetOrAdd(Customer.Pre_Id, _ => new object());

            var currentLog = new List<string>();
            string id = $"{Customer.Pre_Id}";

            // The key is the Pre_Id text, which the end call uses to find and remove this entry.
            ReportInfosSynchro(id, $"PS #{Customer.Pre_Id}", _action_information_synchro.debut);

            try
            {
                lock (padlock)
                {
                    F_COMPTET comptet = F_COMPTET.Read(Customer.Sag_Id);
                    string ctNum = comptet?.CT_Num ?? string.Empty;
                    string ctIntitule = comptet?.CT_Intitule ?? $"Sage #{Customer.Sag_Id}";
                    // A missing F_COMPTET or a null CT_Sommeil gives true, CT_Sommeil 0 gives
                    // false, and any other value gives true.
                    bool isSommeil = comptet?.CT_Sommeil is null || comptet.CT_Sommeil != 0;

                    PsCustomerRepository psCustomerRepository = new PsCustomerRepository();
                    // A customer absent from the repository produces no save and no log line, but
                    // is still counted.
                    if (psCustomerRepository.ExistCustomer((uint)Customer.Pre_Id))
                    {
                        PsCustomer psCustomer = psCustomerRepository.ReadCustomer((uint)Customer.Pre_Id);

                        // A save happens only when the state actually changes, so a customer that
                        // already matches Sage causes no write.
                        if (isSommeil && psCustomer.Active != 0)
                        {
                            psCustomer.Active = 0;
                            psCustomerRepository.Save(psCustomer);
                            // Both a missing record and a sleeping account set isSommeil, so the
                            // reason tells them apart.
                            string motif = comptet == null ? "introuvable dans Sage" : "en sommeil dans Sage";
                            currentLog.Add($"SC10- Passage à l'état \"Inactif\" pour le client [ {ctNum} - {ctIntitule} ] ({motif})");

                        }
                        else if (!isSommeil && psCustomer.Active == 0)
                        {
                            psCustomer.Active = 1;
                            psCustomerRepository.Save(psCustomer);
                            currentLog.Add($"SC11- Passage à l'état \"Actif\" pour le client [ {ctNum} - {ctIntitule} ]");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                currentLog.Add($"SC01- Gestion statut client : {ex.Message}");
            }
            finally
            {
                // The lines are added before the counter moves, so the last worker's lines are in
                // the log that ReportProgress sends.
                if (currentLog.Count > 0)
                {
                    // Marks the end of this customer's block in the shared log.
                    currentLog.Add($"[-]");

                    // logs is a plain List written by every worker, so appends are serialised on
                    // it.
                    lock (logs)
                    {
                        logs.AddRange(currentLog);
                    }
                }

                Interlocked.Increment(ref CurrentCount);
                ReportInfosSynchro(id, string.Empty, _action_information_synchro.fin);
                // For example, with 3 customers the second one to finish reports 2*100/3 = 66,
                // because the division is integer.
                if (ListCount > 0)
                    ReportProgress(CurrentCount * 100 / ListCount);
            }
        }

        /// <summary>
        /// The end check runs when the callback executes and reads the live counter. With an empty
        /// list, the constructor's first call sees 0 == 0 and closes the window at once.
        /// </summary>
        public void ReportProgress(int Percentage)
        {
            Context.Post(delegate (object state)
            {
                ProgressBar.Value = Percentage;
                LabelInformation.Content = $"Informations : {Percentage.ToString()} %";

                if (CurrentCount == ListCount)
                {
                    if (logs != null && logs.Count > 0)
                        Log.SendLog(logs, Log.LogIdentifier.GestionStatutClient);

                    Close();
                }

            }, null);
        }

        public void ReportInfosSynchro(string key, string ctIntitule, _action_information_synchro action)
        {
            Context.Post(delegate (object state)
            {
                switch (action)
                {
                    case _action_information_synchro.debut:
                        list_progress.Add(new Customer_Progress() { CT_Num = key, CT_Intitule = ctIntitule });
                        break;
                    case _action_information_synchro.fin:
                        // If no entry matches, FirstOrDefault yields null and Remove does nothing.
                        list_progress.Remove(list_progress.FirstOrDefault(p => p.CT_Num == key));
                        break;
                    default:
                        break;
                }

                listBoxProgress.ItemsSource = list_progress;
            }, null);
        }
    }
}
