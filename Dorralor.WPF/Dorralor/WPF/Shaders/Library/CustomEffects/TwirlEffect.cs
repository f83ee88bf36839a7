using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Dorralor.WPF.Shaders.Library.CustomEffects
{
    /// <summary>
    /// Rotates the input round its centre, more towards the middle, by Angle radians. The pixel shader is loaded from the resource Shaders/TwirlEffect.ps; each property is a
    /// shader constant, in register order.
    /// </summary>
    public class TwirlEffect : ShaderEffect
    {
        public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(TwirlEffect), 0);

        public static readonly DependencyProperty AngleProperty =
            DependencyProperty.Register(nameof(Angle), typeof(double), typeof(TwirlEffect), new UIPropertyMetadata(0.0, PixelShaderConstantCallback(0)));

        public TwirlEffect()
        {
            PixelShader = new PixelShader { UriSource = new Uri("pack://application:,,,/Dorralor.WPF.Controls;component/Shaders/TwirlEffect.ps", UriKind.Absolute) };
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(AngleProperty);
        }

        public Brush Input
        {
            get => (Brush)GetValue(InputProperty);
            set => SetValue(InputProperty, value);
        }

        public double Angle
        {
            get => (double)GetValue(AngleProperty);
            set => SetValue(AngleProperty, value);
        }
    }
}
