/*
 * Realigns the Prestashop ids stored on article characteristic values in the local base. For every
 * characteristic listed by InformationLibre.ListSync, and then by StatistiqueArticle.ListSync,
 * each row is given the Prestashop id of the first row that has the same value text. The work runs
 * on a BackgroundWorker started from the constructor, so it begins as soon as the window is built.
 * The UI is touched only from the progress and completion handlers, and the window closes itself
 * once the worker ends.
 */
using ZALTALOR.Core;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace ZALTALOR
{
    public partial class RelisterFeature : Window
    {
        /// <summary>
        /// Raises ProgressChanged and RunWorkerCompleted on the thread that called RunWorkerAsync,
        /// here the window's UI thread, which is why those handlers can set the label and progress
        /// bar directly.
        /// </summary>
        private BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();

        public int CurrentCount = 0;

        public RelisterFeature()
        {
            this.InitializeComponent();
            this.worker.WorkerReportsProgress = true;
            this.LabelInformation.Content = "Initialisation...";
            Log.WriteLog("Début du relistage des valeurs des caractéristiques des articles dans la base Zaltalor...", false);
            this.worker.DoWork += (s, args) =>
            {
                PsFeatureValueRepository featureValueRepository = new PsFeatureValueRepository();
                this.worker.ReportProgress(0);
                foreach (InformationLibre InformationLibre in InformationLibre.ListSync())
                {
                    // Parcours des valeurs de caractéristique pour chaque caractéristique InformationLibre
                    var Features = Characteristic.ListFeature(InformationLibre.Cha_Id);

                    // The first row of each value group, in the order ListFeature returns them,
                    // becomes the reference. Example: rows (Rouge, 5), (Rouge, 7), (Bleu, 9) give
                    // references Rouge→5 and Bleu→9, so only the second Rouge row is changed, to
                    // 5.
                    List<Characteristic> distinctFeatures = Features
                        .GroupBy(i => i.Cha_Value)
                        .Select(g => g.First())
                        .ToList();

                    foreach (Characteristic Feature in Features)
                    {
                        // First cannot throw here, because Feature itself is in Features, so a
                        // group with its value always exists. The comparison below is on int?, so
                        // a null id differs from any number, and a null reference id is copied as
                        // null.
                        int? value = distinctFeatures.Where(Table => Table.Cha_Value == Feature.Cha_Value).Select(Table => Table.Pre_Id).First();

                        if (Feature.Pre_Id != value)
                        {
                            Log.WriteLog(DateTime.Now.ToString() + " - Valeur de caractéristique " + Feature.Cha_Value + " avec mauvaise Id Prestashop " + Feature.Pre_Id.ToString() + " pour l'article " + Feature.Art_Id.ToString() + " va être changé par la valeur correcte " + value.ToString() + ".", false);
                            Feature.Pre_Id = value;
                            Feature.Save();
                        }
                    }
                }
                // Same realignment as above, applied to the characteristics of each
                // StatistiqueArticle.
                foreach (StatistiqueArticle StatistiqueArticle in StatistiqueArticle.ListSync())
                {
                    // Parcours des valeurs de caractéristique pour chaque caractéristique StatistiqueArticle
                    var Features = Characteristic.ListFeature(StatistiqueArticle.Cha_Id);

                    List<Characteristic> distinctFeatures = Features
                        .GroupBy(i => i.Cha_Value)
                        .Select(g => g.First())
                        .ToList();

                    foreach (Characteristic Feature in Features)
                    {
                        int? value = distinctFeatures.Where(Table => Table.Cha_Value == Feature.Cha_Value).Select(Table => Table.Pre_Id).First();

                        if (Feature.Pre_Id != value)
                        {
                            Log.WriteLog(DateTime.Now.ToString() + " - Valeur de caractéristique " + Feature.Cha_Value + " avec mauvaise Id Prestashop " + Feature.Pre_Id.ToString() + " pour l'article " + Feature.Art_Id.ToString() + " va être changé par la valeur correcte " + value.ToString() + ".", false);
                            Feature.Pre_Id = value;
                            Feature.Save();
                        }
                    }
                }
            };
            this.worker.ProgressChanged += (s, args) =>
            {
                // Negative percentages never reach the bar; -42 only changes the label text.
                if (args.ProgressPercentage >= 0)
                {
                    this.ProgressBarClient.Value = args.ProgressPercentage;
                    this.LabelInformation.Content = "Informations : " + args.ProgressPercentage.ToString() + " %";
                }
                else if (args.ProgressPercentage == -42)
                    this.LabelInformation.Content = "Ouverture connexion ODBC Sage...";
            };
            this.worker.RunWorkerCompleted += (s, args) =>
            {
                // This runs however DoWork ended. args.Error is read, so an exception is logged
                // and shown instead of the end message.
                if (args.Error != null)
                {
                    Log.WriteLog(DateTime.Now.ToString() + " - Erreur lors du relistage des articles dans la base Zaltalor : " + args.Error.ToString(), false);
                    MessageBox.Show("Erreur lors du relistage des articles dans la base Zaltalor : " + args.Error.Message);
                }
                else
                    Log.WriteLog("Fin du relistage des articles dans la base Zaltalor.", false);
                this.Close();
            };
            this.worker.RunWorkerAsync();
        }
    }
}
