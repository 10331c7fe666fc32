/*
 * Runs a stock transfer for a list of article ids in parallel from a WPF progress window, which
 * closes itself once every id has been handled. Each constructor builds the id list, records its
 * count, captures the UI synchronisation context and posts a first progress report. When the
 * window has loaded, the active supplies are stored and Parallel.ForEach calls Sync for each id on
 * a background task. Sync serialises work per id, mails any exception, then counts the id and
 * posts progress back to the UI thread. The initialised and closing handlers switch the
 * article-sync check flag in the config on and off.
 */
using ZALTALOR.Core;
using ZALTALOR.Core.Transfert;
using ZALTALOR.Model.Local;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace ZALTALOR
{
    /// <summary>
    /// Logique d'interaction pour TransfertStock.xaml
    /// </summary>
    public partial class TransfertStock : Window
    {
        public static int MaximumThreadCount = Global.GetMaximumThreadCount();
        public int CurrentCount = 0;
        public int ListCount = 0;
        public SynchronizationContext Context;

        /// <summary>
        /// Static, so two windows handling the same article id share one lock; entries are added
        /// per id and never removed.
        /// </summary>
        static ConcurrentDictionary<Int32, object> elementLocks = new ConcurrentDictionary<Int32, object>();

        private List<int> _ListArticle = new List<int>();

        private ParallelOptions ParallelOptions = new ParallelOptions
        {
            MaxDegreeOfParallelism = MaximumThreadCount
        };

        public TransfertStock(List<int> ListArticle = null)
        {
            InitializeComponent();
            if (ListArticle == null)
            {
                // Without a list, every synchronised article id is transferred.
                ListArticle = Article.ListIdSync(true);
            }
            ListCount = ListArticle.Count();

            _ListArticle = ListArticle;

            Log.WriteLog(String.Format("Transfert de stock de {0} articles.", ListCount), false);
            Log.WriteLog(String.Format("	=>Début : {0}", DateTime.Now), false);

            // Captured on the UI thread so that Sync, running on pool threads, can post UI
            // updates; it must be set before the first ReportProgress.
            Context = SynchronizationContext.Current;
            ParallelOptions.MaxDegreeOfParallelism = TransfertStock.MaximumThreadCount;
            ReportProgress(0);
            Loaded += Window_Loaded;
        }

        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            await Task.Delay(100);
            // Stored before the parallel loop starts.
            Core.Sync.SynchronisationArticle.Supplies = Supply.ListActive(true);
            await Task.Run(() =>
            {
                // Parallel.ForEach blocks until all ids finish, so it runs inside Task.Run to
                // leave the UI thread free for the posted progress updates.
                Parallel.ForEach(_ListArticle, ParallelOptions, Sync);
            });
        }

        public TransfertStock(string Reference)
        {
            List<int> ListArticle = new List<int>();
            InitializeComponent();
            var Article = Model.Local.Article.ReadReference(Reference);
            if (!string.IsNullOrEmpty(Reference) && Article != null)
            {
                // Yields at most one id, and only if the referenced article is among the
                // synchronised ids.
                ListArticle = Model.Local.Article.ListIdSync(true).Where(obj => obj == Article.Art_Id).ToList();
            }

            // With no matching synchronised article the first report closes the window (0 == 0).
            ListCount = ListArticle.Count();
            _ListArticle = ListArticle;
            Context = SynchronizationContext.Current;
            ParallelOptions.MaxDegreeOfParallelism = TransfertStock.MaximumThreadCount;
            ReportProgress(0);
            Loaded += Window_Loaded;
        }

        public void Sync(int Article)
        {
            var elementLock = TransfertStock.elementLocks.GetOrAdd(Article, _ => new object());
            Object thisLock;
            try
            {
                Core.Transfert.TransfertStock Transfert = new Core.Transfert.TransfertStock();
                thisLock = elementLock;
                lock (thisLock)
                {
                    Transfert.Exec(Article);
                }
            }
            catch (Exception ex)
            {
                Error.SendMailError(ex.ToString());
            }
            finally
            {
                // Counted in finally so a failed article still advances progress; otherwise the
                // closing condition would never be met.
                System.Threading.Interlocked.Increment(ref CurrentCount);
                // With 4 articles, the third finished gives 3 / 4 * 100 = 75 %.
                ReportProgress((double)CurrentCount / ListCount * 100);

            }
        }

        public void ReportProgress(double Percentage)
        {
            Context.Post(state =>
            {
                ProgressBarStock.Value = Percentage;
                LabelInformation.Content = String.Format("Informations : {0:0.0} %", Percentage);
                // Evaluated when the posted callback runs on the UI thread, so it sees the counter
                // at that moment rather than when the report was posted.
                if (CurrentCount == ListCount)
                {
                    Close();
                }

            }, null);
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Global.GetConfig().UpdateCheckSyncArticle(false);
        }

        private void Window_Initialized(object sender, EventArgs e)
        {
            Global.GetConfig().UpdateCheckSyncArticle(true);
        }
    }
}
