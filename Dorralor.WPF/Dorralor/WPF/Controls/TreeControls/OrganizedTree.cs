/*
 * Arranges a forest of OrganizedTreeNode objects as an organisation chart on a canvas and keeps it
 * interactive. RenderTree is the single drawing path: Place recursively gives each visible node a
 * rectangle in the bounds dictionary, the rectangles are mirrored for the reversed directions, and
 * connectors, cards and expander buttons are then built from them. Once RenderTree has run once,
 * every property change, selection change, toggle or template reapplication calls it again, so the
 * canvas is always rebuilt from scratch rather than patched. Zoom is one ScaleTransform used as
 * the canvas's LayoutTransform, so it changes scroll extents without relayout. The keyboard
 * handling relies on the Parent links that each layout pass writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Shapes;

namespace Dorralor.WPF.Controls.TreeControls
{
    /// <summary>
    /// Lays its Nodes out as an organisation chart and draws it on the template's PART_Canvas:
    /// each parent centred over its children, the generations SpacingBetweenChildNodeToParent
    /// apart and siblings SpacingBetweenSiblingNodes apart, growing in TreeLayoutDirection.
    /// Connectors, ports, arrows and chevrons join parents to children; a node's card is built in
    /// (title, subtitle, accent) or its own element. Nodes are selected by click or the arrow
    /// keys, collapsed and expanded by their buttons or Enter, and the chart zooms with ZoomFactor
    /// (Ctrl + mouse wheel). RenderTree() draws it anew; every appearance setting redraws it too.
    /// </summary>
    public class OrganizedTree : Control
    {
        /// <summary>
        /// Every property made through this helper shares the Redraw callback, so changing any of
        /// them rebuilds the whole canvas once RenderTree has run at least once; before that the
        /// value is only stored.
        /// </summary>
        private static DependencyProperty Register<T>(string name, T value) =>
            DependencyProperty.Register(name, typeof(T), typeof(OrganizedTree), new PropertyMetadata(value, Redraw));

        /// <summary>
        /// Only assigning a new list raises Redraw; adding, removing or reordering nodes in the
        /// same list, or editing a node, shows only after an explicit RenderTree() call.
        /// </summary>
        public static readonly DependencyProperty NodesProperty = Register<List<OrganizedTreeNode>>(nameof(Nodes), null);
        /// <summary>
        /// Selection has its own callback rather than Redraw so that it can also raise
        /// SelectedNodeChanged.
        /// </summary>
        public static readonly DependencyProperty SelectedNodeProperty =
            DependencyProperty.Register(nameof(SelectedNode), typeof(OrganizedTreeNode), typeof(OrganizedTree), new PropertyMetadata(null, SelectedNodeChangedCallback));
        /// <summary>
        /// Coerced into 0.05 to 8 before it is stored, so a wheel step or ZoomToFit can never reach
        /// zero or run away; a change only rescales the shared transform and does not lay the chart
        /// out again.
        /// </summary>
        public static readonly DependencyProperty ZoomFactorProperty =
            DependencyProperty.Register(nameof(ZoomFactor), typeof(double), typeof(OrganizedTree), new PropertyMetadata(1.0, (o, e) => ((OrganizedTree)o).ApplyZoom(), (o, v) => Math.Max(0.05, Math.Min(8.0, (double)v))));
        public static readonly DependencyProperty TreeLayoutDirectionProperty = Register(nameof(TreeLayoutDirection), TreeLayoutDirection.TopToBottom);
        public static readonly DependencyProperty SpacingBetweenSiblingNodesProperty = Register(nameof(SpacingBetweenSiblingNodes), 20.0);
        public static readonly DependencyProperty SpacingBetweenChildNodeToParentProperty = Register(nameof(SpacingBetweenChildNodeToParent), 60.0);
        public static readonly DependencyProperty IsShowConnectingLinesProperty = Register(nameof(IsShowConnectingLines), true);
        public static readonly DependencyProperty ConnectingLineBrushProperty = Register<Brush>(nameof(ConnectingLineBrush), Brushes.Gray);
        public static readonly DependencyProperty ConnectingLineThicknessProperty = Register(nameof(ConnectingLineThickness), 1.5);
        public static readonly DependencyProperty ConnectingLineStrokeDashArrayProperty = Register<DoubleCollection>(nameof(ConnectingLineStrokeDashArray), null);
        public static readonly DependencyProperty ConnectorStyleProperty = Register(nameof(ConnectorStyle), ConnectorStyle.Curved);
        public static readonly DependencyProperty ConnectorCornerRadiusProperty = Register(nameof(ConnectorCornerRadius), 10.0);
        public static readonly DependencyProperty ShowConnectorPortsProperty = Register(nameof(ShowConnectorPorts), false);
        public static readonly DependencyProperty ConnectorPortSizeProperty = Register(nameof(ConnectorPortSize), 9.0);
        public static readonly DependencyProperty ConnectorPortBrushProperty = Register<Brush>(nameof(ConnectorPortBrush), Brushes.SteelBlue);
        public static readonly DependencyProperty ConnectorPortStrokeBrushProperty = Register<Brush>(nameof(ConnectorPortStrokeBrush), Brushes.White);
        public static readonly DependencyProperty ConnectorPortStrokeThicknessProperty = Register(nameof(ConnectorPortStrokeThickness), 1.0);
        public static readonly DependencyProperty ShowConnectorArrowsProperty = Register(nameof(ShowConnectorArrows), false);
        public static readonly DependencyProperty ConnectorArrowBrushProperty = Register<Brush>(nameof(ConnectorArrowBrush), Brushes.SteelBlue);
        public static readonly DependencyProperty ConnectorChevronsProperty = Register(nameof(ConnectorChevrons), ConnectorChevronStyle.None);
        public static readonly DependencyProperty ConnectorChevronSizeProperty = Register(nameof(ConnectorChevronSize), 8.0);
        /// <summary>
        /// At 0 or below, Triangle fills the chevrons instead of stroking them, so the default
        /// draws solid arrowheads at the connector midpoints.
        /// </summary>
        public static readonly DependencyProperty ConnectorChevronThicknessProperty = Register(nameof(ConnectorChevronThickness), 0.0);
        public static readonly DependencyProperty ConnectorChevronBrushProperty = Register<Brush>(nameof(ConnectorChevronBrush), Brushes.SteelBlue);
        public static readonly DependencyProperty IsPathToRootHighlightedProperty = Register(nameof(IsPathToRootHighlighted), true);
        public static readonly DependencyProperty PathHighlightBrushProperty = Register<Brush>(nameof(PathHighlightBrush), Brushes.Orange);
        public static readonly DependencyProperty IsNodeSelectionEnabledProperty = Register(nameof(IsNodeSelectionEnabled), true);
        public static readonly DependencyProperty NodeSelectionBrushProperty = Register<Brush>(nameof(NodeSelectionBrush), Brushes.SteelBlue);
        public static readonly DependencyProperty NodeSelectionThicknessProperty = Register(nameof(NodeSelectionThickness), 2.0);
        public static readonly DependencyProperty IsNodeHoverEffectEnabledProperty = Register(nameof(IsNodeHoverEffectEnabled), true);
        public static readonly DependencyProperty IsCollapseExpandOfNodesEnabledProperty = Register(nameof(IsCollapseExpandOfNodesEnabled), true);
        public static readonly DependencyProperty IsCollapseExpandAnimatedProperty = Register(nameof(IsCollapseExpandAnimated), true);
        /// <summary>
        /// In milliseconds; 0 or less turns off the fade in Toggle.
        /// </summary>
        public static readonly DependencyProperty CollapseExpandAnimationDurationProperty = Register(nameof(CollapseExpandAnimationDuration), 220.0);
        public static readonly DependencyProperty IsMouseWheelZoomEnabledProperty = Register(nameof(IsMouseWheelZoomEnabled), true);
        public static readonly DependencyProperty NodeCardWidthProperty = Register(nameof(NodeCardWidth), 180.0);
        public static readonly DependencyProperty NodeCardHeightProperty = Register(nameof(NodeCardHeight), 58.0);
        public static readonly DependencyProperty NodeCardCornerRadiusProperty = Register(nameof(NodeCardCornerRadius), 8.0);
        public static readonly DependencyProperty ShowNodeCardAvatarProperty = Register(nameof(ShowNodeCardAvatar), true);
        public static readonly DependencyProperty ShowNodeCardAccentStripeProperty = Register(nameof(ShowNodeCardAccentStripe), true);
        public static readonly DependencyProperty ShowNodeCardShadowProperty = Register(nameof(ShowNodeCardShadow), true);
        public static readonly DependencyProperty ExpanderButtonSizeProperty = Register(nameof(ExpanderButtonSize), 22.0);
        public static readonly DependencyProperty ExpanderButtonBorderThicknessProperty = Register(nameof(ExpanderButtonBorderThickness), 2.0);
        public static readonly DependencyProperty ExpanderButtonBorderBrushProperty = Register<Brush>(nameof(ExpanderButtonBorderBrush), Brushes.SteelBlue);
        public static readonly DependencyProperty ShowCollapsedChildCountProperty = Register(nameof(ShowCollapsedChildCount), true);
        public static readonly DependencyProperty CollapsedChildCountBrushProperty = Register<Brush>(nameof(CollapsedChildCountBrush), Brushes.Firebrick);

        public List<OrganizedTreeNode> Nodes { get => (List<OrganizedTreeNode>)GetValue(NodesProperty); set => SetValue(NodesProperty, value); }
        public OrganizedTreeNode SelectedNode { get => (OrganizedTreeNode)GetValue(SelectedNodeProperty); set => SetValue(SelectedNodeProperty, value); }
        public double ZoomFactor { get => (double)GetValue(ZoomFactorProperty); set => SetValue(ZoomFactorProperty, value); }
        public TreeLayoutDirection TreeLayoutDirection { get => (TreeLayoutDirection)GetValue(TreeLayoutDirectionProperty); set => SetValue(TreeLayoutDirectionProperty, value); }
        public double SpacingBetweenSiblingNodes { get => (double)GetValue(SpacingBetweenSiblingNodesProperty); set => SetValue(SpacingBetweenSiblingNodesProperty, value); }
        public double SpacingBetweenChildNodeToParent { get => (double)GetValue(SpacingBetweenChildNodeToParentProperty); set => SetValue(SpacingBetweenChildNodeToParentProperty, value); }
        public bool IsShowConnectingLines { get => (bool)GetValue(IsShowConnectingLinesProperty); set => SetValue(IsShowConnectingLinesProperty, value); }
        public Brush ConnectingLineBrush { get => (Brush)GetValue(ConnectingLineBrushProperty); set => SetValue(ConnectingLineBrushProperty, value); }
        public double ConnectingLineThickness { get => (double)GetValue(ConnectingLineThicknessProperty); set => SetValue(ConnectingLineThicknessProperty, value); }
        public DoubleCollection ConnectingLineStrokeDashArray { get => (DoubleCollection)GetValue(ConnectingLineStrokeDashArrayProperty); set => SetValue(ConnectingLineStrokeDashArrayProperty, value); }
        public ConnectorStyle ConnectorStyle { get => (ConnectorStyle)GetValue(ConnectorStyleProperty); set => SetValue(ConnectorStyleProperty, value); }
        public double ConnectorCornerRadius { get => (double)GetValue(ConnectorCornerRadiusProperty); set => SetValue(ConnectorCornerRadiusProperty, value); }
        public bool ShowConnectorPorts { get => (bool)GetValue(ShowConnectorPortsProperty); set => SetValue(ShowConnectorPortsProperty, value); }
        public double ConnectorPortSize { get => (double)GetValue(ConnectorPortSizeProperty); set => SetValue(ConnectorPortSizeProperty, value); }
        public Brush ConnectorPortBrush { get => (Brush)GetValue(ConnectorPortBrushProperty); set => SetValue(ConnectorPortBrushProperty, value); }
        public Brush ConnectorPortStrokeBrush { get => (Brush)GetValue(ConnectorPortStrokeBrushProperty); set => SetValue(ConnectorPortStrokeBrushProperty, value); }
        public double ConnectorPortStrokeThickness { get => (double)GetValue(ConnectorPortStrokeThicknessProperty); set => SetValue(ConnectorPortStrokeThicknessProperty, value); }
        public bool ShowConnectorArrows { get => (bool)GetValue(ShowConnectorArrowsProperty); set => SetValue(ShowConnectorArrowsProperty, value); }
        public Brush ConnectorArrowBrush { get => (Brush)GetValue(ConnectorArrowBrushProperty); set => SetValue(ConnectorArrowBrushProperty, value); }
        public ConnectorChevronStyle ConnectorChevrons { get => (ConnectorChevronStyle)GetValue(ConnectorChevronsProperty); set => SetValue(ConnectorChevronsProperty, value); }
        public double ConnectorChevronSize { get => (double)GetValue(ConnectorChevronSizeProperty); set => SetValue(ConnectorChevronSizeProperty, value); }
        public double ConnectorChevronThickness { get => (double)GetValue(ConnectorChevronThicknessProperty); set => SetValue(ConnectorChevronThicknessProperty, value); }
        public Brush ConnectorChevronBrush { get => (Brush)GetValue(ConnectorChevronBrushProperty); set => SetValue(ConnectorChevronBrushProperty, value); }
        public bool IsPathToRootHighlighted { get => (bool)GetValue(IsPathToRootHighlightedProperty); set => SetValue(IsPathToRootHighlightedProperty, value); }
        public Brush PathHighlightBrush { get => (Brush)GetValue(PathHighlightBrushProperty); set => SetValue(PathHighlightBrushProperty, value); }
        public bool IsNodeSelectionEnabled { get => (bool)GetValue(IsNodeSelectionEnabledProperty); set => SetValue(IsNodeSelectionEnabledProperty, value); }
        public Brush NodeSelectionBrush { get => (Brush)GetValue(NodeSelectionBrushProperty); set => SetValue(NodeSelectionBrushProperty, value); }
        public double NodeSelectionThickness { get => (double)GetValue(NodeSelectionThicknessProperty); set => SetValue(NodeSelectionThicknessProperty, value); }
        public bool IsNodeHoverEffectEnabled { get => (bool)GetValue(IsNodeHoverEffectEnabledProperty); set => SetValue(IsNodeHoverEffectEnabledProperty, value); }
        public bool IsCollapseExpandOfNodesEnabled { get => (bool)GetValue(IsCollapseExpandOfNodesEnabledProperty); set => SetValue(IsCollapseExpandOfNodesEnabledProperty, value); }
        public bool IsCollapseExpandAnimated { get => (bool)GetValue(IsCollapseExpandAnimatedProperty); set => SetValue(IsCollapseExpandAnimatedProperty, value); }
        public double CollapseExpandAnimationDuration { get => (double)GetValue(CollapseExpandAnimationDurationProperty); set => SetValue(CollapseExpandAnimationDurationProperty, value); }
        public bool IsMouseWheelZoomEnabled { get => (bool)GetValue(IsMouseWheelZoomEnabledProperty); set => SetValue(IsMouseWheelZoomEnabledProperty, value); }
        public double NodeCardWidth { get => (double)GetValue(NodeCardWidthProperty); set => SetValue(NodeCardWidthProperty, value); }
        public double NodeCardHeight { get => (double)GetValue(NodeCardHeightProperty); set => SetValue(NodeCardHeightProperty, value); }
        public double NodeCardCornerRadius { get => (double)GetValue(NodeCardCornerRadiusProperty); set => SetValue(NodeCardCornerRadiusProperty, value); }
        public bool ShowNodeCardAvatar { get => (bool)GetValue(ShowNodeCardAvatarProperty); set => SetValue(ShowNodeCardAvatarProperty, value); }
        public bool ShowNodeCardAccentStripe { get => (bool)GetValue(ShowNodeCardAccentStripeProperty); set => SetValue(ShowNodeCardAccentStripeProperty, value); }
        public bool ShowNodeCardShadow { get => (bool)GetValue(ShowNodeCardShadowProperty); set => SetValue(ShowNodeCardShadowProperty, value); }
        public double ExpanderButtonSize { get => (double)GetValue(ExpanderButtonSizeProperty); set => SetValue(ExpanderButtonSizeProperty, value); }
        public double ExpanderButtonBorderThickness { get => (double)GetValue(ExpanderButtonBorderThicknessProperty); set => SetValue(ExpanderButtonBorderThicknessProperty, value); }
        public Brush ExpanderButtonBorderBrush { get => (Brush)GetValue(ExpanderButtonBorderBrushProperty); set => SetValue(ExpanderButtonBorderBrushProperty, value); }
        public bool ShowCollapsedChildCount { get => (bool)GetValue(ShowCollapsedChildCountProperty); set => SetValue(ShowCollapsedChildCountProperty, value); }
        public Brush CollapsedChildCountBrush { get => (Brush)GetValue(CollapsedChildCountBrushProperty); set => SetValue(CollapsedChildCountBrushProperty, value); }

        /// <summary>
        /// Raised when SelectedNode changes, with the old and new nodes.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<OrganizedTreeNode> SelectedNodeChanged;

        /// <summary>
        /// Canvas rectangles, before zoom, of every node the last layout placed. Nodes inside
        /// collapsed subtrees have no entry, which is what Shift, CenterOnNode and the drawing
        /// loops rely on.
        /// </summary>
        private readonly Dictionary<OrganizedTreeNode, Rect> bounds = new Dictionary<OrganizedTreeNode, Rect>();
        /// <summary>
        /// One transform instance for the control's lifetime, attached to each new template's
        /// canvas, so ZoomFactor survives a template change.
        /// </summary>
        private readonly ScaleTransform zoom = new ScaleTransform();
        private Canvas canvas;
        /// <summary>
        /// Set by the first RenderTree call. Until then property changes and template application
        /// draw nothing, so setting many properties during initialisation costs no layouts.
        /// </summary>
        private bool rendered;

        static OrganizedTree()
        {
            // Links the control to its default style by type; the template is expected to supply a
            // Canvas named PART_Canvas.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(OrganizedTree), new FrameworkPropertyMetadata(typeof(OrganizedTree)));
            // Focusable so that a click on a card can take keyboard focus and OnKeyDown then
            // receives the arrow keys.
            FocusableProperty.OverrideMetadata(typeof(OrganizedTree), new FrameworkPropertyMetadata(true));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // A template without PART_Canvas leaves canvas null, and RenderTree then only records
            // that it ran.
            canvas = GetTemplateChild("PART_Canvas") as Canvas;
            if (canvas != null)
                canvas.LayoutTransform = zoom;
            // Covers RenderTree having been called before the template existed, and a template
            // being swapped: the new canvas is empty and has to be filled again.
            if (rendered)
                RenderTree();
        }

        private static void Redraw(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var tree = (OrganizedTree)o;
            if (tree.rendered)
                tree.RenderTree();
        }

        private static void SelectedNodeChangedCallback(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var tree = (OrganizedTree)o;
            if (tree.rendered)
                tree.RenderTree();
            // The canvas is redrawn before the event fires, so handlers already see the new
            // selection and highlighted path drawn.
            tree.SelectedNodeChanged?.Invoke(tree, new RoutedPropertyChangedEventArgs<OrganizedTreeNode>((OrganizedTreeNode)e.OldValue, (OrganizedTreeNode)e.NewValue));
        }

        /// <summary>
        /// Both axes get the same factor, so the chart keeps its proportions.
        /// </summary>
        private void ApplyZoom() => zoom.ScaleX = zoom.ScaleY = ZoomFactor;

        /// <summary>
        /// Vertical layouts put siblings along X and generations along Y; horizontal ones swap the
        /// axes. Place, Shift and the connector code all switch on this.
        /// </summary>
        private bool Vertical => TreeLayoutDirection == TreeLayoutDirection.TopToBottom || TreeLayoutDirection == TreeLayoutDirection.BottomToTop;

        /// <summary>
        /// A node with its own Element uses node.Size; built-in cards all share NodeCardWidth by
        /// NodeCardHeight.
        /// </summary>
        private Size SizeOf(OrganizedTreeNode node) => node.Element != null ? node.Size : new Size(NodeCardWidth, NodeCardHeight);

        /// <summary>
        /// Lays out and draws the chart: nodes, then connectors under them, then the buttons.
        /// </summary>
        public void RenderTree()
        {
            // Set first, even while there is no canvas yet, so OnApplyTemplate knows to draw once
            // the template arrives.
            rendered = true;
            ApplyZoom();
            if (canvas == null)
                return;
            // Detaching each card frame's child lets a node's own Element go into a new Border
            // below, since a WPF element can have only one parent.
            foreach (var element in canvas.Children.OfType<Border>())
                element.Child = null;
            canvas.Children.Clear();
            bounds.Clear();
            var roots = Nodes ?? new List<OrganizedTreeNode>();
            // The total depth is measured up front because the reversed directions mirror every
            // rectangle against it once placing is done.
            double along = 0, depth = MaxDepthExtent(roots);
            foreach (var root in roots)
            {
                // Roots are laid side by side, each starting one sibling spacing after the
                // previous subtree ends; clearing Parent keeps a former child that is now a root
                // from pointing upwards.
                root.Parent = null;
                along = Place(root, along, 0) + SpacingBetweenSiblingNodes;
            }
            // Place always grows top-down or left-to-right, so the reversed directions mirror the
            // depth coordinate. Example with default cards and spacing over two generations: depth
            // is 58 + 60 + 58 = 176, the child at Y 118 to 176 moves to Y 0, and the root at Y 0
            // to 58 moves to Y 118.
            if (TreeLayoutDirection == TreeLayoutDirection.BottomToTop || TreeLayoutDirection == TreeLayoutDirection.RightToLeft)
            {
                foreach (var node in bounds.Keys.ToList())
                {
                    var r = bounds[node];
                    bounds[node] = Vertical ? new Rect(r.X, depth - r.Bottom, r.Width, r.Height) : new Rect(depth - r.Right, r.Y, r.Width, r.Height);
                }
            }
            // The selected node and all its ancestors. A connector is highlighted when its child
            // end is in this set, so the edges from the selection up to its root light up.
            var onPath = new HashSet<OrganizedTreeNode>();
            if (IsPathToRootHighlighted)
                for (var node = SelectedNode; node != null; node = node.Parent)
                    onPath.Add(node);

            // Connectors go on first at the default z-index, so cards (1), ports and arrows (2)
            // and expander buttons (3) are drawn over them.
            foreach (var node in bounds.Keys.ToList())
            {
                if (node.Parent != null && IsShowConnectingLines)
                    DrawConnector(node.Parent, node, onPath.Contains(node));
            }
            foreach (var node in bounds.Keys)
                DrawCard(node);
            // Leaf nodes get no button.
            foreach (var node in bounds.Keys)
                if (IsCollapseExpandOfNodesEnabled && node.Children.Count > 0)
                    DrawExpander(node);

            // The fold starts from a zero-size rect at the origin, so the extent always includes
            // (0, 0). The extra 20 leaves a margin past the last card and gives the unscaled size
            // that ZoomToFit divides by.
            var extent = bounds.Values.Aggregate(new Rect(), (all, r) => Rect.Union(all, r));
            canvas.Width = extent.Right + 20;
            canvas.Height = extent.Bottom + 20;
        }

        /// <summary>
        /// Returns the far edge, along the depth axis, of the deepest visible node, adding each
        /// generation's own card size plus the spacing. A collapsed node counts itself but not its
        /// children, which matches what Place lays out.
        /// </summary>
        private double MaxDepthExtent(IEnumerable<OrganizedTreeNode> nodes, double from = 0)
        {
            double deepest = from;
            foreach (var node in nodes)
            {
                double depthSize = Vertical ? SizeOf(node).Height : SizeOf(node).Width;
                deepest = Math.Max(deepest, from + depthSize);
                if (node.IsExpanded)
                    deepest = Math.Max(deepest, MaxDepthExtent(node.Children, from + depthSize + SpacingBetweenChildNodeToParent));
            }
            return deepest;
        }

        /// <summary>
        /// Places a node's subtree from "along" onwards at the given depth, the node centred over
        /// its shown children; returns where the subtree ends along the siblings' axis.
        /// </summary>
        private double Place(OrganizedTreeNode node, double along, double depth)
        {
            var size = SizeOf(node);
            // Along is the siblings' axis and depth the generations' axis; in a vertical layout
            // these are width and height.
            double nodeAlong = Vertical ? size.Width : size.Height, nodeDepth = Vertical ? size.Height : size.Width;
            double end = along + nodeAlong;
            double centre = along + nodeAlong / 2;
            // Leaves and collapsed nodes take only their own size: they start at along and are
            // centred on their own middle.
            if (node.IsExpanded && node.Children.Count > 0)
            {
                // first stays NaN until the first child is placed, which tells that case apart
                // from a real centre of 0.
                double childAlong = along, first = double.NaN, last = 0;
                foreach (var child in node.Children)
                {
                    // Parent links are written here during layout, and OnKeyDown and the path
                    // highlight depend on them.
                    child.Parent = node;
                    // Children are placed depth-first one after another; the next child starts
                    // where this child's subtree ends plus the sibling spacing.
                    double childEnd = Place(child, childAlong, depth + nodeDepth + SpacingBetweenChildNodeToParent);
                    var r = bounds[child];
                    double childCentre = Vertical ? r.X + r.Width / 2 : r.Y + r.Height / 2;
                    if (double.IsNaN(first))
                        first = childCentre;
                    last = childCentre;
                    childAlong = childEnd + SpacingBetweenSiblingNodes;
                }
                double childrenEnd = childAlong - SpacingBetweenSiblingNodes;
                // The parent is centred between the first and last child's centres, not their
                // outer edges. Example, vertical, 180-wide cards, spacing 20, starting at 0: the
                // children centre at 90 and 290, so the parent sits at X 100 to 280 and the
                // subtree ends at 380.
                centre = (first + last) / 2;
                // A parent wider than its children's span would start before along and overlap the
                // previous sibling subtree. Example: a 180-wide card over one 60-wide child
                // element at 0 to 60 has centre 30 and left edge -60, so the child subtree moves
                // right by 60 and the parent sits at 0 to 180.
                if (centre - nodeAlong / 2 < along)
                {
                    // The node is wider than its children: shift them under it.
                    double shift = along - (centre - nodeAlong / 2);
                    Shift(node, shift);
                    centre += shift;
                    childrenEnd += shift;
                }
                // The subtree ends at whichever is farther: the last child's subtree or the
                // parent's own far edge.
                end = Math.Max(childrenEnd, centre + nodeAlong / 2);
            }
            else
            {
                // Hidden children still get their Parent set, so Parent is correct for them while
                // they are collapsed away.
                foreach (var child in node.Children)
                    child.Parent = node;
            }
            // The node's rectangle is stored only after its children are placed and possibly
            // shifted, since its position depends on theirs.
            bounds[node] = Vertical ? new Rect(centre - nodeAlong / 2, depth, size.Width, size.Height) : new Rect(depth, centre - nodeAlong / 2, size.Width, size.Height);
            return end;
        }

        /// <summary>
        /// Moves every placed descendant of node by the same amount along the siblings' axis; the
        /// node itself is not moved, because Place stores its rectangle afterwards.
        /// </summary>
        private void Shift(OrganizedTreeNode node, double by)
        {
            foreach (var child in node.Children)
            {
                // Children of collapsed nodes were never placed and are skipped, along with their
                // subtrees.
                if (!bounds.TryGetValue(child, out var r))
                    continue;
                bounds[child] = Vertical ? new Rect(r.X + by, r.Y, r.Width, r.Height) : new Rect(r.X, r.Y + by, r.Width, r.Height);
                Shift(child, by);
            }
        }

        /// <summary>
        /// The points where a connector leaves the parent and meets the child, and the unit
        /// direction from parent to child.
        /// </summary>
        private void Ends(OrganizedTreeNode parent, OrganizedTreeNode child, out Point from, out Point to, out Vector direction)
        {
            // Each connector leaves the middle of the parent's edge that faces the children and
            // ends at the middle of the child's opposite edge; the default branch serves
            // TopToBottom.
            Rect p = bounds[parent], c = bounds[child];
            switch (TreeLayoutDirection)
            {
                case TreeLayoutDirection.BottomToTop:
                    from = new Point(p.X + p.Width / 2, p.Top); to = new Point(c.X + c.Width / 2, c.Bottom); direction = new Vector(0, -1); break;
                case TreeLayoutDirection.LeftToRight:
                    from = new Point(p.Right, p.Y + p.Height / 2); to = new Point(c.Left, c.Y + c.Height / 2); direction = new Vector(1, 0); break;
                case TreeLayoutDirection.RightToLeft:
                    from = new Point(p.Left, p.Y + p.Height / 2); to = new Point(c.Right, c.Y + c.Height / 2); direction = new Vector(-1, 0); break;
                default:
                    from = new Point(p.X + p.Width / 2, p.Bottom); to = new Point(c.X + c.Width / 2, c.Top); direction = new Vector(0, 1); break;
            }
        }

        private void DrawConnector(OrganizedTreeNode parent, OrganizedTreeNode child, bool highlighted)
        {
            Ends(parent, child, out var from, out var to, out var direction);
            // The midpoint sets the bend points and is where the chevrons sit.
            var middle = new Point((from.X + to.X) / 2, (from.Y + to.Y) / 2);
            var geometry = new StreamGeometry();
            using (var g = geometry.Open())
            {
                // An open, unfilled figure: the connector is drawn as a stroke only.
                g.BeginFigure(from, false, false);
                // The turn points lie halfway between the generations.
                var bendFrom = Vertical ? new Point(from.X, middle.Y) : new Point(middle.X, from.Y);
                var bendTo = Vertical ? new Point(to.X, middle.Y) : new Point(middle.X, to.Y);
                // Curved is one cubic Bezier with both control points on the midline, giving an
                // S-shape that leaves and meets both cards square to their edges.
                if (ConnectorStyle == ConnectorStyle.Curved)
                    g.BezierTo(bendFrom, bendTo, to, true, true);
                else
                {
                    // Any other style is an elbow: along the depth axis to the midline, across,
                    // then on to the child, with its two corners rounded.
                    double across = Vertical ? Math.Abs(to.X - from.X) : Math.Abs(to.Y - from.Y);
                    // The radius is capped at half the sideways offset and half the generation gap
                    // so the two corners never overrun each other. Example: from (90, 58) to (290,
                    // 118) gives offsets 200 and 60, so the default radius 10 stays; a child
                    // straight below has offset 0, so the radius is 0 and the line is straight.
                    double radius = Math.Min(ConnectorCornerRadius, Math.Min(across / 2, (Vertical ? Math.Abs(to.Y - from.Y) : Math.Abs(to.X - from.X)) / 2));
                    Corner(g, from, bendFrom, bendTo, radius);
                    Corner(g, bendFrom, bendTo, to, radius);
                    g.LineTo(to, true, true);
                }
            }
            // Frozen once built, since it is never changed afterwards.
            geometry.Freeze();
            var brush = highlighted ? PathHighlightBrush : ConnectingLineBrush;
            // Hit testing is off so clicks pass through connectors to whatever lies beneath.
            canvas.Children.Add(new Path { Data = geometry, Stroke = brush, StrokeThickness = ConnectingLineThickness, StrokeDashArray = ConnectingLineStrokeDashArray, IsHitTestVisible = false });

            if (ShowConnectorPorts)
            {
                // One port at each end, centred on the point where the connector meets the card.
                foreach (var at in new[] { from, to })
                {
                    var port = new Ellipse { Width = ConnectorPortSize, Height = ConnectorPortSize, Fill = ConnectorPortBrush, Stroke = ConnectorPortStrokeBrush, StrokeThickness = ConnectorPortStrokeThickness, IsHitTestVisible = false };
                    Canvas.SetLeft(port, at.X - ConnectorPortSize / 2);
                    Canvas.SetTop(port, at.Y - ConnectorPortSize / 2);
                    Panel.SetZIndex(port, 2);
                    canvas.Children.Add(port);
                }
            }
            if (ShowConnectorArrows)
                canvas.Children.Add(Triangle(to - direction * 2, direction, 7, ConnectorArrowBrush, 0));
            if (ConnectorChevrons != ConnectorChevronStyle.None)
            {
                canvas.Children.Add(Triangle(middle, direction, ConnectorChevronSize, ConnectorChevronBrush, ConnectorChevronThickness));
                if (ConnectorChevrons == ConnectorChevronStyle.Double)
                    canvas.Children.Add(Triangle(middle + direction * ConnectorChevronSize * 0.8, direction, ConnectorChevronSize, ConnectorChevronBrush, ConnectorChevronThickness));
            }
        }

        /// <summary>
        /// A line to the corner at b, rounded with the radius, heading on towards c.
        /// </summary>
        private static void Corner(StreamGeometryContext g, Point a, Point b, Point c, double radius)
        {
            // a to b is the incoming leg and b to c the outgoing one; only their directions are
            // used.
            var inbound = b - a;
            var outbound = c - b;
            // A leg of almost zero length has no direction to normalise, and a tiny radius would
            // not show, so a plain line to the corner is drawn instead.
            if (inbound.Length < 0.01 || outbound.Length < 0.01 || radius < 0.5)
            {
                g.LineTo(b, true, true);
                return;
            }
            inbound.Normalize();
            outbound.Normalize();
            // The line stops radius short of the corner; a quadratic curve with its control point
            // on the corner then ends radius past it along the outgoing leg, where the next
            // segment continues.
            g.LineTo(b - inbound * radius, true, true);
            g.QuadraticBezierTo(b, b + outbound * radius, true, true);
        }

        /// <summary>
        /// A chevron (stroked, thickness over 0) or a filled arrowhead pointing along direction
        /// with its tip at tip.
        /// </summary>
        private static Path Triangle(Point tip, Vector direction, double size, Brush brush, double thickness)
        {
            // side is direction turned through a right angle and gives the triangle's width axis.
            var side = new Vector(-direction.Y, direction.X);
            var back = tip - direction * size;
            // Example for direction (0, 1), tip (0, 0), size 8: back is (0, -8) and the points are
            // (-4, -8), (0, 0), (4, -8). The figure is closed only when filled, so a stroked one
            // draws as an open V.
            var figure = new PathFigure(back + side * size / 2, new PathSegment[] { new LineSegment(tip, true), new LineSegment(back - side * size / 2, true) }, thickness <= 0);
            var path = new Path { Data = new PathGeometry(new[] { figure }), IsHitTestVisible = false };
            if (thickness > 0)
            {
                path.Stroke = brush;
                path.StrokeThickness = thickness;
            }
            else
                path.Fill = brush;
            Panel.SetZIndex(path, 2);
            return path;
        }

        private void DrawCard(OrganizedTreeNode node)
        {
            var r = bounds[node];
            // Selection is drawn only while selection is enabled, even if SelectedNode is set.
            bool selected = node == SelectedNode && IsNodeSelectionEnabled;
            // Built-in cards get a white frame with a light grey border. A node's own Element gets
            // a transparent, borderless frame with corner radius 6, so only the selection border
            // shows around it. The centred transform origin makes the hover scale grow about the
            // middle.
            var frame = new Border
            {
                Width = r.Width,
                Height = r.Height,
                CornerRadius = new CornerRadius(node.Element != null ? 6 : NodeCardCornerRadius),
                BorderBrush = selected ? NodeSelectionBrush : (node.Element != null ? Brushes.Transparent : Brushes.LightGray),
                BorderThickness = new Thickness(selected ? NodeSelectionThickness : (node.Element != null ? 0 : 1)),
                Background = node.Element != null ? Brushes.Transparent : Brushes.White,
                Child = node.Element ?? BuiltInCard(node),
                Cursor = IsNodeSelectionEnabled ? Cursors.Hand : null,
                RenderTransformOrigin = new Point(0.5, 0.5),
            };
            // Custom elements never get the shadow; it belongs only to the built-in card.
            if (ShowNodeCardShadow && node.Element == null)
                frame.Effect = new DropShadowEffect { BlurRadius = 10, ShadowDepth = 2, Opacity = 0.25 };
            // Focus comes first so key presses after a click reach OnKeyDown. Setting SelectedNode
            // rebuilds the whole canvas, including this frame, and handling the event keeps the
            // press from reaching elements behind the card.
            frame.MouseLeftButtonDown += (s, e) =>
            {
                Focus();
                if (IsNodeSelectionEnabled)
                    SelectedNode = node;
                e.Handled = true;
            };
            if (IsNodeHoverEffectEnabled)
            {
                // A new transform on each enter and none on leave; the frame is replaced on the
                // next redraw anyway.
                frame.MouseEnter += (s, e) => frame.RenderTransform = new ScaleTransform(1.04, 1.04);
                frame.MouseLeave += (s, e) => frame.RenderTransform = null;
            }
            Canvas.SetLeft(frame, r.X);
            Canvas.SetTop(frame, r.Y);
            Panel.SetZIndex(frame, 1);
            canvas.Children.Add(frame);
        }

        private UIElement BuiltInCard(OrganizedTreeNode node)
        {
            // node.Accent colours both the stripe and the avatar.
            var accent = new SolidColorBrush(node.Accent);
            var card = new DockPanel { LastChildFill = true };
            if (ShowNodeCardAccentStripe)
            {
                // Only the left corners are rounded so the stripe follows the card's own outline.
                var stripe = new Border { Width = 5, Background = accent, CornerRadius = new CornerRadius(NodeCardCornerRadius, 0, 0, NodeCardCornerRadius) };
                DockPanel.SetDock(stripe, Dock.Left);
                card.Children.Add(stripe);
            }
            if (ShowNodeCardAvatar)
            {
                // The avatar is 22 units smaller than the card height but never under 16; the
                // default height 58 gives 36.
                double size = Math.Max(16, NodeCardHeight - 22);
                // Initials are the first letters of at most the first two space-separated words of
                // Title, so "Sales Team" gives "ST"; a null or blank title gives none.
                var initials = string.Concat((node.Title ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Take(2).Select(w => w[0]));
                var avatar = new Grid { Width = size, Height = size, Margin = new Thickness(8, 0, 0, 0) };
                avatar.Children.Add(new Ellipse { Fill = accent });
                avatar.Children.Add(new TextBlock { Text = initials, Foreground = Brushes.White, FontWeight = FontWeights.SemiBold, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center });
                DockPanel.SetDock(avatar, Dock.Left);
                card.Children.Add(avatar);
            }
            // Added last, the text fills the rest of the DockPanel, and long titles and subtitles
            // are cut with an ellipsis rather than widening the card.
            var text = new StackPanel { Margin = new Thickness(10, 0, 8, 0), VerticalAlignment = VerticalAlignment.Center };
            text.Children.Add(new TextBlock { Text = node.Title, FontWeight = FontWeights.SemiBold, TextTrimming = TextTrimming.CharacterEllipsis });
            text.Children.Add(new TextBlock { Text = node.Subtitle, FontSize = 11, Opacity = 0.7, TextTrimming = TextTrimming.CharacterEllipsis });
            card.Children.Add(text);
            return card;
        }

        private void DrawExpander(OrganizedTreeNode node)
        {
            var r = bounds[node];
            double size = ExpanderButtonSize;
            // Counts every hidden node below, not just direct children, and only while the node is
            // collapsed.
            int hidden = node.IsExpanded ? 0 : Descendants(node);
            // A collapsed node shows that count when ShowCollapsedChildCount is on and +
            // otherwise; an expanded node shows a minus sign.
            var label = !node.IsExpanded && ShowCollapsedChildCount ? hidden.ToString() : node.IsExpanded ? "−" : "+";
            var button = new Border
            {
                Width = size,
                Height = size,
                CornerRadius = new CornerRadius(size / 2),
                Background = Brushes.White,
                BorderBrush = ExpanderButtonBorderBrush,
                BorderThickness = new Thickness(ExpanderButtonBorderThickness),
                Cursor = Cursors.Hand,
                Child = new TextBlock
                {
                    Text = label,
                    FontSize = size * 0.5,
                    FontWeight = FontWeights.Bold,
                    Foreground = !node.IsExpanded && ShowCollapsedChildCount ? CollapsedChildCountBrush : ExpanderButtonBorderBrush,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center,
                },
            };
            // Handled so the press does not also reach the card or canvas underneath.
            button.MouseLeftButtonDown += (s, e) =>
            {
                Toggle(node);
                e.Handled = true;
            };
            // Centred on the same edge the connectors leave from, straddling the border.
            var at = TreeLayoutDirection switch
            {
                TreeLayoutDirection.BottomToTop => new Point(r.X + r.Width / 2, r.Top),
                TreeLayoutDirection.LeftToRight => new Point(r.Right, r.Y + r.Height / 2),
                TreeLayoutDirection.RightToLeft => new Point(r.Left, r.Y + r.Height / 2),
                _ => new Point(r.X + r.Width / 2, r.Bottom),
            };
            Canvas.SetLeft(button, at.X - size / 2);
            Canvas.SetTop(button, at.Y - size / 2);
            // Highest z-index, above cards, ports and arrows.
            Panel.SetZIndex(button, 3);
            canvas.Children.Add(button);
        }

        /// <summary>
        /// Recursive total of all nodes beneath, ignoring IsExpanded; a node with three children
        /// that each have two children gives 9.
        /// </summary>
        private static int Descendants(OrganizedTreeNode node) => node.Children.Sum(child => 1 + Descendants(child));

        private void Toggle(OrganizedTreeNode node)
        {
            // Also guards the Enter key path in OnKeyDown, which does not check these itself.
            if (!IsCollapseExpandOfNodesEnabled || node.Children.Count == 0)
                return;
            node.IsExpanded = !node.IsExpanded;
            // Redrawn first so that the fade plays on the new layout.
            RenderTree();
            // Fades the entire canvas from 35% to full opacity, not only the subtree that changed.
            if (IsCollapseExpandAnimated && CollapseExpandAnimationDuration > 0 && canvas != null)
                canvas.BeginAnimation(OpacityProperty, new DoubleAnimation(0.35, 1, TimeSpan.FromMilliseconds(CollapseExpandAnimationDuration)));
        }

        /// <summary>
        /// Zooms so the whole chart fits the viewer it scrolls in (or this control).
        /// </summary>
        public void ZoomToFit()
        {
            // Needs a finished RenderTree, which sets the canvas size.
            if (canvas == null || canvas.Width <= 0 || canvas.Height <= 0)
                return;
            var viewer = FindViewer();
            // Falls back to the control's own size when no ScrollViewer encloses it.
            double width = viewer?.ViewportWidth ?? ActualWidth, height = viewer?.ViewportHeight ?? ActualHeight;
            // The smaller ratio makes both dimensions fit; canvas.Width is the unscaled size,
            // because a LayoutTransform does not change it. Example: an 800 by 600 viewport and a
            // 1600 by 400 chart give min(0.5, 1.5) = 0.5, which coercion then keeps within 0.05 to
            // 8.
            if (width > 0 && height > 0)
                ZoomFactor = Math.Min(width / canvas.Width, height / canvas.Height);
        }

        /// <summary>
        /// Scrolls the viewer the chart is in so the node's card is in the middle of it.
        /// </summary>
        public void CenterOnNode(OrganizedTreeNode node)
        {
            var viewer = FindViewer();
            // Nodes hidden inside collapsed subtrees have no rectangle and are ignored.
            if (node == null || viewer == null || !bounds.TryGetValue(node, out var r))
                return;
            // Brings pending layout, such as a new zoom, up to date so the transform below matches
            // what is shown.
            UpdateLayout();
            // The transform includes the zoom, so centre is where the card's middle appears inside
            // the viewer.
            var centre = canvas.TransformToAncestor(viewer).Transform(new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
            // Scrolling by the distance between that point and the viewport's middle brings the
            // card to the middle of the view.
            viewer.ScrollToHorizontalOffset(viewer.HorizontalOffset + centre.X - viewer.ViewportWidth / 2);
            viewer.ScrollToVerticalOffset(viewer.VerticalOffset + centre.Y - viewer.ViewportHeight / 2);
        }

        private ScrollViewer FindViewer()
        {
            // Walks the visual parents, starting with the control itself, and returns the nearest
            // ScrollViewer, or null if there is none.
            for (DependencyObject current = this; current != null; current = VisualTreeHelper.GetParent(current))
                if (current is ScrollViewer viewer)
                    return viewer;
            return null;
        }

        /// <summary>
        /// The preview event is used so that a handled Ctrl+wheel does not also scroll an enclosing
        /// ScrollViewer.
        /// </summary>
        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            base.OnPreviewMouseWheel(e);
            if (IsMouseWheelZoomEnabled && Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                // Each notch scales by 10% and the opposite notch divides it back out: 1.0 goes to
                // 1.1 and returns to 1.0. The coercion stops it at 0.05 and 8.
                ZoomFactor *= e.Delta > 0 ? 1.1 : 1 / 1.1;
                e.Handled = true;
            }
        }

        /// <summary>
        /// The arrow keys move the selection to the parent, first child or a sibling (in the
        /// layout's own directions), and Enter collapses or expands the selected node.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            var node = SelectedNode;
            // Navigation needs a current selection, so the first node has to be picked by a click
            // or by setting SelectedNode.
            if (node == null || !IsNodeSelectionEnabled)
                return;
            // Roots have no Parent, so their siblings are the Nodes list itself.
            var siblings = node.Parent?.Children.ToList() ?? Nodes ?? new List<OrganizedTreeNode>();
            // The index is -1 if the selected node is not in that list, which turns off both
            // sibling moves below.
            int index = siblings.IndexOf(node);
            // Keys follow the screen: for TopToBottom Up goes to the parent and Down to a child,
            // for LeftToRight Left goes to the parent and Right to a child, and the reversed
            // layouts swap them. Siblings are Left and Right in vertical layouts and Up and Down
            // in horizontal ones.
            Key toParent = Vertical ? (TreeLayoutDirection == TreeLayoutDirection.TopToBottom ? Key.Up : Key.Down) : (TreeLayoutDirection == TreeLayoutDirection.LeftToRight ? Key.Left : Key.Right);
            // The child key is always the opposite of the parent key.
            Key toChild = toParent == Key.Up ? Key.Down : toParent == Key.Down ? Key.Up : toParent == Key.Left ? Key.Right : Key.Left;
            Key previous = Vertical ? Key.Left : Key.Up, next = Vertical ? Key.Right : Key.Down;
            // One action per key. Moving to a child works only on an expanded node and lands on
            // its first child, and a root has no parent to move to.
            OrganizedTreeNode target = null;
            if (e.Key == toParent)
                target = node.Parent;
            else if (e.Key == toChild && node.IsExpanded)
                target = node.Children.FirstOrDefault();
            else if (e.Key == previous && index > 0)
                target = siblings[index - 1];
            else if (e.Key == next && index >= 0 && index < siblings.Count - 1)
                target = siblings[index + 1];
            else if (e.Key == Key.Enter)
            {
                // Returns at once because Toggle has already redrawn the canvas.
                Toggle(node);
                e.Handled = true;
                return;
            }
            if (target != null)
            {
                // Setting the selection redraws through SelectedNodeChangedCallback and raises
                // SelectedNodeChanged; keys that found no target are left unhandled for other
                // controls.
                SelectedNode = target;
                e.Handled = true;
            }
        }
    }
}
