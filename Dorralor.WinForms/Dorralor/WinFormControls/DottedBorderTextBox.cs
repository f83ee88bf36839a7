using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

namespace Dorralor.WinFormControls
{
    /// <summary>
    /// Custom control that inherits the standard .NET TextBox control.
    /// It draws a modern or dotted border around a standard windows forms TextBox.
    /// </summary>
    internal sealed class DottedBorderTextBox : System.Windows.Forms.TextBox
    {
        #region private enum

        /// <summary>
        /// Win32 DrawText format flags.
        /// </summary>
        [Flags()]
        private enum TextFormatFlags
        {
            /// <summary>
            /// These values match the Win32 DT_ constants, so they can be passed straight to
            /// DrawText. Top and Left are both 0 because they are the defaults.
            /// </summary>
            Top = 0,
            Left = 0,
            Center = 1,
            Right = 2,
            VerticalCenter = 4,
            Bottom = 8,
            WordBreak = 16,
            SingleLine = 32,
            ExpandTabs = 64,
            TabStop = 128,
            NoClip = 256,
            ExternalLeading = 512,
            CalculateRectangle = 1024,
            NoPrefix = 2048,
            Internal = 4096,
            EditControl = 8192,
            PathEllipsis = 16384,
            EndEllipsis = 32768,
            ModifyString = 65536,
            RightToLeftReading = 131072,
            WordEllipsis = 262144,
        }

        #endregion

        #region structures

        /// <summary>
        /// Sequential layout of four ints matches the Win32 RECT structure that GetWindowRect and
        /// DrawText fill.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct NativeRect
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
        #endregion

        #region public properties
        /// <summary>
        /// Gets or sets dot border depth.
        /// </summary>
        public int DotBorderDepth
        {
            get
            {
                return this.PDotBorderDepth;
            }

            set
            {
                this.PDotBorderDepth = value;
                // Update after Invalidate repaints at once, without waiting for the message queue
                // to be idle.
                this.Invalidate();
                this.Update();
            }
        }

                 /// <summary>
        /// Gets or sets space between border dot.
        /// </summary>
        public int DotBorderGap
        {
            get
            {
                return this.PDotBorderGap;
            }

            set
            {
                this.PDotBorderGap = value;
                this.Invalidate();
                this.Update();
            }
        }

        /// <summary>
        /// Gets or sets DrawBorder enum to modify border style.
        /// </summary>
        public BorderState DrawBorder
        {
            get
            {
                return this.PBorderState;
            }

            set
            {
                this.PBorderState = value;
                this.Invalidate();
                this.Update();
            }
        }

        /// <summary>
        /// Gets or sets PShowBorderAlways property to decide show always.
        /// </summary>
        public bool ShowBorderAlways
        {
            get
            {
                return this.PShowBorderAlways;
            }

            set
            {
                this.PShowBorderAlways = value;
                if (this.PShowBorderAlways == true)
                {
                    // While ShowBorderAlways is true, the mouse and focus handlers return early,
                    // so this state stays in place until something else changes it.
                    this.drawState = ControlState.Hot;
                    this.Invalidate();
                    this.Update();
                }
                else
                {
                    this.drawState = ControlState.Normal;
                    this.Invalidate();
                    this.Update();
                }
            }
        }    

        /// <summary>
        /// Sets control style to extended.
        /// </summary>
        public bool ExtendedState
        {
            set
            {
                this.PExtendedState = value;
                // Turning the extended style on forces the Hot look.
                if (value == true)
                {
                    this.drawState = ControlState.Hot;
                    this.Invalidate();
                    this.Update();
                }
                else
                {
                    if (this.PShowBorderAlways)
                    {
                        this.drawState = ControlState.Normal;
                        this.Invalidate();
                        this.Update();
                    }
                    else
                    {
                        // Without ShowBorderAlways, leaving the extended style goes back to None,
                        // the sunken look. From None the mouse and focus handlers do not change
                        // the state again.
                        this.drawState = ControlState.None;
                    }

                    this.Invalidate();
                }

                this.Update();
            }

            get
            {
                return this.PExtendedState;
            }
        }

        /// <summary>
        /// Gets or sets Border color for Extended style.
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return this.PBorderColor;
            }

