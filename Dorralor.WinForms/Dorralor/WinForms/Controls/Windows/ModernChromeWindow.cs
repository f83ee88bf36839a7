/*
 * A borderless form that paints its own title bar and caption buttons and handles clicks, hover,
 * dragging and maximise/restore itself. The title bar is a TitlebarHeight strip at the top of the
 * client area; Padding, SetClientSizeCore and OnControlAdded keep the laid-out content below it.
 * Mouse handlers keep hotButton, pressedButton and dragging up to date and repaint only that
 * strip. OnPaint reads that state through ButtonBrush to choose each button's fill.
 * ToggleMaximized stores the normal bounds so a later restore can bring them back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dorralor.WinForms.Controls.Windows;

/// <summary>
/// A borderless form that draws its own chrome: a title bar with the icon and TitlebarText, and
/// minimise, maximise/restore and close buttons painted with their state brushes. The title bar
/// sits above the client area the designer lays out: child controls are moved down by its height
/// and the client size grows by it.
/// </summary>
public class ModernChromeWindow : Form
{
    public const int TitlebarHeight = 30;
    private const int CommandButtonWidth = 46;

    /// <summary>
    /// None is zero, so a fresh field means no button. Minimize to Close run left to right, and
    /// ButtonBounds and the paint and hit loops rely on that order.
    /// </summary>
    private enum CommandButton { None, Minimize, MaximizeRestore, Close }

    /// <summary>
    /// hotButton is the button under the pointer; pressedButton is the one that took the left
    /// press, kept until the mouse is released.
    /// </summary>
    private CommandButton hotButton, pressedButton;
    private WindowChromeTheme windowChromeTheme;
    private string titlebarText = "";
    /// <summary>
    /// The client point where the drag started; OnMouseMove moves the window by the pointer's
    /// offset from it.
    /// </summary>
    private Point dragStart;
    /// <summary>
    /// Stays empty until ToggleMaximized first maximises, and ToggleMaximized tests that to pick
    /// its restore size.
    /// </summary>
    private Rectangle boundsBeforeMaximized;
    private bool dragging;

    public ModernChromeWindow()
    {
        FormBorderStyle = FormBorderStyle.None;
        Padding = new Padding(0, TitlebarHeight, 0, 0);
        // ResizeRedraw repaints the whole form when it resizes, since the buttons are placed from
        // the right edge.
        SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);

        // Normal and disabled fills are transparent, so the title bar colour or background image
        // shows behind those buttons.
        BackgroundNormalMinimizeCommandButton = new SolidBrush(Color.Transparent);
        BackgroundNormalMaximizeRestoreCommandButton = new SolidBrush(Color.Transparent);
        BackgroundNormalCloseCommandButton = new SolidBrush(Color.Transparent);
        BackgroundHotMinimizeCommandButton = new SolidBrush(Color.LightGray);
        BackgroundHotMaximizeRestoreCommandButton = new SolidBrush(Color.LightGray);
        BackgroundHotCloseCommandButton = new SolidBrush(Color.Red);
        BackgroundPressedMinimizeCommandButton = new SolidBrush(Color.DarkGray);
        BackgroundPressedMaximizeRestoreCommandButton = new SolidBrush(Color.DarkGray);
        BackgroundPressedCloseCommandButton = new SolidBrush(Color.DarkRed);
        BackgroundDisabledMinimizeCommandButton = new SolidBrush(Color.Transparent);
        BackgroundDisabledMaximizeRestoreCommandButton = new SolidBrush(Color.Transparent);
        BackgroundDisabledCloseCommandButton = new SolidBrush(Color.Transparent);
        WindowChromeTitleTextBrush = new SolidBrush(SystemColors.ControlText);
        WindowChromeTitleTextBrushWhenTitlebarBackgroundIsTransparent = new SolidBrush(SystemColors.ControlText);
    }

    [Browsable(false)] public SolidBrush BackgroundNormalMinimizeCommandButton { get; }
    [Browsable(false)] public SolidBrush BackgroundNormalMaximizeRestoreCommandButton { get; }
    [Browsable(false)] public SolidBrush BackgroundNormalCloseCommandButton { get; }
    [Browsable(false)] public SolidBrush BackgroundHotMinimizeCommandButton { get; }
    [Browsable(false)] public SolidBrush BackgroundHotMaximizeRestoreCommandButton { get; }
    [Browsable(false)] public SolidBrush BackgroundHotCloseCommandButton { get; }
    [Browsable(false)] public SolidBrush BackgroundPressedMinimizeCommandButton { get; }
    [Browsable(false)] public SolidBrush BackgroundPressedMaximizeRestoreCommandButton { get; }
    [Browsable(false)] public SolidBrush BackgroundPressedCloseCommandButton { get; }
    [Browsable(false)] public SolidBrush BackgroundDisabledMinimizeCommandButton { get; }
    [Browsable(false)] public SolidBrush BackgroundDisabledMaximizeRestoreCommandButton { get; }
    [Browsable(false)] public SolidBrush BackgroundDisabledCloseCommandButton { get; }
    [Browsable(false)] public SolidBrush WindowChromeTitleTextBrush { get; }
    [Browsable(false)] public SolidBrush WindowChromeTitleTextBrushWhenTitlebarBackgroundIsTransparent { get; }

    [Description("Gets or sets the size the window takes when it is restored from a maximised state it started in.")]
    public Size DefaultNormalWindowSize { get; set; } = new Size(300, 300);

    [Description("Gets or sets the colours of the title bar and of the caption glyphs.")]
    public WindowChromeTheme WindowChromeTheme
    {
        get { return windowChromeTheme; }
        set { windowChromeTheme = value; Invalidate(); }
    }

    [Description("Gets or sets the text drawn in the title bar.")]
    public string TitlebarText
    {
        get { return titlebarText; }
        // A null value is stored as "", and the form's own Text is kept equal to it.
        set { titlebarText = value ?? ""; Text = titlebarText; Invalidate(); }
    }

    private Color TitlebarColor => windowChromeTheme == WindowChromeTheme.Dark ? Color.FromArgb(32, 32, 32) : Color.FromArgb(243, 243, 243);

    private Color GlyphColor => windowChromeTheme == WindowChromeTheme.Dark ? Color.White : Color.Black;

    /// <summary>
    /// With a background image the title bar is left unfilled, so the image shows through it.
    /// </summary>
    private bool TitlebarIsTransparent => BackgroundImage != null;

    protected override void SetClientSizeCore(int x, int y)
    {
        // Requested client heights get the title bar added, so the designer's area stays whole:
        // asking for 300x200 gives base 300x230.
        base.SetClientSizeCore(x, y + TitlebarHeight);
    }

    protected override void OnControlAdded(ControlEventArgs e)
    {
        base.OnControlAdded(e);
        // Docked controls are placed inside Padding, which already leaves room for the title bar;
        // an undocked control at Top 10 ends up at Top 40.
        if (e.Control.Dock == DockStyle.None)
            e.Control.Top += TitlebarHeight;
    }

    private Rectangle ButtonBounds(CommandButton button)
    {
        // Gives the slot counted from the right: Close 1, MaximizeRestore 2, Minimize 3. At a
        // client width of 400, Minimize starts at 400 - 3 * 46 = 262, MaximizeRestore at 308 and
        // Close at 354.
        int fromRight = CommandButton.Close - button + 1;
        return new Rectangle(ClientSize.Width - fromRight * CommandButtonWidth, 0, CommandButtonWidth, TitlebarHeight);
    }

    private bool IsButtonEnabled(CommandButton button)
    {
        // Close is always enabled; the other two follow the form's MinimizeBox and MaximizeBox.
        return button == CommandButton.Close || (button == CommandButton.Minimize ? MinimizeBox : MaximizeBox);
    }

    private CommandButton ButtonAt(Point p)
    {
        for (var b = CommandButton.Minimize; b <= CommandButton.Close; b++)
            if (ButtonBounds(b).Contains(p))
                return b;
        return CommandButton.None;
    }

    private SolidBrush ButtonBrush(CommandButton button)
    {
        // Disabled wins over pressed, pressed over hot, and hot over normal.
        if (!IsButtonEnabled(button))
            return button == CommandButton.Minimize ? BackgroundDisabledMinimizeCommandButton : button == CommandButton.MaximizeRestore ? BackgroundDisabledMaximizeRestoreCommandButton : BackgroundDisabledCloseCommandButton;
        if (button == pressedButton)
            return button == CommandButton.Minimize ? BackgroundPressedMinimizeCommandButton : button == CommandButton.MaximizeRestore ? BackgroundPressedMaximizeRestoreCommandButton : BackgroundPressedCloseCommandButton;
        if (button == hotButton)
            return button == CommandButton.Minimize ? BackgroundHotMinimizeCommandButton : button == CommandButton.MaximizeRestore ? BackgroundHotMaximizeRestoreCommandButton : BackgroundHotCloseCommandButton;
        return button == CommandButton.Minimize ? BackgroundNormalMinimizeCommandButton : button == CommandButton.MaximizeRestore ? BackgroundNormalMaximizeRestoreCommandButton : BackgroundNormalCloseCommandButton;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        var g = e.Graphics;
        var bar = new Rectangle(0, 0, ClientSize.Width, TitlebarHeight);
        if (!TitlebarIsTransparent)
        {
            using (var barBrush = new SolidBrush(TitlebarColor))
                g.FillRectangle(barBrush, bar);
        }

        // The text starts at 8 pixels, or at 30 when a 16-pixel icon sits at 8, centred vertically
        // at y 7.
        int textLeft = 8;
        if (Icon != null && ShowIcon)
        {
            g.DrawIcon(Icon, new Rectangle(8, (TitlebarHeight - 16) / 2, 16, 16));
            textLeft = 30;
        }
        // The text runs up to the Minimize button and is cut with an ellipsis, so it never draws
        // under the buttons.
        var textBounds = new Rectangle(textLeft, 0, ButtonBounds(CommandButton.Minimize).Left - textLeft, TitlebarHeight);
        using (var format = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
        {
            g.DrawString(TitlebarText, Font, TitlebarIsTransparent ? WindowChromeTitleTextBrushWhenTitlebarBackgroundIsTransparent : WindowChromeTitleTextBrush, textBounds, format);
        }

        for (var b = CommandButton.Minimize; b <= CommandButton.Close; b++)
        {
            var r = ButtonBounds(b);
            g.FillRectangle(ButtonBrush(b), r);
            // Disabled buttons draw a gray glyph over their disabled fill.
            var glyph = IsButtonEnabled(b) ? GlyphColor : Color.Gray;
            using (var pen = new Pen(glyph))
            {
                // The centre of a 46x30 button is 23 and 15 pixels in from its corner; each glyph
                // spans about 5 pixels either side of it.
                int cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2;
                if (b == CommandButton.Minimize)
                    g.DrawLine(pen, cx - 5, cy, cx + 5, cy);
                else if (b == CommandButton.Close)
                {
                    g.DrawLine(pen, cx - 5, cy - 5, cx + 5, cy + 5);
                    g.DrawLine(pen, cx - 5, cy + 5, cx + 5, cy - 5);
                }
                else if (WindowState == FormWindowState.Maximized)
                {
                    // When maximised the button shows restore: an 8x8 square shifted down and
                    // left, plus two lines for the top and right edges of a square behind it.
                    g.DrawRectangle(pen, cx - 5, cy - 3, 8, 8);
                    g.DrawLine(pen, cx - 3, cy - 5, cx + 5, cy - 5);
                    g.DrawLine(pen, cx + 5, cy - 5, cx + 5, cy + 3);
                }
                else
                    g.DrawRectangle(pen, cx - 5, cy - 5, 10, 10);
            }
        }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        if (dragging)
        {
            // Moving by the pointer's offset from dragStart brings the pointer back to dragStart
            // in client terms: a start of (100,10) and a move to (105,12) shift the window by
            // (5,2).
            Location = new Point(Location.X + e.X - dragStart.X, Location.Y + e.Y - dragStart.Y);
            return;
        }
        // Hover state changes only repaint the title bar, and only when the button under the
        // pointer is different.
        var hot = ButtonAt(e.Location);
        if (hot != hotButton)
        {
            hotButton = hot;
            Invalidate(new Rectangle(0, 0, ClientSize.Width, TitlebarHeight));
        }
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        // Leaving the form clears the hover highlight.
        hotButton = CommandButton.None;
        Invalidate(new Rectangle(0, 0, ClientSize.Width, TitlebarHeight));
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        // Only a left press inside the title bar starts anything; presses in the content area are
        // ignored here.
        if (e.Button != MouseButtons.Left || e.Y >= TitlebarHeight)
            return;
        pressedButton = ButtonAt(e.Location);
        // A press outside the buttons starts a drag, but only in the normal state, so a maximised
        // or minimised window is not moved.
        if (pressedButton == CommandButton.None && WindowState == FormWindowState.Normal)
        {
            dragging = true;
            dragStart = e.Location;
        }
        Invalidate(new Rectangle(0, 0, ClientSize.Width, TitlebarHeight));
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        // Any release ends a drag and the pressed look, even when no action follows.
        dragging = false;
        var pressed = pressedButton;
        pressedButton = CommandButton.None;
        Invalidate(new Rectangle(0, 0, ClientSize.Width, TitlebarHeight));
        // Acts only when the release is over the button that took the press and it is enabled, so
        // sliding off a button before releasing cancels it.
        if (pressed == CommandButton.None || pressed != ButtonAt(e.Location) || !IsButtonEnabled(pressed))
            return;

        if (pressed == CommandButton.Close)
            Close();
        else if (pressed == CommandButton.Minimize)
            WindowState = FormWindowState.Minimized;
        else
            ToggleMaximized();
    }

    private void ToggleMaximized()
    {
        if (WindowState == FormWindowState.Maximized)
        {
            WindowState = FormWindowState.Normal;
            // Empty bounds mean the window was maximised without ToggleMaximized having stored
            // bounds, so DefaultNormalWindowSize is used instead.
            if (boundsBeforeMaximized.IsEmpty)
                Size = DefaultNormalWindowSize;
            else
                Bounds = boundsBeforeMaximized;
        }
        else
        {
            // Bounds are read before maximising, while they still describe the normal window.
            boundsBeforeMaximized = Bounds;
            WindowState = FormWindowState.Maximized;
        }
    }

    protected override void OnDoubleClick(EventArgs e)
    {
        base.OnDoubleClick(e);
        // EventArgs has no position, so the pointer is read from Cursor and turned into client
        // coordinates.
        var p = PointToClient(Cursor.Position);
        if (p.Y < TitlebarHeight && ButtonAt(p) == CommandButton.None && MaximizeBox)
            ToggleMaximized();
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        // The button positions depend on ClientSize.Width, so the title bar is redrawn after every
        // resize.
        Invalidate(new Rectangle(0, 0, ClientSize.Width, TitlebarHeight));
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // These are the fourteen brushes the constructor creates; the form owns them and frees
            // them here.
            foreach (var brush in new[] { BackgroundNormalMinimizeCommandButton, BackgroundNormalMaximizeRestoreCommandButton, BackgroundNormalCloseCommandButton,
                BackgroundHotMinimizeCommandButton, BackgroundHotMaximizeRestoreCommandButton, BackgroundHotCloseCommandButton,
                BackgroundPressedMinimizeCommandButton, BackgroundPressedMaximizeRestoreCommandButton, BackgroundPressedCloseCommandButton,
                BackgroundDisabledMinimizeCommandButton, BackgroundDisabledMaximizeRestoreCommandButton, BackgroundDisabledCloseCommandButton,
                WindowChromeTitleTextBrush, WindowChromeTitleTextBrushWhenTitlebarBackgroundIsTransparent })
                brush.Dispose();
        }
        base.Dispose(disposing);
    }
}
