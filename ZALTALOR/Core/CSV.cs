/*
 * Manages one CSV file per instance. CreateCsv picks a folder from the log type, archives older
 * CSVs when there are too many, and builds a unique timestamped name. It then opens an append-mode
 * UTF-8 writer and keeps it in CsvStream. WriteCsv opens that writer lazily on the first write and
 * then only appends lines. CreateCSVLine writes a header block into the already open writer.
 * DeleteFolder removes archive folders recursively.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using ZALTALOR.Core;

namespace ZALTALOR.Core
{
    /// <summary>
    /// Classe qui englobe les méthodes de manipulation des fichiers CSV
    /// </summary>
    public class Csv
    {

        /// <summary>
        /// Path of the file from the last CreateCsv call; it is reset at the start of each call.
        /// </summary>
        public string CsvPath = "";
        /// <summary>
        /// Null until CreateCsv runs; WriteCsv uses that null to decide whether a file must be
        /// created.
        /// </summary>
        public StreamWriter CsvStream;

        /// <summary>
        /// Méthode de création du fichier CSV
        /// </summary>
        public string CreateCsv(Log.LogIdentifier LogType)
        {
            string SelectedPath = "";

            // Choix dossier racine
            if (LogType == Log.LogIdentifier.prix_specifiques || LogType == Log.LogIdentifier.stocks_et_prix)
            {
                // Price and stock exports go to RootCsv. Client transfers (TransfertClient or
                // TransfertClientModif) go to RootTransfertClient. Everything else goes to the log
                // directory.
                SelectedPath = Global.GetConfig().Folders.RootCsv;
            }
            else if (LogType == Log.LogIdentifier.TransfertClient || LogType == Log.LogIdentifier.TransfertClientModif)
            {
                SelectedPath = Global.GetConfig().Folders.RootTransfertClient;
            }
            else
            {
                SelectedPath = Log.LogDirectory;
            }

            // A folder that has just been created holds no CSVs, so archiving is skipped on this
            // branch.
            if (!Directory.Exists(SelectedPath))
            {
                Directory.CreateDirectory(SelectedPath);
            }
            else
            {
                try
                {
                    // Si plus de 14 fichiers CSV dans le dossier
                    string[] Files = Directory.GetFiles(SelectedPath, "*.csv");
                    string CleanDir = Path.Combine(SelectedPath, "Archive");

                    // With 15 or more CSVs, every CSV in the folder is moved, recent ones
                    // included, into Archive\<today>. For example, 15 files leave the root folder
                    // empty.
                    if (Files.Length > 14)
                    {
                        Directory.CreateDirectory(CleanDir);
                        string SubCache = CleanDir + "\\" + DateTime.Now.ToString("yyyy-MM-dd");
                        Directory.CreateDirectory(SubCache);

                        foreach (var Row in Files)
                        {
                            System.IO.FileInfo fi = new System.IO.FileInfo(Row);
                            Directory.Move(SelectedPath + "\\" + fi.Name, SubCache + "\\" + fi.Name);
                        }
                    }
                    // Si plus de 15 sous-dossier
                    if (Directory.Exists(CleanDir))
                    {
                        string[] SubDir = Directory.GetDirectories(CleanDir);

                        // Archive subfolders are named yyyy-MM-dd, so ordering the full paths as
                        // strings also orders them by date, and the first one is the oldest. Only
                        // one folder is removed per call.
                        if (SubDir.Length > 15)
                        {
                            var OldestDate = SubDir.OrderBy(d => d).ToList();
                            DeleteFolder(OldestDate.First());
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in archiving or cleanup is mailed, and the CSV is still created
                    // below.
                    Error.SendMailError(ex.ToString());
                }
            }

            CsvPath = "";
            // The counter starts at 0, so the first candidate name has no numeric suffix.
            int FileCounter = 0;

            if (LogType != Log.LogIdentifier.prix_specifiques && LogType != Log.LogIdentifier.stocks_et_prix)
            {
                // Log file pattern: yyyy-MM-dd_HH-mm_<LogType>_Log.csv, with _N added before _Log
                // when needed.
                CsvPath = SelectedPath + "\\" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm")
                        + (!String.IsNullOrWhiteSpace(LogType.ToString()) ? "_" : "") + LogType.ToString()
                        + (FileCounter > 0 ? "_" + FileCounter.ToString() : "") + "_Log.csv";
            }
            else
            {
                // Export pattern: the underscore and type come first and the timestamp follows
                // with no separator, as in _stocks_et_prixyyyy-MM-dd_HH-mm.csv.
                CsvPath = SelectedPath + "\\" + (!String.IsNullOrWhiteSpace(LogType.ToString()) ? "_" : "") + LogType.ToString()
                        + DateTime.Now.ToString("yyyy-MM-dd_HH-mm")
                        + (FileCounter > 0 ? "_" + FileCounter.ToString() : "") + ".csv";
            }
            // The timestamp has only minute precision, so a second file in the same minute gets
            // _1, then _2, and so on until the name is free.
            while (File.Exists(CsvPath))
            {
                FileCounter++;
                if (LogType != Log.LogIdentifier.prix_specifiques && LogType != Log.LogIdentifier.stocks_et_prix)
                {
                    CsvPath = SelectedPath + "\\" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm")
                            + (!String.IsNullOrWhiteSpace(LogType.ToString()) ? "_" : "") + LogType.ToString()
                            + (FileCounter > 0 ? "_" + FileCounter.ToString() : "") + "_Log.csv";
                }
                else
                {
                    CsvPath = SelectedPath + "\\" + (!String.IsNullOrWhiteSpace(LogType.ToString()) ? "_" : "") + LogType.ToString()
                            + DateTime.Now.ToString("yyyy-MM-dd_HH-mm")
                            + (FileCounter > 0 ? "_" + FileCounter.ToString() : "") + ".csv";
                }
            }

            if (!File.Exists(CsvPath))
            {
                // AutoFlush pushes each WriteLine to disk immediately, so the file is complete
                // even if the writer is never closed.
                CsvStream = new StreamWriter(CsvPath, true, System.Text.Encoding.UTF8) { AutoFlush = true };
            }

            return CsvPath;
        }

        /// <summary>
        /// Méthode d'ecriture dans le fichier CSV
        /// </summary>
        public string WriteCsv(string Value, Log.LogIdentifier LogType, bool NewLogGroup = false)
        {
            // Stays empty when a stream is already open, so the path is returned only by the call
            // that creates the file.
            string OriginalPath = "";

            if (CsvStream == null)
            {
                // LogType matters only on this first call; later calls write to the same file
                // whatever type they pass.
                OriginalPath = CreateCsv(LogType);
            }
            // On écris la valeur dans le CSV
            CsvStream.WriteLine(Value);
            return OriginalPath;
        }

        /// <summary>
        /// Méthode d'ajout d'entête spécifique
        /// </summary>
        public void CreateCSVLine()
        {
            // CsvStream must already be open, through CreateCsv or a prior WriteCsv.
            CsvStream.WriteLine("");
            CsvStream.WriteLine("\"ZaltaLor version : " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + "\"");
            CsvStream.WriteLine("");
            CsvStream.WriteLine("\"Informations de connexion :\"");
            CsvStream.WriteLine("\"Serveur d'exécution : " + System.Environment.MachineName + "\"");
            CsvStream.WriteLine("\"Domaine réseau : " + System.Environment.UserDomainName + "\"");
            CsvStream.WriteLine("\"Session utilisateur de : " + System.Environment.UserName + "\"");
            // Angle brackets in the Sage user are replaced with HTML entities. Unlike the lines
            // above, this one is not wrapped in quotes.
            CsvStream.WriteLine("Connexion objets métiers Sage : " + Properties.Settings.Default.GCMFILE + " - " + Properties.Settings.Default.SAGEUSER.Replace("<", "&lt;").Replace(">", "&gt;"));
            CsvStream.WriteLine("");
        }

        /// <summary>
        /// Méthode de suppression d'un dossier
        /// </summary>
        /// <param name="directory">Répertoire à supprimer</param>
        public static void DeleteFolder(string directory)
        {
            try
            {
                // Subfolders are deleted first and files next, because the non-recursive
                // Directory.Delete on the last line needs an empty folder.
                string[] tabDir = Directory.GetDirectories(directory);
                string[] tabFiles = Directory.GetFiles(directory);

                foreach (var dir in tabDir)
                {
                    DeleteFolder(dir);
                }

                foreach (var fil in tabFiles)
                {
                    File.Delete(fil);
                }
                Directory.Delete(directory);
            }
            catch { }
        }
    }
}
