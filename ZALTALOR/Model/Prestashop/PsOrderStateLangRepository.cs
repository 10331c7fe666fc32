/*
 * Reads and writes rows of the PrestaShop order state language table, whose name is the configured
 * prefix plus order_state_lang. Each method opens its own DataClassesPrestashop over a new
 * MySqlConnection from the PRESTASHOPConnectionString setting and disposes it before returning. No
 * connection is shared between calls, so they can run in any order. Lookups are keyed by language
 * id plus either an order state id or a name.
 */
using MySqlConnector;
using ZALTALOR.Core;
using System.Collections.Generic;
using System.Linq;

namespace ZALTALOR.Model.Prestashop
{
    public class PsOrderStateLangRepository
    {
        /// <summary>
        /// The prefix is read when the repository is constructed, so a later change to
        /// Global.PsPrefix does not reach an existing instance.
        /// </summary>
        string TableName = Global.PsPrefix + "order_state_lang";
        public PsOrderStateLang Add(PsOrderStateLang Obj)
        {
            using (DataClassesPrestashop dataClasses = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                return dataClasses.AddAndReturn<PsOrderStateLang>(Obj, TableName);
        }
        public void Delete(PsOrderStateLang Obj)
        {
            using (DataClassesPrestashop dataClasses = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                dataClasses.Remove<PsOrderStateLang>(Obj, TableName);
        }

        /// <summary>
        /// ToList runs the query inside the using block, so the returned list does not depend on
        /// the disposed context; no match gives an empty list.
        /// </summary>
        public List<PsOrderStateLang> ListLang(uint Lang)
        {
            using (DataClassesPrestashop dataClasses = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                return dataClasses.PsOrderStateLang.Where(Table => Table.IDLang == Lang).ToList();
        }

        public bool ExistId(uint Lang, int ID)
        {
            using (DataClassesPrestashop dataClasses = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                return dataClasses.PsOrderStateLang.Any(Table => Table.IDLang == Lang && Table.IDOrderState == ID);
        }
        /// <summary>
        /// Returns null when no row has both the language and the order state id.
        /// </summary>
        public PsOrderStateLang ReadId(uint Lang, int ID)
        {
            using (DataClassesPrestashop dataClasses = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                return dataClasses.PsOrderStateLang.FirstOrDefault(Table => Table.IDLang == Lang && Table.IDOrderState == ID);
        }
        public bool ExistLang(uint Lang, string name)
        {
            using (DataClassesPrestashop dataClasses = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                return dataClasses.PsOrderStateLang.Any(Table => Table.IDLang == Lang && Table.Name == name);
        }
        /// <summary>
        /// Unlike ExistLang, which compares Name exactly, this upper-cases both sides, so "paid"
        /// finds a row stored as "Paid"; returns null when none matches.
        /// </summary>
        public PsOrderStateLang ReadLang(uint Lang, string name)
        {
            using (DataClassesPrestashop dataClasses = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                return dataClasses.PsOrderStateLang.FirstOrDefault(Table => Table.IDLang == Lang && Table.Name.ToUpper() == name.ToUpper());
        }
    }
}
