/*
 * Adds and lists rows of the product extra-field table, opening and disposing one
 * DataClassesPrestashop context per call. Add writes to the table named by TableName, and
 * ListActive narrows List to rows whose Active flag is 1.
 */
using System.Collections.Generic;
using System.Linq;
using ZALTALOR.Core;
using MySqlConnector;

namespace ZALTALOR.Model.Prestashop
{
    public class PsDWFProductExtraFieldRepository
    {
        
        public PsDwfProductExtraField Add(PsDwfProductExtraField Obj)
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // AddAndReturn is given the prefixed table name held in TableName.
                return dataContext.AddAndReturn(Obj, TableName);
            }
        }

        public List<PsDwfProductExtraField> List()
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return dataContext.PsDwfProductExtraField.ToList();
            }
        }

        public IEnumerable<PsDwfProductExtraField> ListActive()
        {
            // Filters in memory after List has loaded every row. The result is a lazy sequence, so
            // each enumeration reruns the filter over that loaded list without querying again.
            return List().Where(obj => obj.Active == 1);
        }
        
        /// <summary>
        /// Set by the field initializer when the repository is constructed, so Global.PsPrefix must
        /// already hold its value by then.
        /// </summary>
        private string TableName = Global.PsPrefix + "dwfproductextra_field";

    }
}
