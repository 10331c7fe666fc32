/*
 * Reads shop languages from the Prestashop database. ReadId fetches one language by id and returns
 * null when none matches. ListActive keeps the languages attached to one shop whose active flag
 * matches.
 */
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    public class PsLangRepository
    {
        public PsLang ReadId(uint Lang)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsLang.FirstOrDefault(Obj => Obj.IDLang == Lang);
            }
        }

        /// <summary>
        /// Langues de la boutique dont l'état actif vaut active (1 pour les langues actives).
        /// </summary>
        public List<PsLang> ListActive(int active, uint idShop)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // IDLang is cast to int so both join keys have the same type. ToList runs the
                // query before the context is disposed.
                return (from l in datacontext.PsLang
                        join ls in datacontext.PsLangShop on (int)l.IDLang equals ls.IDLang
                        where l.Active == active && ls.IDShop == (int)idShop
                        select l).ToList();
            }
        }
    }
}
