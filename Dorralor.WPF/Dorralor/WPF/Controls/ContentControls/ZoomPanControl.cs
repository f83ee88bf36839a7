/*
 * Views content through two transforms, a scale and then a translation, which the template's
 * PART_Content receives in OnApplyTemplate. A content point p appears at p × scale + offset, and
 * every gesture edits only these two transforms. The first non-empty arrange queues ResetView
 * once. The mouse wheel and the minus key call ZoomAbout, which changes the scale and corrects the
 * offset around a fixed point. A left drag with the mouse captured moves the offset. Changing
 * either depth limit clamps the current scale into the new range.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Dorralor.WPF.Controls.ContentControls
{
    /// <summary>
    /// Shows its content scaled and moved: the mouse wheel zooms by ZoomStep about the pointer,
    /// within ZoomMinimumDepth..ZoomMaximumDepth; dragging pans while IsPanningEnabled; the minus
    /// key zooms out a step while IsAutomaticZoomingoutByKeypressEnabled. The first view, and
    /// ResetView(), fit the whole content when IsInitialViewFitted, else show it at full size.
    /// </summary>
    public class ZoomPanControl : ContentControl
    {
        public static readonly DependencyProperty IsPanningEnabledProperty =
            DependencyProperty.Register(nameof(IsPanningEnabled), typeof(bool), typeof(ZoomPanControl), new PropertyMetadata(true));

        public static readonly DependencyProperty IsInitialViewFittedProperty =
            DependencyProperty.Register(nameof(IsInitialViewFitted), typeof(bool), typeof(ZoomPanControl), new PropertyMetadata(true));

        public static readonly DependencyProperty IsAutomaticZoomingoutByKeypressEnabledProperty =
            DependencyProperty.Register(nameof(IsAutomaticZoomingoutByKeypressEnabled), typeof(bool), typeof(ZoomPanControl), new PropertyMetadata(false));

        public static readonly DependencyProperty ZoomStepProperty =
            DependencyProperty.Register(nameof(ZoomStep), typeof(double), typeof(ZoomPanControl), new PropertyMetadata(0.1));

        /// <summary>
        /// A new limit re-clamps the current scale by a ZoomAbout with factor 1. The pivot is the
        /// control's top-left corner, so only a scale outside the new range changes the view.
        /// </summary>
        public static readonly DependencyProperty ZoomMinimumDepthProperty =
            DependencyProperty.Register(nameof(ZoomMinimumDepth), typeof(double), typeof(ZoomPanControl), new PropertyMetadata(0.1, (o, e) => ((ZoomPanControl)o).ZoomAbout(1, default)));

        public static readonly DependencyProperty ZoomMaximumDepthProperty =
            DependencyProperty.Register(nameof(ZoomMaximumDepth), typeof(double), typeof(ZoomPanControl), new PropertyMetadata(10.0, (o, e) => ((ZoomPanControl)o).ZoomAbout(1, default)));

        private readonly ScaleTransform scale = new ScaleTransform();
        private readonly TranslateTransform translate = new TranslateTransform();
        /// <summary>
        /// Pointer position at the last move of a pan, and null when no pan is in progress.
        /// </summary>
        private Point? dragFrom;
        /// <summary>
        /// Ensures ArrangeOverride queues the first view only once. Later resizes keep the user's
        /// zoom and pan.
        /// </summary>
        private bool viewShown;

        static ZoomPanControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZoomPanControl), new FrameworkPropertyMetadata(typeof(ZoomPanControl)));
        }

        public ZoomPanControl()
        {
            // Focus is needed to receive the minus key. A transparent background makes empty areas
            // hit-testable, so wheel and drag work away from the content. Clipping hides content
            // that has been zoomed or moved past the edges.
            Focusable = true;
            ClipToBounds = true;
            Background = Brushes.Transparent;
        }

        public bool IsPanningEnabled { get => (bool)GetValue(IsPanningEnabledProperty); set => SetValue(IsPanningEnabledProperty, value); }
        public bool IsInitialViewFitted { get => (bool)GetValue(IsInitialViewFittedProperty); set => SetValue(IsInitialViewFittedProperty, value); }
        public bool IsAutomaticZoomingoutByKeypressEnabled { get => (bool)GetValue(IsAutomaticZoomingoutByKeypressEnabledProperty); set => SetValue(IsAutomaticZoomingoutByKeypressEnabledProperty, value); }
        public double ZoomStep { get => (double)GetValue(ZoomStepProperty); set => SetValue(ZoomStepProperty, value); }
        public double ZoomMinimumDepth { get => (double)GetValue(ZoomMinimumDepthProperty); set => SetValue(ZoomMinimumDepthProperty, value); }
        public double ZoomMaximumDepth { get => (double)GetValue(ZoomMaximumDepthProperty); set => SetValue(ZoomMaximumDepthProperty, value); }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (GetTemplateChild("PART_Content") is UIElement content)
                content.RenderTransform = new TransformGroup { Children = { scale, translate } };
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            var size = base.ArrangeOverride(arrangeBounds);
            // Content that is not a FrameworkElement never triggers the first view.
            if (!viewShown && size.Width > 0 && Content is FrameworkElement)
            {
                viewShown = true;
                // Loaded priority runs after the current layout pass, when the content's
                // ActualWidth and ActualHeight are known.
                Dispatcher.BeginInvoke(new Action(ResetView), System.Windows.Threading.DispatcherPriority.Loaded);
            }
            return size;
        }

        /// <summary>
        /// Fits the whole content into view, centred (IsInitialViewFitted), or shows it at full
        /// size from its top left.
        /// </summary>
        public void ResetView()
        {
            var content = Content as FrameworkElement;
            double factor = 1;
            if (IsInitialViewFitted && content != null && content.ActualWidth > 0 && content.ActualHeight > 0)
                factor = Math.Min(ActualWidth / content.ActualWidth, ActualHeight / content.ActualHeight);
            // A fit outside the depth limits is clamped, so the content may overflow or leave
            // margins. Even the full-size factor of 1 is pulled into the range.
            factor = Clamp(factor);
            scale.ScaleX = scale.ScaleY = factor;
            translate.X = IsInitialViewFitted && content != null ? (ActualWidth - content.ActualWidth * factor) / 2 : 0;
            translate.Y = IsInitialViewFitted && content != null ? (ActualHeight - content.ActualHeight * factor) / 2 : 0;
        }

        private double Clamp(double factor) => Math.Max(ZoomMinimumDepth, Math.Min(ZoomMaximumDepth, factor));

        /// <summary>
        /// Scales by the factor, kept within the depths, so the content point under the pointer
        /// stays where it is.
        /// </summary>
        private void ZoomAbout(double by, Point pointer)
        {
            // Uses ScaleX as the current factor because both axes are always set together.
            double before = scale.ScaleX, after = Clamp(before * by);
            // Keeps the content point under the pointer fixed. For example, pointer at 100, offset
            // 0 and scale 1→1.1 give an offset of 100 − 100×1.1 = −10, and content point 100 still
            // lands at 110 − 10 = 100.
            translate.X = pointer.X - (pointer.X - translate.X) * after / before;
            translate.Y = pointer.Y - (pointer.Y - translate.Y) * after / before;
            scale.ScaleX = scale.ScaleY = after;
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);
            // Up multiplies by 1.1 and down divides by 1.1 (with step 0.1), so one notch each way
            // returns to the same scale unless a limit was hit. The event is marked handled so an
            // enclosing ScrollViewer does not scroll as well.
            ZoomAbout(e.Delta > 0 ? 1 + ZoomStep : 1 / (1 + ZoomStep), e.GetPosition(this));
            e.Handled = true;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            Focus();
            // A pan starts only if the mouse could be captured. Capture keeps move events arriving
            // while the pointer is outside the control.
            if (IsPanningEnabled && CaptureMouse())
                dragFrom = e.GetPosition(this);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragFrom == null)
                return;
            var now = e.GetPosition(this);
            // Adds only the distance moved since the last event and then moves the reference
            // point. Panning is not limited, so content can be dragged fully out of view.
            translate.X += now.X - dragFrom.Value.X;
            translate.Y += now.Y - dragFrom.Value.Y;
            dragFrom = now;
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            // Ends any pan, and releases capture even if no pan was started.
            dragFrom = null;
            ReleaseMouseCapture();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (IsAutomaticZoomingoutByKeypressEnabled && (e.Key == Key.Subtract || e.Key == Key.OemMinus))
            {
                // A key has no pointer position, so the control's centre is the fixed point.
                ZoomAbout(1 / (1 + ZoomStep), new Point(ActualWidth / 2, ActualHeight / 2));
                e.Handled = true;
            }
        }
    }
}
