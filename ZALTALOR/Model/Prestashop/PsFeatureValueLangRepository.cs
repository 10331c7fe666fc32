using System.Collections.Generic;
using System.Linq;
using LinqToDB;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Texts of feature values, one row per value and language.
    /// </summary>
    public class PsFeatureValueLangRepository
    {
        private string TableName = Global.PsPrefix + "feature_value_lang";

        /// <summary>
        /// Texte de la valeur dans la langue principale (Global.Lang) ; null s'il n'y en a pas.
        /// </summary>
        public PsFeatureValueLang ReadFeatureValue(uint FeatureValue)
        {
            return ReadFeatureValueLang(FeatureValue, Global.Lang);
        }

        public bool ExistFeatureValueLang(uint FeatureValue, uint Lang)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsFeatureValueLang.Any(Obj => Obj.IDFeatureValue == FeatureValue && Obj.IDLang == Lang);
            }
        }

        public PsFeatureValueLang ReadFeatureValueLang(uint FeatureValue, uint Lang)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsFeatureValueLang.FirstOrDefault(Obj => Obj.IDFeatureValue == FeatureValue && Obj.IDLang == Lang);
            }
        }

        /// <summary>
        /// Existe-t-il pour la caractéristique une valeur de ce texte dans la langue, du même type :
        /// le mode 2 correspond à une valeur personnalisée (custom = 1), les autres à une valeur prédéfinie (custom = 0).
        /// </summary>
        public bool ExistFeatureValueLang(string Value, uint Lang, uint Feature, short Mode)
        {
            byte Custom = (Mode == 2) ? (byte)1 : (byte)0;
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return (from fvl in datacontext.PsFeatureValueLang
                        join fv in datacontext.PsFeatureValue on fvl.IDFeatureValue equals fv.IDFeatureValue
                        where fvl.Value == Value && fvl.IDLang == Lang && fv.IDFeature == Feature && fv.Custom == Custom
                        select fvl).Any();
            }
        }

        /// <summary>
        /// Same rule as the four-argument ExistFeatureValueLang; returns the first match or null.
        /// </summary>
        public PsFeatureValueLang ReadFeatureValueLang(string Value, uint Lang, uint Feature, short Mode)
        {
            byte Custom = (Mode == 2) ? (byte)1 : (byte)0;
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return (from fvl in datacontext.PsFeatureValueLang
                        join fv in datacontext.PsFeatureValue on fvl.IDFeatureValue equals fv.IDFeatureValue
                        where fvl.Value == Value && fvl.IDLang == Lang && fv.IDFeature == Feature && fv.Custom == Custom
                        select fvl).FirstOrDefault();
            }
        }

        /// <summary>
        /// Textes des valeurs de la caractéristique dans la langue, triés par texte. id_feature et
        /// custom sont recopiés de la valeur sur chaque ligne.
        /// </summary>
        public IEnumerable<PsFeatureValueLang> ListFeatureLang(uint Feature, uint Lang)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                var list = (from fvl in datacontext.PsFeatureValueLang
                            join fv in datacontext.PsFeatureValue on fvl.IDFeatureValue equals fv.IDFeatureValue
                            where fv.IDFeature == Feature && fvl.IDLang == Lang
                            orderby fvl.Value
                            select new { fvl, fv.IDFeature, fv.Custom }).ToList();
                foreach (var item in list)
                {
                    item.fvl.id_feature = item.IDFeature;
                    item.fvl.custom = item.Custom ?? 0;
                }
                return list.Select(item => item.fvl).ToList();
            }
        }

        public void Add(PsFeatureValueLang Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                datacontext.Add(Obj, TableName);
            }
        }

        public void Save(PsFeatureValueLang Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                datacontext.Save(Obj, TableName);
            }
        }

        /// <summary>
        /// Supprime les textes de la valeur dans toutes les langues.
        /// </summary>
        public void DeleteFeatureValue(uint FeatureValue)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                datacontext.PsFeatureValueLang.Where(Obj => Obj.IDFeatureValue == FeatureValue).Delete();
            }
        }
    }
}
