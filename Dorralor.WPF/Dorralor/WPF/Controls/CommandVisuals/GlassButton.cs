using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Dorralor.WPF.Controls.CommandVisuals
{
    /// <summary>
    /// A button with a glass body: OnNormalBackgroundFillPart1 fills it, a sheen covers its top
    /// half, and it brightens on hover and darkens while pressed.
    /// </summary>
    public class GlassButton : Button
    {
        public static readonly DependencyProperty OnNormalBackgroundFillPart1Property =
            DependencyProperty.Register(nameof(OnNormalBackgroundFillPart1), typeof(Brush), typeof(GlassButton), new PropertyMetadata(DefaultBody()));

        static GlassButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GlassButton), new FrameworkPropertyMetadata(typeof(GlassButton)));
        }

        public Brush OnNormalBackgroundFillPart1
        {
            get => (Brush)GetValue(OnNormalBackgroundFillPart1Property);
            set => SetValue(OnNormalBackgroundFillPart1Property, value);
        }

        private static Brush DefaultBody()
        {
            var brush = new LinearGradientBrush(Color.FromRgb(0x9C, 0xC6, 0xF5), Color.FromRgb(0x1A, 0x4F, 0x9C), 90);
            brush.Freeze();
            return brush;
        }
    }
}
