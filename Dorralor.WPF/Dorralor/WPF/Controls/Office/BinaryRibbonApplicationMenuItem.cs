/*
 * Lets an application menu entry take an image source directly and shows it as the MenuItem's
 * Icon.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Dorralor.WPF.Controls.Office
{
    /// <summary>
    /// An entry of the application menu, with its image beside the header.
    /// </summary>
    public class BinaryRibbonApplicationMenuItem : MenuItem
    {
        /// <summary>
        /// Each change builds a new 32 by 32 Image for Icon, and setting null clears Icon.
        /// </summary>
        public static readonly DependencyProperty ImageProperty =
            DependencyProperty.Register(nameof(Image), typeof(ImageSource), typeof(BinaryRibbonApplicationMenuItem),
                new PropertyMetadata(null, (o, e) => ((MenuItem)o).Icon = e.NewValue == null ? null : new Image { Source = (ImageSource)e.NewValue, Width = 32, Height = 32 }));

        public ImageSource Image
        {
            get => (ImageSource)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }
    }
}
