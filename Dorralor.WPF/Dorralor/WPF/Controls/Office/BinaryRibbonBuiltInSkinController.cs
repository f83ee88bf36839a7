using System.Windows;
using System.Windows.Media;

namespace Dorralor.WPF.Controls.Office
{
    /// <summary>
    /// Applies a ribbon skin to the whole application: the ribbon templates take their colours
    /// from dynamic resources under these keys, and setting Skin puts the skin's brushes into the
    /// application's resources (Themes/Generic.xaml holds the same keys as the defaults).
    /// </summary>
    public static class BinaryRibbonBuiltInSkinController
    {
        public static readonly ComponentResourceKey BackgroundBrushKey = new ComponentResourceKey(typeof(BinaryRibbonBuiltInSkinController), "Background");
        public static readonly ComponentResourceKey GroupBackgroundBrushKey = new ComponentResourceKey(typeof(BinaryRibbonBuiltInSkinController), "GroupBackground");
        public static readonly ComponentResourceKey BorderBrushKey = new ComponentResourceKey(typeof(BinaryRibbonBuiltInSkinController), "Border");
        public static readonly ComponentResourceKey TextBrushKey = new ComponentResourceKey(typeof(BinaryRibbonBuiltInSkinController), "Text");
        public static readonly ComponentResourceKey HighlightBrushKey = new ComponentResourceKey(typeof(BinaryRibbonBuiltInSkinController), "Highlight");

        private static RibbonSkin skin;

        public static RibbonSkin Skin
        {
            get => skin;
            set
            {
                skin = value;
                if (Application.Current == null)
                    return;
                // Each skin: background, group background, border, text and highlight.
                var colours = value switch
                {
                    _ => new[] { "#FFE9ECEF", "#FFF7F8F9", "#FFB9C0C8", "#FF1F2937", "#FFFCE29A" },
                };
                var resources = Application.Current.Resources;
                resources[BackgroundBrushKey] = Brush(colours[0]);
                resources[GroupBackgroundBrushKey] = Brush(colours[1]);
                resources[BorderBrushKey] = Brush(colours[2]);
                resources[TextBrushKey] = Brush(colours[3]);
                resources[HighlightBrushKey] = Brush(colours[4]);
            }
        }

        private static Brush Brush(string colour)
        {
            var brush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(colour));
            brush.Freeze();
            return brush;
        }
    }
}
