using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using MySqlConnector;

namespace ZALTALOR
{

    /// <summary>
    /// Walks an FTP folder tree and deletes every file whose bare name is not in a given set. In
    /// test mode it only logs the orphan paths.
    /// </summary>
    public class FtpCleaner
    {
        private string ftpUser;
        private string ftpPass;
        private bool testMode; // true = affiche seulement, false = supprime

        /// <summary>
        /// testMode defaults to true, so deletion happens only when a caller passes false
        /// explicitly.
        /// </summary>
        public FtpCleaner(string user, string pass, bool testMode = true)
        {
            ftpUser = user;
            ftpPass = pass;
            this.testMode = testMode;
        }
        /// <summary>
        /// Parcourt récursivement le dossier FTP et supprime les fichiers non valides
        /// </summary>
        public void CleanOrphanFilesFTP(string ftpFolder, HashSet<string> validFiles)
        {
            // Entries come back as full paths with no file or folder flag, so each one is checked
            // by IsDirectory, which sends one extra request per entry.
            var files = ListFilesAndFoldersFTP(ftpFolder);

            foreach (var path in files)
            {
                if (IsDirectory(path))
                {
                    // The same name set is passed down, so a name listed once keeps files of that
                    // name in every subfolder.
                    CleanOrphanFilesFTP(path, validFiles);
                }
                else
                {
                    string fileName = Path.GetFileName(path);
                    // Matching uses the bare file name with the set's default comparer, which is
                    // case-sensitive. An empty set marks every file as an orphan.
                    if (!validFiles.Contains(fileName))
                    {
                        MainWindow.logInformations.Add(0, DateTime.Now.ToString(), "FtpCleaner", $"[ORPHELIN] {path}", "");
                        if (!testMode)
                            DeleteFileFTP(path);
                    }
                }
            }
        }

        /// <summary>
        ///  Liste tous les fichiers et sous-dossiers dans un dossier FTP
        /// </summary>
        private List<string> ListFilesAndFoldersFTP(string ftpFolder)
        {
            var list = new List<string>();

            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpFolder);
            request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
            request.Credentials = new NetworkCredential(ftpUser, ftpPass);
            // Each request closes its connection, so a deep tree opens one connection per listing,
            // check and delete.
            request.KeepAlive = false;

            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            using (StreamReader reader = new StreamReader(stream))
            {
                while (!reader.EndOfStream)
                {
                    var line = reader.ReadLine();
                    // Exemple ligne: "-rw-r--r--   1 user group    1024 Jan  1 12:00 filename.txt"
                    string name = ParseNameFromFtpLine(line);
                    // Skipping these keeps the recursion from listing the same folder or its
                    // parent again.
                    if (name == null || name == "." || name == "..")
                        continue;
                    // Trimming avoids a double slash when the folder URL already ends with '/'.
                    string fullPath = ftpFolder.TrimEnd('/') + "/" + name;
                    list.Add(fullPath);
                }
            }

            return list;
        }

        private string ParseNameFromFtpLine(string line)
        {
            var parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // Lines too short to hold an entry, such as "total 12", yield no name.
            if (parts.Length < 4)
                return null;
            // The name is everything after the date, time and size of an IIS/DOS line, or after
            // the eighth field of a Unix line, spaces included.
            int champs = char.IsDigit(parts[0][0]) ? 3 : 8;
            if (parts.Length <= champs)
                return parts[parts.Length - 1];
            int pos = 0;
            for (int i = 0; i < champs; i++)
                pos = line.IndexOf(parts[i], pos, StringComparison.Ordinal) + parts[i].Length;
            return line.Substring(pos).TrimStart(' ');
        }

        private bool IsDirectory(string ftpPath)
        {
            // Essaye de lister le dossier
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpPath);
                request.Method = WebRequestMethods.Ftp.ListDirectory;
                request.Credentials = new NetworkCredential(ftpUser, ftpPass);
                request.KeepAlive = false;
                // A path counts as a folder only when listing it succeeds. Any exception is read
                // as "file".
                using (request.GetResponse()) { return true; }
            }
            catch { return false; }
        }

        /// <summary>
        /// Supprimer un fichier FTP
        /// </summary>
        private void DeleteFileFTP(string ftpFilePath)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpFilePath);
            request.Method = WebRequestMethods.Ftp.DeleteFile;
            request.Credentials = new NetworkCredential(ftpUser, ftpPass);
            request.KeepAlive = false;

            // A refused delete throws out of GetResponse uncaught, which ends the whole walk.
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            {
                MainWindow.logInformations.Add(0, DateTime.Now.ToString(), "FtpCleaner", $"[SUPPRIMÉ] {ftpFilePath}, Status : {response.StatusDescription}", "");
            }
        }
        /// <summary>
        /// Lire la table gardenia_invoice_history (préfixe Prestashop)
        /// </summary>
        public static HashSet<string> GetValidFilesFromDB(string connectionString)
        {
            // Names are trimmed and duplicates collapse in the set. The SQL drops NULL and '', and
            // the check below drops values that were only spaces.
            var set = new HashSet<string>();

            using (var conn = new MySqlConnection(connectionString))
            {
                conn.Open();
                string query = "SELECT `file` FROM `" + Core.Global.PsPrefix + "gardenia_invoice_history` WHERE `file` IS NOT NULL AND `file` <> ''";

                using (var cmd = new MySqlCommand(query, conn))
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string file = reader.GetString(0).Trim();
                        if (!string.IsNullOrEmpty(file))
                            set.Add(file);
                    }
                }
                conn.Close();
            }
            return set;
        }
    }

}
