using ZALTALOR.Core;
using ZALTALOR.Core.Transfert;
using ZALTALOR.Model.Local;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Threading.Tasks;

namespace ZALTALOR
{
    /// <summary>
    /// Logique d'interaction pour TransfertPack.xaml
    /// </summary>
    public partial class TransfertPack : Window
    {
        public int CurrentCount;
        public int ListCount;
        public SynchronizationContext Context;
        public static int MaximumThreadCount = Core.Global.GetMaximumThreadCount();
        private ParallelOptions ParallelOptions = new ParallelOptions { MaxDegreeOfParallelism = MaximumThreadCount };

        private static ConcurrentDictionary<int, object> elementLocks = new ConcurrentDictionary<int, object>();

        public TransfertPack()
        {
            InitializeComponent();

            // On récupère la liste des articles en attente
            List<int> ListArticlesPacks = ZALTALOR.Model.Local.Article.ListIdSyncPack(true);
            ListCount = ListArticlesPacks.Count;

            // Captured so updates are posted back to the thread that created the controls.
            Context = SynchronizationContext.Current;
            ParallelOptions.MaxDegreeOfParallelism = MaximumThreadCount;

            ReportProgress(0);

            Task.Run(() => Parallel.ForEach(ListArticlesPacks, ParallelOptions, Transfert));
        }

        public TransfertPack(List<int> ArticlesSend)
        {
            InitializeComponent();

            // On récupère la liste des articles en attente de réception
            List<int> ListArticlesSend = new List<int>();
            ListArticlesSend = ArticlesSend;

            // On compte le nombre d'article a réception
            ListCount = ListArticlesSend.Count;

            Context = SynchronizationContext.Current;
            // This path limits workers to the processor count, not MaximumThreadCount.
            ParallelOptions.MaxDegreeOfParallelism = Environment.ProcessorCount;

            ReportProgress(0);

            Task.Run(() => Parallel.ForEach(ListArticlesSend, ParallelOptions, Transfert));
        }

        public void Transfert(int Article)
        {
            // One lock object per product id, kept in a static map shared by every window, so two
            // threads given the same id run Exec one after the other.
            var elementLock = elementLocks.GetOrAdd(Article, _ => new object());
            try
            {
                // si deux threads veulent insérer le même article (Cas des déclinaisons - Link / Linked)
                // On fait attendre le Thread le temps que l'autre termine sont travail
                var transfertPack = new ZALTALOR.Core.Transfert.TransfertPack();

                // On utilise lock pour obtenir un verrou exclusif sur l'objet elementLock.
                while (true)
                {
                    lock (elementLock)
                    {
                        object current;
                        if (elementLocks.TryGetValue(Article, out current) && current == elementLock)
                        {
                            try
                            {
                                transfertPack.Exec(Article);
                            }
                            finally
                            {
                                elementLocks.TryRemove(Article, out elementLock);
                            }
                            break;
                        }
                    }
                    elementLock = elementLocks.GetOrAdd(Article, _ => new object());
                }
            }
            catch (Exception ex)
            {
                // The error is mailed and swallowed, so the other products carry on and this one
                // still counts towards progress.
                ZALTALOR.Core.Error.SendMailError(ex.ToString());
            }
            finally
            {
                // on incrémente le compteur d'article
                Interlocked.Increment(ref CurrentCount);

                // On Report dans l'interface le travail qui est terminé (Barre de progression + Log)
                ReportProgress((CurrentCount * 100 / ListCount));
            }
        }

        /// <summary>
        /// Integer division, so 3 of 8 done shows 37. With an empty list the first post already
        /// sees 0 equal to 0 and closes the window.
        /// </summary>
        public void ReportProgress(int Percentage)
        {
            Context.Post(
                state =>
                {
                    ProgressBar.Value = Percentage;
                    LabelInformation.Content = "Informations : " + Percentage.ToString() + " %";

                    // Si nous sommes à la fin de la réception des articles on ferme la fenêtre
                    if (CurrentCount == ListCount)
                        this.Close();
                },
                null);
        }
    }
}
