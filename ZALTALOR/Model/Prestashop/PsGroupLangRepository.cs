using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    public class PsGroupLangRepository
    {
        public bool Exist(uint Lang, uint Group)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsGroupLang.Any(Obj => Obj.IDLang == Lang && Obj.IDGroup == Group);
            }
        }

        /// <summary>
        /// Returns null when the group has no name in this language.
        /// </summary>
        public PsGroupLang Read(uint Lang, uint Group)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsGroupLang.FirstOrDefault(Obj => Obj.IDLang == Lang && Obj.IDGroup == Group);
            }
        }

        /// <summary>
        /// Premier groupe portant ce nom, dans n'importe quelle langue ; null si aucun.
        /// </summary>
        public PsGroupLang ReadByName(string Name)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsGroupLang.FirstOrDefault(Obj => Obj.Name == Name);
            }
        }
    }
}
