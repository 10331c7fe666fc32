/*
 * Copies a TreeView's selected item into a bindable SelectedItem property, since the TreeView's
 * own SelectedItem is read-only. Changes flow only from the tree outward; setting SelectedItem
 * does not select a node.
 */
using Microsoft.Xaml.Behaviors;
using System.Windows;
using System.Windows.Controls;

namespace ZALTALOR.Core.Tools
{
    public class TreeViewSelectedItemBehavior : Behavior<TreeView>
    {
        /// <summary>
        /// Registered without metadata, so bindings default to OneWay; use TwoWay or OneWayToSource
        /// to push the selection to the source.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register(nameof(SelectedItem), typeof(object), typeof(TreeViewSelectedItemBehavior));

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.SelectedItemChanged += OnSelectedItemChanged;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            // Unsubscribing keeps the tree from holding a reference to a detached behavior.
            this.AssociatedObject.SelectedItemChanged -= OnSelectedItemChanged;
        }

        private void OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            SelectedItem = e.NewValue;
        }
    }
}
