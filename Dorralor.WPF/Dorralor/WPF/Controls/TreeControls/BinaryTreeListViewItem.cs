using System.Windows;
using System.Windows.Controls;

namespace Dorralor.WPF.Controls.TreeControls
{
    /// <summary>
    /// A row of a BinaryTreeListView: its Header is laid out in the tree's columns, indented by
    /// its depth in the column that holds the expander.
    /// </summary>
    public class BinaryTreeListViewItem : TreeViewItem
    {
        private static readonly DependencyPropertyKey IndentPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(Indent), typeof(double), typeof(BinaryTreeListViewItem), new PropertyMetadata(0.0));

        public static readonly DependencyProperty IndentProperty = IndentPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey IsMultiSelectedPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(IsMultiSelected), typeof(bool), typeof(BinaryTreeListViewItem), new PropertyMetadata(false));

        public static readonly DependencyProperty IsMultiSelectedProperty = IsMultiSelectedPropertyKey.DependencyProperty;

        internal const double IndentStep = 18;

        static BinaryTreeListViewItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BinaryTreeListViewItem), new FrameworkPropertyMetadata(typeof(BinaryTreeListViewItem)));
        }

        /// <summary>
        /// How far the row's expander stands in: its depth times the indent step.
        /// </summary>
        public double Indent
        {
            get => (double)GetValue(IndentProperty);
            internal set => SetValue(IndentPropertyKey, value);
        }

        /// <summary>
        /// Whether the row is one of the tree's selected rows (with multi-selection, several can be).
        /// </summary>
        public bool IsMultiSelected
        {
            get => (bool)GetValue(IsMultiSelectedProperty);
            internal set => SetValue(IsMultiSelectedPropertyKey, value);
        }

        protected override DependencyObject GetContainerForItemOverride() => new BinaryTreeListViewItem();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is BinaryTreeListViewItem;

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            if (element is BinaryTreeListViewItem child)
                child.Indent = Indent + IndentStep;
        }
    }
}
