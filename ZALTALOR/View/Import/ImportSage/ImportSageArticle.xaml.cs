using ZALTALOR.Core;
using ZALTALOR.Model.Local;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace ZALTALOR.View.Import.ImportSage
{
    /// <summary>
    /// Logique d'interaction pour ImportSageArticle.xaml
    /// </summary>
    public partial class ImportSageArticle : Window
    {
        public int CurrentCount = 0;
        public int ListCount = 0;
        public SynchronizationContext Context;

        private List<int> _ListArticle = new List<int>();

        /// <summary>
        /// Catalogue qui reçoit les articles ; null pour prendre le catalogue Sage de chaque article
        /// </summary>
        private Catalog _Catalog;

        public ImportSageArticle(HashSet<int> ListArticle, Catalog Catalog)
        {
            InitializeComponent();
            _ListArticle = ListArticle.ToList();
            _Catalog = Catalog;
            ListCount = _ListArticle.Count;

            Log.WriteLog(String.Format("Import Sage de {0} articles.", ListCount), false);
            Log.WriteLog(String.Format("	=>Début : {0}", DateTime.Now), false);

            // Captured on the UI thread so progress is posted back to it.
            Context = SynchronizationContext.Current;
            ReportProgress(0);
            Loaded += Window_Loaded;
        }

        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            await Task.Delay(100);
            // Les articles sont importés l'un après l'autre, hors du thread de l'interface
            await Task.Run(() =>
            {
                foreach (int Article in _ListArticle)
                {
                    Import(Article);
                }
            });
        }

        public void Import(int Article)
        {
            try
            {
                Core.ImportSage.ImportArticle ImportArticle = new Core.ImportSage.ImportArticle();
                List<string> Logs;
                ImportArticle.Exec(Article, _Catalog != null ? _Catalog.Cat_Id : 0, out Logs);
                foreach (string Message in Logs)
                {
                    Log.WriteLog(Message, false);
                }
            }
            catch (Exception ex)
            {
                // The error is mailed and the remaining articles still run.
                Error.SendMailError(ex.ToString());
            }
            finally
            {
                // Failed items still count, so the bar reaches 100 %.
                Interlocked.Increment(ref CurrentCount);
                ReportProgress((double)CurrentCount / ListCount * 100);
            }
        }

        public void ReportProgress(double Percentage)
        {
            // The window closes once every article has reported; with an empty list the first
            // post already sees 0 == 0 and closes.
            Context.Post(state =>
            {
                ProgressBarImport.Value = Percentage;
                LabelInformation.Content = String.Format("Informations : {0:0.0} %", Percentage);
                if (CurrentCount == ListCount)
                {
                    Log.WriteLog(String.Format("	=>Fin : {0}", DateTime.Now), false);
                    Close();
                }
            }, null);
        }
    }
}
