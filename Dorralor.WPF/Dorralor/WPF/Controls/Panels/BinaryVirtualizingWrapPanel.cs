/*
 * Lays out every item of the owning ItemsControl as a wrapping flow, but creates containers only
 * for the items whose slots meet the viewport. Each MeasureOverride reads all items, rebuilds the
 * slots list and the extent in ComputeSlots, clamps the offset, realises the visible run of
 * indices through the ItemContainerGenerator, and then lets CleanUp drop every other container.
 * ArrangeOverride places the realised containers at their slot minus the scroll offset. The
 * scrolling members change only the offset and call InvalidateMeasure, so every scroll goes
 * through this same cycle. In variable-size mode the sizes measured in one pass feed the slots of
 * the next.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace Dorralor.WPF.Controls.Panels
{
    /// <summary>
    /// A wrap panel that realises only the items in view. Items take ItemDimension (or, with
    /// IsVariableItemSizeEnabled, the size they measured at once realised) and follow each other
    /// along Orientation, wrapping onto the next line. With IsDataSourceGrouped, an item that is a
    /// group (CollectionViewGroup, as VirtualizingCollectionView exposes its headers) takes a line
    /// of its own, GroupHeaderItemCustomHeight deep, with the spacing options around it. The panel
    /// scrolls itself (IScrollInfo) over the extent of the whole layout.
    /// </summary>
    public class BinaryVirtualizingWrapPanel : VirtualizingPanel, IScrollInfo
    {
        /// <summary>
        /// Every layout property registers with this flag, so any change reruns MeasureOverride and
        /// recomputes all slots from scratch.
        /// </summary>
        private const FrameworkPropertyMetadataOptions Layout = FrameworkPropertyMetadataOptions.AffectsMeasure;

        public static readonly DependencyProperty ItemDimensionProperty =
            DependencyProperty.Register(nameof(ItemDimension), typeof(Size), typeof(BinaryVirtualizingWrapPanel), new FrameworkPropertyMetadata(new Size(100, 100), Layout));
        public static readonly DependencyProperty ItemPositioningModeProperty =
            DependencyProperty.Register(nameof(ItemPositioningMode), typeof(VirtualizingWrapPanel.ItemPositioningMode), typeof(BinaryVirtualizingWrapPanel), new FrameworkPropertyMetadata(VirtualizingWrapPanel.ItemPositioningMode.Natural, Layout));
        /// <summary>
        /// Orientation decides which axis scrolls, so a change resets the offset to the origin
        /// instead of keeping a position on the wrong axis.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register(nameof(Orientation), typeof(Orientation), typeof(BinaryVirtualizingWrapPanel), new FrameworkPropertyMetadata(Orientation.Horizontal, Layout, (o, e) => ((BinaryVirtualizingWrapPanel)o).offset = new Vector()));
        public static readonly DependencyProperty IsDataSourceGroupedProperty =
            DependencyProperty.Register(nameof(IsDataSourceGrouped), typeof(bool), typeof(BinaryVirtualizingWrapPanel), new FrameworkPropertyMetadata(false, Layout));
        public static readonly DependencyProperty GroupVirtualizationModeProperty =
            DependencyProperty.Register(nameof(GroupVirtualizationMode), typeof(VirtualizingWrapPanel.GroupVirtualizationMode), typeof(BinaryVirtualizingWrapPanel), new FrameworkPropertyMetadata(VirtualizingWrapPanel.GroupVirtualizationMode.VirtualizedGroupHeader, Layout));
        public static readonly DependencyProperty GroupHeaderItemCustomHeightProperty =
            DependencyProperty.Register(nameof(GroupHeaderItemCustomHeight), typeof(double), typeof(BinaryVirtualizingWrapPanel), new FrameworkPropertyMetadata(30.0, Layout));
        public static readonly DependencyProperty CustomExtraSpacingBetweenGroupHeaderRowAndDataItemRowProperty =
            DependencyProperty.Register(nameof(CustomExtraSpacingBetweenGroupHeaderRowAndDataItemRow), typeof(double), typeof(BinaryVirtualizingWrapPanel), new FrameworkPropertyMetadata(0.0, Layout));
        public static readonly DependencyProperty ShouldRenderExtraLineBeforeHeaderProperty =
            DependencyProperty.Register(nameof(ShouldRenderExtraLineBeforeHeader), typeof(bool), typeof(BinaryVirtualizingWrapPanel), new FrameworkPropertyMetadata(false, Layout));
        public static readonly DependencyProperty ShouldRenderItemHeightSpacingAfterAGroupHasBeenRenderedProperty =
            DependencyProperty.Register(nameof(ShouldRenderItemHeightSpacingAfterAGroupHasBeenRendered), typeof(bool), typeof(BinaryVirtualizingWrapPanel), new FrameworkPropertyMetadata(false, Layout));
        public static readonly DependencyProperty IsRenderItemDimensionHeightSpacingBetweenGroupHeaderAndDataItemRowEnabledProperty =
            DependencyProperty.Register(nameof(IsRenderItemDimensionHeightSpacingBetweenGroupHeaderAndDataItemRowEnabled), typeof(bool), typeof(BinaryVirtualizingWrapPanel), new FrameworkPropertyMetadata(false, Layout));
        public static readonly DependencyProperty IsTrimExtraLinkbreakForFirstRowEnabledProperty =
            DependencyProperty.Register(nameof(IsTrimExtraLinkbreakForFirstRowEnabled), typeof(bool), typeof(BinaryVirtualizingWrapPanel), new FrameworkPropertyMetadata(false, Layout));
        /// <summary>
        /// Switching variable sizing on or off discards every recorded size, so items use
        /// ItemDimension until they are measured again.
        /// </summary>
        public static readonly DependencyProperty IsVariableItemSizeEnabledProperty =
            DependencyProperty.Register(nameof(IsVariableItemSizeEnabled), typeof(bool), typeof(BinaryVirtualizingWrapPanel), new FrameworkPropertyMetadata(false, Layout, (o, e) => ((BinaryVirtualizingWrapPanel)o).measured.Clear()));

        public Size ItemDimension { get => (Size)GetValue(ItemDimensionProperty); set => SetValue(ItemDimensionProperty, value); }
        public VirtualizingWrapPanel.ItemPositioningMode ItemPositioningMode { get => (VirtualizingWrapPanel.ItemPositioningMode)GetValue(ItemPositioningModeProperty); set => SetValue(ItemPositioningModeProperty, value); }
        public Orientation Orientation { get => (Orientation)GetValue(OrientationProperty); set => SetValue(OrientationProperty, value); }
        public bool IsDataSourceGrouped { get => (bool)GetValue(IsDataSourceGroupedProperty); set => SetValue(IsDataSourceGroupedProperty, value); }
        public VirtualizingWrapPanel.GroupVirtualizationMode GroupVirtualizationMode { get => (VirtualizingWrapPanel.GroupVirtualizationMode)GetValue(GroupVirtualizationModeProperty); set => SetValue(GroupVirtualizationModeProperty, value); }
        public double GroupHeaderItemCustomHeight { get => (double)GetValue(GroupHeaderItemCustomHeightProperty); set => SetValue(GroupHeaderItemCustomHeightProperty, value); }
        public double CustomExtraSpacingBetweenGroupHeaderRowAndDataItemRow { get => (double)GetValue(CustomExtraSpacingBetweenGroupHeaderRowAndDataItemRowProperty); set => SetValue(CustomExtraSpacingBetweenGroupHeaderRowAndDataItemRowProperty, value); }
        public bool ShouldRenderExtraLineBeforeHeader { get => (bool)GetValue(ShouldRenderExtraLineBeforeHeaderProperty); set => SetValue(ShouldRenderExtraLineBeforeHeaderProperty, value); }
        public bool ShouldRenderItemHeightSpacingAfterAGroupHasBeenRendered { get => (bool)GetValue(ShouldRenderItemHeightSpacingAfterAGroupHasBeenRenderedProperty); set => SetValue(ShouldRenderItemHeightSpacingAfterAGroupHasBeenRenderedProperty, value); }
        public bool IsRenderItemDimensionHeightSpacingBetweenGroupHeaderAndDataItemRowEnabled { get => (bool)GetValue(IsRenderItemDimensionHeightSpacingBetweenGroupHeaderAndDataItemRowEnabledProperty); set => SetValue(IsRenderItemDimensionHeightSpacingBetweenGroupHeaderAndDataItemRowEnabledProperty, value); }
        public bool IsTrimExtraLinkbreakForFirstRowEnabled { get => (bool)GetValue(IsTrimExtraLinkbreakForFirstRowEnabledProperty); set => SetValue(IsTrimExtraLinkbreakForFirstRowEnabledProperty, value); }
        public bool IsVariableItemSizeEnabled { get => (bool)GetValue(IsVariableItemSizeEnabledProperty); set => SetValue(IsVariableItemSizeEnabledProperty, value); }

        /// <summary>
        /// Desired sizes keyed by item index, written only in variable-size mode by MeasureOverride
        /// and cleared on a collection Reset.
        /// </summary>
        private readonly Dictionary<int, Size> measured = new Dictionary<int, Size>();
        /// <summary>
        /// One rect per item, header or data, in panel coordinates before the offset is applied;
        /// slots[i] always belongs to item i of the list built by Items().
        /// </summary>
        private readonly List<Rect> slots = new List<Rect>();
        /// <summary>
        /// extent is the size of the whole layout from the last ComputeSlots; viewport is the size
        /// reported by the last measure; offset is kept between 0 and extent minus viewport by
        /// ClampOffset.
        /// </summary>
        private Size extent, viewport;
        private Vector offset;

        private bool Horizontal => Orientation == Orientation.Horizontal;

        /// <summary>
        /// Lays every item out in panel coordinates. The line length is the viewport's width
        /// (horizontal) or height (vertical); "along" runs with the orientation and "across" over
        /// the lines.
        /// </summary>
        private void ComputeSlots(IList<object> items, double lineLength)
        {
            slots.Clear();
            var dimension = ItemDimension;
            // along is the position inside the current line, across is where that line starts, and
            // lineDepth is the deepest item placed on it so far.
            double along = 0, across = 0, lineDepth = 0;
            bool firstHeader = true, inGroup = false;
            for (int i = 0; i < items.Count; i++)
            {
                if (IsDataSourceGrouped && items[i] is CollectionViewGroup)
                {
                    // A header ends the line in progress and takes a line of its own.
                    if (along > 0)
                        across += lineDepth;
                    // Applies only to headers that follow an earlier group, and adds one item
                    // depth of space.
                    if (inGroup && ShouldRenderItemHeightSpacingAfterAGroupHasBeenRendered)
                        across += Across(dimension);
                    // Adds half a header height of space, for example 15 when the height is 30;
                    // with trimming on, the first header gets none.
                    if (ShouldRenderExtraLineBeforeHeader && !(firstHeader && IsTrimExtraLinkbreakForFirstRowEnabled))
                        across += GroupHeaderItemCustomHeight / 2;
                    // A header spans the full line length whatever its content measures.
                    slots.Add(Slot(0, across, lineLength, GroupHeaderItemCustomHeight));
                    // The next line starts below the header plus the custom spacing, and
                    // optionally (next line) one more item depth.
                    across += GroupHeaderItemCustomHeight + CustomExtraSpacingBetweenGroupHeaderRowAndDataItemRow;
                    if (IsRenderItemDimensionHeightSpacingBetweenGroupHeaderAndDataItemRowEnabled)
                        across += Across(dimension);
                    // The data items after a header always begin a fresh line.
                    along = lineDepth = 0;
                    firstHeader = false;
                    inGroup = true;
                    continue;
                }
                // The recorded size is used only when variable sizing is on and this index has
                // been measured; otherwise ItemDimension applies.
                var size = IsVariableItemSizeEnabled && measured.TryGetValue(i, out var own) ? own : dimension;
                double itemAlong = Along(size), itemAcross = Across(size);
                // An item wraps only when the line already holds something, so an item longer than
                // the line still gets a line of its own. Example: line length 350 with items 100
                // long: items go at 0, 100 and 200, and the fourth would end at 400, so it moves
                // to the next line at across 100.
                if (along > 0 && along + itemAlong > lineLength)
                {
                    across += lineDepth;
                    along = lineDepth = 0;
                }
                slots.Add(Slot(along, across, itemAlong, itemAcross));
                along += itemAlong;
                lineDepth = Math.Max(lineDepth, itemAcross);
            }
            // Adds the depth of the last line; the extent along the lines is simply the line
            // length.
            across += lineDepth;
            extent = Horizontal ? new Size(lineLength, across) : new Size(across, lineLength);
        }

        private double Along(Size size) => Horizontal ? size.Width : size.Height;

        private double Across(Size size) => Horizontal ? size.Height : size.Width;

        /// <summary>
        /// For vertical orientation the along and across values become Y and X, so the rest of the
        /// layout code stays orientation-neutral.
        /// </summary>
        private Rect Slot(double along, double across, double alongSize, double acrossSize) =>
            Horizontal ? new Rect(along, across, alongSize, acrossSize) : new Rect(across, along, acrossSize, alongSize);

        /// <summary>
        /// Copies the owner's items into a list; with no owning ItemsControl the list is empty and
        /// no slots are produced.
        /// </summary>
        private IList<object> Items()
        {
            var owner = ItemsControl.GetItemsOwner(this);
            var items = new List<object>();
            if (owner != null)
            {
                foreach (var item in owner.Items)
                    items.Add(item);
            }
            return items;
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // Reading the children first makes sure the item container generator is set up.
            _ = InternalChildren;
            var items = Items();
            // An infinite available size is replaced by four item lengths on that axis. Example:
            // ItemDimension 100×100 under an unbounded height gives a viewport 400 high.
            viewport = new Size(double.IsInfinity(availableSize.Width) ? Along(ItemDimension) * 4 : availableSize.Width,
                                double.IsInfinity(availableSize.Height) ? Across(ItemDimension) * 4 : availableSize.Height);
            // The line length is at least one item length, so even a very narrow viewport fits one
            // item per line.
            ComputeSlots(items, Math.Max(Along(ItemDimension), Horizontal ? viewport.Width : viewport.Height));
            // Must follow ComputeSlots, because a smaller extent (items removed, a wider viewport)
            // can leave the old offset past the end.
            ClampOffset();

            // The items in view form one run of indices, since the layout follows the item order.
            var view = new Rect(new Point(offset.X, offset.Y), viewport);
            int first = -1, last = -1;
            // first and last stay -1 when no slot meets the view, and CleanUp then removes every
            // container.
            for (int i = 0; i < slots.Count; i++)
            {
                if (!slots[i].IntersectsWith(view))
                    continue;
                if (first < 0)
                    first = i;
                last = i;
            }

            bool sizesChanged = false;
            var generator = ItemContainerGenerator;
            if (first >= 0)
            {
                var start = generator.GeneratorPositionFromIndex(first);
                // Offset 0 means the item is already realised as child Index; otherwise the
                // position lies after child Index, so the new container goes at Index + 1.
                int childIndex = start.Offset == 0 ? start.Index : start.Index + 1;
                // With allowStartAtRealizedItem true, already realised items are returned again
                // with isNew false, so childIndex moves in step with the item index.
                using (generator.StartAt(start, GeneratorDirection.Forward, true))
                {
                    for (int i = first; i <= last; i++, childIndex++)
                    {
                        var child = (UIElement)generator.GenerateNext(out bool isNew);
                        if (isNew)
                        {
                            // Appending or inserting at childIndex keeps the children in item
                            // order, which CleanUp and ArrangeOverride rely on when they map child
                            // positions back to indices.
                            if (childIndex >= InternalChildren.Count)
                                AddInternalChild(child);
                            else
                                InsertInternalChild(childIndex, child);
                            generator.PrepareItemContainer(child);
                        }
                        // In variable-size mode data items are measured with unlimited space to
                        // learn their natural size; headers and all fixed-size items are measured
                        // at their slot size.
                        child.Measure(IsVariableItemSizeEnabled && !(items[i] is CollectionViewGroup) ? new Size(double.PositiveInfinity, double.PositiveInfinity) : slots[i].Size);
                        // A size is stored only when it is new or differs from the stored one, so
                        // the repeated pass below stops once the sizes settle.
                        if (IsVariableItemSizeEnabled && !(items[i] is CollectionViewGroup) && (!measured.TryGetValue(i, out var known) || known != child.DesiredSize))
                        {
                            measured[i] = child.DesiredSize;
                            sizesChanged = true;
                        }
                    }
                }
            }
            CleanUp(first, last);
            if (sizesChanged)
                Dispatcher.BeginInvoke(new Action(InvalidateMeasure), System.Windows.Threading.DispatcherPriority.Background);
            // Tells the ScrollViewer that the extent, viewport or offset may have changed.
            ScrollOwner?.InvalidateScrollInfo();
            return viewport;
        }

        /// <summary>
        /// Removes the containers of items outside first..last.
        /// </summary>
        private void CleanUp(int first, int last)
        {
            var generator = ItemContainerGenerator;
            // Walks backwards so removing a child does not shift the positions of the children
            // still to be checked.
            for (int i = InternalChildren.Count - 1; i >= 0; i--)
            {
                int index = generator.IndexFromGeneratorPosition(new GeneratorPosition(i, 0));
                // When first is -1 nothing is kept.
                if (index >= first && index <= last && first >= 0)
                    continue;
                // The generator entry and the visual child are removed together so that the
                // generator positions keep matching the child positions.
                generator.Remove(new GeneratorPosition(i, 0), 1);
                RemoveInternalChildRange(i, 1);
            }
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            var generator = ItemContainerGenerator;
            for (int i = 0; i < InternalChildren.Count; i++)
            {
                int index = generator.IndexFromGeneratorPosition(new GeneratorPosition(i, 0));
                // Skips children whose index is unknown (-1) or beyond the current slots.
                if (index < 0 || index >= slots.Count)
                    continue;
                var slot = slots[index];
                // Slots are in panel coordinates; subtracting the offset scrolls the content.
                InternalChildren[i].Arrange(new Rect(slot.X - offset.X, slot.Y - offset.Y, slot.Width, slot.Height));
            }
            return finalSize;
        }

        protected override void OnItemsChanged(object sender, ItemsChangedEventArgs args)
        {
            base.OnItemsChanged(sender, args);
            switch (args.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                    // Removes the containers at the event's position right away so that the
                    // children stay aligned with the generator; Add needs nothing here because the
                    // next measure generates what is visible.
                    RemoveInternalChildRange(args.Position.Index, args.ItemUICount);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    // After a Reset the recorded sizes and the scroll position no longer match the
                    // items, so both start over.
                    measured.Clear();
                    offset = new Vector();
                    break;
            }
            InvalidateMeasure();
        }

        /// <summary>
        /// Uses the slots from the last measure and moves only as far as needed. Example: viewport
        /// 300 high at offset 0 and a slot from 400 to 500: the slot's bottom is past 300, so the
        /// offset becomes 500 − 300 = 200.
        /// </summary>
        protected override void BringIndexIntoView(int index)
        {
            if (index < 0 || index >= slots.Count)
                return;
            var slot = slots[index];
            if (Horizontal)
                SetVerticalOffset(slot.Top < offset.Y ? slot.Top : slot.Bottom > offset.Y + viewport.Height ? slot.Bottom - viewport.Height : offset.Y);
            else
                SetHorizontalOffset(slot.Left < offset.X ? slot.Left : slot.Right > offset.X + viewport.Width ? slot.Right - viewport.Width : offset.X);
        }

        #region IScrollInfo

        public bool CanHorizontallyScroll { get; set; }
        public bool CanVerticallyScroll { get; set; }
        public double ExtentWidth => extent.Width;
        public double ExtentHeight => extent.Height;
        public double ViewportWidth => viewport.Width;
        public double ViewportHeight => viewport.Height;
        public double HorizontalOffset => offset.X;
        public double VerticalOffset => offset.Y;
        public ScrollViewer ScrollOwner { get; set; }

        /// <summary>
        /// A third of an item's depth, for example 33.3 for 100; a wheel notch moves three steps,
        /// one full item depth.
        /// </summary>
        private double LineStep => Across(ItemDimension) / 3;

        private void ClampOffset()
        {
            // Math.Max is applied last, so when the extent is smaller than the viewport the offset
            // is 0.
            offset.X = Math.Max(0, Math.Min(offset.X, extent.Width - viewport.Width));
            offset.Y = Math.Max(0, Math.Min(offset.Y, extent.Height - viewport.Height));
        }

        public void SetHorizontalOffset(double value)
        {
            // Every offset change clamps and then remeasures, which realises the items newly in
            // view.
            offset.X = value;
            ClampOffset();
            InvalidateMeasure();
        }

        public void SetVerticalOffset(double value)
        {
            offset.Y = value;
            ClampOffset();
            InvalidateMeasure();
        }

        public void LineUp() => SetVerticalOffset(offset.Y - LineStep);
        public void LineDown() => SetVerticalOffset(offset.Y + LineStep);
        public void LineLeft() => SetHorizontalOffset(offset.X - LineStep);
        public void LineRight() => SetHorizontalOffset(offset.X + LineStep);
        public void PageUp() => SetVerticalOffset(offset.Y - viewport.Height);
        public void PageDown() => SetVerticalOffset(offset.Y + viewport.Height);
        public void PageLeft() => SetHorizontalOffset(offset.X - viewport.Width);
        public void PageRight() => SetHorizontalOffset(offset.X + viewport.Width);
        /// <summary>
        /// The wheel scrolls along the axis the lines stack on: vertically for horizontal
        /// orientation, horizontally for vertical.
        /// </summary>
        public void MouseWheelUp() { if (Horizontal) SetVerticalOffset(offset.Y - 3 * LineStep); else SetHorizontalOffset(offset.X - 3 * LineStep); }
        public void MouseWheelDown() { if (Horizontal) SetVerticalOffset(offset.Y + 3 * LineStep); else SetHorizontalOffset(offset.X + 3 * LineStep); }
        public void MouseWheelLeft() => SetHorizontalOffset(offset.X - 3 * LineStep);
        public void MouseWheelRight() => SetHorizontalOffset(offset.X + 3 * LineStep);

        /// <summary>
        /// Finds the child container that is or holds the visual and scrolls its item's slot into
        /// view; the rectangle is returned unchanged.
        /// </summary>
        public Rect MakeVisible(Visual visual, Rect rectangle)
        {
            for (int i = 0; i < InternalChildren.Count; i++)
            {
                if (InternalChildren[i] == visual || InternalChildren[i].IsAncestorOf(visual))
                {
                    BringIndexIntoView(ItemContainerGenerator.IndexFromGeneratorPosition(new GeneratorPosition(i, 0)));
                    break;
                }
            }
            return rectangle;
        }

        #endregion
    }
}
