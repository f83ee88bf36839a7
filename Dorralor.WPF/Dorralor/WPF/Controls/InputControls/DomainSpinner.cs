/*
 * Shows one entry of a list and steps through it cyclically. Items and SelectedIndex each have a
 * change callback that recomputes the read-only SelectedItem, and the template binds to that
 * value. The buttons and the arrow keys only write SelectedIndex, so all updates flow through that
 * callback.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Dorralor.WPF.Controls.InputControls
{
    /// <summary>
    /// Shows one of its Items at a time, the one at SelectedIndex; the up and down buttons (and
    /// the arrow keys) step through the list, wrapping round at either end.
    /// </summary>
    public class DomainSpinner : Control
    {
        public static readonly DependencyProperty ItemsProperty =
            DependencyProperty.Register(nameof(Items), typeof(IList), typeof(DomainSpinner), new PropertyMetadata(null, (o, e) => ((DomainSpinner)o).ShowItem()));

        public static readonly DependencyProperty SelectedIndexProperty =
            DependencyProperty.Register(nameof(SelectedIndex), typeof(int), typeof(DomainSpinner),
                new FrameworkPropertyMetadata(-1, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (o, e) => ((DomainSpinner)o).ShowItem()));

        private static readonly DependencyPropertyKey SelectedItemPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(SelectedItem), typeof(object), typeof(DomainSpinner), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectedItemProperty = SelectedItemPropertyKey.DependencyProperty;

        static DomainSpinner()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DomainSpinner), new FrameworkPropertyMetadata(typeof(DomainSpinner)));
        }

        public IList Items { get => (IList)GetValue(ItemsProperty); set => SetValue(ItemsProperty, value); }
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }

        /// <summary>
        /// The item at SelectedIndex, which the template shows.
        /// </summary>
        public object SelectedItem => GetValue(SelectedItemProperty);

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (GetTemplateChild("PART_Up") is ButtonBase up)
                up.Click += (s, e) => Step(1);
            if (GetTemplateChild("PART_Down") is ButtonBase down)
                down.Click += (s, e) => Step(-1);
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            // The preview phase catches the arrows before any child element can use them.
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                Step(e.Key == Key.Up ? 1 : -1);
                e.Handled = true;
            }
        }

        private void Step(int direction)
        {
            int count = Items?.Count ?? 0;
            if (count > 0)
                SelectedIndex = ((SelectedIndex + direction) % count + count) % count;
        }

        private void ShowItem()
        {
            var items = Items;
            // An index outside the list, or a null list, shows nothing but leaves SelectedIndex
            // unchanged.
            SetValue(SelectedItemPropertyKey, items != null && SelectedIndex >= 0 && SelectedIndex < items.Count ? items[SelectedIndex] : null);
        }
    }
}
