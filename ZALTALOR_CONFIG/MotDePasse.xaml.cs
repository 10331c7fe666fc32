/*
 * Password dialog: the constructor fills the password box, and validation copies its text to
 * NouveauMotDePasseResult before closing.
 */
using System.Windows;

namespace ZALTALOR_CONFIG
{
    /// <summary>
    /// Logique d'interaction pour MotDePasse.xaml
    /// </summary>
    public partial class MotDePasse : Window
    {
        public string NouveauMotDePasseResult { get; set; }

        public MotDePasse(string motDePasse)
        {
            InitializeComponent();
            pbMotDePasse.Password = motDePasse;
        }

        private void Validate_Click(object sender, RoutedEventArgs e)
        {
            NouveauMotDePasseResult = pbMotDePasse.Password;
            // ShowDialog then returns true; closing the window any other way leaves
            // NouveauMotDePasseResult null.
            DialogResult = true;
            Close();
        }
    }
}
