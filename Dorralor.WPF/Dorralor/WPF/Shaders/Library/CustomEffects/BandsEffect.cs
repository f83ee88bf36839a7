using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Dorralor.WPF.Shaders.Library.CustomEffects
{
    /// <summary>
    /// Posterises the input into bands, BandIntensity strong. The pixel shader is loaded from the resource Shaders/BandsEffect.ps; each property is a
    /// shader constant, in register order.
    /// </summary>
    public class BandsEffect : ShaderEffect
    {
        public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(BandsEffect), 0);

        public static readonly DependencyProperty BandIntensityProperty =
            DependencyProperty.Register(nameof(BandIntensity), typeof(double), typeof(BandsEffect), new UIPropertyMetadata(0.5, PixelShaderConstantCallback(0)));

        public BandsEffect()
        {
            PixelShader = new PixelShader { UriSource = new Uri("pack://application:,,,/Dorralor.WPF.Controls;component/Shaders/BandsEffect.ps", UriKind.Absolute) };
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(BandIntensityProperty);
        }

        public Brush Input
        {
            get => (Brush)GetValue(InputProperty);
            set => SetValue(InputProperty, value);
        }

        public double BandIntensity
        {
            get => (double)GetValue(BandIntensityProperty);
            set => SetValue(BandIntensityProperty, value);
        }
    }
}
