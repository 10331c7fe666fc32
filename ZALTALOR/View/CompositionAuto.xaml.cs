/*
 * A window that creates its own CompositionAutoContext and binds a tree view's selected item
 * two-way to the context's SelectedLocalCatalog. It then takes its window state from Temp.Current
 * unless that is Minimized.
 */
using System.Windows;
using System.Windows.Data;
using ZALTALOR.Core;

namespace ZALTALOR.View
{
    public partial class CompositionAuto : Window
    {
        /// <summary>
        /// Hides Window.DataContext with a typed view; the getter's cast throws if something else
        /// replaces the base DataContext.
        /// </summary>
        internal new Contexts.CompositionAutoContext DataContext
        {
            get { return (Contexts.CompositionAutoContext)base.DataContext; }
            private set { base.DataContext = value; }
        }

        public CompositionAuto()
        {
            InitializeComponent();
            DataContext = new Contexts.CompositionAutoContext();
            // Le catalogue choisi dans l'arbre du popup devient le catalogue de la composition
            var catalogueBehavior = new Core.Tools.TreeViewSelectedItemBehavior();
            // The binding is made after DataContext is set, because it uses that instance as its
            // Source.
            BindingOperations.SetBinding(catalogueBehavior, Core.Tools.TreeViewSelectedItemBehavior.SelectedItemProperty, new Binding(nameof(DataContext.SelectedLocalCatalog)) { Source = DataContext, Mode = BindingMode.TwoWay });
            catalogueBehavior.Attach(TreeViewComboBox);
            if (Temp.Current != WindowState.Minimized)
            {
                WindowState = Temp.Current;
            }
        }
    }
}
