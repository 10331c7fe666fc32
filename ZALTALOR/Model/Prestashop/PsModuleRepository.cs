/*
 * Reports whether the PrestaShop module table holds a row whose Name equals the given string,
 * using a new context for the call.
 */
using System;
using System.Linq;
using ZALTALOR.Core;
using MySqlConnector;

namespace ZALTALOR.Model.Prestashop
{
    public class PsModuleRepository
    {
        public bool ExistModuleName(String Name)
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return dataContext.PsModule.Any(m => m.Name == Name);
            }
        }
    }
}
