/*
 * Inserts one row into the prefixed feature_shop table through a short-lived context and returns
 * what AddAndReturn gives back.
 */
using System;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    public class PsFeatureShopRepository
    {
        private String TableName = Global.PsPrefix + "feature_shop";

        public PsFeatureShop Add(PsFeatureShop Obj)
        {
            using (var Context = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return Context.AddAndReturn(Obj, TableName);
            }
        }
    }
}
