using System.Collections.Generic;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    public class PsProductAttributeImageRepository
    {
        private string TableName = Global.PsPrefix + "product_attribute_image";

        /// <summary>
        /// One DELETE per row; rows deleted before a failure stay deleted.
        /// </summary>
        public void DeleteAll(List<PsProductAttributeImage> List)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                datacontext.RemoveAll(List, TableName);
            }
        }
    }
}
