/*
 * A NumericUpDown whose up/down button strip is painted with configurable colours and hover
 * feedback. The colour properties hold the values that the subclassing native window reads when it
 * paints, and a system colour change resets them to SystemColors defaults. CreateHandle attaches
 * that native window to the first child control. After that, mouse move and leave messages from
 * either window reach HandleWindowMessage, which records the hovered half and invalidates the
 * strip so that the next WM_PAINT redraws it. Focus changes invalidate the children too, because
 * button colours depend on Focused.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using BinaryNumericUpDownInterop;
using NumericInput;
using System.ComponentModel;

namespace Dorralor.WinForms.Controls.InputControls
{
    [System.ComponentModel.ToolboxItem( true )]
    [System.Drawing.ToolboxBitmap( typeof( BinaryNumericUpDown ), "BinaryNumericUpDown.bmp" )]
    public class BinaryNumericUpDown : NumericUpDown
    {
        private bool initialized = false;
        private PaintStateInfo paintState = PaintStateInfo.UpButton;

        /// <summary>
        /// Defaults: the pressed colour is ControlDark, the focus colour ControlLight, the normal
        /// colour Control and both arrow colours ControlText.
        /// </summary>
        private Color pressedBackColor = BinaryNumericUpDown.GetDefaultBorderColor();
        private Color focusBackColor = BinaryNumericUpDown.GetDefaultArrowColor();
        private Color normalBackColor = BinaryNumericUpDown.GetDefaultButtonColor();
        private Color arrowsColor = SystemColors.ControlText;
        private Color alternateArrowsColor = SystemColors.ControlText;
        private Color borderColor;

        private BorderStateInfo borderState;

        private NumericWindow numericWindow;

        /// <summary>
        /// Stays null when the parent is itself a BinaryNumericUpDown, because CreateHandle then
        /// attaches no window; the code that uses it checks for null.
        /// </summary>
        internal NumericUpDownNativeWindow nativeWindow;
        private bool borderDirty;

        private FocusState focusState;
        private bool showBorderAlways;

        public BinaryNumericUpDown()
        {
            SetStyle( ControlStyles.AllPaintingInWmPaint |
                      ControlStyles.OptimizedDoubleBuffer, true );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            initialized = false;
        }

        protected override void OnSystemColorsChanged( EventArgs e )
        {
            base.OnSystemColorsChanged( e );

            // Replaces any colours assigned through the properties with the current system
            // defaults; BorderColor is left as it was set.
            pressedBackColor = GetDefaultBorderColor();
            focusBackColor = GetDefaultArrowColor();
            normalBackColor = GetDefaultButtonColor();
            arrowsColor = SystemColors.ControlText;
            alternateArrowsColor = SystemColors.ControlText;
            borderDirty = false;
            Invalidate();
        }

        protected override void OnGotFocus( EventArgs e )
        {
            base.OnGotFocus( e );
            // Passing true invalidates the button child as well, since its colours depend on
            // Focused.
            Invalidate( true );
        }

        protected override void OnLostFocus( EventArgs e )
        {
            base.OnLostFocus( e );
            Invalidate( true );
        }

        [DefaultValue( true )]
        [Description( "Gets or sets whethe the control is to be drawn with a \"flat\" look or with a 3D look." )]
        public bool DrawStyleIsFlat
        {
            // The getter returns true whatever is assigned and the setter stores nothing, so the
            // BorderColor setter takes its drawing branch whenever a handle exists.
            get { return true; }
            set
            {
            }
        }

        [Description( "Gets or sets the color of the internal buttons (where the Up & Down arrows are painted), when they are in pressed state." )]
        public Color UpDownArrowPressedBackColor
        {
            get
            {
                return pressedBackColor;
            }
            set
            {
                pressedBackColor = value;
            }
        }

        [Description( "Gets or sets the color of the internal buttons (where the Up & Down arrows are painted), when they are in focussed state (when the input focus is on them)." )]
        public Color UpDownButtonOnFocusBackColor
        {
            get
            {
                return focusBackColor;
            }
            set
            {
                focusBackColor = value;
            }
        }

        [Description( "Gets or sets the color of the internal buttons (where the Up & Down arrows are painted), when they are not in focussed state (when the input focus is not on them)." )]
        public Color UpDownButtonNormalBackColor
        {
            get
            {
                return normalBackColor;
            }
            set
            {
                normalBackColor = value;
            }
        }

        [Description( "Gets or sets the color of the Up and down arrow marks." )]
        public Color UpDownArrowsColor
        {
            get
            {
                return arrowsColor;
            }
            // Only this colour setter invalidates; the other colour setters take effect at the
            // next repaint.
            set
            {
                arrowsColor = value;
                if ( !IsHandleCreated )
                    return;

                Invalidate();
            }
        }

        [Description( "Gets or sets the color of the control's border, when the mouse is over it or it has the focus." )]
        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                //save the color for later
                borderColor = value;
                // Draws straight onto the control through CreateGraphics, so the border lasts only
                // until that area is next repainted. Example: the default pen width 1 gives
                // penWidth 1, so both rectangles measure Width-1 by Height-1, the first starting
                // at (-1,-1) and the second at (0,0).
                if ( DrawStyleIsFlat && IsHandleCreated )
                {
                    using ( System.Drawing.Graphics graphics = CreateGraphics() )
                    {
                        using ( Pen pen = new Pen( value ) )
                        {
                            int penWidth = (int)Math.Ceiling( pen.Width );
                            graphics.DrawRectangle( pen , penWidth - 2 , penWidth - 2 , Width - ( penWidth * 2 - 1 ) , Height - ( penWidth * 2 - 1 ) );
                            graphics.DrawRectangle( pen , 0 , 0 , Width - 1 , Height - 1 );
                        }
                    }
                }
            }
        }

        protected override void CreateHandle()
        {
            base.CreateHandle();

            ShowBorderAlways = true;

            // Only a control that is not hosted inside another one gets its own native window.
            if (!(Parent is BinaryNumericUpDown))
            {
                NumericUpDownNativeWindow window = new NumericUpDownNativeWindow(this);
                // Controls[0] is the up/down button child created by base.CreateHandle;
                // subclassing its handle routes its messages through
                // NumericUpDownNativeWindow.WndProc first.
                window.AssignHandle(Controls[0].Handle);
                nativeWindow = window;
            }
        }

        protected override void WndProc( ref Message m )
        {
            // Default processing runs first, so for WM_LBUTTONDOWN m.Result is read after the base
            // procedure has handled the message.
            base.WndProc( ref m );
            int hitTest;

            switch ( m.Msg )
            {
                case 512: // WM_MOUSEMOVE
                    HandleWindowMessage( ref m );
                    break;

                case 0x0201: // WM_LBUTTONDOWN
                    // focusState changes only while it is None, and this class assigns it nowhere
                    // else, so the first click with a matching result sets it for good.
                    if ( Enum.Equals( focusState , FocusState.None ) )
                    {
                        hitTest = (int)m.Result;

                        // A result of 6 (HTHSCROLL) or 7 (HTVSCROLL) picks one of two focus states;
                        // any other value leaves the state unchanged.
                        if ( hitTest == 6 )
                        {
                            this.focusState = FocusState.HorizontalScrollBar;
                            break;
                        }
                        if ( hitTest == 7 )
                        {
                            this.focusState = FocusState.VerticalScrollBar;
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }

                    break;
            }
        }

        [Browsable( false )]
        public new BorderStyle BorderStyle
        {
            get
            {
                return base.BorderStyle;
            }
            set
            {
                base.BorderStyle = value;
            }
        }

        [Description( "Gets or sets whether the control will always have its border displayed, even when the control is not currently in focus." )]
        public bool ShowBorderAlways
        {
            // The getter always returns true; the setter ignores value, sets the field to true,
            // then back to false when a handle already exists.
            get { return true; }
            set
            {
                showBorderAlways = true;

                if ( showBorderAlways )
                {
                    if ( IsHandleCreated )
                    {
                        showBorderAlways = false;
                    }
                }
            }
        }

        internal void RefreshBorder()
        {
            // Only forces the control visible; it does not itself repaint the border.
            Visible = true;
        }

        private void SelectAllText()
        {
            // Selects from index 0 across the whole current text; an empty Text gives a
            // zero-length selection.
            Select( 0 , Text.Length );
        }

        private int EnumChildCallback( IntPtr hwnd , IntPtr lParam )
        {
            return 1;
        }

        /// <summary>
        /// Repaints both halves of the button strip while the cursor is over it, so hover colours
        /// update on mouse move, and once more when it leaves the strip.
        /// </summary>
        internal void HandleWindowMessage( ref Message m )
        {
            // Called from this control's WndProc on mouse move and from the native window on mouse
            // move and leave; the cursor position is read again here rather than taken from the
            // message.
            Point ptMouse = PointToClient( Cursor.Position );

            int buttonWidth = SystemInformation.VerticalScrollBarWidth;
            // Example: client width 120, Height 24 and button width 17 give a strip at x 103,
            // width 17, height 24; its top half covers y 0 to 11 and the bottom half starts at y
            // 12.
            Rectangle rcArrowButtons = new Rectangle( ClientRectangle.Width - buttonWidth , 0 , buttonWidth , Height );
            bool buttonsVisible = Controls.Count > 0 && Controls[0].Visible;

            if ( rcArrowButtons.Contains( ptMouse ) && Visible )
            {
                Rectangle rcTopArrowButton = new Rectangle( rcArrowButtons.X , 0 , buttonWidth , Height / 2 );
                // The hover state is recorded only when a native window exists; a cursor in the
                // lower half sets DownButton.
                nativeWindow?.PaintState = rcTopArrowButton.Contains( ptMouse ) ? PaintStateInfo.UpButton : PaintStateInfo.DownButton;

                if ( buttonsVisible )
                {
                    Invalidate( rcTopArrowButton , true );
                }

                if ( buttonsVisible )
                {
                    Rectangle rcBottomArrowButton = rcTopArrowButton;
                    rcBottomArrowButton.Y += ( Height / 2 );
                    Invalidate( rcBottomArrowButton , true );
                }

                borderDirty = false;
            }
            else if ( nativeWindow != null && nativeWindow.PaintState != default( PaintStateInfo ) )
            {
                nativeWindow.ResetState();
                Invalidate( rcArrowButtons , true );
            }
        }

        internal static Color GetDefaultBorderColor()
        {
            return SystemColors.ControlDark;
        }

        internal static Color GetDefaultArrowColor()
        {
            return SystemColors.ControlLight;
        }

        internal static Color GetDefaultButtonColor()
        {
            return SystemColors.Control;
        }
    }
}
