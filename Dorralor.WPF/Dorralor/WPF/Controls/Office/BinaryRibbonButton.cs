/*
 * Adds the large and small image sources a ribbon button's theme template draws from. It points
 * the default style at this type so that template is used. BinaryRibbonToggleButtonControl reuses
 * both properties, and the key-tip code clicks these buttons through their automation peer.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Dorralor.WPF.Controls.Office
{
    /// <summary>
    /// A ribbon command: the large image over its text, or the small image alone.
    /// </summary>
    public class BinaryRibbonButton : Button
    {
        /// <summary>
        /// Both images are null until set.
        /// </summary>
        public static readonly DependencyProperty LargeImageProperty =
            DependencyProperty.Register(nameof(LargeImage), typeof(ImageSource), typeof(BinaryRibbonButton));

        public static readonly DependencyProperty SmallImageProperty =
            DependencyProperty.Register(nameof(SmallImage), typeof(ImageSource), typeof(BinaryRibbonButton));

        static BinaryRibbonButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BinaryRibbonButton), new FrameworkPropertyMetadata(typeof(BinaryRibbonButton)));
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
