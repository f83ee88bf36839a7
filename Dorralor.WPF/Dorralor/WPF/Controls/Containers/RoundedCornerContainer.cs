/*
 * Clips its content to a rounded rectangle that is rebuilt on every arrange pass, so the clip
 * follows the control's current size. CornerRadius is registered with AffectsArrange, so a new
 * radius starts an arrange and a new clip. The outline is built once per pass as a frozen
 * StreamGeometry.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Dorralor.WPF.Controls.Containers
{
    /// <summary>
    /// Clips its content to a rectangle with rounded corners, each corner its own CornerRadius.
    /// </summary>
    public class RoundedCornerContainer : ContentControl
    {
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register(nameof(CornerRadius), typeof(CornerRadius), typeof(RoundedCornerContainer),
                new FrameworkPropertyMetadata(new CornerRadius(8), FrameworkPropertyMetadataOptions.AffectsArrange));

        public CornerRadius CornerRadius
        {
            get => (CornerRadius)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            var size = base.ArrangeOverride(arrangeBounds);
            // The clip matches the arranged size, not the requested size, so content that
            // overflows the control is cut at the rounded edge.
            Clip = Outline(new Rect(size), CornerRadius);
            return size;
        }

        private static Geometry Outline(Rect r, CornerRadius c)
        {
            // Each radius is capped at half the shorter side so that neighbouring arcs never
            // overlap. For example, a 100×30 box with radius 20 gets corners of 15.
            double limit = System.Math.Min(r.Width, r.Height) / 2;
            double tl = System.Math.Min(c.TopLeft, limit), tr = System.Math.Min(c.TopRight, limit);
            double br = System.Math.Min(c.BottomRight, limit), bl = System.Math.Min(c.BottomLeft, limit);
            var geometry = new StreamGeometry();
            using (var g = geometry.Open())
            {
                // The figure is filled and closed so it works as a clip area. The segments are not
                // stroked because a clip is never drawn.
                g.BeginFigure(new Point(r.Left + tl, r.Top), true, true);
                g.LineTo(new Point(r.Right - tr, r.Top), false, false);
                // Each clockwise arc ends on the next straight side, so the outline runs round the
                // box clockwise, starting after the top-left corner.
                g.ArcTo(new Point(r.Right, r.Top + tr), new Size(tr, tr), 0, false, SweepDirection.Clockwise, false, false);
                g.LineTo(new Point(r.Right, r.Bottom - br), false, false);
                g.ArcTo(new Point(r.Right - br, r.Bottom), new Size(br, br), 0, false, SweepDirection.Clockwise, false, false);
                g.LineTo(new Point(r.Left + bl, r.Bottom), false, false);
                g.ArcTo(new Point(r.Left, r.Bottom - bl), new Size(bl, bl), 0, false, SweepDirection.Clockwise, false, false);
                g.LineTo(new Point(r.Left, r.Top + tl), false, false);
                g.ArcTo(new Point(r.Left + tl, r.Top), new Size(tl, tl), 0, false, SweepDirection.Clockwise, false, false);
            }
            // A frozen geometry cannot be modified afterwards and can be shared across threads.
            geometry.Freeze();
            return geometry;
        }
    }
}
