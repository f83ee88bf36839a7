/*
 * Draws one key tip. The ribbon bar panel adds one to an element's adorner layer for each tip it
 * shows, and removes it when the tips hide.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Dorralor.WPF.Controls.Office
{
    /// <summary>
    /// Draws a key tip, the key in a small box, at the bottom centre of the element it adorns.
    /// </summary>
    internal sealed class BinaryKeyTipAdorner : Adorner
    {
        private readonly string key;

        public BinaryKeyTipAdorner(UIElement adorned, string key) : base(adorned)
        {
            this.key = key;
            // Mouse input passes through the tip to the element underneath.
            IsHitTestVisible = false;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            var text = new FormattedText(key, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, new Typeface("Segoe UI"), 11, Brushes.Black, 1.0);
            var size = AdornedElement.RenderSize;
            // The box is the text plus 4 units on each side and sits on the bottom edge. For a 60
            // by 40 element and text 10 by 15, it spans x 21 to 39 and y 23 to 40.
            var box = new Rect(size.Width / 2 - text.Width / 2 - 4, size.Height - text.Height - 2, text.Width + 8, text.Height + 2);
            drawingContext.DrawRoundedRectangle(new SolidColorBrush(Color.FromRgb(0xFF, 0xF8, 0xDC)), new Pen(Brushes.DimGray, 1), box, 2, 2);
            drawingContext.DrawText(text, new Point(box.X + 4, box.Y + 1));
        }
    }
}
