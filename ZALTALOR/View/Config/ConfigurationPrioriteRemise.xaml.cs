/*
 * Lets the user rank five kinds of discount for settling conflicts between them, plus a
 * best-tariff-category option, and stores the result in the global configuration. The constructor
 * fills five combo boxes with the same five text labels and then calls LoadConfig, which turns
 * each stored ConflitPriorite value into its label and selects it. Confirming turns each selected
 * label back into a RemisePriorite value, writes all five slots and the check box through the
 * Update methods of GetConfig(), and closes the window. The label strings serve as keys in all
 * three places, so they must stay identical character for character.
 */
namespace ZALTALOR.View.Config
{
    public partial class ConfigurationPrioriteRemise : System.Windows.Window
    {
        /// <Summary>
        /// Constructeur de la fenetre
        /// </Summary>
        public ConfigurationPrioriteRemise()
        {
            this.InitializeComponent();
            // Each combo box is emptied and refilled with the five labels in the same order; the
            // items are plain strings, so SelectedItem later holds the label itself and
            // Bt_Confirmer_Click can switch on it directly.
            CbPriorite1.Items.Clear();
            CbPriorite1.Items.Add("0 - Remise globale sur client");
            CbPriorite1.Items.Add("1 - Remise de catégorie tarifaire sur famille d'articles");
            CbPriorite1.Items.Add("2 - Remise d'exception client sur famille d'articles");
            CbPriorite1.Items.Add("3 - Remise de catégorie tarifaire sur un seul article");
            CbPriorite1.Items.Add("4 - Remise d'exception client sur un seul article");
            // Slot 2 gets the same five labels as slot 1; nothing stops the user from choosing the
            // same discount kind in several slots, and Bt_Confirmer_Click saves such duplicates as
            // they are.
            CbPriorite2.Items.Clear();
            CbPriorite2.Items.Add("0 - Remise globale sur client");
            CbPriorite2.Items.Add("1 - Remise de catégorie tarifaire sur famille d'articles");
            CbPriorite2.Items.Add("2 - Remise d'exception client sur famille d'articles");
            CbPriorite2.Items.Add("3 - Remise de catégorie tarifaire sur un seul article");
            CbPriorite2.Items.Add("4 - Remise d'exception client sur un seul article");
            // Slot 3 list; a label changed here but not in LoadConfig and Bt_Confirmer_Click would
            // never be selected on load and would be saved as Rien through the default branch.
            CbPriorite3.Items.Clear();
            CbPriorite3.Items.Add("0 - Remise globale sur client");
            CbPriorite3.Items.Add("1 - Remise de catégorie tarifaire sur famille d'articles");
            CbPriorite3.Items.Add("2 - Remise d'exception client sur famille d'articles");
            CbPriorite3.Items.Add("3 - Remise de catégorie tarifaire sur un seul article");
            CbPriorite3.Items.Add("4 - Remise d'exception client sur un seul article");
            // Slot 4 list; the leading digit of each label is only text, since loading and saving
            // compare the whole string and never parse it.
            CbPriorite4.Items.Clear();
            CbPriorite4.Items.Add("0 - Remise globale sur client");
            CbPriorite4.Items.Add("1 - Remise de catégorie tarifaire sur famille d'articles");
            CbPriorite4.Items.Add("2 - Remise d'exception client sur famille d'articles");
            CbPriorite4.Items.Add("3 - Remise de catégorie tarifaire sur un seul article");
            CbPriorite4.Items.Add("4 - Remise d'exception client sur un seul article");
            // Slot 5 list, the last of the five identical lists.
            CbPriorite5.Items.Clear();
            CbPriorite5.Items.Add("0 - Remise globale sur client");
            CbPriorite5.Items.Add("1 - Remise de catégorie tarifaire sur famille d'articles");
            CbPriorite5.Items.Add("2 - Remise d'exception client sur famille d'articles");
            CbPriorite5.Items.Add("3 - Remise de catégorie tarifaire sur un seul article");
            CbPriorite5.Items.Add("4 - Remise d'exception client sur un seul article");
            // LoadConfig must run after the lists are filled: a SelectedItem string that is not
            // among the items selects nothing, so calling it earlier would show every slot empty.
            LoadConfig();
        }

