/*
 * Rebuilds a shop pack's contents from the Sage bill of materials of its local article. Exec
 * returns silently unless the article is a pack linked to an existing shop product and its Sage
 * article can be read. It maps each component reference to its linked shop product and sums
 * quantities per product. It then deletes the pack's current rows and inserts the new ones.
 * Finally it aligns the product's pack cache flag and writes its date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;

namespace ZALTALOR.Core.Transfert
{
    /// <summary>
    /// Transfert d'un pack : la nomenclature Sage de l'article devient le contenu du pack PrestaShop
    /// </summary>
    public class TransfertPack
    {
        public void Exec(int ArticleSend)
        {
            Model.Local.Article Article = Model.Local.Article.ReadArticle(ArticleSend);
            // Seuls les packs liés à PrestaShop sont transférés
            if (Article == null || !Article.Art_Pack || Article.Pre_Id == null)
                return;

            F_ARTICLE F_ARTICLE = ZALTALOR.Model.Sage.F_ARTICLE.ReadArticle(Article.Sag_Id);
            if (F_ARTICLE == null)
                return;

            uint IdProductPack = (uint)Article.Pre_Id.Value;
            PsProductRepository PsProductRepository = new PsProductRepository();
            // Stops when the linked product no longer exists in the shop, and leaves the local
            // link as it is.
            if (!PsProductRepository.ExistId(IdProductPack))
                return;

            // Composants de la nomenclature liés à un produit PrestaShop
            List<PsPack> ListPack = new List<PsPack>();
            foreach (F_NOMENCLAT F_NOMENCLAT in F_NOMENCLAT.ListRef(F_ARTICLE.AR_Ref))
            {
                // Components are matched by reference against local articles; unlinked ones are
                // logged and left out of the pack.
                Model.Local.Article Composant = Model.Local.Article.ReadReference(F_NOMENCLAT.NO_RefDet);
                if (Composant == null || Composant.Pre_Id == null)
                {
                    Log.WriteLog(String.Format("Pack {0} : composant {1} non synchronisé, ignoré.", F_ARTICLE.AR_Ref, F_NOMENCLAT.NO_RefDet), false);
                    continue;
                }
                uint IdProductItem = (uint)Composant.Pre_Id.Value;
                // Rounded, with a minimum of 1: 2.4 gives 2, 0.3 gives 1, and a missing quantity
                // gives 1. Math.Round rounds halves to even, so 2.5 gives 2.
                uint Quantity = (uint)Math.Max(1, Math.Round(F_NOMENCLAT.NO_Qte ?? 1));
                // Two lines for the same component merge into one row: quantities 2 and 3 give 5.
                PsPack existing = ListPack.FirstOrDefault(p => p.IDProductItem == IdProductItem);
                if (existing != null)
                    existing.Quantity += Quantity;
                else
                    ListPack.Add(new PsPack() { IDProductPack = IdProductPack, IDProductItem = IdProductItem, IDProductAttributeItem = 0, Quantity = Quantity });
            }

            // Le contenu du pack est remplacé par celui de la nomenclature
            PsPackRepository PsPackRepository = new PsPackRepository();
            // Existing rows are deleted before insert so a component dropped from the bill
            // disappears. An empty list leaves the pack with no rows.
            foreach (PsPack PsPack in PsPackRepository.ListProductPack(IdProductPack))
                PsPackRepository.Delete(PsPack);
            foreach (PsPack PsPack in ListPack)
                PsPackRepository.Add(PsPack);

            // Read after the pack rows are written.
            PsProduct PsProduct = PsProductRepository.ReadId(IdProductPack);
            // 1 only when at least one component was kept. The product is updated only when the
            // flag changes.
            sbyte isPack = (sbyte)(ListPack.Count > 0 ? 1 : 0);
            if (PsProduct.CacheIsPack != isPack)
            {
                PsProduct.CacheIsPack = isPack;
                PsProductRepository.Update(PsProduct);
            }
            // The date is written on every run, even when the contents did not change.
            PsProductRepository.WriteDate(IdProductPack);
        }
    }
}
