/*
 * Holds one group's title and the controls it shows. When a tab is selected, the ribbon bar panel
 * puts the tab's groups into its groups panel. It also reads each group's Controls to find the key
 * tips shown while that tab is open.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Dorralor.WPF.Controls.Office
{
    /// <summary>
    /// A group of ribbon controls side by side, with its title underneath while
    /// IsTitleTextPaneVisible.
    /// </summary>
    public class BinaryRibbonGroup : Control
    {
        public static readonly DependencyProperty TitleTextProperty =
            DependencyProperty.Register(nameof(TitleText), typeof(string), typeof(BinaryRibbonGroup));

        /// <summary>
        /// Defaults to true, so the title shows unless it is turned off.
        /// </summary>
        public static readonly DependencyProperty IsTitleTextPaneVisibleProperty =
            DependencyProperty.Register(nameof(IsTitleTextPaneVisible), typeof(bool), typeof(BinaryRibbonGroup), new PropertyMetadata(true));

        static BinaryRibbonGroup()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BinaryRibbonGroup), new FrameworkPropertyMetadata(typeof(BinaryRibbonGroup)));
        }

        public string TitleText
        {
            get => (string)GetValue(TitleTextProperty);
            set => SetValue(TitleTextProperty, value);
        }

        public bool IsTitleTextPaneVisible
        {
            get => (bool)GetValue(IsTitleTextPaneVisibleProperty);
            set => SetValue(IsTitleTextPaneVisibleProperty, value);
        }

        /// <summary>
        /// Holds UIElements, so each control can be adorned with a key tip.
        /// </summary>
        public ObservableCollection<UIElement> Controls { get; } = new ObservableCollection<UIElement>();
    }
}
