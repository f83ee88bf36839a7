/*
 * Holds the quick access commands as items, drawn by this type's default style. The ribbon bar
 * panel offers top-level key tips for the items that are UI elements, after the application menu
 * and before the tab headers.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dorralor.WPF.Controls.Office
{
    /// <summary>
    /// The small commands above the tabs; HeaderContent describes the bar in its tooltip.
    /// </summary>
    public class BinaryRibbonQuickAccessToolBar : ItemsControl
    {
        public static readonly DependencyProperty HeaderContentProperty =
            DependencyProperty.Register(nameof(HeaderContent), typeof(object), typeof(BinaryRibbonQuickAccessToolBar));

        static BinaryRibbonQuickAccessToolBar()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BinaryRibbonQuickAccessToolBar), new FrameworkPropertyMetadata(typeof(BinaryRibbonQuickAccessToolBar)));
        }

        public object HeaderContent
        {
            get => GetValue(HeaderContentProperty);
            set => SetValue(HeaderContentProperty, value);
        }
    }
}
