/*
 * Adds ZALTALOR as an external program to Sage "Gestion commerciale 100c" in the current user's
 * registry, once for each installed version key whose name starts with "12.". GetRegistre reads
 * the version keys and finds, in each, the lowest free numbered slot from 1 to 50 under the
 * external programs key. It passes that slot to one of six writer methods, chosen by the programme
 * argument. Each writer creates the slot subkey and sets the same seven values, varying only the
 * display name and the first word of the parameters.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ZALTALOR.Core.Tools
{
    public class ProgrammeExterne : Window
    {
        /// <summary>
        /// The programme argument must equal one of the six case labels exactly, including letter
        /// case. Any other string matches no case, writes nothing for any version, and still ends
        /// with the success message.
        /// </summary>
        public static void GetRegistre(string programme)
        {
            // The box only pauses until OK is pressed; nothing here checks whether Sage is
            // actually closed before the registry is read and written.
            MessageBox.Show("Si un programme Sage est ouvert, veuillez le quitter et appuyer sur le bouton OK, s'il vous plait.", "Ajout de programmes externes … Sage", MessageBoxButton.OK);
            string lienSage = @"Software\Sage\Gestion commerciale 100c";
            string lienProgrammesExterne = @"\Personnalisation\Programmes externes";

            // Opened read-only just to list version names. When the Sage key does not exist, the
            // list is empty, the loop does nothing and the success message still appears.
            RegistryKey clesSage = Registry.CurrentUser.OpenSubKey(lienSage, false);
            var sageVersions = clesSage != null ? clesSage.GetSubKeyNames() : new string[0];
            // The handle is closed before any writes, since only the names are kept.
            if (clesSage != null) clesSage.Close();

            foreach (var sageVersion in sageVersions)
            {
                // Matches version keys such as "12.00" or "12.10" by prefix; any other version key
                // is left untouched.
                if (sageVersion.StartsWith("12."))
                {
                    // The concatenation relies on lienProgrammesExterne starting with a backslash,
                    // giving Software\Sage\Gestion commerciale
                    // 100c\12.xx\Personnalisation\Programmes externes. If that key is missing, no
                    // names come back, slot 1 is chosen, and CreateSubKey later builds the whole
                    // path.
                    RegistryKey clesExterne = Registry.CurrentUser.OpenSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne, false);
                    string[] subKeyNames = clesExterne != null ? clesExterne.GetSubKeyNames() : new string[0];
                    if (clesExterne != null) clesExterne.Close();

                    // Zero means no free slot was found; slot numbers start at 1.
                    int newKey = 0;
                    int maxKeyCount = 50;
                    int keyCount = 0;

                    // Tries "1", "2", and so on up to "50", and stops at the first missing name.
                    // With existing slots "1", "2" and "4", the loop tests 1 and 2, finds 3 free
                    // and picks it, so gaps are reused before higher numbers. Names are compared
                    // as exact strings, so a subkey "01" does not occupy slot 1.
                    while (keyCount < maxKeyCount && newKey == 0)
                    {
                        keyCount++;
                        if (!subKeyNames.Contains(keyCount.ToString()))
                        {
                            newKey = keyCount;
                        }
                    }

                    // When all fifty slots are taken, this version is skipped and nothing is
                    // written for it.
                    if (newKey > 0)
                    {
                        // The slot search looks only at names, so running GetRegistre twice for
                        // the same programme adds a second entry rather than updating the first.
                        switch (programme)
                        {
                            case "SynchroArticle":
                                ProgrammesExternesSynchroArticle(lienSage, sageVersion, lienProgrammesExterne, newKey);
                                break;
                            case "SynchroStock":
                                ProgrammesExternesSynchroStock(lienSage, sageVersion, lienProgrammesExterne, newKey);
                                break;
                            case "SynchroStockPrice":
                                ProgrammesExternesSynchroStockPrice(lienSage, sageVersion, lienProgrammesExterne, newKey);
                                break;
                            case "GestionStatutArticle":
                                ProgrammesExternesGestionStatutArticle(lienSage, sageVersion, lienProgrammesExterne, newKey);
                                break;
                            case "ImportSageArticle":
                                ProgrammesExternesImportSageArticle(lienSage, sageVersion, lienProgrammesExterne, newKey);
                                break;
                            case "OuvrirPageArticle":
                                ProgrammesExternesOuvrirPageArticle(lienSage, sageVersion, lienProgrammesExterne, newKey);
                                break;
                        }
                    }
                }
            }
            // Shown after the loop whatever happened, including when no version matched or every
            // version was full.
            MessageBox.Show("Le programme externe a été ajouté sur Sage.", "Ajout de programmes externes … Sage", MessageBoxButton.OK);
        }

        #region ProgrammeExterne
        /// <summary>
        /// Fills slot cle with the entry for the SynchroArticle mode. CreateSubKey opens the subkey
        /// if it already exists, so calling this directly on a used slot overwrites its values.
        /// Each value is written through its own handle, which is flushed and closed before the
        /// next one opens. The values are Attente, Contexte, Fermeture société, Nom, Paramètres,
        /// Path and Type.
        /// </summary>
        public static void ProgrammesExternesSynchroArticle(string lienSage, string sageVersion, string lienProgrammesExterne, int cle)
        {
            RegistryKey keyAttente = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            // Attente and Fermeture société are both stored as the string "0", not as numbers.
            keyAttente.SetValue("Attente", "0", RegistryValueKind.String);
            keyAttente.Flush();
            keyAttente.Close();

            RegistryKey keyContext = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            // Contexte and, further down, Type are DWORD values written with the same constants in
            // all six writers.
            keyContext.SetValue("Contexte", 2006, RegistryValueKind.DWord);
            keyContext.Flush();
            keyContext.Close();

            RegistryKey keyClose = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            // With no kind given, a string value is stored as REG_SZ, the same kind Attente gets
            // explicitly.
            keyClose.SetValue("Fermeture société", "0");
            keyClose.Flush();
            keyClose.Close();

            RegistryKey keyNom = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            // The display name embeds the current shop's name as it is at registration; renaming
            // the shop later leaves this text unchanged until a new entry is added.
            keyNom.SetValue("Nom", "Zaltalor " + Global.CurrentShop.Name + " Synchro Article");
            keyNom.Flush();
            keyNom.Close();

            RegistryKey keyParam = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            // The first word repeats the programme key given to GetRegistre. The
            // $(Article.Reference) token is stored literally, and nothing here substitutes it.
            keyParam.SetValue("Paramètres", "SynchroArticle -Ref=$(Article.Reference)");
            keyParam.Flush();
            keyParam.Close();

            RegistryKey keyPath = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            // Points at ZALTALOR.exe beside the running assembly. If the install folder
            // moves, this path no longer matches until the entry is added again. Stored as an
            // expandable string.
            keyPath.SetValue("Path", Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\ZALTALOR.exe", RegistryValueKind.ExpandString);
            keyPath.Flush();
            keyPath.Close();

            RegistryKey keyType = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyType.SetValue("Type", 1718185061, RegistryValueKind.DWord);
            keyType.Flush();
            keyType.Close();
        }

        /// <summary>
        /// Writes the same seven values as the SynchroArticle writer, in the same order. Only Nom,
        /// ending with "Synchro Stocks", and Paramètres, starting with "SynchroStock", differ.
        /// Keeping the open, write, flush and close pattern identical across writers means entries
        /// made by any of them differ only in those two strings.
        /// </summary>
        public static void ProgrammesExternesSynchroStock(string lienSage, string sageVersion, string lienProgrammesExterne, int cle)
        {
            RegistryKey keyAttente = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyAttente.SetValue("Attente", "0", RegistryValueKind.String);
            keyAttente.Flush();
            keyAttente.Close();

            RegistryKey keyContext = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyContext.SetValue("Contexte", 2006, RegistryValueKind.DWord);
            keyContext.Flush();
            keyContext.Close();

            RegistryKey keyClose = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyClose.SetValue("Fermeture société", "0");
            keyClose.Flush();
            keyClose.Close();

            RegistryKey keyNom = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            // For a shop named "Nord", this gives "Zaltalor Nord Synchro Stocks".
            keyNom.SetValue("Nom", "Zaltalor " + Global.CurrentShop.Name + " Synchro Stocks");
            keyNom.Flush();
            keyNom.Close();

            RegistryKey keyParam = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyParam.SetValue("Paramètres", "SynchroStock -Ref=$(Article.Reference)");
            keyParam.Flush();
            keyParam.Close();

            RegistryKey keyPath = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyPath.SetValue("Path", Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\ZALTALOR.exe", RegistryValueKind.ExpandString);
            keyPath.Flush();
            keyPath.Close();

            RegistryKey keyType = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyType.SetValue("Type", 1718185061, RegistryValueKind.DWord);
            keyType.Flush();
            keyType.Close();
        }

        /// <summary>
        /// Writes the stock-and-price entry, with Nom ending "Synchro stocks et prix" and
        /// Paramètres starting "SynchroStockPrice". Every other value matches the other writers.
        /// </summary>
        public static void ProgrammesExternesSynchroStockPrice(string lienSage, string sageVersion, string lienProgrammesExterne, int cle)
        {
            RegistryKey keyAttente = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyAttente.SetValue("Attente", "0", RegistryValueKind.String);
            keyAttente.Flush();
            keyAttente.Close();

            RegistryKey keyContext = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyContext.SetValue("Contexte", 2006, RegistryValueKind.DWord);
            keyContext.Flush();
            keyContext.Close();

            RegistryKey keyClose = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyClose.SetValue("Fermeture société", "0");
            keyClose.Flush();
            keyClose.Close();

            RegistryKey keyNom = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyNom.SetValue("Nom", "Zaltalor " + Global.CurrentShop.Name + " Synchro stocks et prix");
            keyNom.Flush();
            keyNom.Close();

            RegistryKey keyParam = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            // "SynchroStockPrice" begins with "SynchroStock", so anything reading this string has
            // to compare the whole first word, not a prefix, to tell the two modes apart.
            keyParam.SetValue("Paramètres", "SynchroStockPrice -Ref=$(Article.Reference)");
            keyParam.Flush();
            keyParam.Close();

            RegistryKey keyPath = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyPath.SetValue("Path", Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\ZALTALOR.exe", RegistryValueKind.ExpandString);
            keyPath.Flush();
            keyPath.Close();

            RegistryKey keyType = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyType.SetValue("Type", 1718185061, RegistryValueKind.DWord);
            keyType.Flush();
            keyType.Close();
        }

        /// <summary>
        /// Writes the entry that passes GestionStatutArticle with the article reference. Its Nom
        /// ends with "Statut Article", which differs from the mode word, so the shown name and the
        /// parameter keyword cannot be derived from each other.
        /// </summary>
        public static void ProgrammesExternesGestionStatutArticle(string lienSage, string sageVersion, string lienProgrammesExterne, int cle)
        {
            RegistryKey keyAttente = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyAttente.SetValue("Attente", "0", RegistryValueKind.String);
            keyAttente.Flush();
            keyAttente.Close();

            RegistryKey keyContext = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyContext.SetValue("Contexte", 2006, RegistryValueKind.DWord);
            keyContext.Flush();
            keyContext.Close();

            RegistryKey keyClose = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyClose.SetValue("Fermeture société", "0");
            keyClose.Flush();
            keyClose.Close();

            RegistryKey keyNom = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyNom.SetValue("Nom", "Zaltalor " + Global.CurrentShop.Name + " Statut Article");
            keyNom.Flush();
            keyNom.Close();

            RegistryKey keyParam = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyParam.SetValue("Paramètres", "GestionStatutArticle -Ref=$(Article.Reference)");
            keyParam.Flush();
            keyParam.Close();

            RegistryKey keyPath = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyPath.SetValue("Path", Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\ZALTALOR.exe", RegistryValueKind.ExpandString);
            keyPath.Flush();
            keyPath.Close();

            RegistryKey keyType = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyType.SetValue("Type", 1718185061, RegistryValueKind.DWord);
            keyType.Flush();
            keyType.Close();
        }

        /// <summary>
        /// Writes the ImportSageArticle entry, named "Importer Article" after the shop name. Its
        /// Path is the folder of the running assembly at the moment of the call, so registering
        /// from another install folder points the entry there.
        /// </summary>
        public static void ProgrammesExternesImportSageArticle(string lienSage, string sageVersion, string lienProgrammesExterne, int cle)
        {
            RegistryKey keyAttente = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyAttente.SetValue("Attente", "0", RegistryValueKind.String);
            keyAttente.Flush();
            keyAttente.Close();

            RegistryKey keyContext = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyContext.SetValue("Contexte", 2006, RegistryValueKind.DWord);
            keyContext.Flush();
            keyContext.Close();

            RegistryKey keyClose = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyClose.SetValue("Fermeture société", "0");
            keyClose.Flush();
            keyClose.Close();

            RegistryKey keyNom = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyNom.SetValue("Nom", "Zaltalor " + Global.CurrentShop.Name + " Importer Article");
            keyNom.Flush();
            keyNom.Close();

            RegistryKey keyParam = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyParam.SetValue("Paramètres", "ImportSageArticle -Ref=$(Article.Reference)");
            keyParam.Flush();
            keyParam.Close();

            RegistryKey keyPath = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyPath.SetValue("Path", Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\ZALTALOR.exe", RegistryValueKind.ExpandString);
            keyPath.Flush();
            keyPath.Close();

            RegistryKey keyType = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyType.SetValue("Type", 1718185061, RegistryValueKind.DWord);
            keyType.Flush();
            keyType.Close();
        }

        /// <summary>
        /// Writes the OuvrirPageArticle entry, named "Page Article" after the shop name. Adding a
        /// seventh mode needs both a new case label in GetRegistre's switch and a writer like this
        /// one, with its own Nom and Paramètres strings.
        /// </summary>
        public static void ProgrammesExternesOuvrirPageArticle(string lienSage, string sageVersion, string lienProgrammesExterne, int cle)
        {
            RegistryKey keyAttente = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyAttente.SetValue("Attente", "0", RegistryValueKind.String);
            keyAttente.Flush();
            keyAttente.Close();

            RegistryKey keyContext = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyContext.SetValue("Contexte", 2006, RegistryValueKind.DWord);
            keyContext.Flush();
            keyContext.Close();

            RegistryKey keyClose = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyClose.SetValue("Fermeture société", "0");
            keyClose.Flush();
            keyClose.Close();

            RegistryKey keyNom = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyNom.SetValue("Nom", "Zaltalor " + Global.CurrentShop.Name + " Page Article");
            keyNom.Flush();
            keyNom.Close();

            RegistryKey keyParam = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyParam.SetValue("Paramètres", "OuvrirPageArticle -Ref=$(Article.Reference)");
            keyParam.Flush();
            keyParam.Close();

            RegistryKey keyPath = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            // This is the same executable path as in the other writers, computed afresh at each
            // call from the running assembly's location.
            keyPath.SetValue("Path", Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\ZALTALOR.exe", RegistryValueKind.ExpandString);
            keyPath.Flush();
            keyPath.Close();

            RegistryKey keyType = Registry.CurrentUser.CreateSubKey(lienSage + @"\" + sageVersion + lienProgrammesExterne + @"\" + cle);
            keyType.SetValue("Type", 1718185061, RegistryValueKind.DWord);
            keyType.Flush();
            keyType.Close();
        }
        #endregion
    }
}
