/*
 * Queries the attribute group name table through a new context on each call. It offers an
 * existence test and a single read on the group-plus-language key, and a list of every group's
 * name in one language. Each method disposes its connection before returning.
 */
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    public class PsAttributeGroupLangRepository
    {
        public bool ExistAttributeGroupLang(uint AttributeGroup, uint Lang)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Both keys must match, so a group named only in other languages still gives
                // false.
                return datacontext.PsAttributeGroupLang.Any(Obj => Obj.IDAttributeGroup == AttributeGroup && Obj.IDLang == Lang);
            }
        }

        /// <summary>
        /// Returns null when the group has no name in this language.
        /// </summary>
        public PsAttributeGroupLang ReadAttributeGroupLang(uint AttributeGroup, uint Lang)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsAttributeGroupLang.FirstOrDefault(Obj => Obj.IDAttributeGroup == AttributeGroup && Obj.IDLang == Lang);
            }
        }

        /// <summary>
        /// Noms de tous les groupes d'attributs dans la langue, dans l'ordre des positions des groupes.
        /// </summary>
        public List<PsAttributeGroupLang> List(uint idLang)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // The inner join with the group table leaves out any name whose group row is
                // missing, and the order follows ag.Position, not the names. An unknown language
                // gives an empty list.
                return (from agl in datacontext.PsAttributeGroupLang
                        join ag in datacontext.PsAttributeGroup on agl.IDAttributeGroup equals ag.IDAttributeGroup
                        where agl.IDLang == idLang
                        orderby ag.Position
                        select agl).ToList();
            }
        }
    }
}
