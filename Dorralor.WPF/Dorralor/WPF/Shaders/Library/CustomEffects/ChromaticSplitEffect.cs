using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Dorralor.WPF.Shaders.Library.CustomEffects
{
    /// <summary>
    /// Splits the colour channels outwards from the centre, Displacement apart. The pixel shader is loaded from the resource Shaders/ChromaticSplitEffect.ps; each property is a
    /// shader constant, in register order.
    /// </summary>
    public class ChromaticSplitEffect : ShaderEffect
    {
        public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(ChromaticSplitEffect), 0);

        public static readonly DependencyProperty DisplacementProperty =
            DependencyProperty.Register(nameof(Displacement), typeof(double), typeof(ChromaticSplitEffect), new UIPropertyMetadata(0.02, PixelShaderConstantCallback(0)));

        public ChromaticSplitEffect()
        {
            PixelShader = new PixelShader { UriSource = new Uri("pack://application:,,,/Dorralor.WPF.Controls;component/Shaders/ChromaticSplitEffect.ps", UriKind.Absolute) };
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(DisplacementProperty);
        }

        public Brush Input
        {
            get => (Brush)GetValue(InputProperty);
            set => SetValue(InputProperty, value);
        }

        public double Displacement
        {
            get => (double)GetValue(DisplacementProperty);
            set => SetValue(DisplacementProperty, value);
        }
    }
}
