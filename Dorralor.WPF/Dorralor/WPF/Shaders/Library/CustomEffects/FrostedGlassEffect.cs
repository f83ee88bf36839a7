using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Dorralor.WPF.Shaders.Library.CustomEffects
{
    /// <summary>
    /// Scatters the input as etched glass does, Frostiness far. The pixel shader is loaded from the resource Shaders/FrostedGlassEffect.ps; each property is a
    /// shader constant, in register order.
    /// </summary>
    public class FrostedGlassEffect : ShaderEffect
    {
        public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(FrostedGlassEffect), 0);

        public static readonly DependencyProperty FrostinessProperty =
            DependencyProperty.Register(nameof(Frostiness), typeof(double), typeof(FrostedGlassEffect), new UIPropertyMetadata(0.01, PixelShaderConstantCallback(0)));

        public FrostedGlassEffect()
        {
            PixelShader = new PixelShader { UriSource = new Uri("pack://application:,,,/Dorralor.WPF.Controls;component/Shaders/FrostedGlassEffect.ps", UriKind.Absolute) };
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(FrostinessProperty);
        }

        public Brush Input
        {
            get => (Brush)GetValue(InputProperty);
            set => SetValue(InputProperty, value);
        }

        public double Frostiness
        {
            get => (double)GetValue(FrostinessProperty);
            set => SetValue(FrostinessProperty, value);
        }
    }
}
