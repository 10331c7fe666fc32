/*
 * Lists and looks up customization field label rows, each keyed by the triple of customization
 * field id, language id and shop id. Exist and Read apply the same three-part filter. Each call
 * runs on its own context, which is disposed before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALTALOR.Model.Prestashop
{
    public class PsCustomizationFieldLangRepository
    {
        public List<PsCustomizationFieldLang> List()
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Loads every row of the table into memory in one query. The context is disposed
                // only after ToList has run.
                return DC.PsCustomizationFieldLang.ToList();
            }
        }

        public Boolean Exist(UInt32 IDCustomizationField, UInt32 IDLang, UInt32 IDShop)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return DC.PsCustomizationFieldLang.Any(c => c.IDCustomizationField == IDCustomizationField
                                                        && c.IDLang == IDLang
                                                        && c.IDShop == IDShop
                                                        );
            }
        }

        public PsCustomizationFieldLang Read(UInt32 IDCustomizationField, UInt32 IDLang, UInt32 IDShop)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // All three ids must match the same row. A missing combination returns the default
                // value rather than throwing.
                return DC.PsCustomizationFieldLang.FirstOrDefault(c => c.IDCustomizationField == IDCustomizationField
                                                        && c.IDLang == IDLang
                                                        && c.IDShop == IDShop
                                                        );
            }
        }
    }
}
