using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Dorralor.WPF.Shaders.Library.CustomEffects
{
    /// <summary>
    /// Desaturates the input: DesaturationFactor 0 keeps the colours, 1 leaves grey. The pixel shader is loaded from the resource Shaders/ColorToBlackAndWhiteEffect.ps; each property is a
    /// shader constant, in register order.
    /// </summary>
    public class ColorToBlackAndWhiteEffect : ShaderEffect
    {
        public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(ColorToBlackAndWhiteEffect), 0);

        public static readonly DependencyProperty DesaturationFactorProperty =
            DependencyProperty.Register(nameof(DesaturationFactor), typeof(double), typeof(ColorToBlackAndWhiteEffect), new UIPropertyMetadata(1.0, PixelShaderConstantCallback(0)));

        public ColorToBlackAndWhiteEffect()
        {
            PixelShader = new PixelShader { UriSource = new Uri("pack://application:,,,/Dorralor.WPF.Controls;component/Shaders/ColorToBlackAndWhiteEffect.ps", UriKind.Absolute) };
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(DesaturationFactorProperty);
        }

        public Brush Input
        {
            get => (Brush)GetValue(InputProperty);
            set => SetValue(InputProperty, value);
        }

        public double DesaturationFactor
        {
            get => (double)GetValue(DesaturationFactorProperty);
            set => SetValue(DesaturationFactorProperty, value);
        }
    }
}
