/*
 * A WPF dialog for editing a SQL Server connection string. The constructor splits the incoming
 * string into server, database, sign-in mode, user and password, and stores them in dependency
 * properties. It then sets itself as DataContext so the XAML binds to those properties. Any change
 * to them rebuilds ChaineConnexionResult. A server change also connects without a catalog and
 * refills BasesDeDonnee with the sorted database names. The buttons list network instances, test
 * ChaineConnexionResult, and set DialogResult true only after the user confirms.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;

namespace ZALTALOR_CONFIG
{
    /// <summary>
    /// Logique d'interaction pour ChaineConnexion.xaml
    /// </summary>
    public partial class ChaineConnexion : Window
    {
        public static readonly DependencyProperty SelectedServeurProperty =
            DependencyProperty.Register("SelectedServeur", typeof(string), typeof(ChaineConnexion), new PropertyMetadata("", new PropertyChangedCallback(SelectedServeurChanged)));

        /// <summary>
        /// Only AuthentificationWindows decides which credentials go into a string.
        /// AuthentificationSQL is never read here; the constructor sets it true while clearing this
        /// flag.
        /// </summary>
        public static readonly DependencyProperty AuthentificationWindowsProperty =
            DependencyProperty.Register("AuthentificationWindows", typeof(bool), typeof(ChaineConnexion), new PropertyMetadata(true, new PropertyChangedCallback(ChaineConnexionChanged)));

        public static readonly DependencyProperty AuthentificationSQLProperty =
            DependencyProperty.Register("AuthentificationSQL", typeof(bool), typeof(ChaineConnexion), new PropertyMetadata(false, new PropertyChangedCallback(ChaineConnexionChanged)));

        public static readonly DependencyProperty UtilisateurProperty =
            DependencyProperty.Register("Utilisateur", typeof(string), typeof(ChaineConnexion), new PropertyMetadata("", new PropertyChangedCallback(ChaineConnexionChanged)));

        public static readonly DependencyProperty MotDePasseProperty =
            DependencyProperty.Register("MotDePasse", typeof(string), typeof(ChaineConnexion), new PropertyMetadata("", new PropertyChangedCallback(ChaineConnexionChanged)));

        public static readonly DependencyProperty SelectedBaseDeDonneeProperty =
            DependencyProperty.Register("SelectedBaseDeDonnee", typeof(string), typeof(ChaineConnexion), new PropertyMetadata("", new PropertyChangedCallback(ChaineConnexionChanged)));
        public string SelectedServeur
        {
            get { return (string)GetValue(SelectedServeurProperty); }
            set { SetValue(SelectedServeurProperty, value); }
        }

        /// <summary>
        /// Rebuilds the result string first, then clears the database list and connects with a
        /// catalog-free string, so it works before any database is chosen. Any failure, such as an
        /// unreachable server, wrong credentials or an empty server name, is swallowed and leaves
        /// the list empty.
        /// </summary>
        private static void SelectedServeurChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ChaineConnexion chaineConnexion = (ChaineConnexion)d;

            ChaineConnexionChanged(d, e);

            try
            {
                chaineConnexion.BasesDeDonnee.Clear();
                // Uses the sign-in fields as they stand at this moment, so changing the user or
                // password later does not reload the list until the server is set again.
                string chaineIntermediaire = $"Data Source={chaineConnexion.SelectedServeur};";
                if (chaineConnexion.AuthentificationWindows)
                {
                    chaineIntermediaire += $"Integrated Security=True";
                }
                else
                {
                    chaineIntermediaire += $"User ID={chaineConnexion.Utilisateur};Password={chaineConnexion.MotDePasse}";
                }
                using (SqlConnection connection = new SqlConnection(chaineIntermediaire))
                {
                    connection.Open();
                    List<string> dbNames = new List<string>();
                    // The Databases schema gives one row per database with a database_name column.
                    // The names are gathered first so they can be sorted with the default string
                    // comparer before the bound collection sees them.
                    foreach (DataRow row in connection.GetSchema("Databases").Rows)
                    {
                        dbNames.Add(row.Field<string>("database_name"));
                    }
                    foreach(string dbName in dbNames.OrderBy(obj => obj))
                    {
                        chaineConnexion.BasesDeDonnee.Add(dbName);
                    }
                }
            }
            catch { }
        }

        public ObservableCollection<string> Serveurs { get; set; }

        public bool AuthentificationWindows
        {
            get { return (bool)GetValue(AuthentificationWindowsProperty); }
            set { SetValue( AuthentificationWindowsProperty, value); }
        }

        public bool AuthentificationSQL
        {
            get { return (bool)GetValue(AuthentificationSQLProperty); }
            set { SetValue(AuthentificationSQLProperty, value); }
        }

        public string Utilisateur
        {
            get { return (string)GetValue(UtilisateurProperty); }
            set { SetValue(UtilisateurProperty, value); }
        }

        public string MotDePasse
        {
            get { return (string)GetValue(MotDePasseProperty); }
            set { SetValue(MotDePasseProperty, value); }
        }

        public string SelectedBaseDeDonnee
        {
            get { return (string)GetValue(SelectedBaseDeDonneeProperty); }
            set { SetValue(SelectedBaseDeDonneeProperty, value); }
        }

        public ObservableCollection<string> BasesDeDonnee { get; set; }

        /// <summary>
        /// Shared by five of the properties and also called by the server callback. It ignores e,
        /// so the empty event args passed from cbServeur_LostFocus are harmless.
        /// </summary>
        static void ChaineConnexionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ChaineConnexion chaineConnexion = (ChaineConnexion)d;

            // Example: server "SRV\INST", database "Base", Windows sign-in gives "Data
            // Source=SRV\INST;Initial Catalog=Base;Integrated Security=True". Only the properties
            // registered with this callback, and a server change, rebuild it.
            chaineConnexion.ChaineConnexionResult = $"Data Source={chaineConnexion.SelectedServeur};Initial Catalog={chaineConnexion.SelectedBaseDeDonnee};";
            if (chaineConnexion.AuthentificationWindows)
            {
                chaineConnexion.ChaineConnexionResult += $"Integrated Security=True";
            }
            else
            {
                chaineConnexion.ChaineConnexionResult += $"User ID={chaineConnexion.Utilisateur};Password={chaineConnexion.MotDePasse}";
            }
        }

        /// <summary>
        /// A plain property with no change notification. Callers get the final string by reading it
        /// after the dialog closes.
        /// </summary>
        public string ChaineConnexionResult { get; set; }

        /// <summary>
        /// Both collections must exist before the parse below, because parsing a server runs the
        /// callback that clears and fills BasesDeDonnee.
        /// </summary>
        public ChaineConnexion(string chaineConnexion)
        {
            Serveurs = new ObservableCollection<string>();
            BasesDeDonnee = new ObservableCollection<string>();

            InitializeComponent();

            try
            {
                // Example: "Data Source=SRV;Initial Catalog=Base;User ID=u;Password=p" gives four
                // segments. Each segment is split on the first '=' only, so a value containing '='
                // stays whole. Keys are matched exactly after trimming, and other keywords are
                // ignored. A recognised key with no '=' throws on elements[1]. A null argument
                // throws at Split. In both cases the catch ends parsing, and the remaining
                // segments stay unread.
                string[] chaines = chaineConnexion.Split(';');
                foreach (string chaine in chaines)
                {
                    string[] elements = chaine.Split(new[] { '=' }, 2);
                    switch (elements[0].Trim())
                    {
                        case "Data Source":
                            SelectedServeur = elements[1].Trim();
                            // Runs the lost-focus handler so the database list loads for the
                            // parsed server. When Data Source comes before User ID, that load
                            // still uses the default Windows sign-in.
                            cbServeur.Text = SelectedServeur;
                            cbServeur_LostFocus(null, null);
                            break;
                        case "Initial Catalog":
                            SelectedBaseDeDonnee = elements[1].Trim();
                            cbBDD.Text = SelectedBaseDeDonnee;
                            break;
                        case "User ID":
                            // A User ID switches the dialog to SQL sign-in, which changes what the
                            // callback appends.
                            AuthentificationWindows = false;
                            AuthentificationSQL = true;
                            Utilisateur = elements[1].Trim();
                            break;
                        case "Password":
                            MotDePasse = elements[1].Trim();
                            break;
                    }
                }
            }
            catch{}
            // Set after parsing, so the bindings read the parsed values when they attach.
            DataContext = this;
        }

        /// <summary>
        /// Opens and then closes a connection with the current result. It shows either a success
        /// box or the exception message.
        /// </summary>
        private void Tester_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                using(SqlConnection connection = new SqlConnection(ChaineConnexionResult))
                {
                    connection.Open();
                }
                MessageBox.Show("Connexion réussie", "Réussite", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Erreur", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Validate_Click(object sender, RoutedEventArgs e)
        {
            if(MessageBox.Show("Voulez-vous sauvegarder les modifications ?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // Setting DialogResult makes ShowDialog return true. Cancel_Click closes without
                // setting it, so the caller sees false.
                DialogResult = true;
                Close();
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Voulez-vous annuler les modifications ?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                Close();
            }
        }

        /// <summary>
        /// Asks the network for SQL Server instances and adds them without clearing the list first,
        /// so repeated clicks add the same names again. Any error is ignored.
        /// </summary>
        private void LoadServeur_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                using (DataTable dt = System.Data.Sql.SqlDataSourceEnumerator.Instance.GetDataSources())
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Only named instances are added, in the form "Server\Instance". Rows with
                        // an empty InstanceName, which are default instances, are skipped.
                        if (!string.IsNullOrEmpty(dr["InstanceName"].ToString()))
                        {
                            Serveurs.Add($"{dr["ServerName"]}\\{dr["InstanceName"]}");
                        }
                    }
                }
            }
            catch { }
        }

        private void cbServeur_LostFocus(object sender, RoutedEventArgs e)
        {
            SelectedServeur = cbServeur.Text;
            // Called directly so the database list refreshes even when the text is unchanged and
            // the setter raised no callback. When the text did change, the setter's callback has
            // already reloaded the list once.
            SelectedServeurChanged(this, new DependencyPropertyChangedEventArgs());
        }
    }
}
