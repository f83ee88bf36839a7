/*
 * Pages through items one at a time by scrolling the template's ScrollViewer so that a chosen item
 * starts at the leading edge; firstShown tracks that item. The previous and next buttons and the
 * mouse wheel all go through Navigate. Navigate measures item positions through their containers
 * to find how far it may go, then scrolls and animates the item coming into view. ShowOrientation
 * swaps the items panel, scroll bars and button placement for the chosen direction and resets to
 * the start. It runs in the constructor, before any template parts exist, and again once they are
 * found. The shadow properties only restyle the two buttons.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace Dorralor.WPF.Controls.ListControls
{
    /// <summary>
    /// A list box that lays its items in a line (NavigationOrientation) and moves through them
    /// an item at a time with its round navigation buttons, the mouse wheel or the arrow keys.
    /// The buttons cast a shadow of NavigationButtonDropShadowColor and softness while
    /// NavigationButtonHasDropShadow; items coming into view animate as ControlAnimationType says.
    /// </summary>
    public class BinarySmartListBox : ListBox
    {
        public enum NavigationOrientationIs
        {
            Horizontal,
            Vertical
        }

        public enum ControlItemAnimationType
        {
            None,
            Fade,
            Zoom
        }

        /// <summary>
        /// Each shadow property re-applies the buttons' effect. Before the template is applied
        /// there are no buttons, so the value is only stored.
        /// </summary>
        public static readonly DependencyProperty NavigationButtonHasDropShadowProperty =
            DependencyProperty.Register(nameof(NavigationButtonHasDropShadow), typeof(bool), typeof(BinarySmartListBox), new PropertyMetadata(false, (o, e) => ((BinarySmartListBox)o).ShowButtons()));
        public static readonly DependencyProperty NavigationButtonDropShadowColorProperty =
            DependencyProperty.Register(nameof(NavigationButtonDropShadowColor), typeof(Color), typeof(BinarySmartListBox), new PropertyMetadata(Colors.Black, (o, e) => ((BinarySmartListBox)o).ShowButtons()));
        public static readonly DependencyProperty NavigationButtonDropShadowSoftnessProperty =
            DependencyProperty.Register(nameof(NavigationButtonDropShadowSoftness), typeof(double), typeof(BinarySmartListBox), new PropertyMetadata(8.0, (o, e) => ((BinarySmartListBox)o).ShowButtons()));
        /// <summary>
        /// Changing direction rebuilds the panel and goes back to the first item.
        /// </summary>
        public static readonly DependencyProperty NavigationOrientationProperty =
            DependencyProperty.Register(nameof(NavigationOrientation), typeof(NavigationOrientationIs), typeof(BinarySmartListBox), new PropertyMetadata(NavigationOrientationIs.Horizontal, (o, e) => ((BinarySmartListBox)o).ShowOrientation()));
        /// <summary>
        /// Read each time an item arrives, so a change affects the next move only.
        /// </summary>
        public static readonly DependencyProperty ControlAnimationTypeProperty =
            DependencyProperty.Register(nameof(ControlAnimationType), typeof(ControlItemAnimationType), typeof(BinarySmartListBox), new PropertyMetadata(ControlItemAnimationType.None));

        /// <summary>
        /// Template parts. They stay null until OnApplyTemplate, or when the template lacks them,
        /// and every user checks for null.
        /// </summary>
        private ScrollViewer scroller;
        private ButtonBase previous, next;
        /// <summary>
        /// Index of the item scrolled to the leading edge. Every move starts from it, and it is
        /// reset to 0 whenever the orientation is shown again.
        /// </summary>
        private int firstShown;

        static BinarySmartListBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BinarySmartListBox), new FrameworkPropertyMetadata(typeof(BinarySmartListBox)));
        }

        public BinarySmartListBox()
        {
            ShowOrientation();
        }

        public bool NavigationButtonHasDropShadow { get => (bool)GetValue(NavigationButtonHasDropShadowProperty); set => SetValue(NavigationButtonHasDropShadowProperty, value); }
        public Color NavigationButtonDropShadowColor { get => (Color)GetValue(NavigationButtonDropShadowColorProperty); set => SetValue(NavigationButtonDropShadowColorProperty, value); }
        public double NavigationButtonDropShadowSoftness { get => (double)GetValue(NavigationButtonDropShadowSoftnessProperty); set => SetValue(NavigationButtonDropShadowSoftnessProperty, value); }
        public NavigationOrientationIs NavigationOrientation { get => (NavigationOrientationIs)GetValue(NavigationOrientationProperty); set => SetValue(NavigationOrientationProperty, value); }
        public ControlItemAnimationType ControlAnimationType { get => (ControlItemAnimationType)GetValue(ControlAnimationTypeProperty); set => SetValue(ControlAnimationTypeProperty, value); }

        private bool Vertical => NavigationOrientation == NavigationOrientationIs.Vertical;

        /// <summary>
        /// Every generated container is a card item, so its properties and template apply to each
        /// entry.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride() => new BinarySmartListBoxItem();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is BinarySmartListBoxItem;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            scroller = GetTemplateChild("PART_ScrollViewer") as ScrollViewer;
            previous = GetTemplateChild("PART_Previous") as ButtonBase;
            next = GetTemplateChild("PART_Next") as ButtonBase;
            if (previous != null)
                previous.Click += (s, e) => Navigate(-1);
            if (next != null)
                next.Click += (s, e) => Navigate(1);
            // Run now because property changes made before this had no buttons to style or place.
            ShowButtons();
            ShowOrientation();
        }

        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            base.OnPreviewMouseWheel(e);
            // Wheel up (positive delta) moves back one item and wheel down moves on one, whatever
            // the notch size. Marking the event handled keeps the scroller from also scrolling on
            // the wheel.
            Navigate(e.Delta > 0 ? -1 : 1);
            e.Handled = true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // The base list box moves the selection on arrow keys, and the selected item is then
            // brought into view.
            if (SelectedIndex >= 0)
                ScrollIntoView(SelectedItem);
        }

        /// <summary>
        /// Moves the line of items on by one item either way, and animates the item that comes in.
        /// The line stops at the first item whose start reaches the end of the scrollable extent,
        /// so every click moves it.
        /// </summary>
        private void Navigate(int direction)
        {
            if (scroller == null || Items.Count == 0)
                return;
            // The largest offset the scroller accepts along the line.
            double end = Vertical ? scroller.ScrollableHeight : scroller.ScrollableWidth;
            int last = 0;
            // Finds the first item starting at or past that end, or else the last item, as the
            // furthest place to stop. An item with no realized container reports MaxValue and ends
            // the search.
            while (last < Items.Count - 1 && Start(last) < end)
                last++;
            // Clamped between 0 and that limit, so at either end a click changes nothing and
            // returns here.
            int target = Math.Max(0, Math.Min(last, firstShown + direction));
            if (target == firstShown)
                return;
            firstShown = target;
            // The scroll is queued, so the arriving item is found from the offset it goes to.
            double to = Math.Min(Start(firstShown), end);
            if (Vertical)
                scroller.ScrollToVerticalOffset(to);
            else
                scroller.ScrollToHorizontalOffset(to);
            // Moving on, the arriving item is the last one that starts inside the viewport at the
            // new offset; moving back, it is the new first item.
            int arriving = direction > 0 ? LastVisibleIndex(to) : firstShown;
            // Items with no realized container are not animated.
            if (ItemContainerGenerator.ContainerFromIndex(arriving) is UIElement comingIn)
                Animate(comingIn);
        }

        /// <summary>
        /// Where an item starts along the line, in the scrolled content.
        /// </summary>
        private double Start(int index)
        {
            // An item with no realized container counts as infinitely far, so the searches treat
            // it as out of reach.
            if (!(ItemContainerGenerator.ContainerFromIndex(index) is FrameworkElement item))
                return double.MaxValue;
            // Position inside the viewport plus the current offset gives the position in the whole
            // content: an item 50 from the edge at offset 200 starts at 250.
            var at = item.TransformToAncestor(scroller).Transform(new Point(0, 0));
            return Vertical ? scroller.VerticalOffset + at.Y : scroller.HorizontalOffset + at.X;
        }

        /// <summary>
        /// The last item that starts inside the viewport once the line is scrolled to offset.
        /// </summary>
        private int LastVisibleIndex(double offset)
        {
            // Searched from the end, so the first hit is the furthest item starting before the
            // viewport's far edge. If none does, firstShown is returned.
            for (int i = Items.Count - 1; i >= 0; i--)
            {
                if (Start(i) - offset < (Vertical ? scroller.ViewportHeight : scroller.ViewportWidth))
                    return i;
            }
            return firstShown;
        }

        private void Animate(UIElement item)
        {
            var duration = TimeSpan.FromMilliseconds(350);
            switch (ControlAnimationType)
            {
                case ControlItemAnimationType.Fade:
                    // Always starts from fully transparent, so a quick second move restarts the
                    // fade.
                    item.BeginAnimation(OpacityProperty, new DoubleAnimation(0, 1, duration));
                    break;
                case ControlItemAnimationType.Zoom:
                    // Replaces any render transform the container had, and grows it from 80% about
                    // its centre.
                    var zoom = new ScaleTransform(0.8, 0.8);
                    item.RenderTransformOrigin = new Point(0.5, 0.5);
                    item.RenderTransform = zoom;
                    zoom.BeginAnimation(ScaleTransform.ScaleXProperty, new DoubleAnimation(0.8, 1, duration));
                    zoom.BeginAnimation(ScaleTransform.ScaleYProperty, new DoubleAnimation(0.8, 1, duration));
                    break;
            }
        }

        /// <summary>
        /// A new shadow is built for each button on every call; turning the shadow off removes the
        /// effect.
        /// </summary>
        private void ShowButtons()
        {
            foreach (var button in new[] { previous, next })
            {
                if (button != null)
                    button.Effect = NavigationButtonHasDropShadow
                        ? new DropShadowEffect { Color = NavigationButtonDropShadowColor, BlurRadius = NavigationButtonDropShadowSoftness, ShadowDepth = 2 }
                        : null;
            }
        }

        /// <summary>
        /// Lines the items up across or down, and puts the buttons at the ends of that line.
        /// </summary>
        private void ShowOrientation()
        {
            // A new panel template replaces the items panel, so the items are laid out again in
            // the new direction.
            var panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Vertical ? Orientation.Vertical : Orientation.Horizontal);
            ItemsPanel = new ItemsPanelTemplate(panel);
            if (scroller != null)
            {
                // Only the scrolling direction can scroll, with its bar hidden because the buttons
                // drive it; the other direction is disabled.
                scroller.HorizontalScrollBarVisibility = Vertical ? ScrollBarVisibility.Disabled : ScrollBarVisibility.Hidden;
                scroller.VerticalScrollBarVisibility = Vertical ? ScrollBarVisibility.Hidden : ScrollBarVisibility.Disabled;
            }
            if (previous != null && next != null)
            {
                previous.HorizontalAlignment = Vertical ? HorizontalAlignment.Center : HorizontalAlignment.Left;
                previous.VerticalAlignment = Vertical ? VerticalAlignment.Top : VerticalAlignment.Center;
                next.HorizontalAlignment = Vertical ? HorizontalAlignment.Center : HorizontalAlignment.Right;
                next.VerticalAlignment = Vertical ? VerticalAlignment.Bottom : VerticalAlignment.Center;
                // For a vertical line both buttons turn a quarter turn about the point (16, 16) of
                // each button.
                previous.RenderTransform = new RotateTransform(Vertical ? 90 : 0, 16, 16);
                next.RenderTransform = new RotateTransform(Vertical ? 90 : 0, 16, 16);
            }
            // Going back to the start keeps firstShown in step with the scroller after the panel
            // changes.
            firstShown = 0;
            scroller?.ScrollToHome();
        }
    }
}
