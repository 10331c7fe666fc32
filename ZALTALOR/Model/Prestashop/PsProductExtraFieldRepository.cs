using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Extra field row of a product (DWF product extra fields module).
    /// </summary>
    public class PsProductExtraFieldRepository
    {
        private string TableName = Global.PsPrefix + "product_extra_field";

        /// <summary>
        /// Returns the row with its generated IdProductExtraField, or null if the insert failed.
        /// </summary>
        public PsProductExtraField Add(PsProductExtraField Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.AddAndReturn(Obj, TableName);
            }
        }

        /// <summary>
        /// Écrit la valeur dans la colonne du champ de la ligne. Each extra field is a column of
        /// its own, in one of the three extra-field tables: when this table has no such column,
        /// nothing is written.
        /// </summary>
        public void UpdateExtraField(PsProductExtraField Obj, string FieldName, string FieldValue)
        {
            using (MySqlConnection conn = new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))
            {
                if (!DataClassesPrestashop.ColumnExists(conn, TableName, FieldName))
                    return;
                // The column name comes from the module's field list; the value and keys are parameters.
                using (MySqlCommand cmd = new MySqlCommand("UPDATE " + TableName + " SET `" + FieldName + "` = @value WHERE id_product_extra_field = @id_product_extra_field", conn))
                {
                    cmd.Parameters.AddWithValue("@value", FieldValue);
                    cmd.Parameters.AddWithValue("@id_product_extra_field", Obj.IdProductExtraField);
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
