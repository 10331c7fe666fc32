/*
 * Removes shop feature values that no product uses, feature by feature, on a background worker.
 * The constructor attaches the work, progress and completion handlers and then starts the worker,
 * so the cleanup begins as soon as the window is created. Each unused value loses its language
 * rows before the value itself is deleted. Progress is reported after each feature, and the window
 * closes when the work ends, even after an error.
 */
using ZALTALOR.Core;
using ZALTALOR.Model.Prestashop;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace ZALTALOR
{
    public partial class SuppressionFeaturePrestashop : Window
    {
        private BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();

        /// <summary>
        /// Counts finished features for the percentage. It is never reset, which is correct only
        /// because each window runs the worker once.
        /// </summary>
        public int CurrentCount = 0;

        /// <summary>
        /// For each shop feature, deletes the values that no product uses, together with their
        /// language rows.
        /// </summary>
        public SuppressionFeaturePrestashop()
        {
            this.InitializeComponent();
            this.worker.WorkerReportsProgress = true;
            this.LabelInformation.Content = "Initialisation...";
            Log.WriteLog("Suppression des valeurs des caractéristiques superflus dans Prestashop...", false);
            this.worker.DoWork += (s, args) =>
            {
                // The repositories are created inside DoWork, so they are built and used on the
                // worker thread.
                PsFeatureRepository psFeatureRepository = new PsFeatureRepository();
                PsFeatureValueRepository featureValueRepository = new PsFeatureValueRepository();
                PsFeatureValueLangRepository featureValueLangRepo = new PsFeatureValueLangRepository();
                PsFeatureProductRepository featureProductRepository = new PsFeatureProductRepository();
                // allFeatures sets the progress scale: one step per feature.
                var allFeatures = psFeatureRepository.List();
                foreach (var psFeature in allFeatures)
                {
                    // ToList takes a snapshot, so the deletions inside the loop do not change the
                    // sequence being iterated.
                    foreach (var value in featureValueRepository.ListFeature(psFeature.IDFeature).ToList())
                    {
                        // The check is made per value and feature pair. A value stays as soon as
                        // any product still uses it.
                        if (!featureProductRepository.ExistFeatureValueAnyProduct(value.IDFeatureValue, psFeature.IDFeature))
                        {
                            Log.WriteLog("valeur non utilisée " + value.IDFeatureValue.ToString() + " - " + value.Value + " pour la caractéristique " + value.IDFeature.ToString() + " détectée dans Prestashop, suppression...", false);
                            // The language rows are removed before the value they belong to.
                            featureValueLangRepo.DeleteFeatureValue(value.IDFeatureValue);
                            featureValueRepository.Delete(value);
                        }
                    }
                    // A feature counts as done even when none of its values were deleted.
                    ++CurrentCount;
                    // Integer percentage after each feature. Example: 3 of 8 features done gives
                    // 300 / 8 = 37.
                    this.worker.ReportProgress(allFeatures.Count > 0 ? CurrentCount * 100 / allFeatures.Count : 100);
                }
            };
            this.worker.ProgressChanged += (s, args) =>
            {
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
                // An error is only logged, with no message box. Deletions made before the
                // exception stay in place.
                if (args.Error != null)
                    Log.WriteLog("Erreur lors du nettoyage des valeurs des caractéristiques Prestashop : " + args.Error.ToString(), false);
                else
                    Log.WriteLog("Fin du nettoyage des valeurs des caractéristiques Prestashop.", false);
                this.Close();
            };
            // This must come after all handlers are attached, or early events could be missed.
            this.worker.RunWorkerAsync();
        }
    }

}
