using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Dorralor.WPF.Shaders.Library.CustomEffects
{
    /// <summary>
    /// Distorts the input with concentric ripples around CenterXY (0..1 each way). The pixel shader is loaded from the resource Shaders/WaterRippleEffect.ps; each property is a
    /// shader constant, in register order.
    /// </summary>
    public class WaterRippleEffect : ShaderEffect
    {
        public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(WaterRippleEffect), 0);

        public static readonly DependencyProperty CenterXYProperty =
            DependencyProperty.Register(nameof(CenterXY), typeof(Point), typeof(WaterRippleEffect), new UIPropertyMetadata(new Point(0.5, 0.5), PixelShaderConstantCallback(0)));

        public WaterRippleEffect()
        {
            PixelShader = new PixelShader { UriSource = new Uri("pack://application:,,,/Dorralor.WPF.Controls;component/Shaders/WaterRippleEffect.ps", UriKind.Absolute) };
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(CenterXYProperty);
        }

        public Brush Input
        {
            get => (Brush)GetValue(InputProperty);
            set => SetValue(InputProperty, value);
        }

        public Point CenterXY
        {
            get => (Point)GetValue(CenterXYProperty);
            set => SetValue(CenterXYProperty, value);
        }
    }
}
