namespace Dorralor.WPF.Controls.Scrollers
{
    /// <summary>
    /// Binding converter for the overlay setup. Both directions return null for any value, target
    /// type, parameter or culture.
    /// </summary>
    public class OverlaySetupConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) => null;

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) => null;
    }
}
