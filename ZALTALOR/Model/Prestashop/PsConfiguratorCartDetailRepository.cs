/*
 * Adds and looks up configurator cart detail rows, where a row is identified by the pair of order
 * id and order detail id. Add goes through AddAndReturn with the prefixed table name, while the
 * lookups query the PsConfiguratorCartDetail set. Each method works on a context created and
 * disposed within the call.
 */
using ZALTALOR.Core;
using System.Linq;

namespace ZALTALOR.Model.Prestashop
{
    public class PsConfiguratorCartDetailRepository 
    {
        /// <summary>
        /// Built from Global.PsPrefix when the repository is created, and used only by Add.
        /// </summary>
        private string TableName = Global.PsPrefix + "configurator_cart_detail";

        public PsConfiguratorCartDetail Add(PsConfiguratorCartDetail Obj)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return DC.AddAndReturn(Obj, TableName);
            }
        }

        public bool ExistConfiguratorCartDetail(int id_order, int id_order_detail)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return DC.PsConfiguratorCartDetail.Any(s => s.IDOrder == id_order && s.IDOrderDetail == id_order_detail);
            }
        }

        public PsConfiguratorCartDetail ReadConfiguratorCartDetail(int id_order, int id_order_detail)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Both ids must match on the same row. With no match, the default value is
                // returned.
                return DC.PsConfiguratorCartDetail.FirstOrDefault(s => s.IDOrder == id_order && s.IDOrderDetail == id_order_detail);
            }
        }
    }
}
