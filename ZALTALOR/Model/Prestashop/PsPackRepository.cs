/*
 * Reads and writes rows of the PrestaShop pack table, named the configured prefix plus pack. Each
 * method opens and disposes its own DataClassesPrestashop over a new MySqlConnection built from
 * the PRESTASHOPConnectionString setting.
 */
using MySqlConnector;
using ZALTALOR.Core;
using System.Collections.Generic;
using System.Linq;

namespace ZALTALOR.Model.Prestashop
{
    public class PsPackRepository
    {
        string TableName = Global.PsPrefix + "pack";

        public PsPack Add(PsPack Obj)
        {
            using (DataClassesPrestashop dataClasses = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                return dataClasses.AddAndReturn<PsPack>(Obj, TableName);
        }
        public void Delete(PsPack Obj)
        {
            using (DataClassesPrestashop dataClasses = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                dataClasses.Remove<PsPack>(Obj, TableName);
        }
        /// <summary>
        /// Loads every row of the table into memory with no filter, so the list grows with the
        /// table.
        /// </summary>
        public List<PsPack> List()
        {
            using (DataClassesPrestashop dataClasses = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                return dataClasses.PsPack.ToList();
        }
        /// <summary>
        /// Returns the rows whose IDProductPack equals the given id, as an empty list when none
        /// match.
        /// </summary>
        public List<PsPack> ListProductPack(uint IdProductPack)
        {
            using (DataClassesPrestashop dataClasses = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                return dataClasses.PsPack.Where(Table => Table.IDProductPack == IdProductPack).ToList();
        }
    }
}
