/*
 * Subclasses the up/down button child of a BinaryNumericUpDown so that its painting and mouse
 * messages can be customised. Mouse move and leave messages go to the owner, which works out which
 * half is hovered and stores it in PaintState. On WM_PAINT, default painting runs first; a
 * background, two button rectangles and arrow triangles are then drawn over it in the owner's
 * colours. The owner attaches this window in CreateHandle and clears the hover state through
 * ResetState when the cursor leaves the strip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Dorralor.WinForms.Controls.InputControls;

namespace BinaryNumericUpDownInterop
{
    internal class NumericUpDownNativeWindow : NativeWindow
    {
        /// <summary>
        /// Control whose child handle this window subclasses; colours, sizes, focus and border
        /// style are all read from it during painting.
        /// </summary>
        private BinaryNumericUpDown owner;
        /// <summary>
        /// Records which half of the button strip is hovered; the owner's HandleWindowMessage sets
        /// it, and painting reads it to lay out and colour the buttons.
        /// </summary>
        private PaintStateInfo paintState;

        /// <summary>
        /// Cursor position in owner client coordinates, refreshed on each DrawButtons call before
        /// the visibility check.
        /// </summary>
        private Point lastMouseLocation;

        public NumericUpDownNativeWindow( BinaryNumericUpDown  owner )
        {
            this.owner = owner;
        }

        /// <summary>
        /// Custom handling runs first, then the default window procedure; for WM_PAINT,
        /// HandleMessage also calls the base procedure itself before drawing on top.
        /// </summary>
        protected override void WndProc( ref Message m )
        {
            HandleMessage( ref m );

            base.WndProc( ref m );
        }

        internal PaintStateInfo  PaintState
        {
            get
            {
                return paintState;
            }
            set
            {
                paintState = value;
            }
        }

        /// <summary>
        /// Returns PaintState to the enum's default value, which the owner checks before repainting
        /// on leave.
        /// </summary>
        internal void ResetState()
        {
            paintState = default( PaintStateInfo );
        }

        private void HandleMessage( ref Message m )
        {
            switch ( m.Msg )
            {
                case 0x0200: // WM_MOUSEMOVE
                case 0x02A3: // WM_MOUSELEAVE
                    // The message is passed on unchanged, so default processing still follows in
                    // WndProc.
                    owner.HandleWindowMessage( ref m );
                    break;

                case 0x000f: // WM_PAINT
                    // Drawing goes onto this window, the up/down part, shifted by its location, so
                    // coordinates below are in the owner's client space.
                    Graphics graphics = Graphics.FromHwnd( Handle );
                    Point partLocation = Control.FromHandle( Handle ).Location;
                    graphics.TranslateTransform( -partLocation.X , -partLocation.Y );

                    // Clear the entire background, not just the clip region, just in case.
                    bool noBorder = ( owner.BorderStyle == BorderStyle.None );
                    // Without a border the fill stops one pixel short of the bottom, matching the
                    // offset of -1 used below.
                    Rectangle background = owner.ClientRectangle;
                    if ( noBorder )
                    {
                        background.Height -= 1;
                    }

                    using ( SolidBrush backBrush = new SolidBrush( owner.BackColor ) )
                    {
                        graphics.FillRectangle( backBrush, background );
                    }

                    // Offset is 1 with a border and -1 without; it shifts the vertical start of
                    // the clip and of the hovered button rectangles.
                    int offset = 1;
                    if ( noBorder )
                    {
                        offset = -1;
                    }

                    // Draw the edit control minus the top border.
                    {
                        Rectangle editBounds = owner.ClientRectangle;

                        editBounds.Y = offset;
                        editBounds.Height = editBounds.Height - 1;

                        // Default painting runs before the clip is narrowed, so the custom fills
                        // land over the system-drawn buttons; everything drawn afterwards is
                        // limited to editBounds, which starts at offset and is one pixel shorter
                        // than the client area.
                        base.WndProc( ref m );

                        graphics.IntersectClip( editBounds );
                    }

                    // The button strip width follows the system scroll-bar width, the same value
                    // HandleWindowMessage uses for hit testing.
                    int buttonWidth = SystemInformation.VerticalScrollBarWidth;

                    var upButton = new Rectangle( owner.ClientRectangle.Width - buttonWidth, 0, buttonWidth, owner.Height );

                    // The down rectangle starts at the client's right edge, outside the strip,
                    // unless the DownButton state moves it in; for example, client width 120 and
                    // button width 17 put the up rectangle at x 103 and the down rectangle at x
                    // 120.
                    var downButton = new Rectangle( owner.ClientRectangle.Width, -1, buttonWidth, owner.Height );

                    Rectangle buttonArea = owner.ClientRectangle;

                    if ( this.paintState == PaintStateInfo.UpButton )
                    {
                        upButton.Y = offset;
                        upButton.Height = upButton.Height - 1;

                        downButton.Y = offset;

                        buttonArea.Y = offset;
                        buttonArea.Height = ( buttonArea.Height / 2 );
                    }
                    if ( this.paintState == PaintStateInfo.DownButton )
                    {
                        // Example with a border (offset 1), client height 20 and control height
                        // 24: the down rectangle moves to x 103, y -1, and the up rectangle
                        // becomes y 20/2 + 1 = 11, height 24/2 - 1 = 11.
                        downButton = new Rectangle( owner.ClientRectangle.Width - buttonWidth, -1, buttonWidth, owner.Height );

                        upButton.Y = ( owner.ClientRectangle.Height / 2 ) + offset;
                        upButton.Height = upButton.Height / 2 - offset;

                        buttonArea.Y = offset;
                        buttonArea.Height = ( buttonArea.Height / 2 );
                    }

                    DrawButtons( graphics, upButton, downButton, buttonArea );

                    graphics.Dispose();

                    m.Result = IntPtr.Zero;

                    break;
            }
        }

        /// <summary>
        /// The whole buttonArea is filled as background before the two buttons.
        /// </summary>
        private void DrawButtons( Graphics graphics , Rectangle upButton , Rectangle downButton , Rectangle buttonArea )
        {
            lastMouseLocation = owner.PointToClient( Cursor.Position );

            if ( !owner.Visible )
                return;

            // Button fills are skipped when the owner has no child or its first child is hidden;
            // the arrows are still drawn.
            bool buttonsVisible = owner.Controls.Count > 0 && owner.Controls[0].Visible;

            // When the pressed and normal colours are equal, both buttons get the focus colour and
            // the strip gets no background; otherwise the strip takes the normal colour, and each
            // button turns to the focus colour when it is the hovered half or the owner has focus.
            if ( owner.UpDownArrowPressedBackColor.Equals( owner.UpDownButtonNormalBackColor ) )
            {
                if ( buttonsVisible )
                {
                    using ( SolidBrush upBrush = new SolidBrush( owner.UpDownButtonOnFocusBackColor ) )
                    {
                        graphics.FillRectangle( upBrush , upButton );
                    }
                }
                if ( buttonsVisible )
                {
                    using ( SolidBrush downBrush = new SolidBrush( owner.UpDownButtonOnFocusBackColor ) )
                    {
                        graphics.FillRectangle( downBrush , downButton );
                    }
                }
            }
            else
            {
                using ( SolidBrush areaBrush = new SolidBrush( owner.UpDownButtonNormalBackColor ) )
                {
                    graphics.FillRectangle( areaBrush , buttonArea );
                }

                if ( buttonsVisible )
                {
                    Color upColor = ( paintState == PaintStateInfo.UpButton || owner.Focused ) ? owner.UpDownButtonOnFocusBackColor : owner.UpDownButtonNormalBackColor;
                    using ( SolidBrush upBrush = new SolidBrush( upColor ) )
                    {
                        graphics.FillRectangle( upBrush , upButton );
                    }
                }
                if ( buttonsVisible )
                {
                    Color downColor = ( paintState == PaintStateInfo.DownButton || owner.Focused ) ? owner.UpDownButtonOnFocusBackColor : owner.UpDownButtonNormalBackColor;
                    using ( SolidBrush downBrush = new SolidBrush( downColor ) )
                    {
                        graphics.FillRectangle( downBrush , downButton );
                    }
                }
            }
            DrawArrow( graphics , upButton , 4 , 0 , DrawFlags.Up , owner.UpDownArrowsColor );

            DrawArrow( graphics , downButton , 4 , 0 , DrawFlags.Down , owner.UpDownArrowsColor );
        }

        /// <summary>
        /// Draws nothing when graphicsObject is not a Graphics or colorValue is neither a Color nor
        /// an int; an int is read as a packed ARGB value. The triangle's base lies on the
        /// horizontal centre line of bounds, shifted by offset.
        /// </summary>
        internal static void DrawArrow( object graphicsObject , Rectangle bounds , int size , int offset , DrawFlags direction , object colorValue )
        {
            Graphics graphics = graphicsObject as Graphics;
            if ( graphics == null )
            {
                return;
            }

            Color color;
            if ( colorValue is Color )
            {
                color = (Color)colorValue;
            }
            else if ( colorValue is int )
            {
                color = Color.FromArgb( (int)colorValue );
            }
            else
            {
                return;
            }

            using ( SolidBrush brush = new SolidBrush( color ) )
            {
                // Example: size 4 gives a base 8 wide and an apex Ceiling(4/2.0) = 2 pixels above
                // the centre for Up, below it otherwise.
                graphics.FillPolygon( brush , new PointF[] {

                    new PointF(bounds.Left + bounds.Width/2 - size, bounds.Top + bounds.Height/2 + offset),
                    new PointF(bounds.Left + bounds.Width/2, bounds.Top + bounds.Height/2  + ((direction == DrawFlags.Up)?- 1:1)*(int)Math.Ceiling(size/2.0) + offset),
                    new PointF(bounds.Left + bounds.Width/2 + size, bounds.Top + bounds.Height/2 + offset)
                        } , FillMode.Winding );
            }
        }
    }
}
