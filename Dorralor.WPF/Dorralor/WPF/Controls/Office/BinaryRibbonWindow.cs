/*
 * Extends the desktop window manager's glass frame over the client area when glass is asked for
 * and composition is on, and publishes the result in the read-only IsGlassShown. ApplyGlass runs
 * once the window handle exists and again whenever RenderGlassIfOSSupports changes. It swaps the
 * WPF background to transparent and back, keeping the old brush between calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace Dorralor.WPF.Controls.Office
{
    /// <summary>
    /// The window a ribbon sits in. With RenderGlassIfOSSupports, and where the desktop window
    /// manager composes, the glass frame is extended over the whole window; IsGlassShown tells
    /// the ribbon to leave its background transparent so the glass shows through it.
    /// </summary>
    public class BinaryRibbonWindow : Window
    {
        public static readonly DependencyProperty RenderGlassIfOSSupportsProperty =
            DependencyProperty.Register(nameof(RenderGlassIfOSSupports), typeof(bool), typeof(BinaryRibbonWindow),
                new PropertyMetadata(false, (o, e) => ((BinaryRibbonWindow)o).ApplyGlass()));

        private static readonly DependencyPropertyKey IsGlassShownPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(IsGlassShown), typeof(bool), typeof(BinaryRibbonWindow), new PropertyMetadata(false));

        public static readonly DependencyProperty IsGlassShownProperty = IsGlassShownPropertyKey.DependencyProperty;

        /// <summary>
        /// The field order matches the DWM MARGINS layout: left, right, top, bottom.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct Margins
        {
            public int Left, Right, Top, Bottom;
        }

        [DllImport("dwmapi.dll")]
        private static extern int DwmIsCompositionEnabled(out bool enabled);

        [DllImport("dwmapi.dll")]
        private static extern int DwmExtendFrameIntoClientArea(IntPtr window, ref Margins margins);

        private Brush backgroundBeforeGlass;

        public bool RenderGlassIfOSSupports
        {
            get => (bool)GetValue(RenderGlassIfOSSupportsProperty);
            set => SetValue(RenderGlassIfOSSupportsProperty, value);
        }

        public bool IsGlassShown => (bool)GetValue(IsGlassShownProperty);

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // The window handle first exists here. Calls from the property callback before this
            // point find no HwndSource and return early.
            ApplyGlass();
        }

        private void ApplyGlass()
        {
            var source = PresentationSource.FromVisual(this) as HwndSource;
            if (source == null)
                return;
            bool composed = false;
            // If dwmapi.dll is absent, composition counts as off.
            try
            {
                DwmIsCompositionEnabled(out composed);
            }
            catch (DllNotFoundException)
            {
            }
            bool glass = RenderGlassIfOSSupports && composed;
            SetValue(IsGlassShownPropertyKey, glass);
            // The brush is saved once, with null saved as white. A non-null saved value marks
            // glass as applied, so repeated calls don't overwrite the saved brush.
            if (glass && backgroundBeforeGlass == null)
            {
                backgroundBeforeGlass = Background ?? Brushes.White;
                Background = Brushes.Transparent;
            }
            else if (!glass && backgroundBeforeGlass != null)
            {
                Background = backgroundBeforeGlass;
                backgroundBeforeGlass = null;
            }
            if (!composed)
                return;
            // The WPF render target must be transparent for the glass behind it to show.
            source.CompositionTarget.BackgroundColor = glass ? Colors.Transparent : SystemColors.WindowColor;
            // Margins of -1 on all sides extend the frame over the whole client area, and all zero
            // return it to the normal frame.
            var margins = glass ? new Margins { Left = -1, Right = -1, Top = -1, Bottom = -1 } : new Margins();
            DwmExtendFrameIntoClientArea(source.Handle, ref margins);
        }
    }
}
