/*
 * Manages ligne rows of the commande ouverte table, each tied to an entete through IdEntete. Rows
 * can be looked up by Id, listed all together or per entete, added, and deleted one at a time, all
 * at once, or per entete. Every method runs on a context opened on the PRESTASHOPConnectionString
 * connection and disposed before returning. The bulk deletes first load the rows to remove with
 * List or ListEntete, pass that list to RemoveAll, and log and swallow any exception.
 */
using ZALTALOR.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALTALOR.Model.Prestashop
{
    public class PsGardeniaCommandeOuverteLigneRepository
    {
        private string TableName = Global.PsPrefix + "gardenia_commande_ouverte_ligne";

        public bool ExistId(UInt32 Id)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return DC.PsGardeniaCommandeOuverteLigne.Any(i => i.Id == Id);
            }
        }

        public PsGardeniaCommandeOuverteLigne ReadId(UInt32 Id)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return DC.PsGardeniaCommandeOuverteLigne.FirstOrDefault(i => i.Id == Id);
            }
        }

        public List<PsGardeniaCommandeOuverteLigne> ListId(UInt32 Id)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Filters on the row's own Id rather than IdEntete. An unknown id gives an empty
                // list.
                return DC.PsGardeniaCommandeOuverteLigne.Where(Table => (Table.Id == Id)).ToList();
            }
        }

        public List<PsGardeniaCommandeOuverteLigne> List()
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return DC.PsGardeniaCommandeOuverteLigne.ToList();
            }
        }

        public List<PsGardeniaCommandeOuverteLigne> ListEntete(UInt32 IdEntete)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Returns every ligne of one entete. An entete with no lignes gives an empty list.
                return DC.PsGardeniaCommandeOuverteLigne.Where(i => i.IdEntete == IdEntete).ToList();
            }
        }

        public void Delete(PsGardeniaCommandeOuverteLigne Ligne)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                DC.Remove(Ligne, TableName);
            }
        }

        public void DeleteAll()
        {
            try
            {
                // The rows are fetched on their own context before DC is opened, so only one
                // connection is open at a time. Rows added after this read are not deleted.
                List<PsGardeniaCommandeOuverteLigne> List = this.List();
                using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                {
                    DC.RemoveAll(List, TableName);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLogError(ex);
            }
        }

        public void DeleteEntete(UInt32 IdEntete)
        {
            try
            {
                // Loads just this entete's lignes and removes exactly that set, leaving other
                // entetes untouched. For example, IdEntete 7 selects every row whose IdEntete is
                // 7.
                List<PsGardeniaCommandeOuverteLigne> List = this.ListEntete(IdEntete);
                using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                {
                    DC.RemoveAll(List, TableName);
                }
            }
            catch (Exception ex)
            {
                // A failure in either the read or the removal is logged here and not rethrown.
                Log.WriteLogError(ex);
            }
        }

        public PsGardeniaCommandeOuverteLigne Add(PsGardeniaCommandeOuverteLigne Obj)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return DC.AddAndReturn(Obj, TableName);
            }
        }
    }
}
