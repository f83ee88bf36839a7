using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Dorralor.WPF.Shaders.Library.CustomEffects
{
    /// <summary>
    /// Turns the input into a hexagonal mosaic of cells HexSize wide (of the input's width). The pixel shader is loaded from the resource Shaders/HexPixellateEffect.ps; each property is a
    /// shader constant, in register order.
    /// </summary>
    public class HexPixellateEffect : ShaderEffect
    {
        public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(HexPixellateEffect), 0);

        public static readonly DependencyProperty HexSizeProperty =
            DependencyProperty.Register(nameof(HexSize), typeof(double), typeof(HexPixellateEffect), new UIPropertyMetadata(0.02, PixelShaderConstantCallback(0)));

        public HexPixellateEffect()
        {
            PixelShader = new PixelShader { UriSource = new Uri("pack://application:,,,/Dorralor.WPF.Controls;component/Shaders/HexPixellateEffect.ps", UriKind.Absolute) };
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(HexSizeProperty);
        }

        public Brush Input
        {
            get => (Brush)GetValue(InputProperty);
            set => SetValue(InputProperty, value);
        }

        public double HexSize
        {
            get => (double)GetValue(HexSizeProperty);
            set => SetValue(HexSizeProperty, value);
        }
    }
}
