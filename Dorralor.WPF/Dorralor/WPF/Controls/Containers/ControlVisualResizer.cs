/*
 * Resizes a control by dragging thumbs that the template names PART_Grip plus an edge or corner.
 * OnApplyTemplate connects every thumb it finds to Resize and passes that thumb's name. Resize
 * splits the name into edges by substring, so a corner moves two edges. Dragging the left or top
 * edge also moves the control through its Margin, which keeps the opposite edge still. The drop
 * shadow lives on the PART_Body template part and is rebuilt whenever a shadow property changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Dorralor.WPF.Controls.Containers
{
    /// <summary>
    /// Wraps content with grippers on its edges and corners (PART_Grip* thumbs in the template,
    /// painted with GripperBrush and shown while IsGripperVisible); dragging one while
    /// IsGripperEnabled resizes the control. With IsDropShadowEnabled the content casts a shadow
    /// DropShadowDepth deep at DropShadowOpacity.
    /// </summary>
    public class ControlVisualResizer : ContentControl
    {
        /// <summary>
        /// No side can be dragged below this many device-independent pixels. Resize clamps both the
        /// grown and shrunk sizes to it.
        /// </summary>
        private const double SmallestSide = 40;

        public static readonly DependencyProperty IsGripperEnabledProperty =
            DependencyProperty.Register(nameof(IsGripperEnabled), typeof(bool), typeof(ControlVisualResizer), new PropertyMetadata(true));

        public static readonly DependencyProperty IsGripperVisibleProperty =
            DependencyProperty.Register(nameof(IsGripperVisible), typeof(bool), typeof(ControlVisualResizer), new PropertyMetadata(true));

        /// <summary>
        /// The three shadow properties share ShadowChanged, so a change to any of them rebuilds the
        /// whole effect.
        /// </summary>
        public static readonly DependencyProperty IsDropShadowEnabledProperty =
            DependencyProperty.Register(nameof(IsDropShadowEnabled), typeof(bool), typeof(ControlVisualResizer), new PropertyMetadata(false, ShadowChanged));

        public static readonly DependencyProperty DropShadowDepthProperty =
            DependencyProperty.Register(nameof(DropShadowDepth), typeof(double), typeof(ControlVisualResizer), new PropertyMetadata(5.0, ShadowChanged));

        public static readonly DependencyProperty DropShadowOpacityProperty =
            DependencyProperty.Register(nameof(DropShadowOpacity), typeof(double), typeof(ControlVisualResizer), new PropertyMetadata(0.5, ShadowChanged));

        public static readonly DependencyProperty GripperBrushProperty =
            DependencyProperty.Register(nameof(GripperBrush), typeof(Brush), typeof(ControlVisualResizer), new PropertyMetadata(Brushes.DimGray));

        /// <summary>
        /// Suffixes of the thumb part names. Resize tests each one by substring, so "TopLeft" moves
        /// both the top and the left edge.
        /// </summary>
        private static readonly string[] Grips = { "Left", "Top", "Right", "Bottom", "TopLeft", "TopRight", "BottomLeft", "BottomRight" };
        /// <summary>
        /// The element that carries the shadow. It stays null before the template is applied or
        /// when the template has no PART_Body.
        /// </summary>
        private FrameworkElement body;

        static ControlVisualResizer()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ControlVisualResizer), new FrameworkPropertyMetadata(typeof(ControlVisualResizer)));
        }

        public bool IsGripperEnabled { get => (bool)GetValue(IsGripperEnabledProperty); set => SetValue(IsGripperEnabledProperty, value); }
        public bool IsGripperVisible { get => (bool)GetValue(IsGripperVisibleProperty); set => SetValue(IsGripperVisibleProperty, value); }
        public bool IsDropShadowEnabled { get => (bool)GetValue(IsDropShadowEnabledProperty); set => SetValue(IsDropShadowEnabledProperty, value); }
        public double DropShadowDepth { get => (double)GetValue(DropShadowDepthProperty); set => SetValue(DropShadowDepthProperty, value); }
        public double DropShadowOpacity { get => (double)GetValue(DropShadowOpacityProperty); set => SetValue(DropShadowOpacityProperty, value); }
        public Brush GripperBrush { get => (Brush)GetValue(GripperBrushProperty); set => SetValue(GripperBrushProperty, value); }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            body = GetTemplateChild("PART_Body") as FrameworkElement;
            foreach (var name in Grips)
            {
                if (GetTemplateChild("PART_Grip" + name) is Thumb grip)
                {
                    // Each handler keeps the name of its own thumb, so one Resize method serves
                    // all eight grips.
                    var edges = name;
                    grip.DragDelta += (s, e) => Resize(edges, e.HorizontalChange, e.VerticalChange);
                }
            }
            // Shadow properties set before the template was applied found no body, so the shadow
            // is applied here once the body exists.
            ApplyShadow();
        }

        private static void ShadowChanged(DependencyObject o, DependencyPropertyChangedEventArgs e) => ((ControlVisualResizer)o).ApplyShadow();

        private void ApplyShadow()
        {
            // A null body makes this do nothing, so callbacks that fire before templating are
            // harmless. With the default depth 5, the blur radius is 10.
            if (body != null)
                body.Effect = IsDropShadowEnabled ? new DropShadowEffect { ShadowDepth = DropShadowDepth, Opacity = DropShadowOpacity, BlurRadius = DropShadowDepth * 2 } : null;
        }

        /// <summary>
        /// Moves the dragged edges: right and bottom grow the size; left and top grow it the
        /// other way and shift the control by the margin, so the opposite edge stays put.
        /// </summary>
        private void Resize(string edges, double dx, double dy)
        {
            if (!IsGripperEnabled)
                return;
            // An unset Width is NaN, so the first drag starts from the laid-out size and leaves an
            // explicit Width behind.
            double width = double.IsNaN(Width) ? ActualWidth : Width;
            double height = double.IsNaN(Height) ? ActualHeight : Height;
            var margin = Margin;
            if (edges.Contains("Right"))
                width = Math.Max(SmallestSide, width + dx);
            if (edges.Contains("Bottom"))
                height = Math.Max(SmallestSide, height + dy);
            if (edges.Contains("Left"))
            {
                // Dragging left gives a negative dx, so the width grows. For example, width 100
                // and dx -20 give 120 and shift Margin.Left by -20, so the right edge stays put.
                // Dragging right by 80 clamps the width at 40, and the margin shifts by 60.
                double grown = Math.Max(SmallestSide, width - dx);
                margin.Left += width - grown;
                width = grown;
            }
            if (edges.Contains("Top"))
            {
                double grown = Math.Max(SmallestSide, height - dy);
                margin.Top += height - grown;
                height = grown;
            }
            // Width, height and margin are written together at the end, after every edge of a
            // corner has been applied.
            Width = width;
            Height = height;
            Margin = margin;
        }
    }
}
