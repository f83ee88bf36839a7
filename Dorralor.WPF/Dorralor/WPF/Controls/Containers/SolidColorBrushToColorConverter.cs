/*
 * Converts WPF binding values between SolidColorBrush and Color in both directions, ignoring the
 * target type, parameter and culture.
 */
using System; using System.Runtime.CompilerServices; using System.Collections.Generic; using System.Globalization; using System.Linq; using System.Text; using System.Threading.Tasks; using System.Windows.Controls; using System.Windows.Controls.Primitives; using System.Windows.Data; using System.Windows.Media; namespace Dorralor.WPF.Controls.Containers;
public class SolidColorBrushToColorConverter : IValueConverter {
	/// <summary>
	/// Any input that is not a SolidColorBrush, null included, yields null instead of a Color.
	/// </summary>
	public Object Convert(Object o, Type type, Object parameter, CultureInfo culture) => (o as SolidColorBrush)?.Color;
	/// <summary>
	/// Each Color produces a new brush, and any other input yields null.
	/// </summary>
	public Object ConvertBack(Object o, Type type, Object parameter, CultureInfo culture) => o is Color color ? new SolidColorBrush(color) : null;
}
