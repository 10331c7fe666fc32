using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using ZALTALOR.Core;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using ZALTALOR.View;
using Objets100cLib;

namespace ZALTALOR
{
    /// <summary>
    /// Logique d'interaction pour GARDENIABalanceAccounting.xaml
    /// </summary>
    public partial class GARDENIABalanceAccounting : Window
    {
        /// <summary>
        /// UI context that ReportProgress posts to; Sync runs on a pool thread and must never touch
        /// the controls directly.
        /// </summary>
        public SynchronizationContext Context;
        public List<F_ECRITUREC> ListF_ECRITUREC = new List<F_ECRITUREC>();
        public List<string> logs = new List<string>();
        /// <summary>
        /// 1900-01-01 marks "no financial year found"; current_exercice returns false if either
        /// date is still this value.
        /// </summary>
        DateTime DebutExo = new DateTime(1900, 1, 1);
        DateTime FinExo = new DateTime(1900, 1, 1);

        public GARDENIABalanceAccounting()
        {
            try
            {
                InitializeComponent();
                // Must be captured here, on the UI thread, before ReportProgress and before Sync
                // starts, because on a pool thread SynchronizationContext.Current is not this
                // context.
                Context = SynchronizationContext.Current; //Capture the current synchronization context. In this case, it is the main thread's context.
                ReportProgress(0);
                // The constructor returns at once and Sync runs in the background; its errors are
                // caught inside Sync, so this catch covers only the setup above.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    Sync();
                });
            }
            catch (Exception ex)
            {
                Log.WriteLogError(ex, false);
                new PrestaMessage(
                    "Erreur générale lors de la synchronisation du suivi comptable!",
                    "Suivi comptable",
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand,
                    false
                    ).ShowDialog();
            }
        }

        /// <summary>
        /// Méthode principale qui synchronise les écritures comptables des clients
        /// </summary>
        /// <param name="ListCustomer">Liste des clients</param>
        public void Sync(List<Customer> ListCustomer = null)
        {
            try
            {
                if (ListCustomer == null)
                {
                    // Without a list, every customer except the centralising account is used; if
                    // the setting is missing or not numeric, the excluded id stays 0.
                    Config centralisateurConfig = Config.ReadName(Global.ConfigClientCompteCentralisateur);
                    int id_centralisateur = 0;
                    if (centralisateurConfig != null)
                        int.TryParse(centralisateurConfig.Con_Value, out id_centralisateur);
                    ListCustomer = Customer.ListSansCentralisateur(id_centralisateur);
                    logs.Add("Liste de clients = " + ListCustomer.Count());
                }

                //Récupération des dates de l'exercice en cours
                if (current_exercice(out DebutExo, out FinExo))
                {
                    //Informations - 8%
                    ReportProgress(8);
                    logs.Add("Date début d'exercice = " + DebutExo);
                    logs.Add("Date fin d'exercice = " + FinExo);
                    ListF_ECRITUREC = F_ECRITUREC.ListTiers(DebutExo, FinExo);
                    logs.Add("Count liste d'écritures brut = " + ListF_ECRITUREC.Count());

                    //Informations - 16%
                    ReportProgress(16);

                    // The whole shop table is emptied before inserting. If an exception follows,
                    // the catch only logs and closes, so the table stays empty or partly filled.
                    PsGARDENIABalanceAccountingRepository PSContext = new PsGARDENIABalanceAccountingRepository();
                    //Suppression de l'ensemble des données de la table
                    PSContext.DeleteAll();

                    //Informations - 25%
                    ReportProgress(25);

                    //Jointure : liste écritures comptables Sage + client pour récupérer id du client Prestashop
                    IEnumerable<PsGardeniaBalanceAccounting> ListRecord = ListF_ECRITUREC.Join(
                          ListCustomer,
                          F_ECRITUREC => F_ECRITUREC.F_COMPTETCbMarq,
                          Customer => Customer.Sag_Id,
                          (F_ECRITUREC, Customer) => new PsGardeniaBalanceAccounting
                          {
                              IDCustomer = (uint)Customer.Pre_Id,
                              DateAdd = (DateTime)F_ECRITUREC.EC_Date,
                              DateTerm = ((DateTime)F_ECRITUREC.EC_Echeance != new DateTime(1753, 1, 1)
                                  ? (DateTime)F_ECRITUREC.EC_Echeance
                                  : new DateTime(1753, 1, 1)),
                              CreditAmount = (F_ECRITUREC.EC_Sens == 1
                              && F_ECRITUREC.EC_Montant != null
                                  ? (decimal)F_ECRITUREC.EC_Montant
                                  : 0),
                              DebitAmount = (F_ECRITUREC.EC_Sens == 0
                              && F_ECRITUREC.EC_Montant != null
                                  ? (decimal)F_ECRITUREC.EC_Montant
                                  : 0),
                              Description = F_ECRITUREC.EC_Intitule,
                              InvoiceNumber = F_ECRITUREC.EC_RefPiece,
                              Lettering = (F_ECRITUREC.EC_Lettre == 1 ? F_ECRITUREC.EC_Lettrage : string.Empty)
                          }).ToList();

                    //Informations - 26%
                    ReportProgress(26);

                    // Inner join on Sage account id, so entries with no matching customer are
                    // dropped. EC_Sens 1 gives a credit, 0 a debit, and a null amount gives 0.
                    // Lettering is kept only when EC_Lettre is 1. ListRecord is filled once by ToList,
                    // so Count() does not run the join again.
                    logs.Add("Count Accounting = " + ListRecord.Count());

                    int i = 0;
                    //Insertion des données Sage + Id client dans la table Prestashop correspondante
                    foreach (PsGardeniaBalanceAccounting Record in ListRecord)
                    {
                        PSContext.Add(Record);
                        i++;
                        // Spreads the inserts over 26 to 100 % with integer division, e.g. 50
                        // records, i = 25 gives 26 + 1850 / 50 = 63. With no records the loop
                        // never runs, so there is no division by zero.
                        ReportProgress(26 + (i * 74 / ListRecord.Count()));
                    }

                    //Informations : 100%
                    ReportProgress(100);
                }
                else
                {
                    // No current year means nothing has been deleted, so the shop table keeps its
                    // previous data.
                    logs.Add("BA21- Les informations de date d'exercices n'ont pas pu être récupérés. vérifiez vos exercices dans Sage !");
                    ReportProgress(100);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLogError(ex, false);
                // Posting 100 here makes sure the logs are written and the window closes even
                // after an error.
                ReportProgress(100);
            }
        }

        /// <summary>
        /// Mise à jour de la barre de progression
        /// </summary>
        /// <param name="Percentage">Pourcentage avancement</param>
        public void ReportProgress(int Percentage)
        {
            // Runs on the UI thread. At 100 % it writes the logs and closes the window, so every
            // log entry must be added before 100 is reported.
            this.Context.Post(state =>
            {
                ProgressBar.Value = Percentage; //Using closure to read progress
                LabelInformation.Content = "Informations : " + Percentage.ToString() + " %"; //Using closure to read progress

                if (Percentage == 100)
                {
                    //Ecriture des logs
                    if (logs != null && logs.Count > 0)
                        Log.WriteSpecificLog(logs, Log.LogIdentifier.SynchroSuiviComptableDetaille);

                    //Fermeture de la fenêtre
                    this.Close();
                }
            }, null);
        }

        /// <summary>
        /// Récupère l'exercice dans lequel on se trouve
        /// </summary>
        private bool current_exercice(out DateTime debutexo, out DateTime finexo)
        {
            // Looks at years 5 down to 1 of the first Sage folder and keeps the year whose start
            // is on or before today and whose end is on or after today. A later check replaces the
            // choice only if both its start and its end are strictly later.
            debutexo = new DateTime(1900, 1, 1);
            finexo = new DateTime(1900, 1, 1);

            //paramètres date d'aujourd'hui
            DateTime dnow = DateTime.Now.Date;
            //paramètres date de comparaison
            DateTime dequal = new DateTime(1900, 1, 1);
            //récup dossier n°1 de Sage
            IBPDossier2 dos = (IBPDossier2)Global.SageApplication.CptaApplication.FactoryDossier.List[1];
            //comparaison des exercices du plus récent au plus ancien pour récup initial des variables
            if (dos[5] > debutexo && dos[5] <= dnow && dos.D_FinExo[5] > finexo && dos.D_FinExo[5] >= dnow)
            { debutexo = dos[5]; finexo = dos.D_FinExo[5]; }
            if (dos[4] > debutexo && dos[4] <= dnow && dos.D_FinExo[4] > finexo && dos.D_FinExo[4] >= dnow)
            { debutexo = dos[4]; finexo = dos.D_FinExo[4]; }
            if (dos[3] > debutexo && dos[3] <= dnow && dos.D_FinExo[3] > finexo && dos.D_FinExo[3] >= dnow)
            { debutexo = dos[3]; finexo = dos.D_FinExo[3]; }
            if (dos[2] > debutexo && dos[2] <= dnow && dos.D_FinExo[2] > finexo && dos.D_FinExo[2] >= dnow)
            { debutexo = dos[2]; finexo = dos.D_FinExo[2]; }
            if (dos[1] > debutexo && dos[1] <= dnow && dos.D_FinExo[1] > finexo && dos.D_FinExo[1] >= dnow)
            { debutexo = dos[1]; finexo = dos.D_FinExo[1]; }

            // False when no year contains today, because both outputs then keep the 1900 marker.
            return (debutexo != dequal && finexo != dequal);
        }
    }
}
