/*
 * Plays a click ripple: a left press starts two animations at once, one on each template ellipse.
 * Each ellipse scales up from a fifth of its size while fading out, and the outer one runs longer
 * than the inner. OnApplyTemplate must run first to find the ellipses. A template without them
 * leaves the control silent instead of failing. Every click restarts both animations from the
 * start.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace Dorralor.WPF.Controls.CommandVisuals
{
    /// <summary>
    /// Wraps any content in two bubbles, an outer and an inner layer, that swell to
    /// BubbleExpansionFactor times the control's size and fade when it is clicked; with
    /// ShouldRunOnTop they run over the content, else behind it.
    /// </summary>
    public class BubbleControl : ContentControl
    {
        public static readonly DependencyProperty BubbleExpansionFactorProperty =
            DependencyProperty.Register(nameof(BubbleExpansionFactor), typeof(double), typeof(BubbleControl), new PropertyMetadata(1.5));

        public static readonly DependencyProperty BubbleOuterLayerBrushProperty =
            DependencyProperty.Register(nameof(BubbleOuterLayerBrush), typeof(Brush), typeof(BubbleControl), new PropertyMetadata(Brushes.LightSkyBlue));

        public static readonly DependencyProperty BubbleInnerLayerBrushProperty =
            DependencyProperty.Register(nameof(BubbleInnerLayerBrush), typeof(Brush), typeof(BubbleControl), new PropertyMetadata(Brushes.SteelBlue));

        public static readonly DependencyProperty ShouldRunOnTopProperty =
            DependencyProperty.Register(nameof(ShouldRunOnTop), typeof(bool), typeof(BubbleControl), new PropertyMetadata(true));

        /// <summary>
        /// Template parts found by OnApplyTemplate. Either is null when the template does not
        /// define it, and Swell skips a null part.
        /// </summary>
        private Ellipse outer, inner;

        static BubbleControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BubbleControl), new FrameworkPropertyMetadata(typeof(BubbleControl)));
        }

        public double BubbleExpansionFactor
        {
            get => (double)GetValue(BubbleExpansionFactorProperty);
            set => SetValue(BubbleExpansionFactorProperty, value);
        }

        public Brush BubbleOuterLayerBrush
        {
            get => (Brush)GetValue(BubbleOuterLayerBrushProperty);
            set => SetValue(BubbleOuterLayerBrushProperty, value);
        }

        public Brush BubbleInnerLayerBrush
        {
            get => (Brush)GetValue(BubbleInnerLayerBrushProperty);
            set => SetValue(BubbleInnerLayerBrushProperty, value);
        }

        public bool ShouldRunOnTop
        {
            get => (bool)GetValue(ShouldRunOnTopProperty);
            set => SetValue(ShouldRunOnTopProperty, value);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            outer = GetTemplateChild("PART_OuterBubble") as Ellipse;
            inner = GetTemplateChild("PART_InnerBubble") as Ellipse;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Both layers start on the same press. The outer runs 700 ms and the inner 450 ms, so
            // the inner bubble has vanished while the outer one is still growing.
            base.OnMouseLeftButtonDown(e);
            Swell(outer, TimeSpan.FromMilliseconds(700));
            Swell(inner, TimeSpan.FromMilliseconds(450));
        }

        private void Swell(Ellipse bubble, TimeSpan duration)
        {
            if (bubble == null)
                return;
            // A new transform on every click drops any animation still running on the previous
            // one, so a rapid second click restarts the ripple rather than stacking on it.
            var scale = new ScaleTransform(0.2, 0.2);
            bubble.RenderTransform = scale;
            // With the default factor 1.5, the bubble grows from 0.2 to 1.5 times its laid-out
            // size, or 7.5-fold. QuadraticEase defaults to EaseOut, so it grows fast and then
            // slows.
            var grow = new DoubleAnimation(0.2, BubbleExpansionFactor, duration) { EasingFunction = new QuadraticEase() };
            // One timeline drives both axes, so the bubble stays in proportion all the way
            // through.
            scale.BeginAnimation(ScaleTransform.ScaleXProperty, grow);
            scale.BeginAnimation(ScaleTransform.ScaleYProperty, grow);
            // Opacity falls from 1 to 0 over the same duration, so the bubble is invisible by the
            // time it reaches full size.
            bubble.BeginAnimation(OpacityProperty, new DoubleAnimation(1, 0, duration));
        }
    }
}
