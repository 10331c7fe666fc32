/*
 * Checks whether a group with the given ID exists, using a new data context per call. Group is
 * cast to uint, so in an unchecked context -1 becomes 4294967295.
 */
using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    public class PsGroupRepository
    {
        public bool ExistGroup(int Group)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsGroup.Any(Obj => Obj.IDGroup == (uint)Group);
            }
        }
    }
}
