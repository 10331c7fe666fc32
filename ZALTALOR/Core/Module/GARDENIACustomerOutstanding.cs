/*
 * Computes one customer's allowed and consumed outstanding and upserts them into the shop table
 * named by TableName. Before calling Exec, the caller must fill ListENCOURSTIERS and
 * ParametrePortefeuille. The consumed figure is derived from the preloaded balance through
 * GARDENIABalanceOutstanding, and the allowed figure is the Sage account's CT_Encours. Outcomes
 * come back as log lines.
 */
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
    /// Module GARDENIA : encours autorisé et encours consommé de chaque client envoyés dans la
    /// table gardenia_customer_outstanding de la boutique
    /// </summary>
    public class GARDENIACustomerOutstanding
    {
        /// <summary>
        /// Built from Global.PsPrefix when the instance is created, so the prefix must be set
        /// before construction.
        /// </summary>
        private string TableName = Global.PsPrefix + "gardenia_customer_outstanding";

        public DateTime DebutExo { get; set; }
        public DateTime FinExo { get; set; }
        public P_BaseEncours ParametrePortefeuille { get; set; }
        // Soldes comptables préchargés, par compte tiers
        public List<KeyValuePair<string, decimal>> ListENCOURSTIERS { get; set; }

        public void Exec(Customer Customer, out List<string> logs)
        {
            logs = new List<string>();
            // Customer.Sag_Id holds the Sage account's cbMarq. An unknown one logs and returns
            // without touching the shop table.
            F_COMPTET F_COMPTET = F_COMPTET.Read(Customer.Sag_Id);
            if (F_COMPTET == null)
            {
                logs.Add("CO10- Client PS #" + Customer.Pre_Id + " : compte Sage introuvable (cbMarq " + Customer.Sag_Id + ")");
                return;
            }

            // The balance is looked up by CT_Num in the preloaded list, not queried per customer.
            decimal solde = GARDENIABalanceOutstanding.SoldeComptable(ListENCOURSTIERS, F_COMPTET.CT_Num);
            decimal encours = GARDENIABalanceOutstanding.Encours(solde, F_COMPTET.CT_Num, ParametrePortefeuille);
            // A null credit limit is sent as 0.
            decimal autorise = F_COMPTET.CT_Encours ?? 0;

            // A new shop connection per call, disposed after the upsert.
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
            {
                uint IDCustomer = (uint)Customer.Pre_Id;
                PsGardeniaCustomerOutstanding record = new PsGardeniaCustomerOutstanding()
                {
                    IDCustomer = IDCustomer,
                    OutstandingAllowed = autorise,
                    Outstanding = encours,
                    DateUpd = DateTime.Now
                };
                // The existence check is on the customer id: Save rewrites the existing row and
                // Add inserts one, so each customer keeps a single row.
                if (db.PsGardeniaCustomerOutstanding.Any(c => c.IDCustomer == IDCustomer))
                    db.Save(record, TableName);
                else
                    db.Add(record, TableName);
            }
            // Logged only after the write; an exception in the block propagates before this line.
            logs.Add("Client PS #" + Customer.Pre_Id + " / " + F_COMPTET.CT_Num + " : encours autorisé = " + autorise + " ; encours = " + encours);
        }
    }
}
