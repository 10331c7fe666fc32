using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Feature names, read in the main language (Global.Lang).
    /// </summary>
    public class PsFeatureLangRepository
    {
        /// <summary>
        /// Existe-t-il une caractéristique portant ce nom (nom de l'information libre Sage) dans la langue principale
        /// </summary>
        public bool ExistSageInformationLibre(string Name)
        {
            uint Lang = Global.Lang;
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsFeatureLang.Any(Obj => Obj.Name == Name && Obj.IDLang == Lang);
            }
        }

        /// <summary>
        /// Returns the first feature with this name in the main language, or null.
        /// </summary>
        public PsFeatureLang ReadSageInformationLibre(string Name)
        {
            uint Lang = Global.Lang;
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsFeatureLang.FirstOrDefault(Obj => Obj.Name == Name && Obj.IDLang == Lang);
            }
        }

        /// <summary>
        /// Returns the feature's name row in the main language, or null.
        /// </summary>
        public PsFeatureLang ReadIdFeature(uint Feature)
        {
            uint Lang = Global.Lang;
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsFeatureLang.FirstOrDefault(Obj => Obj.IDFeature == Feature && Obj.IDLang == Lang);
            }
        }
    }
}
