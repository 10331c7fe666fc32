/*
 * Synchronises customers' PrestaShop group links from the values of two Sage free-information
 * fields. Each local customer is matched to its Sage account and its PrestaShop customer. The two
 * field values are mapped to group names, and then to PrestaShop group ids. All of the customer's
 * non-default links are detached before the mapped groups are linked. The constructor runs Sync
 * over the customers in parallel, and each finished customer posts a progress update to the
 * captured context. At 100 %, or with no customers, the collected log lines are sent and the
 * window closes.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using System.Windows;
using System;
using ZALTALOR.Core;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;

namespace ZALTALOR
{
    public partial class SynchroGroupInfoLibre : Window
    {
        /// <summary>
        /// Counts every processed customer, including ones that returned early or threw, because it
        /// is incremented in Sync's finally block.
        /// </summary>
        public int CurrentCount = 0;
        /// <summary>
        /// Set once before the loop and used as the divisor for the progress percentage.
        /// </summary>
        public int ListCount = 0;
        /// <summary>
        /// Sync runs on worker threads, so UI updates are posted through this context, captured on
        /// the thread that builds the window.
        /// </summary>
        public SynchronizationContext Context;
        public static int MaximumThreadCount = Global.GetMaximumThreadCount();
        private ParallelOptions ParallelOptions = new ParallelOptions { MaxDegreeOfParallelism = MaximumThreadCount };
        /// <summary>
        /// Shared by all workers; every Add is done inside lock (logs).
        /// </summary>
        public List<string> logs = new List<string>();
        /// <summary>
        /// Static, so the per-customer locks are shared by every instance of this window, keyed by
        /// Pre_Id.
        /// </summary>
        private static ConcurrentDictionary<int, object> elementLocks = new ConcurrentDictionary<int, object>();

        /// <summary>
        /// A null list means all local customers are synchronised.
        /// </summary>
        public SynchroGroupInfoLibre(List<Model.Local.Customer> ListCustomer = null)
        {
            InitializeComponent();

            if (ListCustomer == null)
                ListCustomer = Customer.List();

            ListCount = ListCustomer.Count;
            Context = SynchronizationContext.Current;
            ParallelOptions.MaxDegreeOfParallelism = MaximumThreadCount;

            // Posted before the loop so that an empty list still reaches the close branch in
            // ReportProgress.
            ReportProgress(0);
            // Parallel.ForEach returns only after every customer has been processed, so the
            // constructor blocks until then.
            Parallel.ForEach(ListCustomer, ParallelOptions, Sync);

        }

        public void Sync(Customer Customer)
        {
            // The entry is kept, so every later call for this id waits on the same lock.
            object elementLock = elementLocks.GetOrAdd(Customer.Pre_Id, _ => new object());
            try
            {
                // New repositories are created per call, so no repository instance is shared
                // between threads.
                var psCustomerHelper = new PsCustomerRepository();
                var psCustomerGroupHelper = new PsCustomerGroupRepository();
                var psGroupLangHelper = new PsGroupLangRepository();


                lock (elementLock)
                {
                    // The early returns below still pass through finally, so the customer counts
                    // toward progress.
                    var f_ComptetSage = F_COMPTET.Read(Customer.Sag_Id);
                    if (f_ComptetSage == null)
                        return;

                    if (!psCustomerHelper.ExistCustomer((uint)Customer.Pre_Id))
                        return;
                    var psCustomer = psCustomerHelper.ReadCustomer((uint)Customer.Pre_Id);


                    var config = Global.GetConfig();

                    // Vérifier si au moins une des cases est cochée
                    if (config.CheckBoxGroupeClientInfoLibre || config.CheckBoxGroupeClientInfoLibre3)
                    {
                        // Lire la valeur de l'information libre
                        var infoLibre = F_COMPTET.ReadClientInformationLibreText(config.GroupeClientInfoLibre, Customer.Sag_Numero);
                        // Both fields are read whatever the checkboxes say; the checkboxes are
                        // only applied when choosing the group ids.
                        var infoLibre3 = F_COMPTET.ReadClientInformationLibreText(config.GroupeClientInfoLibre3, Customer.Sag_Numero);

                        if (!string.IsNullOrEmpty(infoLibre) || !string.IsNullOrEmpty(infoLibre3))
                        {
                            // Lire le groupe correspondant à la valeur
                            var group_InfoLibre = Model.Local.Group_InfoLibre.ReadByValue(infoLibre);
                            var group_InfoLibre3 = Model.Local.Group_InfoLibre3.ReadByValue(infoLibre3);

                            if (group_InfoLibre != null || group_InfoLibre3 != null)
                            {

                                // The id is non-zero only when its checkbox is set, a mapping row
                                // exists and a PrestaShop group has that name. A name ReadByName
                                // cannot find gives 0.
                                var id_group = config.CheckBoxGroupeClientInfoLibre && group_InfoLibre != null
                                    ? psGroupLangHelper.ReadByName(group_InfoLibre.Nom_GroupeClient)?.IDGroup ?? 0
                                    : 0;
                                var id_group3 = config.CheckBoxGroupeClientInfoLibre3 && group_InfoLibre3 != null
                                    ? psGroupLangHelper.ReadByName(group_InfoLibre3.Nom_GroupeClient)?.IDGroup ?? 0
                                    : 0;

                                if (id_group != 0 || id_group3 != 0)
                                {
                                    // Only stops when both ids equal the default group. For
                                    // example, with default 3, the ids 3 and 3 stop here, but 3
                                    // and 0 continue.
                                    if (psCustomer.IDDefaultGroup == id_group && psCustomer.IDDefaultGroup == id_group3)
                                    {

                                        lock (logs)
                                        {
                                            logs.Add($"Les groupes secondaire et tertiaire sont le même que l'id_default_group pour le client Sage [{f_ComptetSage.NumIntitule}]. Processus arrêté.");
                                        }
                                        return;
                                    }

                                    
                                    
                                    // Read before any deletion, so the loop below works on the
                                    // links as they were on entry.
                                    var groups = psCustomerGroupHelper.ListGroup(psCustomer.IDCustomer);

                                    // Supprimer les groupes qui sont illogiques.
                                    foreach (PsCustomerGroup elemreel in groups.Where(z => z.IDGroup != psCustomer.IDDefaultGroup))
                                    {

                                        // Every link except the default group is removed,
                                        // including groups about to be re-added. Those are then
                                        // absent for the Exist check below and are logged as
                                        // detached and then added.
                                        psCustomerGroupHelper.Delete(psCustomer.IDCustomer, elemreel.IDGroup);
                                        lock (logs)
                                        {
                                            logs.Add($"Détachement du groupe [{psGroupLangHelper.Read(Global.Lang, elemreel.IDGroup).Name}] pour le client Sage [ {f_ComptetSage.NumIntitule} ].");
                                        }

                                    }

                                    // Ajouter un lien vers le groupe secondaire
                                    if (id_group != 0 && !psCustomerGroupHelper.Exist(psCustomer.IDCustomer, id_group))
                                    {
                                        psCustomerGroupHelper.Add(new PsCustomerGroup
                                        {
                                            IDCustomer = psCustomer.IDCustomer,
                                            IDGroup = id_group
                                        });
                                        string nom_groupe_secondaire = psGroupLangHelper.Read(Global.Lang, id_group).Name;
                                        lock (logs)
                                        {
                                            logs.Add($"Ajout du client au groupe [{nom_groupe_secondaire}] pour le client Sage [ {f_ComptetSage.NumIntitule} ].");
                                        }

                                    }
                                    else if (id_group != 0)
                                    {
                                        // Because the non-default links were just removed, this
                                        // branch is reached when id_group is the customer's
                                        // default group.
                                        lock (logs)
                                        {
                                            logs.Add($"Le client est déjà associé au groupe secondaire [{group_InfoLibre.Nom_GroupeClient}]. Aucun ajout effectué.");
                                        }

                                    }

                                    // Ajouter un lien vers le groupe tertiaire
                                    if (id_group3 != 0 && !psCustomerGroupHelper.Exist(psCustomer.IDCustomer, id_group3))
                                    {
                                        // When id_group3 equals id_group, the link added just
                                        // above already exists, so this Add is skipped and the
                                        // "already associated" message is logged instead.
                                        psCustomerGroupHelper.Add(new PsCustomerGroup
                                        {
                                            IDCustomer = psCustomer.IDCustomer,
                                            IDGroup = id_group3
                                        });
                                        string nom_groupe_tertiaire = psGroupLangHelper.Read(Global.Lang, id_group3).Name;
                                        lock (logs)
                                        {
                                            logs.Add($"Ajout du client au groupe [{nom_groupe_tertiaire}] pour le client Sage [ {f_ComptetSage.NumIntitule} ].");
                                        }

                                    }
                                    else if (id_group3 != 0)
                                    {
                                        lock (logs)
                                        {
                                            // Reached when id_group3 is the default group or the
                                            // same group as id_group.
                                            logs.Add($"Le client est déjà associé au groupe tertiaire [{group_InfoLibre3.Nom_GroupeClient}]. Aucun ajout effectué.");
                                        }

                                    }
                                }
                                else
                                {
                                    lock (logs)
                                    {
                                        // Both ids are 0 here, either because the checkboxes were
                                        // off or because no PrestaShop group carries the mapped
                                        // name. The primary mapping's name is shown when it
                                        // exists.
                                        logs.Add($"Aucun groupe trouvé pour le Nom_GroupeClient : {group_InfoLibre?.Nom_GroupeClient ?? group_InfoLibre3?.Nom_GroupeClient}");
                                    }
                                }
                            }
                            else
                            {
                                lock (logs)
                                {
                                    // Only the primary field value is printed, even when the match
                                    // was attempted on the tertiary value.
                                    logs.Add($"Aucune correspondance trouvée pour la valeur de l'information libre : {infoLibre}");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                lock (logs)
                {
                    // The failure is logged and mailed; finally still counts the customer.
                    logs.Add($"Erreur synchronisation groupe/info libre : {ex}"); }
                Error.SendMailError($"[Sync InfoLibre] {ex}");
            }
            finally
            {
                // Interlocked.Increment returns the new value, so each worker gets a distinct
                // count. With 3 customers, integer division posts 33, 66 and 100, and only the
                // last finisher posts 100.
                int count = Interlocked.Increment(ref CurrentCount);

                // met à jour la barre de progression
                ReportProgress((count * 100) / ListCount);
            }
        }




        /// <summary>
        /// The percentage is captured by the posted callback, which runs later on the context's
        /// thread.
        /// </summary>
        public void ReportProgress(int Percentage)
        {
            // The callback decides completion from the percentage passed when it was posted.
            Context.Post(state =>
            {
                ProgressBar.Value = Percentage;
                LabelInformation.Content = "Informations : " + Percentage.ToString() + " %";

                // With an empty customer list, ListCount is 0, so the initial ReportProgress(0)
                // sends the logs and closes the window. The division in Sync is never reached.
                if (ListCount == 0 || Percentage == 100)
                {
                    // Logs are only sent when at least one line was collected.
                    if (logs != null && logs.Count > 0)
                    {
                        Log.SendLog(logs, Log.LogIdentifier.SynchroGroupCodeRisque);
                    }

                    // Called from the callback that carries 100, or from the initial 0 when the
                    // list is empty.
                    Close();
                }
            }, null);
        }
    }
}
