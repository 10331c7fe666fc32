using System.Collections.Generic;
using System.Linq;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Translation rows are keyed by the pair of variant id and language id.
    /// </summary>
    public class PsProductAttributeLangRepository
    {
        /// <summary>
        /// Test pour savoir si ce produit existe dans la langue
        /// </summary>
        /// <param name="IDProductAttribute"></param>
        /// <param name="IDLang"></param>
        /// <returns></returns>
        public bool Exist(uint IDProductAttribute, uint IDLang)
        {
            using (DataClassesPrestashop datacontext = DataClassesPrestashop.Create())
            {
                // True only when a row exists for this exact variant and language pair.
                return datacontext.PsProductAttributeLang.Any(result => result.IdLang == IDLang && result.IdProductAttribute == IDProductAttribute);

            }
        }

        /// <summary>
        /// Méthode pour modifier un produit à la base
        /// </summary>
        /// <param name="Obj">L'objet représentant le produit à modifier</param>
        public void Save(PsProductAttributeLang Obj)
        {
            using (DataClassesPrestashop datacontext = DataClassesPrestashop.Create())
            {
                datacontext.Save(Obj, TableName);
            }
        }

        /// <summary>
        /// Méthode pour ajouter un produit à la base, et dans la boutique courante
        /// </summary>
        /// <param name="Obj">L'objet représentant le produit à rajouter</param>
        /// <returns>L'objet avec son numéro de produit à jour</returns>
        public PsProductAttributeLang Add(PsProductAttributeLang Obj)
        {
            using (DataClassesPrestashop datacontext = DataClassesPrestashop.Create())
            {
                // Unlike the variant Add, no existence check is made here; Exist tests for a row
                // with the same variant and language before inserting.
                return datacontext.AddAndReturn(Obj, TableName);
            }
        }
        /// <summary>
        /// Removes exactly the rows passed in, through a new context; nothing is looked up by id
        /// here.
        /// </summary>
        public void DeleteAll(List<PsProductAttributeLang> Obj)
        {
            using (DataClassesPrestashop datacontext = DataClassesPrestashop.Create())
            {
                datacontext.RemoveAll(Obj, TableName);
            }
        }

        private string TableName = Global.PsPrefix + "product_attribute_lang";
        private string TableNameShop = Global.PsPrefix + "product_attribute_shop";
    }
}
