/*
 * Lists, looks up, inserts, updates and removes feature values. Each call opens a new data context
 * on a fresh MySQL connection from the settings and disposes it at the end. The objects returned
 * are no longer tied to any context, so a change has to be written back through Save.
 */
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    public class PsFeatureValueRepository
    {
        /// <summary>
        /// Prefixed table name, for example ps_feature_value with a ps_ prefix; passed to Add, Save
        /// and Delete.
        /// </summary>
        private string TableName = Global.PsPrefix + "feature_value";

        public List<PsFeatureValue> ListFeature(uint Feature)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Materialised with ToList inside the using block, because the context is closed
                // once the method returns; a feature with no values yields an empty list, not
                // null.
                return datacontext.PsFeatureValue.Where(Obj => Obj.IDFeature == Feature).ToList();
            }
        }

        public bool ExistFeatureValue(uint FeatureValue)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Existence check by id only, without loading the row.
                return datacontext.PsFeatureValue.Any(Obj => Obj.IDFeatureValue == FeatureValue);
            }
        }

        /// <summary>
        /// Returns null when the id is unknown.
        /// </summary>
        public PsFeatureValue ReadFeatureValue(uint FeatureValue)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsFeatureValue.FirstOrDefault(Obj => Obj.IDFeatureValue == FeatureValue);
            }
        }

        /// <summary>
        /// Returns the value with its generated id, or null if the insert failed.
        /// </summary>
        public PsFeatureValue Add(PsFeatureValue Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.AddAndReturn(Obj, TableName);
            }
        }

        public void Save(PsFeatureValue Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                datacontext.Save(Obj, TableName);
            }
        }

        public void Delete(PsFeatureValue Obj)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Removal goes through the context's Remove with the prefixed table name, unlike
                // the query-based Delete used for feature-product links.
                datacontext.Remove(Obj, TableName);
            }
        }
    }
}
