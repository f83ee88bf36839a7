namespace Dorralor.WPF.Controls.Scrollers
{
    /// <summary>
    /// Binding converter for the overlay setup: ShouldOverlayContent true gives a grid span of 2,
    /// so the content runs under the scroll bars, and false a span of 1; back again, a span over 1
    /// means overlay.
    /// </summary>
    public class OverlaySetupConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) => value is true ? 2 : 1;

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) => value is int span && span > 1;
    }
}
