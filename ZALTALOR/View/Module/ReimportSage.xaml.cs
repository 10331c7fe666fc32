/*
 * Builds a ReimportSageContext from the given item ids and passes the button click to its
 * LaunchReimportSage.
 */
using ZALTALOR.Contexts;
using System.Collections.Generic;
using System.Windows;

namespace ZALTALOR.View.Module
{
    public partial class ReimportSage
    {
        /// <summary>
        /// Replaces the base DataContext with a typed view. The cast throws if the base value holds
        /// any other type.
        /// </summary>
        internal new ReimportSageContext DataContext
        {
            get { return (ReimportSageContext)base.DataContext; }
            private set { base.DataContext = value; }
        }

        public ReimportSage(List<int> items)
        {
            this.InitializeComponent();
            this.DataContext = new ReimportSageContext(items);
        }

        private void ButtonReimportSage_Click(object sender, RoutedEventArgs e)
        {
            this.DataContext.LaunchReimportSage();
        }
    }
}
