/*
 * Adds and lists product guide-rate rows, each call with its own DataClassesPrestashop context.
 * Add writes to the table named by TableName, and ListActive filters the full list down to active
 * rows.
 */
using System.Collections.Generic;
using System.Linq;
using ZALTALOR.Core;
using MySqlConnector;

namespace ZALTALOR.Model.Prestashop
{
    public class PsDWFProductGuideratesRepository
    {
        
        public PsDwfProductGuiderates Add(PsDwfProductGuiderates Obj)
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return dataContext.AddAndReturn(Obj, TableName);
            }
        }


        public List<PsDwfProductGuiderates> List()
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return dataContext.PsDwfProductGuiderates.ToList();
            }
        }


        public List<PsDwfProductGuiderates> ListActive()
        {
            // Loads every row, keeps those whose Active is exactly 1 and returns a materialized
            // list, so rows with any other value are left out.
            return List().Where(obj => obj.Active == 1).ToList();
        }


        /// <summary>
        /// Evaluated when the repository is constructed from Global.PsPrefix.
        /// </summary>
        private string TableName = Global.PsPrefix + "dwfproductguiderates";
    }
}
