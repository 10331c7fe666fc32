using System.Windows;
using ZALTALOR.Properties;

namespace ZALTALOR.Core
{
    /// <summary>
    /// Affichée au lancement quand la licence n'est pas active ; l'application se ferme ensuite.
    /// Les valeurs se modifient dans l'outil de configuration.
    /// </summary>
    public partial class License : Window
    {
        public License()
        {
            InitializeComponent();
            TextBoxClient.Text = Settings.Default.CLIENT;
            TextBoxLicenceKey.Text = Settings.Default.LICENCEKEY;
            TextBlockMessage.Text = "Etat : " + UpdateVersion.LicenseIsActive.ToString() + "\r\n" + UpdateVersion.LastMessage
                + "\r\nVérifiez le client, la clef et l'adresse du serveur de licence dans ZaltaLor Config, puis relancez ZaltaLor.";
        }

        private void ButtonFermer_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
