/*
 * Arranges the children evenly or at fixed angular steps around the centre of the panel.
 * MeasureOverride measures each child with unlimited space and, on any unbounded axis, asks for
 * four times the largest side of any child. ArrangeOverride relies on those desired sizes to pick
 * a radius and then centres each child on its point of the circle.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Dorralor.WPF.Controls.Panels
{
    /// <summary>
    /// Places its children on a circle, the first at RenderAngle degrees (0 at the top, clockwise).
    /// ItemsClosenessFactor draws them in towards the centre (the circle's radius is divided by
    /// it); ItemsGapAngleFactor sets the angle between neighbours to that many tens of degrees,
    /// where 0 spreads them evenly round the circle.
    /// </summary>
    public class CircularPanel : Panel
    {
        public static readonly DependencyProperty RenderAngleProperty =
            DependencyProperty.Register(nameof(RenderAngle), typeof(double), typeof(CircularPanel), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsArrange));

        public static readonly DependencyProperty ItemsClosenessFactorProperty =
            DependencyProperty.Register(nameof(ItemsClosenessFactor), typeof(double), typeof(CircularPanel), new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsArrange));

        public static readonly DependencyProperty ItemsGapAngleFactorProperty =
            DependencyProperty.Register(nameof(ItemsGapAngleFactor), typeof(double), typeof(CircularPanel), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsArrange));

        public double RenderAngle { get => (double)GetValue(RenderAngleProperty); set => SetValue(RenderAngleProperty, value); }
        public double ItemsClosenessFactor { get => (double)GetValue(ItemsClosenessFactorProperty); set => SetValue(ItemsClosenessFactorProperty, value); }
        public double ItemsGapAngleFactor { get => (double)GetValue(ItemsGapAngleFactorProperty); set => SetValue(ItemsGapAngleFactorProperty, value); }

        protected override Size MeasureOverride(Size availableSize)
        {
            var infinite = new Size(double.PositiveInfinity, double.PositiveInfinity);
            double largest = 0;
            foreach (UIElement child in InternalChildren)
            {
                child.Measure(infinite);
                // Tracks the larger of width and height of every child, so a wide or a tall child
                // counts the same.
                largest = Math.Max(largest, Math.Max(child.DesiredSize.Width, child.DesiredSize.Height));
            }
            // A bounded panel uses the shorter side; when either axis is unbounded the side is
            // four times the largest child.
            double side = double.IsInfinity(availableSize.Width) || double.IsInfinity(availableSize.Height)
                ? largest * 4 : Math.Min(availableSize.Width, availableSize.Height);
            return new Size(double.IsInfinity(availableSize.Width) ? side : availableSize.Width, double.IsInfinity(availableSize.Height) ? side : availableSize.Height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            int count = InternalChildren.Count;
            if (count == 0)
                return finalSize;
            double largest = 0;
            foreach (UIElement child in InternalChildren)
                largest = Math.Max(largest, Math.Max(child.DesiredSize.Width, child.DesiredSize.Height));
            // Half the shorter side minus half the largest child keeps that child inside the
            // panel; dividing by the closeness factor, floored at 0.01, pulls the circle in.
            // Example: 300×200 with a largest child of 40 gives 100 − 20 = 80, and a factor of 2
            // gives 40.
            double radius = Math.Max(0, Math.Min(finalSize.Width, finalSize.Height) / 2 - largest / 2) / Math.Max(0.01, ItemsClosenessFactor);
            // A factor of 3 gives 30° between neighbours; 0 or less spreads the children evenly,
            // for example 90° for four children.
            double step = ItemsGapAngleFactor > 0 ? ItemsGapAngleFactor * 10 : 360.0 / count;
            var centre = new Point(finalSize.Width / 2, finalSize.Height / 2);
            for (int i = 0; i < count; i++)
            {
                var child = InternalChildren[i];
                double angle = (RenderAngle + i * step) * Math.PI / 180;
                // Sine for X and minus cosine for Y put 0° at the top and make angles grow
                // clockwise, because Y grows downwards: 90° lands right of the centre.
                var at = new Point(centre.X + radius * Math.Sin(angle), centre.Y - radius * Math.Cos(angle));
                // The child is centred on its point at its desired size.
                child.Arrange(new Rect(new Point(at.X - child.DesiredSize.Width / 2, at.Y - child.DesiredSize.Height / 2), child.DesiredSize));
            }
            return finalSize;
        }
    }
}
