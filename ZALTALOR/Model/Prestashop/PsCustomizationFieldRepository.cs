/*
 * Lists customization fields and checks for or reads one by IDCustomizationField. Each method
 * opens its own context on the PRESTASHOPConnectionString connection and disposes it once the
 * query has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALTALOR.Model.Prestashop
{
    public class PsCustomizationFieldRepository
    {
        public List<PsCustomizationField> List()
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // ToList executes inside the using block, so the returned list stays usable after
                // the context is gone.
                return DC.PsCustomizationField.ToList();
            }
        }
        public Boolean Exist(UInt32 IDCustomizationField)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return DC.PsCustomizationField.Any(c => c.IDCustomizationField == IDCustomizationField);
            }
        }

        public PsCustomizationField Read(UInt32 IDCustomizationField)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // An unknown id yields the default value instead of an exception.
                return DC.PsCustomizationField.FirstOrDefault(c => c.IDCustomizationField == IDCustomizationField);
            }
        }
    }
}
