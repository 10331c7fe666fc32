/*
 * Checks for and inserts attribute names per language, each call on a connection of its own.
 */
using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    public class PsAttributeLangRepository
    {
        /// <summary>
        /// Built once when the repository is created, so a later change of Global.PsPrefix is not
        /// seen by that instance.
        /// </summary>
        private string TableName = Global.PsPrefix + "attribute_lang";

        public bool ExistAttributeLang(uint Attribute, uint Lang)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsAttributeLang.Any(Obj => Obj.IDAttribute == Attribute && Obj.IDLang == Lang);
            }
        }

        public void Add(PsAttributeLang Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                datacontext.Add(Obj, TableName);
            }
        }
    }
}
