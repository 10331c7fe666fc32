/*
 * A WPF window of task buttons, each of which either copies a fixed task name to the system
 * clipboard or passes that name to ProgrammeExterne.GetRegistre. Most handlers call CopyClipboard
 * with a string literal. CopyClipboard is the one place where clipboard failures are caught and
 * reported to the user. A second group of handlers, after the "Programmes externes" marker, sends
 * a name to GetRegistre instead, and six of these names also appear in the clipboard group. The
 * handlers share no fields or state, so clicks can happen in any order and each one stands alone.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ZALTALOR.View.Annexes
{
    public partial class FicheTaches : Window
    {
        public FicheTaches()
        {
            // InitializeComponent builds the window's controls from its markup and hooks up the
            // event handlers by name. It has to run before any control exists, so nothing should
            // come before it in the constructor.
            this.InitializeComponent();
        }

        /// <summary>
        /// Public so other code can reuse the same error handling. The method returns nothing, and
        /// a failure appears only as a dialog. A caller cannot tell whether the copy worked,
        /// because every exception is caught here and never passed on to the click handler.
        /// </summary>
        public void CopyClipboard(string value)
        {
            try
            {
                // Clipboard.SetText throws ArgumentNullException for a null value. It throws an
                // external/COM exception when the clipboard cannot be opened, for example while
                // another process holds it. The clipboard also needs an STA thread, which the WPF
                // UI thread running these click handlers is.
                Clipboard.SetText(value);
            }
            catch (Exception ex)
            {
                // Only the exception's message is kept; the exception type and stack trace are
                // dropped before the dialog is shown.
                string oEx = ex.Message;
                // The French sentence means the clipboard could not be used. Two line breaks
                // separate it from the system's reason, and the "Presse-papiers" caption names the
                // clipboard. OK is the only button, so the handler simply returns after the user
                // closes the dialog.
                MessageBox.Show("Impossible d'utiliser le presse-papiers !\n\n" + oEx, "Presse-papiers", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Each clipboard handler differs only in the literal it copies. That literal is the whole
        /// behaviour of the button, so changing its text changes what the user pastes.
        /// </summary>
        private void ButtonSynchroArticle_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("SynchroArticle");
        }

        private void ButtonSynchroDocument_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("SynchroDocument");
        }

        private void ButtonSynchroDocumentMois_Click(object sender, RoutedEventArgs e)
        {
            // This literal does not follow the handler's name: ButtonSynchroDocumentMois copies
            // "DocumentSageMois", not "SynchroDocumentMois". The Semaine and Jour handlers below
            // follow the same pattern, so the strings cannot be derived from method names.
            this.CopyClipboard("DocumentSageMois");
        }

        private void ButtonSynchroDocumentSemaine_Click(object sender, RoutedEventArgs e)
        {
            // Semaine follows the same DocumentSage naming as Mois above.
            this.CopyClipboard("DocumentSageSemaine");
        }

        private void ButtonSynchroDocumentJour_Click(object sender, RoutedEventArgs e)
        {
            // Jour completes the month, week and day set of DocumentSage task names.
            this.CopyClipboard("DocumentSageJour");
        }

        private void ButtonSynchroClient_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("SynchroClient");
        }

        private void ButtonSynchroStock_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("SynchroStock");
        }

        private void ButtonSynchroStockPrice_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("SynchroStockPrice");
        }

        private void ButtonSynchroPrice_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("SynchroPrice");
        }

        private void ButtonSynchroGamme_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("SynchroGamme");
        }

        private void ButtonSynchroCatalogue_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("SynchroCatalogue");
        }

        private void ButtonSynchroConditionnement_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("SynchroConditionnement");
        }

        private void ButtonSynchroFournisseur_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("SynchroFournisseur");
        }

        private void ButtonSynchroStatutCommande_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("SynchroStatutCommande");
        }

        private void ButtonSynchroStatutCommandeNJours_Click(object sender, RoutedEventArgs e)
        {
            // The NJours variant copies its own distinct name and does not reuse
            // "SynchroStatutCommande", so the two buttons give different text.
            this.CopyClipboard("SynchroStatutCommandeNJours");
        }

        private void ButtonSynchroGlobale_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("SynchroGlobale");
        }

        private void ButtonSynchroImageMedia_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("SynchroImageMedia");
        }

        private void ButtonRelanceAnnulationCommandePrestashop_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("RelanceAnnulationCommandePrestashop");
        }

        private void ButtonGestionStatutArticle_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("GestionStatutArticle");
        }

        private void ButtonSynchronisationPaiementDiffere_Click(object sender, RoutedEventArgs e)
        {
            // Here the copied text spells out "Synchronisation", while the Paiement period
            // handlers that follow use the "Synchro" prefix. Each string must be kept exactly as
            // written.
            this.CopyClipboard("SynchronisationPaiementDiffere");
        }

        private void ButtonSynchroPaiementMois_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("SynchroPaiementMois");
        }

        private void ButtonSynchroPaiementSemaine_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("SynchroPaiementSemaine");
        }

        private void ButtonSynchroPaiementJour_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("SynchroPaiementJour");
        }

        private void ButtonSynchroGroupCatTarif_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("SynchroGroupCatTarif");
        }

        private void ButtonSynchroEncoursClient_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("SynchroEncoursClient");
        }

        private void ButtonSynchroGroupCodeRisque_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("SynchroGroupCodeRisque");
        }

        private void ButtonSynchroPortfolioCustomerEmployee_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("SynchroPortfolioCustomerEmployee");
        }

        private void ButtonImportSageCatalogue_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ImportSageCatalogue");
        }

        private void ButtonImportSageArticle_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ImportSageArticle");
        }

        private void ButtonImportCompositionGammes_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ImportCompositionGammes");
        }

        private void ButtonImportImage_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ImportImage");
        }

        private void ButtonImportDocument_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ImportDocument");
        }

        private void ButtonImportSageMedia_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ImportSageMedia");
        }

        private void ButtonImportSageComplet_Click(object sender, RoutedEventArgs e)
        {
            // Like every other clipboard handler, this one copies only the single literal
            // "ImportSageComplet". It does not copy the names of the other Import tasks.
            this.CopyClipboard("ImportSageComplet");
        }

        private void ButtonTransfertSageClient_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("TransfertSageClient");
        }

        private void ButtonImportSageStatInfolibreArticle_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ImportSageStatInfolibreArticle");
        }

        private void ButtonImportSageStatInfolibreClient_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ImportSageStatInfolibreClient");
        }

        private void ButtonImportSageCatalogueInfolibre_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ImportSageCatalogueInfolibre");
        }

        private void ButtonTransfertAttribute_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("TransfertAttribute");
        }

        private void ButtonTransfertFeature_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("TransfertFeature");
        }

        private void ButtonImportPrestashopCaracteristiqueArticle_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ImportPrestashopCaracteristiqueArticle");
        }

        private void ButtonExportFacture_Click(object sender, RoutedEventArgs e)
        {
            // The invoice exports come in three families: ExportFacture, ExportFactureSage and
            // ExportFactureTout. In this window, only the Sage and Tout families have a Jour
            // button; plain ExportFacture offers the base name plus Semaine, Mois and Annee.
            this.CopyClipboard("ExportFacture");
        }

        private void ButtonExportFactureSemaine_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ExportFactureSemaine");
        }

        private void ButtonExportFactureMois_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ExportFactureMois");
        }

        private void ButtonExportFactureAnnee_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ExportFactureAnnee");
        }

        private void ButtonExportFactureSage_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ExportFactureSage");
        }

        private void ButtonExportFactureSageSemaine_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ExportFactureSageSemaine");
        }

        private void ButtonExportFactureSageMois_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ExportFactureSageMois");
        }

        private void ButtonExportFactureSageAnnee_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ExportFactureSageAnnee");
        }

        private void ButtonExportFactureSageJour_Click(object sender, RoutedEventArgs e)
        {
            // This Jour handler is the fifth ExportFactureSage variant, after the base, Semaine,
            // Mois and Annee buttons.
            this.CopyClipboard("ExportFactureSageJour");
        }

        private void ButtonExportFactureTout_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ExportFactureTout");
        }

        private void ButtonExportFactureToutSemaine_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ExportFactureToutSemaine");
        }

        private void ButtonExportFactureToutMois_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ExportFactureToutMois");
        }

        private void ButtonExportFactureToutAnnee_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ExportFactureToutAnnee");
        }

        private void ButtonExportFactureToutJour_Click(object sender, RoutedEventArgs e)
        {
            // This is the Jour button of the Tout family; the base name has no period suffix.
            this.CopyClipboard("ExportFactureToutJour");
        }

        private void ButtonExportCollaborateur_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ExportCollaborateur");
        }

        private void ButtonExportPayement_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ExportPayement");
        }

        private void ButtonExportInfosClient_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ExportInfosClient");
        }

        private void ButtonExportGARDENIABalance_Click(object sender, RoutedEventArgs e)
        {
            // The capitalised word is copied exactly as it appears in the literal, because the
            // clipboard text is case-sensitive.
            this.CopyClipboard("ExportGARDENIABalance");
        }

        private void ButtonExportGARDENIARepresentative_Click(object sender, RoutedEventArgs e)
        {
            this.CopyClipboard("ExportGARDENIARepresentative");
        }

        private void ButtonOuvrirPageArticle_Click(object sender, RoutedEventArgs e)
        {
            // "OuvrirPageArticle" also appears in the external-program group below. This button
            // copies the name, while the SageExterne button passes it to GetRegistre.
            this.CopyClipboard("OuvrirPageArticle");
        }

		//Programmes externes
        private void SageExterneSynchroArticle_Click(object sender, RoutedEventArgs e)
        {
			// These handlers use the same names as the matching clipboard buttons, for example
			// "SynchroArticle". Any result of GetRegistre is discarded, and there is no try/catch
			// here. Unlike a clipboard copy, an exception from this call is not turned into a
			// dialog by this window.
			ZALTALOR.Core.Tools.ProgrammeExterne.GetRegistre("SynchroArticle");
        }

        private void SageExterneSynchroStock_Click(object sender, RoutedEventArgs e)
        {
			// The same name is passed as in ButtonSynchroStock, so renaming a task means changing
			// both literals.
			ZALTALOR.Core.Tools.ProgrammeExterne.GetRegistre("SynchroStock");
        }

        private void SageExterneSynchroStockPrice_Click(object sender, RoutedEventArgs e)
        {
			// Same pairing rule: this name must match the clipboard handler for SynchroStockPrice.
			ZALTALOR.Core.Tools.ProgrammeExterne.GetRegistre("SynchroStockPrice");
        }

        private void SageExterneGestionStatutArticle_Click(object sender, RoutedEventArgs e)
        {
			// Must match the literal in ButtonGestionStatutArticle_Click.
			ZALTALOR.Core.Tools.ProgrammeExterne.GetRegistre("GestionStatutArticle");
        }

        private void SageExterneImportSageArticle_Click(object sender, RoutedEventArgs e)
        {
			// Must match the literal in ButtonImportSageArticle_Click.
			ZALTALOR.Core.Tools.ProgrammeExterne.GetRegistre("ImportSageArticle");
        }

        private void SageExterneOuvrirPageArticle_Click(object sender, RoutedEventArgs e)
        {
			// Last of the six external-program handlers. It passes the same "OuvrirPageArticle"
			// name that ButtonOuvrirPageArticle_Click copies.
			ZALTALOR.Core.Tools.ProgrammeExterne.GetRegistre("OuvrirPageArticle");
		}
	}
}
