/*
 * A window that lists PrestaShop product summaries whose id_product is not found in the local
 * article list returned by ListPrestashop.
 */
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using System;
using System.Linq;
using System.Windows;

namespace ZALTALOR.View
{
    public partial class ImportPrestashopArticleManuel : Window
    {
        public ImportPrestashopArticleManuel()
        {
            InitializeComponent();

            PsProductRepository query = new PsProductRepository();
            var list = query.ListResume();
            var listlocal = Model.Local.Article.ListPrestashop();

            list = list.Where(p => !listlocal.Contains((int)p.id_product)).ToList();
            dataGridPsProduct.ItemsSource = list;

        }
    }
}
