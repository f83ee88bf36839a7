/*
 * Gives a toggle button the same image properties as a ribbon button, and its own default style.
 * Key tips flip its IsChecked before raising Click.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Dorralor.WPF.Controls.Office
{
    /// <summary>
    /// A ribbon command that stays pressed while checked: the large image over its text.
    /// </summary>
    public class BinaryRibbonToggleButtonControl : ToggleButton
    {
        /// <summary>
        /// AddOwner reuses the property that BinaryRibbonButton registered, so both types share one
        /// identifier and its metadata, including the null default.
        /// </summary>
        public static readonly DependencyProperty LargeImageProperty = BinaryRibbonButton.LargeImageProperty.AddOwner(typeof(BinaryRibbonToggleButtonControl));

        public static readonly DependencyProperty SmallImageProperty = BinaryRibbonButton.SmallImageProperty.AddOwner(typeof(BinaryRibbonToggleButtonControl));

        static BinaryRibbonToggleButtonControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BinaryRibbonToggleButtonControl), new FrameworkPropertyMetadata(typeof(BinaryRibbonToggleButtonControl)));
        }

        public ImageSource LargeImage
        {
            get => (ImageSource)GetValue(LargeImageProperty);
            set => SetValue(LargeImageProperty, value);
        }

        public ImageSource SmallImage
        {
            get => (ImageSource)GetValue(SmallImageProperty);
            set => SetValue(SmallImageProperty, value);
        }
    }
}