        /// <summary>
        /// Each switch takes one stored RemisePriorite and selects the label that
        /// Bt_Confirmer_Click maps back to the same value, so confirming without changes writes
        /// back what was loaded. A value with no case here, such as Rien, leaves that combo box as
        /// it was, which after the constructor means empty.
        /// </summary>
        public void LoadConfig()
        {
            // GetConfig() is called again for each slot; for example a stored ConflitPriorite1 of
            // RemiseCategorieArticle selects the label starting with 3 in CbPriorite1.
            switch (ZALTALOR.Core.Global.GetConfig().ConflitPriorite1)
            {
                case Core.Parametres.RemisePriorite.RemiseClient:
                    CbPriorite1.SelectedItem = "0 - Remise globale sur client";
                    break;
                case Core.Parametres.RemisePriorite.RemiseCategorieFamille:
                    CbPriorite1.SelectedItem = "1 - Remise de catégorie tarifaire sur famille d'articles";
                    break;
                case Core.Parametres.RemisePriorite.RemiseTarifExceptionFamille:
                    CbPriorite1.SelectedItem = "2 - Remise d'exception client sur famille d'articles";
                    break;
                case Core.Parametres.RemisePriorite.RemiseCategorieArticle:
                    CbPriorite1.SelectedItem = "3 - Remise de catégorie tarifaire sur un seul article";
                    break;
                case Core.Parametres.RemisePriorite.RemiseTarifExceptionArticle:
                    CbPriorite1.SelectedItem = "4 - Remise d'exception client sur un seul article";
                    break;
            }
            // Slot 2 uses the same value-to-label pairs as slot 1; only the property read and the
            // combo box set differ.
            switch (ZALTALOR.Core.Global.GetConfig().ConflitPriorite2)
            {
                case Core.Parametres.RemisePriorite.RemiseClient:
                    CbPriorite2.SelectedItem = "0 - Remise globale sur client";
                    break;
                case Core.Parametres.RemisePriorite.RemiseCategorieFamille:
                    CbPriorite2.SelectedItem = "1 - Remise de catégorie tarifaire sur famille d'articles";
                    break;
                case Core.Parametres.RemisePriorite.RemiseTarifExceptionFamille:
                    CbPriorite2.SelectedItem = "2 - Remise d'exception client sur famille d'articles";
                    break;
                case Core.Parametres.RemisePriorite.RemiseCategorieArticle:
                    CbPriorite2.SelectedItem = "3 - Remise de catégorie tarifaire sur un seul article";
                    break;
                case Core.Parametres.RemisePriorite.RemiseTarifExceptionArticle:
                    CbPriorite2.SelectedItem = "4 - Remise d'exception client sur un seul article";
                    break;
            }
            // Slot 3 mapping, e.g. RemiseClient selects the label starting with 0 in CbPriorite3.
            switch (ZALTALOR.Core.Global.GetConfig().ConflitPriorite3)
            {
                case Core.Parametres.RemisePriorite.RemiseClient:
                    CbPriorite3.SelectedItem = "0 - Remise globale sur client";
                    break;
                case Core.Parametres.RemisePriorite.RemiseCategorieFamille:
                    CbPriorite3.SelectedItem = "1 - Remise de catégorie tarifaire sur famille d'articles";
                    break;
                case Core.Parametres.RemisePriorite.RemiseTarifExceptionFamille:
                    CbPriorite3.SelectedItem = "2 - Remise d'exception client sur famille d'articles";
                    break;
                case Core.Parametres.RemisePriorite.RemiseCategorieArticle:
                    CbPriorite3.SelectedItem = "3 - Remise de catégorie tarifaire sur un seul article";
                    break;
                case Core.Parametres.RemisePriorite.RemiseTarifExceptionArticle:
                    CbPriorite3.SelectedItem = "4 - Remise d'exception client sur un seul article";
                    break;
            }
            // Slot 4 mapping, e.g. RemiseTarifExceptionArticle selects the label starting with 4
            // in CbPriorite4.
            switch (ZALTALOR.Core.Global.GetConfig().ConflitPriorite4)
            {
                case Core.Parametres.RemisePriorite.RemiseClient:
                    CbPriorite4.SelectedItem = "0 - Remise globale sur client";
                    break;
                case Core.Parametres.RemisePriorite.RemiseCategorieFamille:
                    CbPriorite4.SelectedItem = "1 - Remise de catégorie tarifaire sur famille d'articles";
                    break;
                case Core.Parametres.RemisePriorite.RemiseTarifExceptionFamille:
                    CbPriorite4.SelectedItem = "2 - Remise d'exception client sur famille d'articles";
                    break;
                case Core.Parametres.RemisePriorite.RemiseCategorieArticle:
                    CbPriorite4.SelectedItem = "3 - Remise de catégorie tarifaire sur un seul article";
                    break;
                case Core.Parametres.RemisePriorite.RemiseTarifExceptionArticle:
                    CbPriorite4.SelectedItem = "4 - Remise d'exception client sur un seul article";
                    break;
            }
            // Slot 5 mapping, built the same way as the four before it.
            switch (ZALTALOR.Core.Global.GetConfig().ConflitPriorite5)
            {
                case Core.Parametres.RemisePriorite.RemiseClient:
                    CbPriorite5.SelectedItem = "0 - Remise globale sur client";
                    break;
                case Core.Parametres.RemisePriorite.RemiseCategorieFamille:
                    CbPriorite5.SelectedItem = "1 - Remise de catégorie tarifaire sur famille d'articles";
                    break;
                case Core.Parametres.RemisePriorite.RemiseTarifExceptionFamille:
                    CbPriorite5.SelectedItem = "2 - Remise d'exception client sur famille d'articles";
                    break;
                case Core.Parametres.RemisePriorite.RemiseCategorieArticle:
                    CbPriorite5.SelectedItem = "3 - Remise de catégorie tarifaire sur un seul article";
                    break;
                case Core.Parametres.RemisePriorite.RemiseTarifExceptionArticle:
                    CbPriorite5.SelectedItem = "4 - Remise d'exception client sur un seul article";
                    break;
            }
            // The stored boolean sets the check box to true or false, never to the null state that
            // Bt_Confirmer_Click also handles.
            RemisePrioriteMeilleurCatTarif.IsChecked = ZALTALOR.Core.Global.GetConfig().ConflitPrioriteCatTarif;
        }

