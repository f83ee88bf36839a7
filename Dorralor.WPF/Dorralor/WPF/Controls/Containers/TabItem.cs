/*
 * Adds a close button and a header outline to the standard tab item. OnApplyTemplate finds
 * PART_CloseButton and turns its click into a bubbling routed event, so an ancestor such as the
 * TabControl can handle every tab's close in one place. The header outline is read-only outside
 * the assembly and is written by the TabControl as it prepares containers.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Dorralor.WPF.Controls.Containers
{
    /// <summary>
    /// A tab of the TabControl, with a close button that raises CloseTabItemClickEvent, an
    /// optional dimmed look while not selected, and an optional lift on mouse enter.
    /// </summary>
    public class TabItem : System.Windows.Controls.TabItem
    {
        /// <summary>
        /// The event bubbles, and the tab itself is the source, so one handler on an ancestor can
        /// tell which tab asked to close.
        /// </summary>
        public static readonly RoutedEvent CloseTabItemClickEvent =
            EventManager.RegisterRoutedEvent("CloseTabItemClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TabItem));

        public static readonly DependencyProperty IsDimmedStateEnabledForUnSelectedItemsProperty =
            DependencyProperty.Register(nameof(IsDimmedStateEnabledForUnSelectedItems), typeof(bool), typeof(TabItem), new PropertyMetadata(false));

        public static readonly DependencyProperty IsAnimationEnabledOnMouseEnterProperty =
            DependencyProperty.Register(nameof(IsAnimationEnabledOnMouseEnter), typeof(bool), typeof(TabItem), new PropertyMetadata(false));

        /// <summary>
        /// The default is the full unit rectangle, the same shape the TabControl gives when no
        /// rendering mode matches. Code outside the assembly can read it but cannot set it.
        /// </summary>
        private static readonly DependencyPropertyKey HeaderShapePropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(HeaderShape), typeof(Geometry), typeof(TabItem), new PropertyMetadata(Geometry.Parse("M0,1 L0,0 L1,0 L1,1 Z")));

        public static readonly DependencyProperty HeaderShapeProperty = HeaderShapePropertyKey.DependencyProperty;

        private ButtonBase closeButton;

        static TabItem()
        {
            // The class needs its own default style, so the templates for the close button and
            // header shape apply instead of the base tab item's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TabItem), new FrameworkPropertyMetadata(typeof(TabItem)));
        }

        public bool IsDimmedStateEnabledForUnSelectedItems
        {
            get => (bool)GetValue(IsDimmedStateEnabledForUnSelectedItemsProperty);
            set => SetValue(IsDimmedStateEnabledForUnSelectedItemsProperty, value);
        }

        public bool IsAnimationEnabledOnMouseEnter
        {
            get => (bool)GetValue(IsAnimationEnabledOnMouseEnterProperty);
            set => SetValue(IsAnimationEnabledOnMouseEnterProperty, value);
        }

        /// <summary>
        /// The header's outline in a unit box, set by the TabControl from its RenderingMode.
        /// </summary>
        public Geometry HeaderShape
        {
            get => (Geometry)GetValue(HeaderShapeProperty);
            internal set => SetValue(HeaderShapePropertyKey, value);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The old button is unhooked before a new template is searched, so one click is never
            // reported twice.
            if (closeButton != null)
                closeButton.Click -= HandleCloseButtonClick;
            closeButton = GetTemplateChild("PART_CloseButton") as ButtonBase;
            if (closeButton != null)
                closeButton.Click += HandleCloseButtonClick;
        }

        private void HandleCloseButtonClick(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(CloseTabItemClickEvent, this));
        }
    }
}
