using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Dorralor.WPF.Shaders.Library.CustomEffects
{
    /// <summary>
    /// Displaces the input along a sine wave, WaveFactor deep. The pixel shader is loaded from the resource Shaders/WaterWaveEffect.ps; each property is a
    /// shader constant, in register order.
    /// </summary>
    public class WaterWaveEffect : ShaderEffect
    {
        public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(WaterWaveEffect), 0);

        public static readonly DependencyProperty WaveFactorProperty =
            DependencyProperty.Register(nameof(WaveFactor), typeof(double), typeof(WaterWaveEffect), new UIPropertyMetadata(0.02, PixelShaderConstantCallback(0)));

        public WaterWaveEffect()
        {
            PixelShader = new PixelShader { UriSource = new Uri("pack://application:,,,/Dorralor.WPF.Controls;component/Shaders/WaterWaveEffect.ps", UriKind.Absolute) };
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(WaveFactorProperty);
        }

        public Brush Input
        {
            get => (Brush)GetValue(InputProperty);
            set => SetValue(InputProperty, value);
        }

        public double WaveFactor
        {
            get => (double)GetValue(WaveFactorProperty);
            set => SetValue(WaveFactorProperty, value);
        }
    }
}
