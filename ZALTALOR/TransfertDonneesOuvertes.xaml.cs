/*
 * Runs TransfertCommandeOuverte.Exec for each customer with the optional Debut/End bounds, in
 * parallel on thread-pool workers, and shows progress until every customer is counted. When no
 * list is given, all customers are taken. Work for the same Pre_Id is serialised through a lock
 * object kept in a static dictionary. That entry is removed after each Exec, and any waiter that
 * then finds its lock outdated takes the current one and retries. Errors go to Log.WriteLogError,
 * and a posted callback closes the window once CurrentCount reaches ListCount.
 */
using ZALTALOR.Model.Local;
using ZALTALOR.Core;
using static ZALTALOR.Core.Temp;
using ZALTALOR.Core.Transfert;
using ZALTALOR.Model.Prestashop;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace ZALTALOR
{
    /// <summary>
    /// Logique d'interaction pour TransfertDonneesOuvertes.xaml
    /// </summary>
    public partial class TransfertDonneesOuvertes : Window
    {
        /// <summary>
        /// These are passed unchanged to every Exec call, and null means the bound is not given.
        /// </summary>
        DateTime? Debut;
        DateTime? End;

        public int CurrentCount;
        public int ListCount;
        public static int MaximumThreadCount = Global.GetMaximumThreadCount();

        public SynchronizationContext Context;
        ParallelOptions ParallelOptions = new ParallelOptions { MaxDegreeOfParallelism = MaximumThreadCount };

        public TransfertDonneesOuvertes(DateTime? DateDebut = null, DateTime? DateEnd = null, List<Customer> ListCustomer = null)
        {
            InitializeComponent();

            Debut = DateDebut;
            End = DateEnd;

            // Unlike the status window, no Pre_Id filter is applied here.
            if (ListCustomer == null)
                ListCustomer = Customer.List();

            ListCount = ListCustomer != null ? ListCustomer.Count() : 0;
            Context = SynchronizationContext.Current;
            ParallelOptions.MaxDegreeOfParallelism = MaximumThreadCount;
            ReportProgress(0);
            // This loop runs on a worker thread, so the constructor returns at once and the
            // window shows progress while customers are handled.
            Task.Run(() => Parallel.ForEach(ListCustomer, ParallelOptions, Transfert));
        }

        private static ConcurrentDictionary<int, object> elementLocks = new ConcurrentDictionary<int, object>();

        public void Transfert(Customer Customer)
        {
            // Another worker may remove this entry before the lock is taken, which is why the loop
            // below rechecks it.
            var padlock = elementLocks.GetOrAdd(Customer.Pre_Id, _ => new object());

            List<string> logs = new List<string>();

            try
            {
                TransfertCommandeOuverte transfert = new TransfertCommandeOuverte();

                while (true)
                {
                    lock (padlock)
                    {
                        // The lock held must still be the one registered for this Pre_Id.
                        // Otherwise the GetOrAdd below fetches or creates the current lock and the
                        // loop retries.
                        if (elementLocks.TryGetValue(Customer.Pre_Id, out object current) && current == padlock)
                        {
                            try
                            {
                                transfert.Exec(Customer, Debut, End, out logs);
                            }
                            finally
                            {
                                // Removing the entry even when Exec throws stops the dictionary
                                // from growing and sends any waiters on the old object round the
                                // loop again.
                                elementLocks.TryRemove(Customer.Pre_Id, out _);
                            }
                            break;
                        }
                    }
                    padlock = elementLocks.GetOrAdd(Customer.Pre_Id, _ => new object());
                }
            }
            catch (Exception ex)
            {
                Log.WriteLogError(ex, false);
                // The finally block still runs after this return, so a failed customer is counted
                // as well.
                return;
            }
            finally
            {
                Interlocked.Increment(ref CurrentCount);
                // For example, with 4 customers the first one to finish reports 25.
                ReportProgress(CurrentCount * 100 / ListCount);
            }
        }

        public void ReportProgress(int Percentage)
        {
            Context.Post(delegate (object state)
            {
                ProgressBar.Value = Percentage;
                LabelInformation.Content = "Informations : " + Percentage.ToString() + " %";
                // With an empty list, the constructor's ReportProgress(0) sees 0 == 0 and closes
                // the window at once.
                if (CurrentCount == ListCount)
                    Close();

            }, null);
        }
    }
}