        /// <summary>
        /// Closes without writing anything: choices live only in the controls until
        /// Bt_Confirmer_Click runs, so cancelling drops them.
        /// </summary>
        private void Bt_Annuler_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Saves slots 1 to 5 in order, then the check box, then closes. Every slot is written even
        /// if unchanged, and an empty slot is stored as RemisePriorite.Rien, which is how clearing
        /// a combo box turns a slot off.
        /// </summary>
        private void Bt_Confirmer_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The as cast gives null both when nothing is selected and when the item is not a
            // string; either way the slot is saved as Rien by the else branch.
            string priorite1 = CbPriorite1.SelectedItem as string;
            if (priorite1 != null)
            {
                // Each label maps back to the value LoadConfig pairs it with, e.g. the label
                // starting with 2 becomes RemiseTarifExceptionFamille.
                switch (priorite1)
                {
                    case "0 - Remise globale sur client":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite1(Core.Parametres.RemisePriorite.RemiseClient);
                        break;
                    case "1 - Remise de catégorie tarifaire sur famille d'articles":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite1(Core.Parametres.RemisePriorite.RemiseCategorieFamille);
                        break;
                    case "2 - Remise d'exception client sur famille d'articles":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite1(Core.Parametres.RemisePriorite.RemiseTarifExceptionFamille);
                        break;
                    case "3 - Remise de catégorie tarifaire sur un seul article":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite1(Core.Parametres.RemisePriorite.RemiseCategorieArticle);
                        break;
                    case "4 - Remise d'exception client sur un seul article":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite1(Core.Parametres.RemisePriorite.RemiseTarifExceptionArticle);
                        break;
                    // Reached only by a string that matches none of the five labels; it stores
                    // Rien instead of leaving the earlier value in place.
                    default:
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite1(Core.Parametres.RemisePriorite.Rien);
                        break;
                }
            }
            else
            {
                // No selection, as after Bt_EffacerPrioriteremise1_Click, stores Rien for slot 1.
                ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite1(Core.Parametres.RemisePriorite.Rien);
            }
            // Slot 2 is read and saved exactly like slot 1, through UpdateConflitPriorite2.
            string priorite2 = CbPriorite2.SelectedItem as string;
            if (priorite2 != null)
            {
                switch (priorite2)
                {
                    case "0 - Remise globale sur client":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite2(Core.Parametres.RemisePriorite.RemiseClient);
                        break;
                    case "1 - Remise de catégorie tarifaire sur famille d'articles":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite2(Core.Parametres.RemisePriorite.RemiseCategorieFamille);
                        break;
                    case "2 - Remise d'exception client sur famille d'articles":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite2(Core.Parametres.RemisePriorite.RemiseTarifExceptionFamille);
                        break;
                    case "3 - Remise de catégorie tarifaire sur un seul article":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite2(Core.Parametres.RemisePriorite.RemiseCategorieArticle);
                        break;
                    case "4 - Remise d'exception client sur un seul article":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite2(Core.Parametres.RemisePriorite.RemiseTarifExceptionArticle);
                        break;
                    // Any unknown label in slot 2 is also saved as Rien.
                    default:
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite2(Core.Parametres.RemisePriorite.Rien);
                        break;
                }
            }
            else
            {
                // An empty slot 2 stores Rien, whatever slot 1 holds.
                ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite2(Core.Parametres.RemisePriorite.Rien);
            }
            // Slot 3, saved through UpdateConflitPriorite3; e.g. the label starting with 3 becomes
            // RemiseCategorieArticle.
            string priorite3 = CbPriorite3.SelectedItem as string;
            if (priorite3 != null)
            {
                switch (priorite3)
                {
                    case "0 - Remise globale sur client":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite3(Core.Parametres.RemisePriorite.RemiseClient);
                        break;
                    case "1 - Remise de catégorie tarifaire sur famille d'articles":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite3(Core.Parametres.RemisePriorite.RemiseCategorieFamille);
                        break;
                    case "2 - Remise d'exception client sur famille d'articles":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite3(Core.Parametres.RemisePriorite.RemiseTarifExceptionFamille);
                        break;
                    case "3 - Remise de catégorie tarifaire sur un seul article":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite3(Core.Parametres.RemisePriorite.RemiseCategorieArticle);
                        break;
                    case "4 - Remise d'exception client sur un seul article":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite3(Core.Parametres.RemisePriorite.RemiseTarifExceptionArticle);
                        break;
                    default:
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite3(Core.Parametres.RemisePriorite.Rien);
                        break;
                }
            }
            else
            {
                // An empty slot 3 stores Rien.
                ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite3(Core.Parametres.RemisePriorite.Rien);
            }
            // Slot 4, saved through UpdateConflitPriorite4; e.g. the label starting with 0 becomes
            // RemiseClient.
            string priorite4 = CbPriorite4.SelectedItem as string;
            if (priorite4 != null)
            {
                switch (priorite4)
                {
                    case "0 - Remise globale sur client":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite4(Core.Parametres.RemisePriorite.RemiseClient);
                        break;
                    case "1 - Remise de catégorie tarifaire sur famille d'articles":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite4(Core.Parametres.RemisePriorite.RemiseCategorieFamille);
                        break;
                    case "2 - Remise d'exception client sur famille d'articles":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite4(Core.Parametres.RemisePriorite.RemiseTarifExceptionFamille);
                        break;
                    case "3 - Remise de catégorie tarifaire sur un seul article":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite4(Core.Parametres.RemisePriorite.RemiseCategorieArticle);
                        break;
                    case "4 - Remise d'exception client sur un seul article":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite4(Core.Parametres.RemisePriorite.RemiseTarifExceptionArticle);
                        break;
                    default:
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite4(Core.Parametres.RemisePriorite.Rien);
                        break;
                }
            }
            else
            {
                // An empty slot 4 stores Rien.
                ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite4(Core.Parametres.RemisePriorite.Rien);
            }
            // Slot 5, saved through UpdateConflitPriorite5, the last of the five slots.
            string priorite5 = CbPriorite5.SelectedItem as string;
            if (priorite5 != null)
            {
                switch (priorite5)
                {
                    case "0 - Remise globale sur client":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite5(Core.Parametres.RemisePriorite.RemiseClient);
                        break;
                    case "1 - Remise de catégorie tarifaire sur famille d'articles":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite5(Core.Parametres.RemisePriorite.RemiseCategorieFamille);
                        break;
                    case "2 - Remise d'exception client sur famille d'articles":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite5(Core.Parametres.RemisePriorite.RemiseTarifExceptionFamille);
                        break;
                    case "3 - Remise de catégorie tarifaire sur un seul article":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite5(Core.Parametres.RemisePriorite.RemiseCategorieArticle);
                        break;
                    case "4 - Remise d'exception client sur un seul article":
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite5(Core.Parametres.RemisePriorite.RemiseTarifExceptionArticle);
                        break;
                    default:
                        ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite5(Core.Parametres.RemisePriorite.Rien);
                        break;
                }
            }
            else
            {
                // An empty slot 5 stores Rien.
                ZALTALOR.Core.Global.GetConfig().UpdateConflitPriorite5(Core.Parametres.RemisePriorite.Rien);
            }
            // IsChecked is null when the check box is in its indeterminate state; that case is
            // saved as false so the setting is always a plain boolean.
            if(RemisePrioriteMeilleurCatTarif.IsChecked==null)
            {
                ZALTALOR.Core.Global.GetConfig().UpdateConflitPrioriteCatTarif(false);
            }
            else
            {
                // The cast cannot fail here because the null case was handled above.
                ZALTALOR.Core.Global.GetConfig().UpdateConflitPrioriteCatTarif((bool)RemisePrioriteMeilleurCatTarif.IsChecked);
            }

            // The window closes only after all six updates; an exception from any update skips the
            // later ones and leaves the window open.
            this.Close();
        }

        /// <summary>
        /// Clears slot 1 so that Bt_Confirmer_Click saves it as Rien; nothing is stored until then.
        /// </summary>
        private void Bt_EffacerPrioriteremise1_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CbPriorite1.SelectedItem = null;
        }

        /// <summary>
        /// Clears slot 2; it is saved as Rien on confirm.
        /// </summary>
        private void Bt_EffacerPrioriteremise2_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CbPriorite2.SelectedItem = null;
        }

        /// <summary>
        /// Clears slot 3; it is saved as Rien on confirm.
        /// </summary>
        private void Bt_EffacerPrioriteremise3_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CbPriorite3.SelectedItem = null;
        }

        /// <summary>
        /// Clears slot 4; it is saved as Rien on confirm.
        /// </summary>
        private void Bt_EffacerPrioriteremise4_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CbPriorite4.SelectedItem = null;
        }

        /// <summary>
        /// Clears slot 5; it is saved as Rien on confirm.
        /// </summary>
        private void Bt_EffacerPrioriteremise5_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CbPriorite5.SelectedItem = null;
        }
    }
}
