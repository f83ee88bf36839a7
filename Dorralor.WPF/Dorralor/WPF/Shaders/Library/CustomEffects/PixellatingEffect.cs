/*
 * Wraps a block-pixellating pixel shader as a WPF effect: the shader comes from a pack URI, Input
 * feeds sampler register s0, and the horizontal and vertical counts feed constant registers c0 and
 * c1. Each change is pushed to its register by the callback given at registration, and the
 * constructor pushes every value once so the shader starts with the defaults.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Dorralor.WPF.Shaders.Library.CustomEffects
{
    /// <summary>
    /// Quantises the input to blocks, HorizontalPixelCounts across and VerticalPixelCounts down. The pixel shader is loaded from the resource Shaders/PixellatingEffect.ps; each property is a
    /// shader constant, in register order.
    /// </summary>
    public class PixellatingEffect : ShaderEffect
    {
        public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(PixellatingEffect), 0);

        /// <summary>
        /// The default is written as 80f because metadata defaults must match the property type
        /// exactly; a double 80 would make registration throw.
        /// </summary>
        public static readonly DependencyProperty HorizontalPixelCountsProperty =
            DependencyProperty.Register(nameof(HorizontalPixelCounts), typeof(float), typeof(PixellatingEffect), new UIPropertyMetadata(80f, PixelShaderConstantCallback(0)));

        /// <summary>
        /// Register c1, after the horizontal count in c0; swapping the two indexes would swap the
        /// counts the shader sees.
        /// </summary>
        public static readonly DependencyProperty VerticalPixelCountsProperty =
            DependencyProperty.Register(nameof(VerticalPixelCounts), typeof(float), typeof(PixellatingEffect), new UIPropertyMetadata(80f, PixelShaderConstantCallback(1)));

        public PixellatingEffect()
        {
            PixelShader = new PixelShader { UriSource = new Uri("pack://application:,,,/Dorralor.WPF.Controls;component/Shaders/PixellatingEffect.ps", UriKind.Absolute) };
            // Without these calls the shader would read zero in c0 and c1 until a count was set,
            // since defaults fire no change callback.
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(HorizontalPixelCountsProperty);
            UpdateShaderValue(VerticalPixelCountsProperty);
        }

        public Brush Input
        {
            get => (Brush)GetValue(InputProperty);
            set => SetValue(InputProperty, value);
        }

        /// <summary>
        /// Typed float, unlike the other effects' double properties, so any value or binding must
        /// supply a float.
        /// </summary>
        public float HorizontalPixelCounts
        {
            get => (float)GetValue(HorizontalPixelCountsProperty);
            set => SetValue(HorizontalPixelCountsProperty, value);
        }

        public float VerticalPixelCounts
        {
            get => (float)GetValue(VerticalPixelCountsProperty);
            set => SetValue(VerticalPixelCountsProperty, value);
        }
    }
}
