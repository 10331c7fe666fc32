using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Country names per language, read either by country id or by name.
    /// </summary>
    public class PsCountryLangRepository
    {
        public bool ExistCountryLang(uint Country, uint Lang)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsCountryLang.Any(Obj => Obj.IDCountry == Country && Obj.IDLang == Lang);
            }
        }

        /// <summary>
        /// Returns null when the country has no name in this language.
        /// </summary>
        public PsCountryLang ReadCountryLang(uint Country, uint Lang)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsCountryLang.FirstOrDefault(Obj => Obj.IDCountry == Country && Obj.IDLang == Lang);
            }
        }

        public bool ExistCountryLang(string Name, uint Lang)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // As in PsCountryRepository, both sides are upper-cased so case does not matter.
                return datacontext.PsCountryLang.Any(Obj => Obj.Name.ToUpper() == Name.ToUpper() && Obj.IDLang == Lang);
            }
        }

        /// <summary>
        /// Returns null when no country has this name in this language.
        /// </summary>
        public PsCountryLang ReadCountryLang(string Name, uint Lang)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsCountryLang.FirstOrDefault(Obj => Obj.Name.ToUpper() == Name.ToUpper() && Obj.IDLang == Lang);
            }
        }
    }
}
