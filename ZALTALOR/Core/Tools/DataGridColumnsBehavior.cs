/*
 * Keeps a DataGrid's Columns in step with an ObservableCollection<DataGridColumn> set through an
 * attached property. When the property changes on a grid, the handler on the previous collection
 * is looked up in a private per-grid attached property and removed. A new handler is then
 * subscribed to the new collection and the columns are rebuilt at once. After that, any add,
 * remove, move or reset in the collection rebuilds the whole column list.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;

namespace ZALTALOR.Core.Tools
{
    public static class DataGridColumnsBehavior
    {
        /// <summary>
        /// The default is one collection instance shared by every object that reads the property
        /// without setting it, and no change callback runs for a default, so such a grid is never
        /// wired up.
        /// </summary>
        public static readonly DependencyProperty BindableColumnsProperty =
            DependencyProperty.RegisterAttached("BindableColumns", typeof(ObservableCollection<DataGridColumn>), typeof(DataGridColumnsBehavior), new PropertyMetadata(new ObservableCollection<DataGridColumn>(), OnBindableColumnsChanged));

        /// <summary>
        /// Holding the handler on the grid lets a later change unsubscribe the exact delegate that
        /// was added, since a freshly built lambda would not match it.
        /// </summary>
        private static readonly DependencyProperty ColumnsHandlerProperty =
            DependencyProperty.RegisterAttached("ColumnsHandler", typeof(NotifyCollectionChangedEventHandler), typeof(DataGridColumnsBehavior));

        public static ObservableCollection<DataGridColumn> GetBindableColumns(DependencyObject obj)
        {
            return (ObservableCollection<DataGridColumn>)obj.GetValue(BindableColumnsProperty);
        }

        public static void SetBindableColumns(DependencyObject obj, ObservableCollection<DataGridColumn> value)
        {
            obj.SetValue(BindableColumnsProperty, value);
        }

        private static void OnBindableColumnsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is DataGrid dataGrid)
            {
                if (e.OldValue is ObservableCollection<DataGridColumn> oldColumns && dataGrid.GetValue(ColumnsHandlerProperty) is NotifyCollectionChangedEventHandler oldHandler)
                {
                    oldColumns.CollectionChanged -= oldHandler;
                    dataGrid.ClearValue(ColumnsHandlerProperty);
                }

                if (e.NewValue is ObservableCollection<DataGridColumn> newColumns)
                {
                    NotifyCollectionChangedEventHandler handler = (s, args) => UpdateColumns(dataGrid, newColumns);
                    dataGrid.SetValue(ColumnsHandlerProperty, handler);
                    newColumns.CollectionChanged += handler;
                    // CollectionChanged only reports later edits, so this first call fills the
                    // grid with the columns already present.
                    UpdateColumns(dataGrid, newColumns);
                }
            }
        }

        private static void UpdateColumns(DataGrid dataGrid, ObservableCollection<DataGridColumn> columns)
        {
            // Clearing before re-adding keeps the grid's column order identical to the
            // collection's after every change.
            dataGrid.Columns.Clear();
            foreach (var column in columns)
            {
                dataGrid.Columns.Add(column);
            }
        }
    }
}
