/*
 * Reads PsCustomizedData rows, each tied to a customization id, from the PrestaShop database with
 * a fresh DataClassesPrestashop context per call. The methods come in two overload pairs. Exist
 * and Read with two arguments match one row on both the customization id and the Index column. The
 * single-argument overloads test for, or return, every row of a customization. Each query is
 * evaluated inside its using block before the context is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALTALOR.Core;
using MySqlConnector;

namespace ZALTALOR.Model.Prestashop
{
    public class PsCustomizedDataRepository
    {
       
        public List<PsCustomizedData> List()
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return dataContext.PsCustomizedData.ToList();
            }
        }

        public bool Exist(UInt32 IDCustomization, UInt32 IDCustomizationField)
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // The second argument is compared with the Index column, so callers must pass that
                // index value under the name IDCustomizationField.
                return dataContext.PsCustomizedData.Any(c => c.IDCustomization == IDCustomization && c.Index == IDCustomizationField);
            }
        }
        public PsCustomizedData Read(UInt32 IDCustomization, UInt32 IDCustomizationField)
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Returns null when no row matches both values. If several rows share them, only
                // the first one the database returns is given.
                return dataContext.PsCustomizedData.FirstOrDefault(c => c.IDCustomization == IDCustomization && c.Index == IDCustomizationField);
            }
        }
        
        /// <summary>
        /// True when the customization has at least one data row, whatever its index.
        /// </summary>
        public bool Exist(UInt32 IDCustomization)
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return dataContext.PsCustomizedData.Any(c => c.IDCustomization == IDCustomization);
            }
        }       
        
        public List<PsCustomizedData> Read(UInt32 IDCustomization)
        {
            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Returns an empty list, not null, when the customization has no data rows.
                return dataContext.PsCustomizedData.Where(c => c.IDCustomization == IDCustomization).ToList();
            }
        }


    }
}
