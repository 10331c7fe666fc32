/*
 * Reads and writes rows linking a combination to its attribute values. Each call opens a fresh
 * context and MySQL connection and disposes them before returning. Queries go through the LinqToDB
 * mapping, while inserts and deletes go through helpers that take the prefixed table name.
 */
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Links between a variant and the attribute values it is made of.
    /// </summary>
    public class PsProductAttributeCombinationRepository
    {
        /// <summary>
        /// Built once per instance from Global.PsPrefix, so a prefix changed later is not seen by
        /// this instance.
        /// </summary>
        private string TableName = Global.PsPrefix + "product_attribute_combination";

        public List<PsProductAttributeCombination> ListProductAttribute(uint ProductAttribute)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // ToList runs the query before the context is disposed; returning the deferred
                // query instead would run it on a disposed context.
                return datacontext.PsProductAttributeCombination.Where(Obj => Obj.IDProductAttribute == ProductAttribute).ToList();
            }
        }

        public bool ExistAttributeProductAttribute(uint Attribute, uint ProductAttribute)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Any sends an existence test for the exact pair of attribute and combination, so
                // no rows are loaded.
                return datacontext.PsProductAttributeCombination.Any(Obj => Obj.IDAttribute == Attribute && Obj.IDProductAttribute == ProductAttribute);
            }
        }

        public PsProductAttributeCombination Add(PsProductAttributeCombination Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.AddAndReturn(Obj, TableName);
            }
        }

        /// <summary>
        /// One DELETE per row; rows deleted before a failure stay deleted.
        /// </summary>
        public void DeleteAll(List<PsProductAttributeCombination> List)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                datacontext.RemoveAll(List, TableName);
            }
        }
    }
}
