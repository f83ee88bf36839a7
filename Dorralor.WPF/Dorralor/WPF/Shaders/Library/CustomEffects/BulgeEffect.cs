using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Dorralor.WPF.Shaders.Library.CustomEffects
{
    /// <summary>
    /// Bulges (Amount over 0) or pinches (under 0) the middle of the input. The pixel shader is loaded from the resource Shaders/BulgeEffect.ps; each property is a
    /// shader constant, in register order.
    /// </summary>
    public class BulgeEffect : ShaderEffect
    {
        public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(BulgeEffect), 0);

        public static readonly DependencyProperty AmountProperty =
            DependencyProperty.Register(nameof(Amount), typeof(double), typeof(BulgeEffect), new UIPropertyMetadata(0.3, PixelShaderConstantCallback(0)));

        public BulgeEffect()
        {
            PixelShader = new PixelShader { UriSource = new Uri("pack://application:,,,/Dorralor.WPF.Controls;component/Shaders/BulgeEffect.ps", UriKind.Absolute) };
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(AmountProperty);
        }

        public Brush Input
        {
            get => (Brush)GetValue(InputProperty);
            set => SetValue(InputProperty, value);
        }

        public double Amount
        {
            get => (double)GetValue(AmountProperty);
            set => SetValue(AmountProperty, value);
        }
    }
}
