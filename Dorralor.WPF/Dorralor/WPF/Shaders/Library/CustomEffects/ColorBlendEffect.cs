using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Dorralor.WPF.Shaders.Library.CustomEffects
{
    /// <summary>
    /// Washes BlendColor over the input, by its alpha. The pixel shader is loaded from the resource Shaders/ColorBlendEffect.ps; each property is a
    /// shader constant, in register order.
    /// </summary>
    public class ColorBlendEffect : ShaderEffect
    {
        public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(ColorBlendEffect), 0);

        public static readonly DependencyProperty BlendColorProperty =
            DependencyProperty.Register(nameof(BlendColor), typeof(Color), typeof(ColorBlendEffect), new UIPropertyMetadata(Colors.Transparent, PixelShaderConstantCallback(0)));

        public ColorBlendEffect()
        {
            PixelShader = new PixelShader { UriSource = new Uri("pack://application:,,,/Dorralor.WPF.Controls;component/Shaders/ColorBlendEffect.ps", UriKind.Absolute) };
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(BlendColorProperty);
        }

        public Brush Input
        {
            get => (Brush)GetValue(InputProperty);
            set => SetValue(InputProperty, value);
        }

        public Color BlendColor
        {
            get => (Color)GetValue(BlendColorProperty);
            set => SetValue(BlendColorProperty, value);
        }
    }
}
