using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Dorralor.WPF.Shaders.Library.CustomEffects
{
    /// <summary>
    /// Folds the input into mirrored wedges, turned by Rotation radians. The pixel shader is loaded from the resource Shaders/KaleidoscopeEffect.ps; each property is a
    /// shader constant, in register order.
    /// </summary>
    public class KaleidoscopeEffect : ShaderEffect
    {
        public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(KaleidoscopeEffect), 0);

        public static readonly DependencyProperty RotationProperty =
            DependencyProperty.Register(nameof(Rotation), typeof(double), typeof(KaleidoscopeEffect), new UIPropertyMetadata(0.0, PixelShaderConstantCallback(0)));

        public KaleidoscopeEffect()
        {
            PixelShader = new PixelShader { UriSource = new Uri("pack://application:,,,/Dorralor.WPF.Controls;component/Shaders/KaleidoscopeEffect.ps", UriKind.Absolute) };
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(RotationProperty);
        }

        public Brush Input
        {
            get => (Brush)GetValue(InputProperty);
            set => SetValue(InputProperty, value);
        }

        public double Rotation
        {
            get => (double)GetValue(RotationProperty);
            set => SetValue(RotationProperty, value);
        }
    }
}
