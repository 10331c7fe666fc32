/*
 * Edits the ZALTALOR.exe.config file found in the current working directory through a WPF window.
 * The constructor reads the file's connection strings and setting values into dependency
 * properties, which XAML reaches because DataContext is the window itself, and into a few named
 * controls. Enregistrer_Click writes the same values back into the XML document, adds any missing
 * MySQL security keys, turns empty value pairs into self-closing tags, and can then start
 * ZALTALOR.exe. The MySQL security mode (None, SSL or SSH) lives only in radio buttons, and
 * BuildPrestaShopConnectionString rewrites the PrestaShop connection string to match it.
 * FichierConfig, set while loading, is the path the save step writes to.
 */
using Microsoft.Win32;
using ZALTALOR.Core.Tools;
using Renci.SshNet;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace ZALTALOR_CONFIG
{
    /// <summary>
    /// Logique d'interaction pour MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Each registered default below is what the window shows when the config file lacks that
        /// key, because the constructor only assigns a property when it meets the matching setting
        /// name.
        /// </summary>
        public static readonly DependencyProperty SageFichierProperty =
          DependencyProperty.Register("SageFichier", typeof(string), typeof(MainWindow), new PropertyMetadata(""));

        public static readonly DependencyProperty SageUtilisateurProperty =
          DependencyProperty.Register("SageUtilisateur", typeof(string), typeof(MainWindow), new PropertyMetadata(""));

        public static readonly DependencyProperty SageMotDePasseProperty =
          DependencyProperty.Register("SageMotDePasse", typeof(string), typeof(MainWindow), new PropertyMetadata(""));


        public static readonly DependencyProperty SageConnexionProperty =
          DependencyProperty.Register("SageConnexion", typeof(string), typeof(MainWindow), new PropertyMetadata(""));

        public static readonly DependencyProperty NomSocieteSageProperty =
         DependencyProperty.Register("NomSocieteSage", typeof(string), typeof(MainWindow), new PropertyMetadata(""));

        public static readonly DependencyProperty ZaltaLorConnexionProperty =
         DependencyProperty.Register("ZaltaLorConnexion", typeof(string), typeof(MainWindow), new PropertyMetadata(""));

        public static readonly DependencyProperty PrestaShopConnexionProperty =
         DependencyProperty.Register("PrestaShopConnexion", typeof(string), typeof(MainWindow), new PropertyMetadata(""));

        /// <summary>
        /// Stored as an int, so the loader must parse the text; a value that does not parse leaves
        /// the registered default of 0 in place.
        /// </summary>
        public static readonly DependencyProperty PrestaShopIdShopProperty =
         DependencyProperty.Register("PrestaShopIdShop", typeof(int), typeof(MainWindow), new PropertyMetadata(0));

        public static readonly DependencyProperty LicenceProperty =
         DependencyProperty.Register("Licence", typeof(string), typeof(MainWindow), new PropertyMetadata(""));

        public static readonly DependencyProperty ClientProperty =
         DependencyProperty.Register("Client", typeof(string), typeof(MainWindow), new PropertyMetadata(""));

        public static readonly DependencyProperty URLPreProperty =
         DependencyProperty.Register("URLPre", typeof(string), typeof(MainWindow), new PropertyMetadata(""));

        public static readonly DependencyProperty PreAccountProperty =
         DependencyProperty.Register("PreAccount", typeof(string), typeof(MainWindow), new PropertyMetadata(""));

        public static readonly DependencyProperty PrePasswordProperty =
         DependencyProperty.Register("PrePassword", typeof(string), typeof(MainWindow), new PropertyMetadata(""));

        public static readonly DependencyProperty Prestashop_PrefixProperty =
         DependencyProperty.Register("Prestashop_Prefix", typeof(string), typeof(MainWindow), new PropertyMetadata(""));

        // ── SSL/SSH security properties ────────────────────────────────────────
        public static readonly DependencyProperty SSLModeProperty =
         DependencyProperty.Register("SSLMode", typeof(string), typeof(MainWindow), new PropertyMetadata("Required"));

        public static readonly DependencyProperty SSLCaProperty =
         DependencyProperty.Register("SSLCa", typeof(string), typeof(MainWindow), new PropertyMetadata(""));

        public static readonly DependencyProperty SSLCertProperty =
         DependencyProperty.Register("SSLCert", typeof(string), typeof(MainWindow), new PropertyMetadata(""));

        public static readonly DependencyProperty SSLKeyProperty =
         DependencyProperty.Register("SSLKey", typeof(string), typeof(MainWindow), new PropertyMetadata(""));

        public static readonly DependencyProperty MySQLSSHHostProperty =
         DependencyProperty.Register("MySQLSSHHost", typeof(string), typeof(MainWindow), new PropertyMetadata(""));

        /// <summary>
        /// SSH ports are kept as strings so they round-trip through the config text unchanged;
        /// TestSSH_Click is where the port is parsed, falling back to 22 when parsing gives 0.
        /// </summary>
        public static readonly DependencyProperty MySQLSSHPortProperty =
         DependencyProperty.Register("MySQLSSHPort", typeof(string), typeof(MainWindow), new PropertyMetadata("22"));

        public static readonly DependencyProperty MySQLSSHUserProperty =
         DependencyProperty.Register("MySQLSSHUser", typeof(string), typeof(MainWindow), new PropertyMetadata(""));

        /// <summary>
        /// The loader copies this value into ChkMySQLSSHUseKey, but the save step and TestSSH_Click
        /// read the checkbox rather than this property.
        /// </summary>
        public static readonly DependencyProperty MySQLSSHUseKeyProperty =
         DependencyProperty.Register("MySQLSSHUseKey", typeof(bool), typeof(MainWindow), new PropertyMetadata(false));

        public static readonly DependencyProperty MySQLSSHKeyPathProperty =
         DependencyProperty.Register("MySQLSSHKeyPath", typeof(string), typeof(MainWindow), new PropertyMetadata(""));

        public static readonly DependencyProperty MySQLSSHLocalPortProperty =
         DependencyProperty.Register("MySQLSSHLocalPort", typeof(string), typeof(MainWindow), new PropertyMetadata("3307"));

        /// <summary>
        /// The remote host and port are only read from and written back to the config in this
        /// window; TestSSH_Click does not use them.
        /// </summary>
        public static readonly DependencyProperty MySQLSSHRemoteHostProperty =
         DependencyProperty.Register("MySQLSSHRemoteHost", typeof(string), typeof(MainWindow), new PropertyMetadata("127.0.0.1"));

        public static readonly DependencyProperty MySQLSSHRemotePortProperty =
         DependencyProperty.Register("MySQLSSHRemotePort", typeof(string), typeof(MainWindow), new PropertyMetadata("3306"));

        /// <summary>
        /// The CLR wrappers only forward to GetValue and SetValue, so a binding that updates the
        /// dependency property directly does not pass through these setters.
        /// </summary>
        public string SageFichier
        {
            get
            {
                return (string)GetValue(SageFichierProperty);
            }
            set
            {
                SetValue(SageFichierProperty, value);
            }
        }
        public string SageUtilisateur
        {
            get
            {
                return (string)GetValue(SageUtilisateurProperty);
            }
            set
            {
                SetValue(SageUtilisateurProperty, value);
            }
        }
        /// <summary>
        /// Holds the password exactly as it appears in the config file; SageMotDePasse_Click passes
        /// it through CryptoUtils.Decrypt before showing it and through CryptoUtils.Encrypt before
        /// storing a new one.
        /// </summary>
        public string SageMotDePasse
        {
            get
            {
                return (string)GetValue(SageMotDePasseProperty);
            }
            set
            {
                SetValue(SageMotDePasseProperty, value);
            }
        }
        public string SageConnexion
        {
            get
            {
                return (string)GetValue(SageConnexionProperty);
            }
            set
            {
                SetValue(SageConnexionProperty, value);
            }
        }

        public string NomSocieteSage
        {
            get
            {
                return (string)GetValue(NomSocieteSageProperty);
            }
            set
            {
                SetValue(NomSocieteSageProperty, value);
            }
        }

        public string ZaltaLorConnexion
        {
            get
            {
                return (string)GetValue(ZaltaLorConnexionProperty);
            }
            set
            {
                SetValue(ZaltaLorConnexionProperty, value);
            }
        }

        public string PrestaShopConnexion
        {
            get
            {
                return (string)GetValue(PrestaShopConnexionProperty);
            }
            set
            {
                SetValue(PrestaShopConnexionProperty, value);
            }
        }

        /// <summary>
        /// Written back with ToString, so 0 is saved as "0" when the loaded text did not parse.
        /// </summary>
        public int PrestaShopIdShop
        {
            get
            {
                return (int)GetValue(PrestaShopIdShopProperty);
            }
            set
            {
                SetValue(PrestaShopIdShopProperty, value);
            }
        }

        public string Licence
        {
            get
            {
                return (string)GetValue(LicenceProperty);
            }
            set
            {
                SetValue(LicenceProperty, value);
            }
        }


        public string Client
        {
            get
            {
                return (string)GetValue(ClientProperty);
            }
            set
            {
                SetValue(ClientProperty, value);
            }
        }

        public string URLPre
        {
            get
            {
                return (string)GetValue(URLPreProperty);
            }
            set
            {
                SetValue(URLPreProperty, value);
            }
        }

        public string PreAccount
        {
            get
            {
                return (string)GetValue(PreAccountProperty);
            }
            set
            {
                SetValue(PreAccountProperty, value);
            }
        }

        public string PrePassword
        {
            get
            {
                return (string)GetValue(PrePasswordProperty);
            }
            set
            {
                SetValue(PrePasswordProperty, value);
            }
        }

        public string Prestashop_Prefix
        {
            get
            {
                return (string)GetValue(Prestashop_PrefixProperty);
            }
            set
            {
                SetValue(Prestashop_PrefixProperty, value);
            }
        }

        // ── SSL/SSH security CLR accessors ────────────────────────────────
        public string SSLMode
        {
            get { return (string)GetValue(SSLModeProperty); }
            set { SetValue(SSLModeProperty, value); }
        }

        /// <summary>
        /// SSLCa, SSLCert and SSLKey are not separate config settings; they are filled from the
        /// PrestaShop connection string or the browse buttons, and reach the file only as
        /// parameters that BuildPrestaShopConnectionString appends in SSL mode.
        /// </summary>
        public string SSLCa
        {
            get { return (string)GetValue(SSLCaProperty); }
            set { SetValue(SSLCaProperty, value); }
        }

        public string SSLCert
        {
            get { return (string)GetValue(SSLCertProperty); }
            set { SetValue(SSLCertProperty, value); }
        }

        public string SSLKey
        {
            get { return (string)GetValue(SSLKeyProperty); }
            set { SetValue(SSLKeyProperty, value); }
        }

        public string MySQLSSHHost
        {
            get { return (string)GetValue(MySQLSSHHostProperty); }
            set { SetValue(MySQLSSHHostProperty, value); }
        }

        public string MySQLSSHPort
        {
            get { return (string)GetValue(MySQLSSHPortProperty); }
            set { SetValue(MySQLSSHPortProperty, value); }
        }

        public string MySQLSSHUser
        {
            get { return (string)GetValue(MySQLSSHUserProperty); }
            set { SetValue(MySQLSSHUserProperty, value); }
        }

        public bool MySQLSSHUseKey
        {
            get { return (bool)GetValue(MySQLSSHUseKeyProperty); }
            set { SetValue(MySQLSSHUseKeyProperty, value); }
        }

        public string MySQLSSHKeyPath
        {
            get { return (string)GetValue(MySQLSSHKeyPathProperty); }
            set { SetValue(MySQLSSHKeyPathProperty, value); }
        }

        public string MySQLSSHLocalPort
        {
            get { return (string)GetValue(MySQLSSHLocalPortProperty); }
            set { SetValue(MySQLSSHLocalPortProperty, value); }
        }

        public string MySQLSSHRemoteHost
        {
            get { return (string)GetValue(MySQLSSHRemoteHostProperty); }
            set { SetValue(MySQLSSHRemoteHostProperty, value); }
        }

        public string MySQLSSHRemotePort
        {
            get { return (string)GetValue(MySQLSSHRemotePortProperty); }
            set { SetValue(MySQLSSHRemotePortProperty, value); }
        }

        /// <summary>
        /// Full path of the config file found at startup; it stays null when no file was found.
        /// </summary>
        string FichierConfig;
        /// <summary>
        /// PasswordBox.Password is not a dependency property and cannot be bound, so the loaded
        /// value waits here until the XML loop ends.
        /// </summary>
        private string _sshPasswordLoaded; // password read from XML, applied when PwdSSH is available

        public MainWindow()
        {
            // Setting the data context before InitializeComponent lets the bindings created while
            // the XAML loads resolve against this window at once.
            DataContext = this;
            // This must run before the config is parsed, because the switch below writes straight
            // to named controls such as RadiTypeSageSPC and the security radio buttons.
            InitializeComponent();

            // The search uses the process working directory, not the folder of the executable, so
            // starting the program from another folder finds no file.
            System.IO.DirectoryInfo actuDirectory = new System.IO.DirectoryInfo(System.IO.Directory.GetCurrentDirectory());

            bool FichierTrouve = false;
            // The pattern is an exact file name, so at most one file matches; the break at the end
            // of the body also stops after the first one.
            foreach (FileInfo FileName in actuDirectory.GetFiles("ZALTALOR.exe.config"))
            {
                FichierTrouve = true;
                FichierConfig = FileName.FullName;

                // The reader moves forward only; two element kinds matter: add elements carrying a
                // connectionString attribute, and setting elements whose value child holds the
                // text.
                using (XmlTextReader xmlreader = new XmlTextReader(FichierConfig))
                {
                    while (xmlreader.Read())
                    {
                        if (xmlreader.NodeType == XmlNodeType.Element &&
                            xmlreader.Name == "add")
                        {
                            // The add names are matched in full, including the
                            // ZALTALOR.Properties.Settings prefix; any other add element is
                            // ignored.
                            switch (xmlreader.GetAttribute("name"))
                            {
                                case "ZALTALOR.Properties.Settings.SAGEConnectionString":
                                    this.SageConnexion = xmlreader.GetAttribute("connectionString");
                                    break;

                                case "ZALTALOR.Properties.Settings.ZALTALORConnectionString":
                                    this.ZaltaLorConnexion = xmlreader.GetAttribute("connectionString");
                                    break;
                            }
                        }

                        if (xmlreader.NodeType == XmlNodeType.Element &&
                        xmlreader.Name == "setting")
                        {

                            // For each known name, ReadToFollowing moves to the next value element
                            // in document order and ReadString returns its text, which is an empty
                            // string for an empty or self-closing value; unknown setting names are
                            // skipped.
                            switch (xmlreader.GetAttribute("name"))
                            {
                                case "CLIENT":
                                    xmlreader.ReadToFollowing("value");
                                    this.Client = xmlreader.ReadString();
                                    break;
                                case "LICENCEKEY":
                                    xmlreader.ReadToFollowing("value");
                                    this.Licence = xmlreader.ReadString();
                                    break;

                                case "SAGEUSER":
                                    xmlreader.ReadToFollowing("value");
                                    this.SageUtilisateur = xmlreader.ReadString();
                                    break;

                                case "SAGEPASSWORD":
                                    xmlreader.ReadToFollowing("value");
                                    this.SageMotDePasse = xmlreader.ReadString();
                                    break;

                                case "GCMFILE":
                                    xmlreader.ReadToFollowing("value");
                                    this.SageFichier = xmlreader.ReadString();
                                    break;

                                // Only the exact text "SAGESPC" selects the SPC radio button; any
                                // other text, including an empty one, selects Sage 100C.
                                case "SAGETYPE":
                                    xmlreader.ReadToFollowing("value");
                                    if (xmlreader.ReadString() == "SAGESPC")
                                    {
                                        this.RadiTypeSageSPC.IsChecked = true;
                                    }
                                    else
                                    {
                                        this.RadiTypeSage100C.IsChecked = true;
                                    }
                                    break;

                                case "NomSocieteSage":
                                    xmlreader.ReadToFollowing("value");
                                    this.NomSocieteSage = xmlreader.ReadString();
                                    break;

                                case "PRESTASHOPConnectionString":
                                    xmlreader.ReadToFollowing("value");
                                    this.PrestaShopConnexion = xmlreader.ReadString();
                                    break;

                                // TryParse sets IdShop to 0 when the text does not parse, so "3"
                                // gives 3 while "" or "abc" gives 0.
                                case "PRESTASHOPIdShop":
                                    xmlreader.ReadToFollowing("value");
                                    int.TryParse(xmlreader.ReadString(), out int IdShop);
                                    this.PrestaShopIdShop = IdShop;
                                    break;

                                case "URLPre":
                                    xmlreader.ReadToFollowing("value");
                                    this.URLPre = xmlreader.ReadString();
                                    break;

                                case "PreAccount":
                                    xmlreader.ReadToFollowing("value");
                                    this.PreAccount = xmlreader.ReadString();
                                    break;

                                case "PrePassword":
                                    xmlreader.ReadToFollowing("value");
                                    this.PrePassword = xmlreader.ReadString();
                                    break;

                                case "Prestashop_Prefix":
                                    xmlreader.ReadToFollowing("value");
                                    Prestashop_Prefix = xmlreader.ReadString();
                                    break;

                                // ── SSL/SSH & MySQL security settings ────────
                                case "MySQLSecurityMode":
                                    // LoadSecurityMode checks the matching radio button and
                                    // refreshes the panel visibility right away.
                                    xmlreader.ReadToFollowing("value");
                                    LoadSecurityMode(xmlreader.ReadString());
                                    break;

                                case "MySQLSSHHost":
                                    xmlreader.ReadToFollowing("value");
                                    MySQLSSHHost = xmlreader.ReadString();
                                    break;

                                case "MySQLSSHPort":
                                    xmlreader.ReadToFollowing("value");
                                    MySQLSSHPort = xmlreader.ReadString();
                                    break;

                                case "MySQLSSHUser":
                                    xmlreader.ReadToFollowing("value");
                                    MySQLSSHUser = xmlreader.ReadString();
                                    break;

                                case "MySQLSSHPassword":
                                    xmlreader.ReadToFollowing("value");
                                    // Kept in the field rather than applied here, so the password
                                    // box is filled once after the XML loop ends.
                                    _sshPasswordLoaded = xmlreader.ReadString();
                                    break;

                                case "MySQLSSHUseKey":
                                    xmlreader.ReadToFollowing("value");
                                    // Only the exact text "True" turns key authentication on; the
                                    // save step writes bool.ToString(), which produces "True" or
                                    // "False", so the value round-trips.
                                    MySQLSSHUseKey = xmlreader.ReadString() == "True";
                                    break;

                                case "MySQLSSHKeyPath":
                                    xmlreader.ReadToFollowing("value");
                                    MySQLSSHKeyPath = xmlreader.ReadString();
                                    break;

                                case "MySQLSSHLocalPort":
                                    xmlreader.ReadToFollowing("value");
                                    MySQLSSHLocalPort = xmlreader.ReadString();
                                    break;

                                case "MySQLSSHRemoteHost":
                                    xmlreader.ReadToFollowing("value");
                                    MySQLSSHRemoteHost = xmlreader.ReadString();
                                    break;

                                case "MySQLSSHRemotePort":
                                    xmlreader.ReadToFollowing("value");
                                    MySQLSSHRemotePort = xmlreader.ReadString();
                                    break;
                            }

                        }
                    }
                }

                // Apply the SSH password read from config (control now exists after InitializeComponent)
                if (this.PwdSSH != null && _sshPasswordLoaded != null)
                    this.PwdSSH.Password = _sshPasswordLoaded;

                // Apply the SSH key checkbox
                if (this.ChkMySQLSSHUseKey != null)
                    this.ChkMySQLSSHUseKey.IsChecked = MySQLSSHUseKey;

                // Refresh SSH key row visibility
                UpdateSSHKeyVisibility();

                // Init SSL mode combo and parse connection string params after loading
                InitSSLCombo();

                // The SSL fields exist only inside the PrestaShop connection string, so they are
                // parsed only when the loaded mode is SSL; this runs after InitSSLCombo so that
                // the combo already holds its four items when the parsed SslMode is selected.
                if (RadioSecSSL.IsChecked == true)
                {
                    ParseSSLFromConnectionString(PrestaShopConnexion);
                }

                // Leaves the loop after the first matching file.
                break;
            }

            // With no file, the window stays open showing the registered defaults, and
            // FichierConfig remains null.
            if (!FichierTrouve)
            {
                MessageBox.Show("Aucun fichier de confguration n'a été trouvé. Veuillez vérifier l'emplacement du programme, s'il vous plait ?",
                  "Fichier de configuration non trouvé",
                  MessageBoxButton.OK, MessageBoxImage.Hand);
            }

        }

        /// <summary>
        /// Picks a .gcm file and builds SageConnexion from it: the server comes from the first line
        /// containing "ServeurSQL", and the database is the file name without its extension. For
        /// example, GESCOM.gcm with the line ServeurSQL=SRV01\SAGE gives server SRV01\SAGE and
        /// database GESCOM.
        /// </summary>
        private void SelectedSageFichier_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog ChoixGcm = new OpenFileDialog()
            {
                CheckFileExists = true,
                Multiselect = false,
                Filter = "FIchier gestion commerciale|*.gcm"
            };

            bool? result = ChoixGcm.ShowDialog();

            // GetValueOrDefault treats a null dialog result like a cancel, which leaves
            // SageFichier and SageConnexion unchanged.
            if (result.GetValueOrDefault())
            {
                SageFichier = ChoixGcm.FileName;
                // Reads the whole file with File.ReadAllLines' default encoding and keeps only the
                // first matching line.
                string txt = File.ReadAllLines(ChoixGcm.FileName)
                       .Where(l => l.Contains("ServeurSQL"))
                       .FirstOrDefault();

                // If no line mentions ServeurSQL, only SageFichier changes and SageConnexion keeps
                // its previous value.
                if (!String.IsNullOrEmpty(txt))
                {
                    // Replace removes the key and its equals sign wherever they occur in the line,
                    // leaving the rest as the server name.
                    string Serveur = txt.Replace("ServeurSQL=", "");

                    // The ChaineConnexion window serves only as a string builder here; it is never
                    // shown, and its result is read after the server and database are set.
                    var Connexion = new ChaineConnexion("");

                    Connexion.SelectedServeur = Serveur;

                    FileInfo oFileInfo = new FileInfo(ChoixGcm.FileName);
                    // Removes the extension text from the file name, so "GESCOM.gcm" becomes
                    // "GESCOM".
                    string Bdd = oFileInfo.Name.Replace(oFileInfo.Extension, "");
                    Connexion.SelectedBaseDeDonnee = Bdd;

                    this.SageConnexion = Connexion.ChaineConnexionResult;
                    Connexion.Close();
                }


            }

        }

        /// <summary>
        /// Opens ChaineConnexion seeded with the current Sage string; the property changes only
        /// when the dialog returns true.
        /// </summary>
        private void SelectedSageConnexion_Click(object sender, RoutedEventArgs e)
        {
            var connexion = new ChaineConnexion(SageConnexion);

            bool? result = connexion.ShowDialog();

            if (result.Value)
            {
                this.SageConnexion = connexion.ChaineConnexionResult;
            }
        }


        /// <summary>
        /// Same flow as SelectedSageConnexion_Click, for the ZaltaLor connection string.
        /// </summary>
        private void SelectedZaltaLorConnexion_Click(object sender, RoutedEventArgs e)
        {
            var connexion = new ChaineConnexion(ZaltaLorConnexion);

            bool? result = connexion.ShowDialog();

            if (result.Value)
            {
                this.ZaltaLorConnexion = connexion.ChaineConnexionResult;
            }
        }

        /// <summary>
        /// Saves only after a Yes: it loads the config, updates every value element and the two
        /// connection strings, adds missing security keys, saves, rewrites empty value pairs, then
        /// offers to start ZALTALOR.exe and closes the window.
        /// </summary>
        private void Enregistrer_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult boxResult;
            boxResult = MessageBox.Show("Voulez-vous sauvegarder les modifications ?",
              "Confirmation",
               MessageBoxButton.YesNo,
               MessageBoxImage.Question);

            if (boxResult == MessageBoxResult.Yes)
            {
                try
                {
                    // load existing config file.
                    XmlDocument ADoc = new XmlDocument();

                    // FichierConfig already holds a full path, so Path.Combine returns it as is;
                    // when no file was found it is null, Path.Combine throws, and the catch below
                    // shows the message.
                    string xmlPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), FichierConfig);

                    // The whole document is loaded so that settings this window does not know keep
                    // their content when it is saved.
                    ADoc.Load(xmlPath);
                    //Parcours de tous les noeuds value du document
                    foreach (XmlNode valueNode in ADoc.SelectNodes("//value"))
                    {
                        //Valeur de l'attribut "name" du parent
                        string setting = valueNode.ParentNode.Attributes["name"].Value.ToString();
                        // Every setting the constructor reads has a case here; any other name
                        // falls to default, and its node is kept as it was.
                        if (setting != null)
                        {
                            switch (setting)
                            {
                                case "CLIENT":
                                    valueNode.InnerText = this.Client;
                                    break;
                                case "URLPre":
                                    valueNode.InnerText = this.URLPre;
                                    break;
                                case "LICENCEKEY":
                                    valueNode.InnerText = this.Licence;
                                    break;
                                case "PreAccount":
                                    valueNode.InnerText = this.PreAccount;
                                    break;
                                case "SAGEUSER":
                                    valueNode.InnerText = this.SageUtilisateur;
                                    break;
                                case "SAGETYPE":
                                    // Mirrors the loader: SPC writes "SAGESPC", and every other
                                    // state writes "SAGE100C".
                                    if (this.RadiTypeSageSPC.IsChecked == true)
                                        valueNode.InnerText = "SAGESPC";
                                    else
                                        valueNode.InnerText = "SAGE100C";
                                    break;
                                case "SAGEPASSWORD":
                                    valueNode.InnerText = this.SageMotDePasse;
                                    break;

                                // These ?? fallbacks repeat the registered defaults and apply only
                                // when a property was explicitly set to null.
                                case "MySQLSSHHost":
                                    valueNode.InnerText = MySQLSSHHost ?? "";
                                    break;
                                case "MySQLSSHPort":
                                    valueNode.InnerText = MySQLSSHPort ?? "22";
                                    break;
                                case "MySQLSSHUser":
                                    valueNode.InnerText = MySQLSSHUser ?? "";
                                    break;
                                case "PRESTASHOPIdShop":
                                    valueNode.InnerText = PrestaShopIdShop.ToString();
                                    break;
                                case "MySQLSSHPassword":
                                    // Takes the text currently in the password box, so an edit
                                    // made in the box is saved even though no property holds it.
                                    valueNode.InnerText = this.PwdSSH?.Password ?? "";
                                    break;
                                case "GCMFILE":
                                    valueNode.InnerText = this.SageFichier;
                                    break;
                                case "MySQLSecurityMode":
                                    // Writes "SSL", "SSH" or "None", the same strings
                                    // LoadSecurityMode accepts.
                                    valueNode.InnerText = GetCurrentSecurityMode();
                                    break;
                                case "MySQLSSHLocalPort":
                                    valueNode.InnerText = MySQLSSHLocalPort ?? "3307";
                                    break;
                                case "PrePassword":
                                    valueNode.InnerText = this.PrePassword;
                                    break;
                                case "PRESTASHOPConnectionString":
                                    // The PrestaShop string is rebuilt on every save, so any SSL
                                    // parameters are stripped and then re-added from the current
                                    // fields, and in SSH mode Server and Port are overwritten.
                                    valueNode.InnerText = BuildPrestaShopConnectionString();
                                    break;
                                case "Prestashop_Prefix":
                                    valueNode.InnerText = this.Prestashop_Prefix;
                                    break;
                                case "MySQLSSHUseKey":
                                    // Reads the checkbox, not the MySQLSSHUseKey property, and
                                    // writes "True" or "False".
                                    valueNode.InnerText = (ChkMySQLSSHUseKey?.IsChecked == true).ToString();
                                    break;
                                case "NomSocieteSage":
                                    valueNode.InnerText = this.NomSocieteSage;
                                    break;
                                case "MySQLSSHKeyPath":
                                    valueNode.InnerText = MySQLSSHKeyPath ?? "";
                                    break;
                                case "MySQLSSHRemoteHost":
                                    valueNode.InnerText = MySQLSSHRemoteHost ?? "127.0.0.1";
                                    break;
                                case "MySQLSSHRemotePort":
                                    valueNode.InnerText = MySQLSSHRemotePort ?? "3306";
                                    break;

                                default:
                                    break;
                            }
                        }

                    }

                    // Ensure security settings nodes exist (upsert for existing configs)
                    EnsureSettingNodes(ADoc, new Dictionary<string, string>
                    {
                        { "MySQLSecurityMode",  GetCurrentSecurityMode() },
                        { "MySQLSSHHost",        MySQLSSHHost       ?? "" },
                        { "MySQLSSHPort",        MySQLSSHPort       ?? "22" },
                        { "MySQLSSHUser",        MySQLSSHUser       ?? "" },
                        { "MySQLSSHPassword",    PwdSSH?.Password   ?? "" },
                        { "MySQLSSHUseKey",      (ChkMySQLSSHUseKey?.IsChecked == true).ToString() },
                        { "MySQLSSHKeyPath",     MySQLSSHKeyPath    ?? "" },
                        { "MySQLSSHLocalPort",   MySQLSSHLocalPort  ?? "3307" },
                        { "MySQLSSHRemoteHost",  MySQLSSHRemoteHost ?? "127.0.0.1" },
                        { "MySQLSSHRemotePort",  MySQLSSHRemotePort ?? "3306" },
                    });

                    //Parcours de tous les noeuds add du document
                    foreach (XmlNode addNode in ADoc.SelectNodes("//add"))
                    {
                        // Only the two known connection-string entries change; every other add
                        // element keeps its attributes.
                        switch (addNode.Attributes["name"].Value.ToString())
                        {
                            case "ZALTALOR.Properties.Settings.SAGEConnectionString":
                                addNode.Attributes["connectionString"].Value = this.SageConnexion;
                                break;
                            case "ZALTALOR.Properties.Settings.ZALTALORConnectionString":
                                addNode.Attributes["connectionString"].Value = this.ZaltaLorConnexion;
                                break;
                        }
                    }

                    // The upserted security keys and updated connection strings are written here,
                    // before the empty-value rewrite below reopens the file.
                    ADoc.Save(xmlPath);

                    // HACK : Supprimer les balises de format <value></value>
                    var vContenuFichier = File.ReadAllLines(xmlPath);
                    // The file is deleted and then rebuilt line by line with AppendAllText, each
                    // line ending in "\r\n".
                    File.Delete(xmlPath);

                    for (int i = 0; i < vContenuFichier.Length; i++)
                    {
                        // An opening tag line followed by a closing tag line, such as "
                        // <value>" then "    </value>", becomes the single line "    <value/>"
                        // with its indentation kept, and i++ skips the closing line.
                        if (vContenuFichier[i].Trim() == "<value>" && vContenuFichier[i + 1].Trim() == "</value>")
                        {
                            File.AppendAllText(xmlPath, vContenuFichier[i].Replace("<value>", "<value/>") + "\r\n");
                            i++;
                        }
                        else
                        {
                            File.AppendAllText(xmlPath, vContenuFichier[i] + "\r\n");
                        }
                    }
                    // FIN DE HACK

                    MessageBox.Show("La configuration a bien été enregistrée",
                      "Réussite",
                      MessageBoxButton.OK,
                      MessageBoxImage.Asterisk);

                    // The launch prompt appears only after the save and rewrite have completed
                    // without an exception.
                    if (MessageBox.Show("Voulez-vous démarrer ZaltaLor maintenant ?",
                        "Démarrage",
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        // The executable is looked up in the folder of this assembly, while the
                        // config was looked up in the working directory.
                        string configDir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                        string exePath = System.IO.Path.Combine(configDir, "ZALTALOR.exe");

                        if (System.IO.File.Exists(exePath))
                        {
                            Process.Start(exePath);
                        }
                        else
                        {
                            MessageBox.Show($"Impossible de trouver ZALTALOR.exe dans le dossier d'installation.",
                                "Erreur",
                                MessageBoxButton.OK,
                                MessageBoxImage.Exclamation);
                        }
                    }
                    // The window closes whether or not ZALTALOR.exe was started.
                    Close();

                }
                catch (Exception ex)
                {
                    // Any error from loading, saving, rewriting or starting the program shows only
                    // its message and leaves the window open.
                    MessageBox.Show(ex.Message);
                }
            }

        }

        /// <summary>
        /// The MotDePasse dialog receives the decrypted current password; only a true result
        /// replaces SageMotDePasse, with the encrypted new value.
        /// </summary>
        private void SageMotDePasse_Click(object sender, RoutedEventArgs e)
        {
            var motDePasseWindow = new MotDePasse(CryptoUtils.Decrypt(SageMotDePasse));
            bool? result = motDePasseWindow.ShowDialog();
            if (result.GetValueOrDefault())
            {
                SageMotDePasse = CryptoUtils.Encrypt(motDePasseWindow.NouveauMotDePasseResult);
            }
        }

        /// <summary>
        /// Nothing is written here: closing discards edits, because the file changes only in
        /// Enregistrer_Click.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult boxResult;
            boxResult = MessageBox.Show("Voulez-vous annuler les modifications ?",
              "Confirmation",
               MessageBoxButton.YesNo,
               MessageBoxImage.Question);

            if (boxResult == MessageBoxResult.Yes)
            {
                Close();
            }
        }

        // ── SSL & SSH security mode helpers ───────────────────────────────

        private void InitSSLCombo()
        {
            // The named control is null until InitializeComponent has connected it, so a call made
            // before then does nothing.
            if (ComboSSLMode == null) return;
            // Clearing first keeps repeated calls, from the constructor and from each switch to
            // SSL, from adding the four modes twice.
            ComboSSLMode.Items.Clear();
            foreach (string mode in new[] { "Preferred", "Required", "VerifyCA", "VerifyFull" })
                ComboSSLMode.Items.Add(mode);
            // An empty SSLMode selects "Required", the same value used as the registered default
            // and as the fallback in BuildPrestaShopConnectionString.
            ComboSSLMode.SelectedItem = string.IsNullOrEmpty(SSLMode) ? "Required" : SSLMode;
        }

        /// <summary>
        /// Accepts the strings GetCurrentSecurityMode produces; any other text, including an empty
        /// one, checks None.
        /// </summary>
        private void LoadSecurityMode(string mode)
        {
            switch (mode)
            {
                case "SSL":
                    if (RadioSecSSL != null) RadioSecSSL.IsChecked = true;
                    break;
                case "SSH":
                    if (RadioSecSSH != null) RadioSecSSH.IsChecked = true;
                    break;
                default:
                    if (RadioSecNone != null) RadioSecNone.IsChecked = true;
                    break;
            }
            // Panel visibility is refreshed here because, while loading, the radio state is set in
            // code rather than by a user click.
            UpdateSecurityPanels();
        }

        /// <summary>
        /// SSL is tested first and None is the fallback, so the result is always one of three
        /// strings.
        /// </summary>
        private string GetCurrentSecurityMode()
        {
            if (RadioSecSSL?.IsChecked == true) return "SSL";
            if (RadioSecSSH?.IsChecked == true) return "SSH";
            return "None";
        }

        /// <summary>
        /// Checked events can fire while XAML is still loading, before the panels are connected;
        /// the guard skips that early call.
        /// </summary>
        private void UpdateSecurityPanels()
        {
            if (PanelSSL == null || PanelSSH == null) return;
            // Each panel is visible only while its own radio button is checked, so None hides
            // both.
            PanelSSL.Visibility = (RadioSecSSL?.IsChecked == true) ? Visibility.Visible : Visibility.Collapsed;
            PanelSSH.Visibility = (RadioSecSSH?.IsChecked == true) ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Shows the key label and path row only while the use-key checkbox is checked, with the
        /// same early-load guard as UpdateSecurityPanels.
        /// </summary>
        private void UpdateSSHKeyVisibility()
        {
            if (LblSSHKey == null || GridSSHKey == null) return;
            Visibility vis = (ChkMySQLSSHUseKey?.IsChecked == true) ? Visibility.Visible : Visibility.Collapsed;
            LblSSHKey.Visibility = vis;
            GridSSHKey.Visibility = vis;
        }

        /// <summary>
        /// Handles every security radio change; entering SSL also refills the mode combo from
        /// SSLMode.
        /// </summary>
        private void SecurityMode_Changed(object sender, RoutedEventArgs e)
        {
            UpdateSecurityPanels();
            if (RadioSecSSL?.IsChecked == true) InitSSLCombo();
        }

        private void SSHKeyMode_Changed(object sender, RoutedEventArgs e)
        {
            UpdateSSHKeyVisibility();
        }

        /// <summary>Builds the appropriate PrestaShop connection string based on security mode.</summary>
        private string BuildPrestaShopConnectionString()
        {
            // The security parameters are always stripped first, so None mode saves a string
            // without Ssl parameters and SSL mode never ends up with two SslMode entries.
            string mode = GetCurrentSecurityMode();
            string conn = StripSecurityParams(PrestaShopConnexion);

            if (mode == "SSL")
            {
                // Falls back to "Required" when the combo is missing or has nothing selected.
                string sslMode = ComboSSLMode?.SelectedItem?.ToString() ?? "Required";
                // TrimEnd avoids a doubled semicolon. For example,
                // "Server=db;Port=3306;Database=ps" with mode Required and SSLCa C:\ca.pem becomes
                // "Server=db;Port=3306;Database=ps;SslMode=Required;SslCa=C:\ca.pem".
                conn = conn.TrimEnd(';') + ";SslMode=" + sslMode;
                if (!string.IsNullOrEmpty(SSLCa))   conn += ";SslCa="   + SSLCa;
                if (!string.IsNullOrEmpty(SSLCert))  conn += ";SslCert=" + SSLCert;
                if (!string.IsNullOrEmpty(SSLKey))   conn += ";SslKey="  + SSLKey;
            }
            else if (mode == "SSH")
            {
                conn = ReplaceConnectionParam(conn, "Server", "127.0.0.1");
                conn = ReplaceConnectionParam(conn, "Port", MySQLSSHLocalPort ?? "3307");
            }

            return conn;
        }

        /// <summary>Reads SSL params from an existing connection string into the UI controls.</summary>
        private void ParseSSLFromConnectionString(string connStr)
        {
            // A null or empty string leaves all four SSL fields unchanged.
            if (string.IsNullOrEmpty(connStr)) return;
            foreach (string part in connStr.Split(';'))
            {
                // Splits on the first equals sign only, so a value that itself contains one stays
                // whole; segments with no equals sign are skipped.
                string[] kv = part.Split(new[] { '=' }, 2);
                if (kv.Length != 2) continue;
                // Keys are trimmed and lower-cased, so " SSLMODE = VerifyCA" sets SSLMode to
                // "VerifyCA".
                switch (kv[0].Trim().ToLower())
                {
                    case "sslmode":  this.SSLMode = kv[1].Trim(); break;
                    case "sslca":    this.SSLCa   = kv[1].Trim(); break;
                    case "sslcert":  this.SSLCert = kv[1].Trim(); break;
                    case "sslkey":   this.SSLKey  = kv[1].Trim(); break;
                }
            }
            // Selects the parsed mode in the combo; InitSSLCombo must already have filled it with
            // the four choices.
            if (ComboSSLMode != null && !string.IsNullOrEmpty(SSLMode))
                ComboSSLMode.SelectedItem = SSLMode;
        }

        /// <summary>Returns a connection string with SslMode/SslCa/SslCert/SslKey removed.</summary>
        private static string StripSecurityParams(string connStr)
        {
            // A null or empty input comes back unchanged.
            if (string.IsNullOrEmpty(connStr)) return connStr;
            var parts = new List<string>();
            foreach (string part in connStr.Split(';'))
            {
                // Empty segments are dropped, so a trailing semicolon disappears from the result.
                if (string.IsNullOrWhiteSpace(part)) continue;
                // Matching ignores leading spaces and case, so " sslmode=Required" is removed like
                // "SslMode=Required".
                string lower = part.TrimStart().ToLower();
                if (lower.StartsWith("sslmode=") || lower.StartsWith("sslca=")
                    || lower.StartsWith("sslcert=") || lower.StartsWith("sslkey="))
                    continue;
                parts.Add(part);
            }
            // Rejoins without a trailing semicolon, which lets callers append ";Key=Value"
            // directly.
            return string.Join(";", parts);
        }

        /// <summary>Replaces or appends a key=value pair in a connection string.</summary>
        private static string ReplaceConnectionParam(string connStr, string key, string value)
        {
            var parts = connStr.Split(';').ToList();
            bool found = false;
            for (int i = 0; i < parts.Count; i++)
            {
                // Requiring "=" right after the key keeps "Port" from matching a longer key that
                // only starts with the same letters.
                if (parts[i].TrimStart().ToLower().StartsWith(key.ToLower() + "="))
                {
                    parts[i] = key + "=" + value;
                    found = true;
                    break;
                }
            }
            // A key that is absent is added at the end.
            if (!found) parts.Add(key + "=" + value);
            // Blank segments are removed before joining, so input with a trailing or doubled
            // semicolon yields a clean string.
            return string.Join(";", parts.Where(p => !string.IsNullOrWhiteSpace(p)));
        }

        /// <summary>
        /// A null path means the dialog was cancelled, and the current SSLCa stays as it was; the
        /// three handlers below follow the same rule.
        /// </summary>
        private void BrowseSSLCa_Click(object sender, RoutedEventArgs e)
        {
            string path = BrowseFile("Fichiers de certificat|*.pem;*.crt;*.cer|Tous les fichiers|*");
            if (path != null) SSLCa = path;
        }

        private void BrowseSSLCert_Click(object sender, RoutedEventArgs e)
        {
            string path = BrowseFile("Fichiers de certificat|*.pem;*.crt;*.cer|Tous les fichiers|*");
            if (path != null) SSLCert = path;
        }

        private void BrowseSSLKey_Click(object sender, RoutedEventArgs e)
        {
            string path = BrowseFile("Fichiers de clé|*.pem;*.key|Tous les fichiers|*");
            if (path != null) SSLKey = path;
        }

        private void BrowseSSHKey_Click(object sender, RoutedEventArgs e)
        {
            string path = BrowseFile("Fichiers de clé SSH|*.pem;*.ppk;*.key;*.rsa|Tous les fichiers|*");
            if (path != null) MySQLSSHKeyPath = path;
        }

        /// <summary>Adds or updates a ZALTALOR.Properties.Settings entry in the XmlDocument.</summary>
        private static void EnsureSettingNodes(XmlDocument doc, Dictionary<string, string> settings)
        {
            // Only the ten security keys passed in are upserted. A missing
            // ZALTALOR.Properties.Settings section adds nothing. New entries get
            // serializeAs="String" and are appended at the end of the section. The keys are fixed
            // literals, so they can be placed in the XPath without escaping.
            XmlNode settingsSection = doc.SelectSingleNode("//ZALTALOR.Properties.Settings");
            // With no section found, nothing is added and existing values are left as the earlier
            // loop set them.
            if (settingsSection == null) return;

            foreach (var kvp in settings)
            {
                // The lookup needs a value child; a setting with this name but no value child
                // counts as missing, and a second setting with the same name is appended.
                XmlNode existing = doc.SelectSingleNode(
                    $"//ZALTALOR.Properties.Settings/setting[@name='{kvp.Key}']/value");
                if (existing != null)
                {
                    existing.InnerText = kvp.Value;
                    continue;
                }

                // Node doesn't exist — create it
                XmlElement setting = doc.CreateElement("setting");
                setting.SetAttribute("name", kvp.Key);
                setting.SetAttribute("serializeAs", "String");
                XmlElement value = doc.CreateElement("value");
                value.InnerText = kvp.Value;
                setting.AppendChild(value);
                // New settings go after all existing children of the section.
                settingsSection.AppendChild(setting);
            }
        }

        /// <summary>
        /// ShowDialog returns a nullable bool; anything other than true, including null, gives null
        /// to the caller.
        /// </summary>
        private static string BrowseFile(string filter)
        {
            var dlg = new Microsoft.Win32.OpenFileDialog { Filter = filter, CheckFileExists = true, Multiselect = false };
            return dlg.ShowDialog() == true ? dlg.FileName : null;
        }

        /// <summary>
        /// Checks the SSH settings by opening and closing one connection; no port forward is
        /// created and MySQL is not contacted.
        /// </summary>
        private void TestSSH_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string pass = PwdSSH?.Password ?? "";
                AuthenticationMethod auth;

                // Key authentication is used only when the checkbox is checked and a key path is
                // set; otherwise the password box is used, even when the checkbox is checked.
                if (ChkMySQLSSHUseKey?.IsChecked == true && !string.IsNullOrEmpty(MySQLSSHKeyPath))
                {
                    // The key file is loaded without a passphrase; any error while reading it
                    // lands in the catch below.
                    var keyFile = new PrivateKeyFile(MySQLSSHKeyPath);
                    auth = new PrivateKeyAuthenticationMethod(MySQLSSHUser, keyFile);
                }
                else
                {
                    auth = new PasswordAuthenticationMethod(MySQLSSHUser, pass);
                }

                int port;
                // TryParse gives 0 on failure, which the next line turns into 22, so "abc" tests
                // port 22 while "2222" tests port 2222.
                int.TryParse(MySQLSSHPort, out port);
                var connInfo = new ConnectionInfo(MySQLSSHHost, port == 0 ? 22 : port, MySQLSSHUser, auth);

                using (var client = new SshClient(connInfo))
                {
                    // The host key fingerprint is shown to the user, who decides whether the
                    // server is trusted before any credentials are sent.
                    client.HostKeyReceived += (s, args) =>
                    {
                        // Formats the fingerprint bytes as lower-case hex pairs joined by colons;
                        // bytes 0xAB and 0x01 give "ab:01".
                        string empreinte = BitConverter.ToString(args.FingerPrint).Replace("-", ":").ToLowerInvariant();
                        // Answering No sets CanTrust to false, which makes Connect fail; the catch
                        // then reports the failure.
                        args.CanTrust = MessageBox.Show("Empreinte de la clé d'hôte SSH :\n" + empreinte + "\n\nFaire confiance à cet hôte ?",
                            "Vérification de l'hôte SSH",
                            MessageBoxButton.YesNo,
                            MessageBoxImage.Question) == MessageBoxResult.Yes;
                    };
                    client.Connect();
                    // Disconnects right after a successful connect, since reaching this line
                    // already proves that authentication succeeded.
                    client.Disconnect();
                }

                MessageBox.Show("Connexion SSH réussie.", "Réussite",
                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            catch (Exception ex)
            {
                // Host refusal, authentication failure, unreachable host and key-file errors all
                // show here with the exception message.
                MessageBox.Show("Echec de la connexion SSH :\n" + ex.Message, "Erreur",
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Shows the company-name field for SPC and the .gcm file field for Sage 100C; when neither
        /// radio button is checked, nothing changes.
        /// </summary>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (RadiTypeSageSPC.IsChecked == true)
            {
                tbNomSage.Visibility = Visibility.Visible;
                gridNomSage.Visibility = Visibility.Visible;
                tbGescom.Visibility = Visibility.Collapsed;
                gridGescom.Visibility = Visibility.Collapsed;
            }
            else if (RadiTypeSage100C.IsChecked == true)
            {
                tbNomSage.Visibility = Visibility.Collapsed;
                gridNomSage.Visibility = Visibility.Collapsed;
                tbGescom.Visibility = Visibility.Visible;
                gridGescom.Visibility = Visibility.Visible;
            }
        }
    }
}
