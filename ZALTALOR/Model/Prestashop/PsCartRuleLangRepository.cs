/*
 * Reads and writes rows of the cart_rule_lang table through DataClassesPrestashop, with every
 * method opening a fresh context on a new MySqlConnection built from the
 * PRESTASHOPConnectionString setting and disposing it when the method returns. Queries are run to
 * completion with ToList, FirstOrDefault or Any inside the using block, so nothing deferred
 * outlives the context.
 */
using ZALTALOR.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALTALOR.Model.Prestashop
{
    public class PsCartRuleLangRepository 
    {
        /// <summary>
        /// The prefix is read once, when the repository is constructed. Add and Delete pass this
        /// name explicitly because those context calls take the table name as an argument.
        /// </summary>
        private string TableName = Global.PsPrefix + "cart_rule_lang";

        public PsCartRuleLang Add(PsCartRuleLang Obj)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return DC.AddAndReturn(Obj, TableName);
            }
        }

        public void Delete(PsCartRuleLang Obj)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                DC.Remove(Obj, TableName);
            }
        }

        public List<PsCartRuleLang> List()
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return DC.PsCartRuleLang.ToList();
            }
        }

        public PsCartRuleLang ReadCartRuleLangIdCartRule(UInt32 CartRule) 
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // If several rows share the cart rule id, one of them is returned with no ordering
                // applied. If none matches, the type's default comes back instead of an exception.
                return DC.PsCartRuleLang.FirstOrDefault(cr => cr.IDCartRule == CartRule);
            }
        }

        public bool ExistCartRuleLangIdCartRule(UInt32 CartRuleLang)
        {
            using (DataClassesPrestashop DC = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return DC.PsCartRuleLang.Any(Table => Table.IDCartRule == CartRuleLang);
            }
        }
    }
}
