using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using ZALTALOR.Core.Parametres;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using ZALTALOR.Properties;

namespace ZALTALOR.Core.Module
{
    /// <summary>
    /// Module GARDENIA : solde comptable et encours de chaque client envoyés dans la table
    /// gardenia_balance_outstanding de la boutique
    /// </summary>
    public class GARDENIABalanceOutstanding
    {
        private string TableName = Global.PsPrefix + "gardenia_balance_outstanding";

        public DateTime DebutExo { get; set; }
        public DateTime FinExo { get; set; }
        public P_BaseEncours ParametrePortefeuille { get; set; }
        // Soldes comptables préchargés, par compte tiers
        public List<KeyValuePair<string, decimal>> ListENCOURSTIERS { get; set; }

        /// <summary>
        /// Exercice Sage contenant la date du jour : parmi les cinq exercices du dossier, le plus
        /// récent dont le début et la fin encadrent aujourd'hui.
        /// </summary>
        public static bool GetCurrentExercice(out DateTime debutexo, out DateTime finexo)
        {
            DateTime minimum = new DateTime(1900, 1, 1);
            debutexo = minimum;
            finexo = minimum;
            DateTime now = DateTime.Now.Date;
            Objets100cLib.IBPDossier2 dossier = (Objets100cLib.IBPDossier2)Global.SageApplication.CptaApplication.FactoryDossier.List[1];
            for (int exercice = 5; exercice >= 1; exercice--)
            {
                DateTime debut = dossier[exercice];
                DateTime fin = dossier.get_D_FinExo(exercice);
                if (debut > debutexo && debut <= now && fin > finexo && fin >= now)
                {
                    debutexo = debut;
                    finexo = fin;
                }
            }
            return (debutexo != minimum && finexo != minimum);
        }

        /// <summary>
        /// Base de calcul de l'encours paramétrée dans Sage (P_PARAMETRECIAL). NonDefini quand le
        /// paramètre est absent ou inconnu, avec le message dans log.
        /// </summary>
        public static P_BaseEncours ReadParametrePortefeuille(out string log)
        {
            log = string.Empty;
            P_BaseEncours result = P_BaseEncours.NonDefini;
            P_PARAMETRECIAL Param = P_PARAMETRECIAL.Read();
            if (Param != null)
            {
                if (Param.P_BaseEncours != null && Enum.IsDefined(typeof(P_BaseEncours), Param.P_BaseEncours.Value))
                    result = (P_BaseEncours)Param.P_BaseEncours.Value;
            }
            else
            {
                log = "TEC21- Impossible de récupérer le paramètre de calcul de la base de l'encours !";
            }
            return result;
        }

        /// <summary>
        /// Solde comptable du tiers sur l'exercice, pris dans la liste préchargée (0 sans écriture)
        /// </summary>
        internal static decimal SoldeComptable(List<KeyValuePair<string, decimal>> ListENCOURSTIERS, string CT_Num)
        {
            return ListENCOURSTIERS.Where(e => e.Key == CT_Num).Select(e => e.Value).FirstOrDefault();
        }

        /// <summary>
        /// Encours : solde comptable, plus le portefeuille de ventes selon la base paramétrée
        /// </summary>
        internal static decimal Encours(decimal solde, string CT_Num, P_BaseEncours ParametrePortefeuille)
        {
            return solde + DP_PORTEFEUILLEVENTE.ReadTiers(CT_Num, ParametrePortefeuille);
        }

        public void Exec(Customer Customer, out List<string> logs)
        {
            logs = new List<string>();
            F_COMPTET F_COMPTET = F_COMPTET.Read(Customer.Sag_Id);
            if (F_COMPTET == null)
            {
                logs.Add("BO10- Client PS #" + Customer.Pre_Id + " : compte Sage introuvable (cbMarq " + Customer.Sag_Id + ")");
                return;
            }

            decimal solde = SoldeComptable(ListENCOURSTIERS, F_COMPTET.CT_Num);
            decimal encours = Encours(solde, F_COMPTET.CT_Num, ParametrePortefeuille);

            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
            {
                uint IDCustomer = (uint)Customer.Pre_Id;
                PsGardeniaBalanceOutstanding record = new PsGardeniaBalanceOutstanding()
                {
                    IDCustomer = IDCustomer,
                    Balance = solde,
                    Outstanding = encours,
                    DateUpd = DateTime.Now
                };
                if (db.PsGardeniaBalanceOutstanding.Any(b => b.IDCustomer == IDCustomer))
                    db.Save(record, TableName);
                else
                    db.Add(record, TableName);
            }
            logs.Add("Client PS #" + Customer.Pre_Id + " / " + F_COMPTET.CT_Num + " : solde = " + solde + " ; encours = " + encours);
        }
    }
}
