/*
 * Holds the values that the application menu's theme template binds to, found through the
 * overridden default style key. It also holds an IsOpen flag that both the template and code set.
 * The ribbon bar panel opens the menu by setting IsOpen when its key tip is pressed. Any menu item
 * click that bubbles up to the menu sets IsOpen back to false.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Dorralor.WPF.Controls.Office
{
    /// <summary>
    /// The application menu: a button showing ButtonImage that opens (IsOpen) a pane with the
    /// header, the menu items and, beside them, the recent-items pane. A click on an item closes it.
    /// </summary>
    public class BinaryRibbonApplicationMenu : ItemsControl
    {
        public static readonly DependencyProperty ButtonImageProperty =
            DependencyProperty.Register(nameof(ButtonImage), typeof(ImageSource), typeof(BinaryRibbonApplicationMenu));

        public static readonly DependencyProperty HeaderContentProperty =
            DependencyProperty.Register(nameof(HeaderContent), typeof(object), typeof(BinaryRibbonApplicationMenu));

        public static readonly DependencyProperty HeaderDataTemplateProperty =
            DependencyProperty.Register(nameof(HeaderDataTemplate), typeof(DataTemplate), typeof(BinaryRibbonApplicationMenu));

        public static readonly DependencyProperty RecentItemsDataSourceProperty =
            DependencyProperty.Register(nameof(RecentItemsDataSource), typeof(object), typeof(BinaryRibbonApplicationMenu));

        /// <summary>
        /// The property binds two-way by default, so a binding on IsOpen also receives the false
        /// that is written when an item click closes the menu.
        /// </summary>
        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register(nameof(IsOpen), typeof(bool), typeof(BinaryRibbonApplicationMenu),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        static BinaryRibbonApplicationMenu()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BinaryRibbonApplicationMenu), new FrameworkPropertyMetadata(typeof(BinaryRibbonApplicationMenu)));
        }

        public BinaryRibbonApplicationMenu()
        {
            // MenuItem.Click bubbles, so this handler hears clicks from items at any depth under
            // the menu, including clicks raised by key-tip code. The event is left unhandled for
            // other listeners.
            AddHandler(MenuItem.ClickEvent, new RoutedEventHandler((s, e) => IsOpen = false));
        }

        public ImageSource ButtonImage
        {
            get => (ImageSource)GetValue(ButtonImageProperty);
            set => SetValue(ButtonImageProperty, value);
        }

        public object HeaderContent
        {
            get => GetValue(HeaderContentProperty);
            set => SetValue(HeaderContentProperty, value);
        }

        public DataTemplate HeaderDataTemplate
        {
            get => (DataTemplate)GetValue(HeaderDataTemplateProperty);
            set => SetValue(HeaderDataTemplateProperty, value);
        }

        public object RecentItemsDataSource
        {
            get => GetValue(RecentItemsDataSourceProperty);
            set => SetValue(RecentItemsDataSourceProperty, value);
        }

        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }
    }
}
