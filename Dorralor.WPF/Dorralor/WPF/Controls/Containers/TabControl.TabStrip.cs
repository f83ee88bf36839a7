/*
 * Lets the TabControl create its own TabItem containers and keep each one's header outline or
 * template in step with RenderingMode. A tab gets its look from PrepareContainerForItemOverride
 * when it is generated. The parameterless ApplyRenderingMode refreshes every tab that has already
 * been generated. The template's add button is wired in OnApplyTemplate and surfaces only as the
 * AddNewTabItemClick event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Dorralor.WPF.Controls.Containers
{
    /// <summary>
    /// The tab strip of the TabControl: its background, the add button after the tabs, and the
    /// header shape each RenderingMode gives the tabs.
    /// </summary>
    public partial class TabControl
    {
        public static readonly DependencyProperty TabStripBackgroundProperty =
            DependencyProperty.Register(nameof(TabStripBackground), typeof(Brush), typeof(TabControl));

        public static readonly DependencyProperty IsAddNewTabItemButtonVisibleProperty =
            DependencyProperty.Register(nameof(IsAddNewTabItemButtonVisible), typeof(bool), typeof(TabControl), new PropertyMetadata(false));

        /// <summary>
        /// The add button found in the current template, kept so that its handler can be removed
        /// when the template is replaced.
        /// </summary>
        private ButtonBase addButton;

        public Brush TabStripBackground
        {
            get => (Brush)GetValue(TabStripBackgroundProperty);
            set => SetValue(TabStripBackgroundProperty, value);
        }

        public bool IsAddNewTabItemButtonVisible
        {
            get => (bool)GetValue(IsAddNewTabItemButtonVisibleProperty);
            set => SetValue(IsAddNewTabItemButtonVisibleProperty, value);
        }

        /// <summary>
        /// Raised when the add button after the tabs is clicked.
        /// </summary>
        public event EventHandler AddNewTabItemClick;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Unhooking the old button stops a discarded template from raising the event, and
            // stops a button from being subscribed twice.
            if (addButton != null)
                addButton.Click -= HandleAddButtonClick;
            addButton = GetTemplateChild("PART_AddNewTabItemButton") as ButtonBase;
            if (addButton != null)
                addButton.Click += HandleAddButtonClick;
        }

        private void HandleAddButtonClick(object sender, RoutedEventArgs e)
        {
            AddNewTabItemClick?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only this namespace's TabItem has HeaderShape, so each generated container is one of
        /// those.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride() => new TabItem();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is TabItem;

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            if (element is TabItem tab)
                ApplyRenderingMode(tab);
        }

        private void ApplyRenderingMode()
        {
            // Items with no generated container are skipped here. They receive their shape from
            // PrepareContainerForItemOverride once they are generated.
            foreach (var item in Items)
            {
                if (ItemContainerGenerator.ContainerFromItem(item) is TabItem tab)
                    ApplyRenderingMode(tab);
            }
        }

        /// <summary>
        /// Gives a tab the outline of the current mode, in a unit box the tab's template stretches
        /// over the header; Custom gives it TabItemControlTemplate instead, when one is set.
        /// </summary>
        private void ApplyRenderingMode(TabItem tab)
        {
            if (RenderingMode == TabControlRenderingMode.Custom && TabItemControlTemplate != null)
            {
                // The custom template replaces the whole look, so no HeaderShape is set for this
                // tab.
                tab.Template = TabItemControlTemplate;
                return;
            }
            // Clearing the local template brings back the style's template on a tab that was
            // earlier in Custom mode.
            tab.ClearValue(TemplateProperty);
            // Each path is drawn in a unit box. For example, VisualStudio has a vertical left side
            // and a right side that slants from 0.85 at the top to 1 at the bottom. Custom with no
            // template set falls to the last arm and gets a plain rectangle.
            tab.HeaderShape = Geometry.Parse(RenderingMode switch
            {
                TabControlRenderingMode.VisualStudio => "M0,1 L0,0 L0.85,0 L1,1 Z",
                TabControlRenderingMode.Trapezium => "M0,1 L0.12,0 L0.88,0 L1,1 Z",
                TabControlRenderingMode.RaisedTrapezium => "M0,1 L0.05,0.7 L0.15,0 L0.85,0 L0.95,0.7 L1,1 Z",
                TabControlRenderingMode.Diamond => "M0,0.5 L0.1,0 L0.9,0 L1,0.5 L0.9,1 L0.1,1 Z",
                TabControlRenderingMode.Blended => "M0,1 C0.05,1 0.05,0 0.12,0 L0.88,0 C0.95,0 0.95,1 1,1 Z",
                _ => "M0,1 L0,0 L1,0 L1,1 Z",
            });
        }
    }
}
