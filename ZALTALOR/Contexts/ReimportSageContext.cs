using ZALTALOR.Core;
using ZALTALOR.Core.ImportSage;
using System;
using System.Collections.Generic;
using System.Windows;

namespace ZALTALOR.Contexts
{
    /// <summary>
    /// Contexte du réimport depuis Sage des articles choisis
    /// </summary>
    public class ReimportSageContext : Context
    {
        private readonly List<int> Articles;

        public ReimportSageContext(List<int> articles)
        {
            Articles = articles;
        }

        /// <summary>
        /// Réimporte les informations Sage de chaque article, même si Sage n'a pas changé depuis
        /// le dernier import.
        /// </summary>
        public void LaunchReimportSage()
        {
            int count = 0;
            ImportStatInfoLibreArticle import = new ImportStatInfoLibreArticle();
            foreach (int Art_Id in Articles)
            {
                import.Exec(Art_Id, out bool hasChanged, true);
                if (hasChanged)
                    count++;
            }
            Log.WriteLog(DateTime.Now.ToString() + " - Réimport Sage : " + count + " article(s) sur " + Articles.Count);
            MessageBox.Show(count + " article(s) réimporté(s) sur " + Articles.Count + ".", "Réimport Sage", MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
