/*
 * Wraps an edge-outlining pixel shader as a WPF effect: the shader comes from a pack URI, Input
 * feeds sampler register s0, and EdgeIntensity and EdgeColor feed constant registers c0 and c1.
 * Each property change is pushed to its register by the callback given at registration, and the
 * constructor pushes every value once so the shader starts with the defaults.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Dorralor.WPF.Shaders.Library.CustomEffects
{
    /// <summary>
    /// Outlines the edges it finds in EdgeColor, EdgeIntensity bright. The pixel shader is loaded from the resource Shaders/GlowingEdgesEffect.ps; each property is a
    /// shader constant, in register order.
    /// </summary>
    public class GlowingEdgesEffect : ShaderEffect
    {
        public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(GlowingEdgesEffect), 0);

        public static readonly DependencyProperty EdgeIntensityProperty =
            DependencyProperty.Register(nameof(EdgeIntensity), typeof(double), typeof(GlowingEdgesEffect), new UIPropertyMetadata(1.0, PixelShaderConstantCallback(0)));

        /// <summary>
        /// Register c1; a Color reaches the shader as four floats, so EdgeColor's alpha is passed
        /// along with its red, green and blue.
        /// </summary>
        public static readonly DependencyProperty EdgeColorProperty =
            DependencyProperty.Register(nameof(EdgeColor), typeof(Color), typeof(GlowingEdgesEffect), new UIPropertyMetadata(Colors.White, PixelShaderConstantCallback(1)));

        public GlowingEdgesEffect()
        {
            // The .ps file is read from the Dorralor.WPF.Controls assembly's resources, so the
            // path must match where that file is built in.
            PixelShader = new PixelShader { UriSource = new Uri("pack://application:,,,/Dorralor.WPF.Controls;component/Shaders/GlowingEdgesEffect.ps", UriKind.Absolute) };
            UpdateShaderValue(InputProperty);
            // A default value never fires the change callback, so without these calls c0 and c1
            // would stay zero until a property was set.
            UpdateShaderValue(EdgeIntensityProperty);
            UpdateShaderValue(EdgeColorProperty);
        }

        public Brush Input
        {
            get => (Brush)GetValue(InputProperty);
            set => SetValue(InputProperty, value);
        }

        public double EdgeIntensity
        {
            get => (double)GetValue(EdgeIntensityProperty);
            set => SetValue(EdgeIntensityProperty, value);
        }

        public Color EdgeColor
        {
            get => (Color)GetValue(EdgeColorProperty);
            set => SetValue(EdgeColorProperty, value);
        }
    }
}
