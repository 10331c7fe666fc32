/*
 * Tells whether an attribute group with a given id exists, opening and disposing a connection of
 * its own for the single query.
 */
using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    public class PsAttributeGroupRepository
    {
        public bool ExistAttributeGroup(uint AttributeGroup)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsAttributeGroup.Any(Obj => Obj.IDAttributeGroup == AttributeGroup);
            }
        }
    }
}
