/*
 * Manages the entete rows of the commande ouverte table: lookups by IdEntete or Numero, listing,
 * adding, saving, and deleting one row or all rows. Every method opens a new context on a
 * connection built from the PRESTASHOPConnectionString setting and disposes it before returning.
 * Write operations pass the prefixed table name explicitly to the context. DeleteAll and Save
 * catch any exception, log it and return normally, so callers get no failure signal. The other
 * methods let exceptions propagate.
 */
using ZALTALOR.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALTALOR.Model.Prestashop
{
    public class PsGardeniaCommandeOuverteEnteteRepository
    {
        /// <summary>
        /// Fixed from Global.PsPrefix when the repository is constructed, so later changes to the
        /// prefix do not reach an existing instance.
        /// </summary>
        private string TableName = Global.PsPrefix + "gardenia_commande_ouverte_entete";

        public bool ExistEntete(UInt32 Id)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return DC.PsGardeniaCommandeOuverteEntete.Any(i => i.IdEntete == Id);
            }
        }

        public PsGardeniaCommandeOuverteEntete ReadEntete(UInt32 Id)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return DC.PsGardeniaCommandeOuverteEntete.FirstOrDefault(i => i.IdEntete == Id);
            }
        }

        public bool ExistNumero(String numero)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return DC.PsGardeniaCommandeOuverteEntete.Any(i => i.Numero == numero);
            }
        }

        public PsGardeniaCommandeOuverteEntete ReadNumero(String numero)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Returns one entete whose Numero matches, with no ordering when several share a
                // number. No match gives the default.
                return DC.PsGardeniaCommandeOuverteEntete.FirstOrDefault(i => i.Numero == numero);
            }
        }

        public void Delete(PsGardeniaCommandeOuverteEntete Entete)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                DC.Remove(Entete, TableName);
            }
        }

        public void DeleteAll()
        {
            try
            {
                using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                {
                    // List() is evaluated as the argument while DC is already open, so it runs on
                    // a second connection of its own. Only rows present at that moment are passed
                    // to RemoveAll.
                    DC.RemoveAll(List(), TableName);
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so nothing tells the caller that rows may
                // remain.
                Log.WriteLogError(ex);
            }
        }

        public List<PsGardeniaCommandeOuverteEntete> ListId(UInt32 Id)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Filters on IdEntete, so the list holds zero or more rows and is empty when the
                // id is unknown.
                return DC.PsGardeniaCommandeOuverteEntete.Where(Table => (Table.IdEntete == Id)).ToList();
            }
        }

        public List<PsGardeniaCommandeOuverteEntete> List()
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return DC.PsGardeniaCommandeOuverteEntete.ToList();
            }
        }

        public PsGardeniaCommandeOuverteEntete Add(PsGardeniaCommandeOuverteEntete Obj)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return DC.AddAndReturn<PsGardeniaCommandeOuverteEntete>(Obj, TableName);
            }
        }

        /// <summary>
        /// With the default argument, null is handed straight to DC.Save, and the detailed log line
        /// in the catch block is skipped.
        /// </summary>
        public void Save(PsGardeniaCommandeOuverteEntete Obj = null)
        {
            try
            {
                using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                {
                    DC.Save(Obj, TableName);
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLogError(ex);
                // Only for a non-null entete, writes a second log line with its IdEntete, Numero,
                // IdClient, Type, Date and Adresse so the failing row can be identified.
                if (Obj != null) Log.WriteLog("Erreur avec l'Entete : " + Obj.IdEntete.ToString() + ", Numero facture : " + Obj.Numero + ", Client : " + Obj.IdClient.ToString() + ", Type = " + Obj.Type + ", Date = " + Obj.Date.ToString() + ", " + Obj.Adresse);
            }
        }
    }
}