            set
            {
                this.PBorderColor = value;
                this.Invalidate();
                this.Update();
            }
        }
        #endregion

        #region constructors and destructors

        /// <summary>
        /// This is constructor of DottedBorderTextBox object.
        /// </summary>
        public DottedBorderTextBox()
        {
            // Private Variable
            this.drawState = ControlState.None;
            // Defaults: dashes 5 pixels long with a gap of 5, a plain one-colour border, and the
            // sunken None look until a property changes it.
            this.PDotBorderDepth = 4;
            this.PDotBorderGap = 5;
            this.PBorderState = BorderState.Normal;
            this.PShowBorderAlways = false;
            this.PExtendedState = false;
            this.PBorderColor = System.Drawing.SystemColors.ControlDarkDark;

            // Public Variable.
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        #endregion

        #region non-public methods

        /// <summary>
        /// This methos is used to draw custom drawn rounded corner rectangle.
        /// </summary>
        /// <param name="gr">paint argument. It comes from PaintEventArgs e.</param>
        /// <param name="curpen">System.Drawing.Pen object.</param>
        /// <param name="topLeft">System.Drawing.Point object. Specify rectangle top left.</param>
        /// <param name="bottomRight">System.Drawing.Point object. Specify rectangle's bottom right.</param>
        /// <param name="percentage">percentage of curve size.</param>
        private void DrawRoundRectangle(Graphics gr, Pen curpen, System.Drawing.Point topLeft, System.Drawing.Point bottomRight, Int32 percentage)
        {
            var left = Math.Min(topLeft.X, bottomRight.X);
            var right = Math.Max(topLeft.X, bottomRight.X);
            var top = Math.Min(topLeft.Y, bottomRight.Y);
            var bottom = Math.Max(topLeft.Y, bottomRight.Y);

            // The curve size is a percentage of each side; for example a width of 100 at 20 gives
            // a curve width of 20. A percentage of 0 makes arcs of zero size.
            Int32 curveWidth = (right - left) * percentage / 100;
            Int32 curveHeight = (bottom - top) * percentage / 100;

            // Top right arc
            var path = new System.Drawing.Drawing2D.GraphicsPath();
            // The arcs are added clockwise from the top-right, and the last line joins the
            // top-left arc back toward the first.
            path.AddArc(right - curveWidth, top, curveWidth, curveHeight, 270, 90);

            // Bottom right arc
            path.AddArc(right - curveWidth, bottom - curveHeight, curveWidth, curveHeight, 0, 90);

            // Bottom left arc
            path.AddArc(left, bottom - curveHeight, curveWidth, curveHeight, 90, 90);

            // Top left arc
            path.AddArc(left, top, curveWidth, curveHeight, 180, 90);

            // Top horizontal
            path.AddLine(left + curveWidth, top, right - (curveWidth / 2), top);

            gr.DrawPath(curpen, path);
        }

         #endregion

         #region overridden methods
        /// <summary>
        /// This method is used to handle "mouse enter" event.
        /// Decides drawstate.
        /// </summary>
        /// <param name="e">EvenArgs.</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            if (this.PShowBorderAlways == true)
            {
                return;
            }

            // From None the state is left as is. Hover only switches between Hot and Normal after
            // the state has already left None.
            if (this.drawState != ControlState.None)
            {
                this.drawState = ControlState.Hot;
            }

            this.Invalidate();
        }

        /// <summary>
        /// This method is used to occurs when mouse has leaved control
        /// area.
        /// Decides drawstate.
        /// </summary>
        /// <param name="e">EvenArgs.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            if (this.PShowBorderAlways == true)
            {
                return;
            }

            // The hot look stays while the focus is inside the control, even after the mouse
            // leaves.
            if (this.drawState != ControlState.None && this.ContainsFocus == false)
            {
                this.drawState = ControlState.Normal;
                this.Invalidate();
            }
        }

        /// <summary>
        /// This method is used to handle "Got Focus" event.
        /// Decides drawstate according to control's status properties.
        /// </summary>
        /// <param name="e">EvenArgs.</param>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);

            if (this.PShowBorderAlways == true)
            {
                return;
            }

            // Focus follows the same rule as hover: None is never left here.
            if (this.drawState != ControlState.None)
            {
                this.drawState = ControlState.Hot;
            }

            this.Invalidate();
        }

        /// <summary>
        /// This method is used to handle "Lost Focus" event.
        /// Decides drawstate according to control's status properties.
        /// </summary>
        /// <param name="e">EvenArgs.</param>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            if (this.PShowBorderAlways == true)
            {
                return;
            }

            // Losing focus goes back to Normal even if the mouse is still over the control.
            if (this.drawState != ControlState.None)
            {
                this.drawState = ControlState.Normal;
            }

            this.Invalidate();
        }

        /// <summary>
        /// Override for WndProc.
        /// Handles Paint event.
        /// </summary>
        /// <param name="m">Message to be handled.</param>
         protected override void WndProc(ref Message m)
        {
            // Always make only fixed single border.
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            // The base paint runs first, so the border, and for a disabled control its background
            // and text, are drawn over what it painted.
            base.WndProc(ref m);

            // Custom draw when Message type is Paint event.
            if (m.Msg == 0x00f)
            {
                // WM_PAINT (0x000F). The border is drawn on the window DC after the base class
                // paints, and a disabled control always gets the Disable look, whatever drawState
                // holds.
                this.PaintBorder(base.Enabled ? this.drawState : ControlState.Disable);
            }

        }

        #endregion

        #region private methods
        /// <summary>
        /// This is main drawing method.
        /// Draws the border for the given state on the window device context.
        /// </summary>
        /// <param name="drawState">My ControlState.</param>
        private void PaintBorder(ControlState drawState)
        {
            NativeRect windowRect = new NativeRect();
            // GetWindowRect returns screen coordinates, but the window DC has its origin at the
            // window's top-left corner. The next lines shift the rectangle to start at 0,0; for
            // example screen Left 100 and Right 220 become Left 0 and Right 120.
            GetWindowRect(base.Handle, ref windowRect);
            windowRect.Right -= windowRect.Left;
            windowRect.Bottom -= windowRect.Top;
            windowRect.Left = windowRect.Top = 0;

            // Left and Top are 0 here, so Right and Bottom double as width and height.
            var bounds = new System.Drawing.Rectangle(windowRect.Left, windowRect.Top, windowRect.Right, windowRect.Bottom);
            // GetWindowDC covers the whole window, non-client frame included, which is where the
            // border lives.
            var hdc = GetWindowDC(base.Handle);
            var graphics = System.Drawing.Graphics.FromHdc(hdc);

            try
            {
                using (System.Drawing.Pen windowPen = new System.Drawing.Pen(System.Drawing.SystemBrushes.Window))
                {
                    // This clears the ring just inside the outer edge, pixels 1 to Width-2, so
                    // traces of an earlier state do not show through.
                    graphics.DrawRectangle(windowPen, bounds.Left + 1, bounds.Top + 1, bounds.Width - 3, bounds.Height - 3);
                }

                switch (drawState)
                {
                    case ControlState.Normal:
                        using (System.Drawing.Pen normalPen = new System.Drawing.Pen(System.Drawing.SystemBrushes.Window))
                        {
                            // GDI+ DrawRectangle draws Width+1 pixels wide, so Width-1 puts the
                            // right edge on the last pixel column.
                            graphics.DrawRectangle(normalPen, bounds.Left, bounds.Top, bounds.Width - 1, bounds.Height - 1);
                        }

                        break;
                    case ControlState.None:
                        // Sunken look: the top and left edges are dark and the bottom and right
                        // edges are light.
                        using (System.Drawing.Pen darkPen = new System.Drawing.Pen(System.Drawing.SystemBrushes.ControlDark))
                        {
                            using System.Drawing.Pen darkDarkPen = new System.Drawing.Pen(System.Drawing.SystemBrushes.ControlDarkDark);

                            graphics.DrawLine(darkPen, bounds.Left, bounds.Top, bounds.Right - 2, bounds.Top);
                            graphics.DrawLine(darkDarkPen, bounds.Left, bounds.Top + 1, bounds.Right - 2, bounds.Top + 1);
                            graphics.DrawLine(darkPen, bounds.Left, bounds.Top, bounds.Left, bounds.Bottom - 2);
                            graphics.DrawLine(darkDarkPen, bounds.Left + 1, bounds.Top, bounds.Left + 1, bounds.Bottom - 2);

                            using System.Drawing.Pen windowLinePen = new System.Drawing.Pen(System.Drawing.SystemBrushes.Window);
                            using System.Drawing.Pen lightPen = new System.Drawing.Pen(System.Drawing.SystemBrushes.ControlLight);

                            graphics.DrawLine(windowLinePen, bounds.Left, bounds.Bottom, bounds.Right, bounds.Bottom);
                            graphics.DrawLine(lightPen, bounds.Left + 2, bounds.Bottom - 2, bounds.Right - 2, bounds.Bottom - 2);
                            graphics.DrawLine(lightPen, bounds.Right - 2, bounds.Top + 2, bounds.Right - 2, bounds.Bottom - 2);
                            graphics.DrawLine(windowLinePen, bounds.Right, bounds.Top, bounds.Right, bounds.Bottom);

                            // With ShowBorderAlways set, the second inner line on the bottom and
                            // right is painted over with the window colour.
                            if (this.PShowBorderAlways)
                            {
                                graphics.DrawLine(windowLinePen, bounds.Left + 1, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
                                graphics.DrawLine(windowLinePen, bounds.Right - 1, bounds.Top + 1, bounds.Right - 1, bounds.Bottom - 1);
                            }
                        }

                        break;
                    case ControlState.Hot:
                        if (this.PBorderState == BorderState.Normal)
                        {
                            using System.Drawing.Pen borderPen = new System.Drawing.Pen(this.PBorderColor);
                            graphics.DrawRectangle(borderPen, bounds.Left, bounds.Top, bounds.Width - 1, bounds.Height - 1);
                        }
                        else
                        {
                            using System.Drawing.Pen hotWindowPen = new System.Drawing.Pen(System.Drawing.SystemBrushes.Window);
                            graphics.DrawRectangle(hotWindowPen, bounds.Left, bounds.Top, bounds.Width - 1, bounds.Height - 1);

                            using (Pen curpen = new System.Drawing.Pen(this.BorderColor))
                            {
                                // Top dotted line
                                for (Int32 x = bounds.Left; x < bounds.Width; x = x + this.PDotBorderGap + 1)
                                {
                                    graphics.DrawLine(curpen, new System.Drawing.Point(x, bounds.Top), new System.Drawing.Point(x + this.PDotBorderDepth, bounds.Top));
                                }

                                // This sets the last pixel of the top edge, so the corner is
                                // filled whatever phase the dash pattern ends on.
                                graphics.DrawLine(curpen, new System.Drawing.Point(bounds.Width - 1, bounds.Top), new System.Drawing.Point(bounds.Width, bounds.Top));

                                // Bottom dotted line
                                for (Int32 x = bounds.Left; x < bounds.Width; x = x + this.PDotBorderGap + 1)
                                {
                                    graphics.DrawLine(curpen, new System.Drawing.Point(x, bounds.Bottom - 1), new System.Drawing.Point(x + this.PDotBorderDepth, bounds.Bottom - 1));
                                }

                                graphics.DrawLine(curpen, new System.Drawing.Point(bounds.Width - 1, bounds.Bottom - 1), new System.Drawing.Point(bounds.Width, bounds.Bottom - 1));

                                // Left dotted line
                                for (Int32 y = bounds.Top; y < bounds.Bottom; y = y + this.PDotBorderGap + 1)
                                {
                                    graphics.DrawLine(curpen, new System.Drawing.Point(bounds.Left, y), new System.Drawing.Point(bounds.Left, y + this.PDotBorderDepth));
                                }

                                // This closes the top-left corner pixel.
                                graphics.DrawLine(curpen, new System.Drawing.Point(bounds.Left, bounds.Top + 1), new System.Drawing.Point(bounds.Left, bounds.Top));

                                // Right dotted line
                                for (Int32 y = bounds.Top; y < bounds.Bottom; y = y + this.PDotBorderGap + 1)
                                {
                                    graphics.DrawLine(curpen, new System.Drawing.Point(bounds.Right - 1, y), new System.Drawing.Point(bounds.Right - 1, y + this.PDotBorderDepth));
                                }

                                // This closes the bottom-left corner pixel.
                                graphics.DrawLine(curpen, new System.Drawing.Point(bounds.Left, bounds.Bottom - 1), new System.Drawing.Point(bounds.Left, bounds.Bottom));
                            }
                        }

                        break;
                    case ControlState.Disable:
                        // In the extended style a disabled box keeps the window background.
                        // Otherwise it uses the Control colour and the sunken frame.
                        if (this.ExtendedState)
                        {
                            graphics.FillRectangle(System.Drawing.SystemBrushes.Window, bounds);
                            // The text is drawn here by hand in ControlDark, after the fill has
                            // covered the window.
                            Size textSize = MeasureText(graphics, this.Text, this.Font);
                            // The text is centred vertically; for example a height of 20 and a
                            // text height of 13 give a top of 3. The +1 keeps it off the left
                            // border pixel.
                            Point textLocation = new System.Drawing.Point(bounds.Left + 1, bounds.Top + ((bounds.Height - textSize.Height) / 2));

                            // Text Color setting.
                            if (base.PasswordChar != '\0')
                            {
                                // A password box shows one mask character for each character of
                                // the text, so the real text is never painted.
                                string maskedText = new string(base.PasswordChar, this.Text.Length);
                                graphics.DrawString(maskedText, this.Font, System.Drawing.SystemBrushes.ControlDark, textLocation);
                            }
                            else
                            {
                                graphics.DrawString(this.Text, this.Font, System.Drawing.SystemBrushes.ControlDark, textLocation);
                            }

                            using System.Drawing.Pen inactivePen = new System.Drawing.Pen(System.Drawing.SystemColors.InactiveBorder);
                            if (this.PBorderState == BorderState.Normal)
                            {
                                graphics.DrawRectangle(inactivePen, bounds.Left, bounds.Top, bounds.Width - 1, bounds.Height - 1);
                            }
                            else
                            {
                                using System.Drawing.Pen extendedWindowPen = new System.Drawing.Pen(System.Drawing.SystemBrushes.Window);
                                graphics.DrawRectangle(extendedWindowPen, bounds.Left, bounds.Top, bounds.Width - 1, bounds.Height - 1);

                                using (Pen curpen = new System.Drawing.Pen(System.Drawing.SystemColors.InactiveBorder))
                                {
                                    // Top dotted line
                                    for (Int32 x = bounds.Left; x < bounds.Width; x = x + this.PDotBorderGap + 1)
                                    {
                                        graphics.DrawLine(curpen, new System.Drawing.Point(x, bounds.Top), new System.Drawing.Point(x + this.PDotBorderDepth, bounds.Top));
                                    }

                                    graphics.DrawLine(curpen, new System.Drawing.Point(bounds.Width - 1, bounds.Top), new System.Drawing.Point(bounds.Width, bounds.Top));

                                    // Bottom dotted line
                                    for (Int32 x = bounds.Left; x < bounds.Width; x = x + this.PDotBorderGap + 1)
                                    {
                                        graphics.DrawLine(curpen, new System.Drawing.Point(x, bounds.Bottom - 1), new System.Drawing.Point(x + this.PDotBorderDepth, bounds.Bottom - 1));
                                    }

                                    graphics.DrawLine(curpen, new System.Drawing.Point(bounds.Width - 1, bounds.Bottom - 1), new System.Drawing.Point(bounds.Width, bounds.Bottom - 1));

                                    // Left dotted line
                                    for (Int32 y = bounds.Top; y < bounds.Bottom; y = y + this.PDotBorderGap + 1)
                                    {
                                        graphics.DrawLine(curpen, new System.Drawing.Point(bounds.Left, y), new System.Drawing.Point(bounds.Left, y + this.PDotBorderDepth));
                                    }

                                    graphics.DrawLine(curpen, new System.Drawing.Point(bounds.Left, bounds.Top + 1), new System.Drawing.Point(bounds.Left, bounds.Top));

                                    // Right dotted line
                                    for (Int32 y = bounds.Top; y < bounds.Bottom; y = y + this.PDotBorderGap + 1)
                                    {
                                        graphics.DrawLine(curpen, new System.Drawing.Point(bounds.Right - 1, y), new System.Drawing.Point(bounds.Right - 1, y + this.PDotBorderDepth));
                                    }

                                    graphics.DrawLine(curpen, new System.Drawing.Point(bounds.Left, bounds.Bottom - 1), new System.Drawing.Point(bounds.Left, bounds.Bottom));
                                }
                            }
                        }
                        else
                        {
                            // The non-extended disabled look is a filled Control background with
                            // the text in ControlDark.
                            graphics.FillRectangle(System.Drawing.SystemBrushes.Control, bounds);
                            Size textSize = MeasureText(graphics, this.Text, this.Font);
                            Point textLocation = new System.Drawing.Point(bounds.Left + 1, bounds.Top + ((bounds.Height - textSize.Height) / 2));

                            // Text Color setting.
                            if (base.PasswordChar != '\0')
                            {
                                string maskedText = new string(base.PasswordChar, this.Text.Length);
                                graphics.DrawString(maskedText, this.Font, System.Drawing.SystemBrushes.ControlDark, textLocation);
                            }
                            else
                            {
                                graphics.DrawString(this.Text, this.Font, System.Drawing.SystemBrushes.ControlDark, textLocation);
                            }

                            using (System.Drawing.Pen disabledDarkPen = new System.Drawing.Pen(System.Drawing.SystemBrushes.ControlDark))
                            {
                                using System.Drawing.Pen disabledDarkDarkPen = new System.Drawing.Pen(System.Drawing.SystemBrushes.ControlDarkDark);

                                graphics.DrawLine(disabledDarkPen, bounds.Left, bounds.Top, bounds.Right - 2, bounds.Top);
                                graphics.DrawLine(disabledDarkDarkPen, bounds.Left, bounds.Top + 1, bounds.Right - 2, bounds.Top + 1);
                                graphics.DrawLine(disabledDarkPen, bounds.Left, bounds.Top, bounds.Left, bounds.Bottom - 2);
                                graphics.DrawLine(disabledDarkDarkPen, bounds.Left + 1, bounds.Top, bounds.Left + 1, bounds.Bottom - 2);

                                using System.Drawing.Pen highlightPen = new System.Drawing.Pen(System.Drawing.SystemBrushes.ControlLightLight);

                                // The bottom and right edges use ControlLightLight, which gives
                                // the disabled box the same sunken shape as the None state.
                                graphics.DrawLine(highlightPen, bounds.Left, bounds.Bottom, bounds.Right, bounds.Bottom);
                                graphics.DrawLine(highlightPen, bounds.Left + 1, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
                                graphics.DrawLine(highlightPen, bounds.Right - 1, bounds.Top + 1, bounds.Right - 1, bounds.Bottom - 1);
                                graphics.DrawLine(highlightPen, bounds.Right, bounds.Top, bounds.Right, bounds.Bottom);
                            }
                        }

                        break;
                }
            }
            finally
            {
                // The Graphics built on the DC is disposed first, and only then is the DC released
                // with ReleaseDC.
                graphics.Dispose();
            }

            ReleaseDC(base.Handle, hdc);
        }

        #endregion

        #region static methods
        /// <summary>
        /// This is helper method to calculated font size.
        /// </summary>
        /// <param name="graphics">My graphics object.</param>
        /// <param name="text">My text.</param>
        /// <param name="font">My font.</param>
        /// <returns>Returns Size object of font.</returns>
        private static Size MeasureText(Graphics graphics, string text, Font font)
        {
            // While GetHdc holds the DC, the Graphics object must not be used until ReleaseHdc is
            // called.
            var hDC = graphics.GetHdc();
            // ToHfont creates a GDI font that is not managed, and it has to be deleted with
            // DeleteObject.
            var hFont = font.ToHfont();

            // The old object is kept so it can be selected back in. A GDI font should not be
            // deleted while it is still selected into a DC.
            var hOld = SelectObject(hDC, hFont);

            NativeRect r;
            r.Left = 0;
            r.Right = 0;
            r.Top = 0;
            r.Bottom = 0;

            // An empty text gives length 0 and a zero-width rectangle.
            var nLen = text.Length;
            // DT_CALCRECT only measures: DrawText grows the rectangle to fit the text and draws
            // nothing. With DT_SINGLELINE the height is one line.
            const int wFormat = (int)(TextFormatFlags.CalculateRectangle | TextFormatFlags.SingleLine);
            DrawText(hDC, text, nLen, ref r, wFormat);

            // The old object goes back into the DC before the font is deleted, in this order.
            SelectObject(hDC, hOld);
            DeleteObject(hFont);

            graphics.ReleaseHdc(hDC);
            return new Size(r.Right - r.Left, r.Bottom - r.Top);
        }
        #endregion

        #region control interop method

        /// <summary>
        /// This is interop method to get the bounding rectangle of a window.
        /// </summary>
        /// <param name="hWnd">Handle of window.</param>
        /// <param name="lpRect">Rectangle receiving the window bounds.</param>
        /// <returns>Returns boolean indicating status of method.</returns>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        private static extern bool GetWindowRect(IntPtr hWnd, ref NativeRect lpRect);

        /// <summary>
        /// Interop method for windows device context.
        /// </summary>
        /// <param name="hWnd">Handle of window.</param>
        /// <returns>System.IntPtr object of windows device context.</returns>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);

        /// <summary>
        /// Interop method to release windows device context.
        /// </summary>
        /// <param name="hWnd">My window handle.</param>
        /// <param name="hDC">My windows device context.</param>
        /// <returns>Release status.</returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        /// <summary>
        /// Select windows handle to graphics.
        /// It is required to set font bcck.
        /// </summary>
        /// <param name="hDC">My devide context.</param>
        /// <param name="hObject">My object handle.</param>
        /// <returns>Returns handle of selected object.</returns>
        [DllImport("gdi32.dll")]
        private static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        /// <summary>
        /// Interop method for handle windows object.
        /// </summary>
        /// <param name="hObject">Object to delete.</param>
        /// <returns>Delete status.</returns>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Interop method for calculated size of strings.
        /// </summary>
        /// <param name="hDC">Handle of DC</param>
        /// <param name="lpString">String to be measured</param>
        /// <param name="nCount">Length of String</param>
        /// <param name="lpRect">Rectangle to measure</param>
        /// <param name="uFormat">WindowsStyle to specify</param>
        /// <returns>Measured height of the string.</returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int DrawText(IntPtr hDC, string lpString, int nCount, ref NativeRect lpRect, int uFormat);

        #endregion
        #region Enum

        /// <summary>
        /// Control draw state.
        /// </summary>
        private enum ControlState
        {
            /// <summary>
            /// None.
            /// </summary>
            None,

            /// <summary>
            /// Mouse is hovering.
            /// </summary>
            Hot,

            /// <summary>
            /// Control is not focused.
            /// </summary>
            Normal,

            /// <summary>
            /// Disable.
            /// </summary>
            Disable,
        }
        #endregion
        #region PrivateData

        /// <summary>
        /// Holds the current state of the control
        /// </summary>
        private ControlState drawState;

        /// <summary>
        /// Private variable for Dot border depth. 
        /// </summary>
        private Int32 PDotBorderDepth;

        #endregion
 

        #region Enum

        /// <summary>
        /// Border style.
        /// </summary>
        public enum BorderState
        {
            /// <summary>
            /// Normal border style.
            /// </summary>
            Normal,

            /// <summary>
            /// Dotted border style.
            /// </summary>
            Dotted,
        }
        #endregion

        #region PrivateData

        /// <summary>
        /// Private variable for Dot border gap.
        /// </summary>
        private Int32 PDotBorderGap;

        /// <summary>
        /// Private variable for Dot border style.
        /// </summary>
        private BorderState PBorderState;

        /// <summary>
        /// Private variable for Show border always.
        /// </summary>
        private Boolean PShowBorderAlways;

        /// <summary>
        /// Private variable for Extended Style.
        /// </summary>
        private Boolean PExtendedState;

        /// <summary>
        /// Private variable for Border color.
        /// </summary>
        private Color PBorderColor;

        #endregion

    }
}
