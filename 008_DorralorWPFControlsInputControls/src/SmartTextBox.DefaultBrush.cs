using System.Windows.Media;

namespace Dorralor.WPF.Controls.InputControls
{
    public partial class SmartTextBox
    {
        /// <summary>
        /// The default foreground of the clear button: a frozen gray brush, shared by every
        /// control that keeps the default.
        /// </summary>
        private static Brush CreateDefaultBrush()
        {
            var brush = new SolidColorBrush(Colors.Gray);
            brush.Freeze();
            return brush;
        }
    }
}
