/*
 * Reads the text file named after TargetKey from the Commentaires folder under the application's
 * base directory and shows it in a PrestaMessage dialog. When that dialog returns true, the
 * content of its TextBoxContent is saved back to the same file.
 */
using System;
using System.IO;
using System.Windows;
using ZALTALOR.Core;
using ZALTALOR.View;


namespace ZALTALOR.Core
{
    /// <summary>
    /// Gestion de l'onglet Avertissements
    /// </summary>
    public class Avertissement
    {
        /// <summary>
        /// Obtention du contenu de l'avertissement en fonction du bouton
        /// </summary>
        /// <param name="TargetKey">Clef cible</param>
        public static void GetAvertissement(string TargetKey)
        {
            string Source = string.Empty;
            string FilePath = AppDomain.CurrentDomain.BaseDirectory + "\\Commentaires\\" + TargetKey + ".txt";

            if (File.Exists(FilePath))
            {
                Source = File.ReadAllText(FilePath);
            }

            // Both a missing file and an empty file leave Source empty, so no dialog is shown in
            // either case.
            if (Source != string.Empty)
            {
                var message = new PrestaMessage(Source, "Avertissement : " + TargetKey, MessageBoxButton.OK, MessageBoxImage.Exclamation, true, 600);
                if (message.ShowDialog() == true)
                {
                    // The file is rewritten as UTF-16 (Encoding.Unicode) whatever encoding it had
                    // before.
                    File.WriteAllText(FilePath, message.TextBoxContent.Text, System.Text.Encoding.Unicode);
                }
            }
        }
    }
}
