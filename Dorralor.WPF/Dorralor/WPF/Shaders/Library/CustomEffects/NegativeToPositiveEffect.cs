using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Dorralor.WPF.Shaders.Library.CustomEffects
{
    /// <summary>
    /// Inverts every colour channel of the input. The pixel shader is loaded from the resource Shaders/NegativeToPositiveEffect.ps; each property is a
    /// shader constant, in register order.
    /// </summary>
    public class NegativeToPositiveEffect : ShaderEffect
    {
        public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(NegativeToPositiveEffect), 0);

        public NegativeToPositiveEffect()
        {
            PixelShader = new PixelShader { UriSource = new Uri("pack://application:,,,/Dorralor.WPF.Controls;component/Shaders/NegativeToPositiveEffect.ps", UriKind.Absolute) };
            UpdateShaderValue(InputProperty);
        }

        public Brush Input
        {
            get => (Brush)GetValue(InputProperty);
            set => SetValue(InputProperty, value);
        }
    }
}
