/*
 * Each test gets a fresh temporary folder, set as Log.LogDirectory in the constructor. Dispose
 * restores the old directory and deletes the folder, so files written by Csv.CreateCsv never mix
 * between tests. Creer opens a file through Csv, closes its stream and returns the path, so the
 * file can be checked, deleted or archived afterwards.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using ZALTALOR.Core;

namespace ZALTALOR.Tests
{
    // Fichiers CSV des journaux (Core/CSV.cs) : dossier et nom selon le type, compteur dans la même
    // minute, archivage au-delà de 14 fichiers. Log.LogDirectory est statique : collection non parallèle.
    [Collection("Prestashop")]
    public class CsvTests : IDisposable
    {
        private readonly string ancienLog = Log.LogDirectory;
        private readonly string dossier = Path.Combine(Path.GetTempPath(), "zl-csv-" + Guid.NewGuid().ToString("N"));

        public CsvTests()
        {
            Directory.CreateDirectory(dossier);
            Log.LogDirectory = dossier;
        }

        public void Dispose()
        {
            Log.LogDirectory = ancienLog;
            Directory.Delete(dossier, true);
        }

        private static string Creer(Log.LogIdentifier type)
        {
            var csv = new Csv();
            string chemin = csv.CreateCsv(type);
            // Disposing the stream releases the file handle, which the later deletes and archive
            // moves need.
            csv.CsvStream.Dispose();
            return chemin;
        }

        [Theory]
        [InlineData(Log.LogIdentifier.prix_specifiques, "CSV", @"^_prix_specifiques\d{4}-\d\d-\d\d_\d\d-\d\d\.csv$")]
        [InlineData(Log.LogIdentifier.TransfertClient, "TransfertClient", @"^\d{4}-\d\d-\d\d_\d\d-\d\d_TransfertClient_Log\.csv$")]
        [InlineData(Log.LogIdentifier.GestionStatutClient, null, @"^\d{4}-\d\d-\d\d_\d\d-\d\d_GestionStatutClient_Log\.csv$")]
        public void CreateCsv_DossierEtNomSelonLeType(Log.LogIdentifier type, string racine, string nom)
        {
            // Types with a root folder are expected under the application base directory, not the
            // temporary log folder; that folder is deleted afterwards only if this test created
            // it.
            string attendu = racine == null ? dossier : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, racine);
            bool nouveau = !Directory.Exists(attendu);
            // Backslashes become slashes before the path is compared with paths built by
            // Path.Combine.
            string chemin = Creer(type).Replace('\\', '/');
            try
            {
                Assert.Equal(attendu, Path.GetDirectoryName(chemin));
                Assert.Matches(nom, Path.GetFileName(chemin));
                Assert.True(File.Exists(chemin));
            }
            finally
            {
                File.Delete(chemin);
                if (nouveau)
                    Directory.Delete(attendu);
            }
        }

        [Fact]
        public void CreateCsv_MemeMinute_Compteur()
        {
            // Le fichier de la minute existe déjà (celle d'avant l'appel ou la suivante)
            foreach (var date in new[] { DateTime.Now, DateTime.Now.AddMinutes(1) })
                File.WriteAllText(Path.Combine(dossier, date.ToString("yyyy-MM-dd_HH-mm") + "_SynchroEncoursClient_Log.csv"), "");

            // Both candidate minutes are already taken, so the first call must add counter 1 and
            // the second, finding counter 1 taken as well, counter 2.
            Assert.EndsWith("_SynchroEncoursClient_1_Log.csv", Creer(Log.LogIdentifier.SynchroEncoursClient));
            Assert.EndsWith("_SynchroEncoursClient_2_Log.csv", Creer(Log.LogIdentifier.SynchroEncoursClient));
        }

        [Fact]
        public void CreateCsv_PlusDe14Fichiers_ArchivesDuJour_PlusVieuxDossierSupprime()
        {
            string archive = Path.Combine(dossier, "Archive");
            // 14 csv files, one non-csv file and 15 archive folders with sortable date names put
            // the folder exactly at the threshold.
            for (int i = 0; i < 14; i++)
                File.WriteAllText(Path.Combine(dossier, "ancien" + i + ".csv"), "x");
            File.WriteAllText(Path.Combine(dossier, "notes.txt"), "x");
            for (int i = 1; i <= 15; i++)
                Directory.CreateDirectory(Path.Combine(archive, "2000-01-" + i.ToString("00")));

            // 14 fichiers, 15 dossiers d'archive : rien ne bouge
            Creer(Log.LogIdentifier.SynchroSuiviComptable);
            Assert.Equal(15, Directory.GetFiles(dossier, "*.csv").Length);
            Assert.Equal(15, Directory.GetDirectories(archive).Length);

            // 15 fichiers : tous archivés dans le dossier du jour ; 16 dossiers : le plus ancien est supprimé
            string chemin = Creer(Log.LogIdentifier.SynchroSuiviComptable).Replace('\\', '/');

            Assert.Equal(15, Directory.GetFiles(Path.Combine(archive, DateTime.Now.ToString("yyyy-MM-dd")), "*.csv").Length);
            // Only the new file and notes.txt remain: archiving moves csv files only, and the file
            // just created is not among those moved.
            Assert.Equal(new[] { chemin, Path.Combine(dossier, "notes.txt") }.OrderBy(f => f), Directory.GetFiles(dossier).OrderBy(f => f));
            // Folder names sort by date, so 2000-01-01 is the oldest; today's folder would make
            // 16, and removing the oldest brings the count back to 15.
            Assert.False(Directory.Exists(Path.Combine(archive, "2000-01-01")));
            Assert.Equal(15, Directory.GetDirectories(archive).Length);
        }
    }
}
