using System.Windows;
using ZALTALOR.Core;

namespace ZALTALOR.View
{
    public partial class CompositionAuto : Window
    {
        internal new Contexts.CompositionAutoContext DataContext
        {
            // This cast throws if the base DataContext is set to another type.
            get { return (Contexts.CompositionAutoContext)base.DataContext; }
            private set { base.DataContext = value; }
        }

        public CompositionAuto()
        {
            InitializeComponent();
            DataContext = new Contexts.CompositionAutoContext();
            // The shared window state is reused, but the window never opens minimized.
            if (Temp.Current != WindowState.Minimized)
            {
                WindowState = Temp.Current;
            }
        }
    }
}
