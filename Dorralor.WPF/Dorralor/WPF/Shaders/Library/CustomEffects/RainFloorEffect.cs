using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Dorralor.WPF.Shaders.Library.CustomEffects
{
    /// <summary>
    /// Distorts the input as if rain fell on it, RainFloorActivityFactor busy. The pixel shader is loaded from the resource Shaders/RainFloorEffect.ps; each property is a
    /// shader constant, in register order.
    /// </summary>
    public class RainFloorEffect : ShaderEffect
    {
        public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(RainFloorEffect), 0);

        public static readonly DependencyProperty RainFloorActivityFactorProperty =
            DependencyProperty.Register(nameof(RainFloorActivityFactor), typeof(double), typeof(RainFloorEffect), new UIPropertyMetadata(0.5, PixelShaderConstantCallback(0)));

        public RainFloorEffect()
        {
            PixelShader = new PixelShader { UriSource = new Uri("pack://application:,,,/Dorralor.WPF.Controls;component/Shaders/RainFloorEffect.ps", UriKind.Absolute) };
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(RainFloorActivityFactorProperty);
        }

        public Brush Input
        {
            get => (Brush)GetValue(InputProperty);
            set => SetValue(InputProperty, value);
        }

        public double RainFloorActivityFactor
        {
            get => (double)GetValue(RainFloorActivityFactorProperty);
            set => SetValue(RainFloorActivityFactorProperty, value);
        }
    }
}
