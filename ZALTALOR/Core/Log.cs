using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace ZALTALOR.Core
{
    /// <summary>
    /// Journal de l'application : un fichier par jour dans LogDirectory
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Journaux spécifiques (fichiers CSV, voir Csv.CreateCsv)
        /// </summary>
        public enum LogIdentifier
        {
            TransfertClient = 0,
            TransfertClientModif,
            prix_specifiques,
            stocks_et_prix,
            SynchroSuiviComptable,
            SynchroSuiviComptableDetaille,
            SynchroEncoursClient,
            GestionStatutClient,
            SynchroGroupCodeRisque
        }

        private static readonly object lockFile = new object();

        // Traces de diagnostic ([diag], PerfLap)
        public static bool DiagEnabled { get; set; }

        public static string LogDirectory { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");

        public static void WriteLog(string message, bool logToConsole = true)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + Thread.CurrentThread.ManagedThreadId + "] " + message;
            if (logToConsole)
                Console.WriteLine(line);
            WriteFile(DateTime.Now.ToString("yyyy-MM-dd") + ".log", line);
        }

        public static void WriteLogError(Exception ex, bool logToConsole = true)
        {
            WriteLog("[ERREUR] " + (ex != null ? ex.ToString() : string.Empty), logToConsole);
        }

        /// <summary>
        /// Ecriture des lignes dans un journal CSV propre au traitement
        /// </summary>
        public static void WriteSpecificLog(List<string> lines, LogIdentifier identifier)
        {
            WriteCsv(lines, identifier);
        }

        /// <summary>
        /// Envoi du journal d'un traitement : sans serveur de messagerie paramétré, le journal
        /// est écrit en CSV et son chemin noté dans le journal de l'application
        /// </summary>
        public static void SendLog(List<string> lines, LogIdentifier identifier)
        {
            string path = WriteCsv(lines, identifier);
            if (!string.IsNullOrEmpty(path))
                WriteLog("Journal " + identifier.ToString() + " : " + path, false);
        }

        public static PerfLap Perf(string name)
        {
            return new PerfLap(name);
        }

        private static string WriteCsv(List<string> lines, LogIdentifier identifier)
        {
            Csv csv = new Csv();
            try
            {
                string path = csv.CreateCsv(identifier);
                csv.CreateCSVLine();
                foreach (string line in lines)
                    csv.WriteCsv(line, identifier);
                return path;
            }
            catch (Exception ex)
            {
                WriteLogError(ex, false);
                return null;
            }
            finally
            {
                if (csv.CsvStream != null)
                    csv.CsvStream.Dispose();
            }
        }

        // Le journal ne doit jamais faire échouer le traitement qui écrit
        internal static void WriteFile(string fileName, string text)
        {
            try
            {
                lock (lockFile)
                {
                    Directory.CreateDirectory(LogDirectory);
                    File.AppendAllText(Path.Combine(LogDirectory, fileName), text + Environment.NewLine);
                }
            }
            catch { }
        }

        /// <summary>
        /// Mesure des durées d'un traitement, écrite quand DiagEnabled est actif
        /// </summary>
        public class PerfLap : IDisposable
        {
            private readonly string name;
            private readonly Stopwatch total = Stopwatch.StartNew();
            private readonly Stopwatch lap = Stopwatch.StartNew();

            public PerfLap(string name)
            {
                this.name = name;
            }

            // Durée depuis l'étape précédente
            public void Lap(string step)
            {
                if (DiagEnabled)
                    WriteLog("[perf] " + name + " " + step + " : " + lap.ElapsedMilliseconds + " ms", false);
                lap.Restart();
            }

            public void Dispose()
            {
                total.Stop();
                if (DiagEnabled)
                    WriteLog("[perf] " + name + " total : " + total.ElapsedMilliseconds + " ms", false);
            }
        }
    }
}
