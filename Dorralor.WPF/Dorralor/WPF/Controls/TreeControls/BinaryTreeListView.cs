/*
 * Shows a tree whose rows are laid out under GridViewColumns and lets rows be selected singly, by
 * Ctrl toggle or by Shift range. WrapExpanderColumn runs whenever Columns or the column-choice
 * properties change: it gives the chosen column a cell built by ExpanderCell and keeps that
 * column's original binding and template in wrapped, so it can restore them when another column is
 * chosen. The mouse handler sets IsMultiSelected on rows and moves the anchor, and
 * OnSelectedItemChanged keeps the same state in step when keyboard navigation changes TreeView's
 * own selection. Rows and VisibleRows walk the tree for these operations and for expanding or
 * collapsing everything.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Dorralor.WPF.Controls.TreeControls
{
    /// <summary>
    /// A tree whose rows are laid out in GridViewColumns, under their headers. The column at
    /// TreeListViewColumnIndex (or always the first, with
    /// RenderCollapseExpandVisualAlwaysInTheFirstColumn) holds each row's indentation, its
    /// connecting line (IsNodesConnectingLineVisible) and its expander. Rows are selected by
    /// clicking; with IsMultiSelectionEnabled Ctrl+click adds or removes a row, and with
    /// IsShiftMultiSelectionEnabled Shift+click selects the run of rows from the last one clicked.
    /// </summary>
    public class BinaryTreeListView : TreeView
    {
        public static readonly DependencyProperty TreeListViewColumnIndexProperty =
            DependencyProperty.Register(nameof(TreeListViewColumnIndex), typeof(int), typeof(BinaryTreeListView), new PropertyMetadata(0, ColumnsChanged));
        public static readonly DependencyProperty RenderCollapseExpandVisualAlwaysInTheFirstColumnProperty =
            DependencyProperty.Register(nameof(RenderCollapseExpandVisualAlwaysInTheFirstColumn), typeof(bool), typeof(BinaryTreeListView), new PropertyMetadata(false, ColumnsChanged));
        public static readonly DependencyProperty IsMultiSelectionEnabledProperty =
            DependencyProperty.Register(nameof(IsMultiSelectionEnabled), typeof(bool), typeof(BinaryTreeListView), new PropertyMetadata(false));
        public static readonly DependencyProperty IsShiftMultiSelectionEnabledProperty =
            DependencyProperty.Register(nameof(IsShiftMultiSelectionEnabled), typeof(bool), typeof(BinaryTreeListView), new PropertyMetadata(false));
        public static readonly DependencyProperty IsNodesConnectingLineVisibleProperty =
            DependencyProperty.Register(nameof(IsNodesConnectingLineVisible), typeof(bool), typeof(BinaryTreeListView), new PropertyMetadata(false));
        public static readonly DependencyProperty TreeListViewItemIsRenderedWithRoundedCornerProperty =
            DependencyProperty.Register(nameof(TreeListViewItemIsRenderedWithRoundedCorner), typeof(bool), typeof(BinaryTreeListView), new PropertyMetadata(false));
        /// <summary>
        /// BrushProperty registers each brush property with its default; the SystemColors defaults
        /// are read once, when the type is initialised.
        /// </summary>
        public static readonly DependencyProperty NodesConnectingLineBrushProperty = BrushProperty(nameof(NodesConnectingLineBrush), Brushes.Gray);
        public static readonly DependencyProperty ExpandCollapsePlusMinusBrushProperty = BrushProperty(nameof(ExpandCollapsePlusMinusBrush), Brushes.Black);
        public static readonly DependencyProperty ExpandCollapseBorderBrushProperty = BrushProperty(nameof(ExpandCollapseBorderBrush), Brushes.Gray);
        public static readonly DependencyProperty ExpandCollapseControlFillBrushProperty = BrushProperty(nameof(ExpandCollapseControlFillBrush), Brushes.White);
        public static readonly DependencyProperty MouseOverBackgroundBrushProperty = BrushProperty(nameof(MouseOverBackgroundBrush), Brushes.AliceBlue);
        public static readonly DependencyProperty MouseOverForegroundBrushProperty = BrushProperty(nameof(MouseOverForegroundBrush), Brushes.Black);
        public static readonly DependencyProperty InactiveSelectionBackgroundBrushProperty = BrushProperty(nameof(InactiveSelectionBackgroundBrush), Brushes.LightGray);
        public static readonly DependencyProperty InactiveSelectionForegroundBrushProperty = BrushProperty(nameof(InactiveSelectionForegroundBrush), Brushes.Black);
        public static readonly DependencyProperty SelectionBackgroundBrushProperty = BrushProperty(nameof(SelectionBackgroundBrush), SystemColors.HighlightBrush);
        public static readonly DependencyProperty SelectionForegroundBrushProperty = BrushProperty(nameof(SelectionForegroundBrush), SystemColors.HighlightTextBrush);

        private static DependencyProperty BrushProperty(string name, Brush value) =>
            DependencyProperty.Register(name, typeof(Brush), typeof(BinaryTreeListView), new PropertyMetadata(value));

        /// <summary>
        /// Holds the original DisplayMemberBinding and CellTemplate of each wrapped column; once
        /// WrapExpanderColumn finishes it holds at most the current target.
        /// </summary>
        private readonly Dictionary<GridViewColumn, KeyValuePair<BindingBase, DataTemplate>> wrapped = new Dictionary<GridViewColumn, KeyValuePair<BindingBase, DataTemplate>>();
        /// <summary>
        /// Last row chosen by a click or by keyboard selection; the start of a Shift range, which
        /// does not move it.
        /// </summary>
        private BinaryTreeListViewItem anchor;

        static BinaryTreeListView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BinaryTreeListView), new FrameworkPropertyMetadata(typeof(BinaryTreeListView)));
        }

        public BinaryTreeListView()
        {
            // Any change to the column collection moves or re-applies the expander cell.
            Columns.CollectionChanged += (s, e) => WrapExpanderColumn();
        }

        public GridViewColumnCollection Columns { get; } = new GridViewColumnCollection();

        public int TreeListViewColumnIndex { get => (int)GetValue(TreeListViewColumnIndexProperty); set => SetValue(TreeListViewColumnIndexProperty, value); }
        public bool RenderCollapseExpandVisualAlwaysInTheFirstColumn { get => (bool)GetValue(RenderCollapseExpandVisualAlwaysInTheFirstColumnProperty); set => SetValue(RenderCollapseExpandVisualAlwaysInTheFirstColumnProperty, value); }
        public bool IsMultiSelectionEnabled { get => (bool)GetValue(IsMultiSelectionEnabledProperty); set => SetValue(IsMultiSelectionEnabledProperty, value); }
        public bool IsShiftMultiSelectionEnabled { get => (bool)GetValue(IsShiftMultiSelectionEnabledProperty); set => SetValue(IsShiftMultiSelectionEnabledProperty, value); }
        public bool IsNodesConnectingLineVisible { get => (bool)GetValue(IsNodesConnectingLineVisibleProperty); set => SetValue(IsNodesConnectingLineVisibleProperty, value); }
        public bool TreeListViewItemIsRenderedWithRoundedCorner { get => (bool)GetValue(TreeListViewItemIsRenderedWithRoundedCornerProperty); set => SetValue(TreeListViewItemIsRenderedWithRoundedCornerProperty, value); }
        public Brush NodesConnectingLineBrush { get => (Brush)GetValue(NodesConnectingLineBrushProperty); set => SetValue(NodesConnectingLineBrushProperty, value); }
        public Brush ExpandCollapsePlusMinusBrush { get => (Brush)GetValue(ExpandCollapsePlusMinusBrushProperty); set => SetValue(ExpandCollapsePlusMinusBrushProperty, value); }
        public Brush ExpandCollapseBorderBrush { get => (Brush)GetValue(ExpandCollapseBorderBrushProperty); set => SetValue(ExpandCollapseBorderBrushProperty, value); }
        public Brush ExpandCollapseControlFillBrush { get => (Brush)GetValue(ExpandCollapseControlFillBrushProperty); set => SetValue(ExpandCollapseControlFillBrushProperty, value); }
        public Brush MouseOverBackgroundBrush { get => (Brush)GetValue(MouseOverBackgroundBrushProperty); set => SetValue(MouseOverBackgroundBrushProperty, value); }
        public Brush MouseOverForegroundBrush { get => (Brush)GetValue(MouseOverForegroundBrushProperty); set => SetValue(MouseOverForegroundBrushProperty, value); }
        public Brush InactiveSelectionBackgroundBrush { get => (Brush)GetValue(InactiveSelectionBackgroundBrushProperty); set => SetValue(InactiveSelectionBackgroundBrushProperty, value); }
        public Brush InactiveSelectionForegroundBrush { get => (Brush)GetValue(InactiveSelectionForegroundBrushProperty); set => SetValue(InactiveSelectionForegroundBrushProperty, value); }
        public Brush SelectionBackgroundBrush { get => (Brush)GetValue(SelectionBackgroundBrushProperty); set => SetValue(SelectionBackgroundBrushProperty, value); }
        public Brush SelectionForegroundBrush { get => (Brush)GetValue(SelectionForegroundBrushProperty); set => SetValue(SelectionForegroundBrushProperty, value); }

        protected override DependencyObject GetContainerForItemOverride() => new BinaryTreeListViewItem();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is BinaryTreeListViewItem;

        /// <summary>
        /// Expands every row: all levels when includingNestedNodes, else the top level.
        /// </summary>
        public void ExpandAllNodes(bool includingNestedNodes)
        {
            // Rows looks only at entries that are BinaryTreeListViewItem instances, so plain data
            // items are not reached.
            foreach (var row in Rows(Items, includingNestedNodes))
                row.IsExpanded = true;
        }

        public void CollapseAllNodes()
        {
            foreach (var row in Rows(Items, true))
                row.IsExpanded = false;
        }

        /// <summary>
        /// Depth-first, each row before its children, going into collapsed rows too when nested is
        /// true.
        /// </summary>
        private static IEnumerable<BinaryTreeListViewItem> Rows(ItemCollection items, bool nested)
        {
            foreach (var row in items.OfType<BinaryTreeListViewItem>())
            {
                yield return row;
                if (nested)
                    foreach (var child in Rows(row.Items, true))
                        yield return child;
            }
        }

        /// <summary>
        /// The rows in the order they show, the children of collapsed rows left out.
        /// </summary>
        private static IEnumerable<BinaryTreeListViewItem> VisibleRows(ItemCollection items)
        {
            // Unlike Rows, it enters only expanded rows, which gives the on-screen order that
            // Shift ranges are counted in.
            foreach (var row in items.OfType<BinaryTreeListViewItem>())
            {
                yield return row;
                if (row.IsExpanded)
                    foreach (var child in VisibleRows(row.Items))
                        yield return child;
            }
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            var source = e.OriginalSource as DependencyObject;
            // Clicks on a ToggleButton, such as a row's expander, are left to it and do not change
            // selection.
            if (FindAncestor<ToggleButton>(source) != null)
                return;
            var row = FindAncestor<BinaryTreeListViewItem>(source);
            if (row == null)
                return;
            var modifiers = Keyboard.Modifiers;
            // A Shift range needs both flags and an anchor. Example: with the anchor at visible
            // position 2 and a click at position 5, every row is cleared and positions 2 to 5 are
            // selected; if either row is not visible, the click is handled as a plain or Ctrl
            // click.
            if (IsMultiSelectionEnabled && IsShiftMultiSelectionEnabled && modifiers.HasFlag(ModifierKeys.Shift) && anchor != null)
            {
                var visible = VisibleRows(Items).ToList();
                int from = visible.IndexOf(anchor), to = visible.IndexOf(row);
                if (from >= 0 && to >= 0)
                {
                    foreach (var other in Rows(Items, true))
                        other.IsMultiSelected = false;
                    for (int i = System.Math.Min(from, to); i <= System.Math.Max(from, to); i++)
                        visible[i].IsMultiSelected = true;
                    return;
                }
            }
            if (IsMultiSelectionEnabled && modifiers.HasFlag(ModifierKeys.Control))
            {
                // Ctrl toggles this row only and leaves the others selected.
                row.IsMultiSelected = !row.IsMultiSelected;
            }
            else
            {
                // A plain click clears every row, collapsed ones included, and selects this one.
                foreach (var other in Rows(Items, true))
                    other.IsMultiSelected = false;
                row.IsMultiSelected = true;
            }
            // Reached by Ctrl and plain clicks only; a successful Shift range returns earlier and
            // keeps the old anchor.
            anchor = row;
        }

        protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e)
        {
            base.OnSelectedItemChanged(e);
            // Keyboard selection moves the single selection along.
            if (!IsMultiSelectionEnabled || Keyboard.Modifiers == ModifierKeys.None)
            {
                // Runs only when multi-selection is off or no modifier is held, and skips rows
                // already selected, such as one just handled by a plain click.
                if (e.NewValue is BinaryTreeListViewItem row && !row.IsMultiSelected)
                {
                    foreach (var other in Rows(Items, true))
                        other.IsMultiSelected = false;
                    row.IsMultiSelected = true;
                    anchor = row;
                }
            }
        }

        private static T FindAncestor<T>(DependencyObject start) where T : DependencyObject
        {
            // Visual and Visual3D elements are followed through the visual tree; other elements,
            // such as content inside text, go through the logical tree, because VisualTreeHelper
            // accepts only visuals.
            for (var current = start; current != null; current = current is Visual || current is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetParent(current) : LogicalTreeHelper.GetParent(current))
            {
                if (current is T found)
                    return found;
            }
            return null;
        }

        private static void ColumnsChanged(DependencyObject o, DependencyPropertyChangedEventArgs e) => ((BinaryTreeListView)o).WrapExpanderColumn();

        /// <summary>
        /// Gives the expander's column a cell of indentation, connecting line, expander and the
        /// column's own content; every other column gets its own cell back.
        /// </summary>
        private void WrapExpanderColumn()
        {
            // An index outside the columns leaves no target, so every wrapped column is restored
            // and none is wrapped.
            int index = RenderCollapseExpandVisualAlwaysInTheFirstColumn ? 0 : TreeListViewColumnIndex;
            var target = index >= 0 && index < Columns.Count ? Columns[index] : null;
            // Copies the keys first because the loop removes entries from the dictionary.
            foreach (var column in wrapped.Keys.ToList())
            {
                if (column == target)
                    continue;
                column.CellTemplate = wrapped[column].Value;
                column.DisplayMemberBinding = wrapped[column].Key;
                wrapped.Remove(column);
            }
            // A target that is already wrapped is left alone, so its wrapping is never wrapped
            // again.
            if (target == null || wrapped.ContainsKey(target))
                return;
            // The originals are saved before they are replaced so they can be restored exactly.
            wrapped[target] = new KeyValuePair<BindingBase, DataTemplate>(target.DisplayMemberBinding, target.CellTemplate);
            target.CellTemplate = ExpanderCell(target.DisplayMemberBinding, target.CellTemplate);
            // GridViewColumn uses DisplayMemberBinding in place of CellTemplate when it is set, so
            // it is cleared to let the new cell show.
            target.DisplayMemberBinding = null;
        }

        /// <summary>
        /// Binds to a property of the nearest enclosing tree, which is how the shared cell template
        /// reaches per-control settings.
        /// </summary>
        private static Binding FromTree(string path) => new Binding(path) { RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(BinaryTreeListView), 1) };

        private static Binding FromRow(string path) => new Binding(path) { RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(BinaryTreeListViewItem), 1) };

        private static DataTemplate ExpanderCell(BindingBase display, DataTemplate cell)
        {
            var line = new FrameworkElementFactory(typeof(Path));
            // A dotted corner line that runs down 10 and then right 8, placed at the right edge of
            // the indentation next to the expander.
            line.SetValue(Path.DataProperty, Geometry.Parse("M 0,0 L 0,10 L 8,10"));
            line.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Right);
            line.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Top);
            line.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 0, 2, 0));
            line.SetValue(Shape.StrokeDashArrayProperty, new DoubleCollection { 1, 1 });
            line.SetBinding(Shape.StrokeProperty, FromTree(nameof(NodesConnectingLineBrush)));
            line.SetBinding(UIElement.VisibilityProperty, new Binding(nameof(IsNodesConnectingLineVisible))
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(BinaryTreeListView), 1),
                Converter = new BooleanToVisibilityConverter()
            });

            var indent = new FrameworkElementFactory(typeof(Grid));
            // The indentation width comes from the row's Indent property, so deeper rows push
            // their expander and content further right.
            indent.SetBinding(FrameworkElement.WidthProperty, FromRow(nameof(BinaryTreeListViewItem.Indent)));
            indent.AppendChild(line);

            var expander = new FrameworkElementFactory(typeof(ToggleButton));
            expander.SetValue(FrameworkElement.WidthProperty, 14.0);
            expander.SetValue(FrameworkElement.HeightProperty, 14.0);
            expander.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 0, 4, 0));
            // Not focusable, so keyboard focus stays on the rows.
            expander.SetValue(UIElement.FocusableProperty, false);
            // Resolved as a resource reference, so the style is found at run time from
            // ExpanderStyleKey.
            expander.SetResourceReference(FrameworkElement.StyleProperty, ExpanderStyleKey);
            var isExpanded = FromRow(nameof(TreeViewItem.IsExpanded));
            // Two-way, so clicking the expander expands or collapses the row, and expanding the
            // row from code updates the button.
            isExpanded.Mode = BindingMode.TwoWay;
            expander.SetBinding(ToggleButton.IsCheckedProperty, isExpanded);
            var hasItems = FromRow(nameof(ItemsControl.HasItems));
            hasItems.Converter = new BooleanToVisibilityConverter();
            // Rows without children get a Collapsed expander, which takes no space.
            expander.SetBinding(UIElement.VisibilityProperty, hasItems);

            var content = new FrameworkElementFactory(typeof(ContentPresenter));
            // A column that had a display binding shows that bound value; otherwise the presenter
            // takes the row's data and the column's own cell template.
            if (display != null)
                content.SetBinding(ContentPresenter.ContentProperty, display);
            else
            {
                content.SetBinding(ContentPresenter.ContentProperty, new Binding());
                content.SetValue(ContentPresenter.ContentTemplateProperty, cell);
            }
            content.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);

            // The indentation and the expander dock on the left, and the content, added last,
            // fills the rest of the cell.
            var dock = new FrameworkElementFactory(typeof(DockPanel));
            dock.AppendChild(indent);
            dock.AppendChild(expander);
            dock.AppendChild(content);
            return new DataTemplate { VisualTree = dock };
        }

        /// <summary>
        /// The style of the expander buttons, in Themes/Generic.xaml.
        /// </summary>
        public static readonly ComponentResourceKey ExpanderStyleKey = new ComponentResourceKey(typeof(BinaryTreeListView), "Expander");
    }
}
