using System.Windows;

namespace Dorralor.WPF.Controls.Office
{
    /// <summary>
    /// The key tip of a ribbon element: the key that invokes it once Alt has shown the tips
    /// (BinaryRibbonBarPanel does the showing and invoking).
    /// </summary>
    public static class BinaryKeyTip
    {
        public static readonly DependencyProperty AccessKeyProperty =
            DependencyProperty.RegisterAttached("AccessKey", typeof(string), typeof(BinaryKeyTip), new PropertyMetadata(null));

        public static void SetAccessKey(DependencyObject element, string value) => element.SetValue(AccessKeyProperty, value);

        public static string GetAccessKey(DependencyObject element) => (string)element.GetValue(AccessKeyProperty);
    }
}
