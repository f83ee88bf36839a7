/*
 * Opens a new context menu under the button on every click, filled with the button's Items.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Dorralor.WPF.Controls.Office
{
    /// <summary>
    /// A ribbon button that drops its Items down below it, in a menu DropDownWidth wide.
    /// </summary>
    public class BinaryRibbonDropDownButton : BinaryRibbonButton
    {
        public static readonly DependencyProperty DropDownWidthProperty =
            DependencyProperty.Register(nameof(DropDownWidth), typeof(double), typeof(BinaryRibbonDropDownButton), new PropertyMetadata(double.NaN));

        public double DropDownWidth
        {
            get => (double)GetValue(DropDownWidthProperty);
            set => SetValue(DropDownWidthProperty, value);
        }

        public ObservableCollection<BinaryRibbonMenuItem> Items { get; } = new ObservableCollection<BinaryRibbonMenuItem>();

        protected override void OnClick()
        {
            // The base click runs first, so Click handlers and any command fire before the menu
            // opens.
            base.OnClick();
            // DropDownWidth defaults to NaN, which leaves the menu sized to its content.
            var menu = new ContextMenu { PlacementTarget = this, Placement = PlacementMode.Bottom, Width = DropDownWidth };
            // Each item is first removed from the menu an earlier click put it in, since an
            // element can belong to only one ItemsControl at a time.
            foreach (var item in Items)
            {
                (item.Parent as ItemsControl)?.Items.Remove(item);
                menu.Items.Add(item);
            }
            menu.IsOpen = true;
        }
    }
}
