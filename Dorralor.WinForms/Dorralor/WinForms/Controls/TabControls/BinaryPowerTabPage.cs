using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dorralor.WinForms.Controls.TabControls;

/// <summary>
/// A page of a BinaryPowerTabStrip. The strip parents it, lays it out and draws its header; the
/// page draws its own border. Colours left Empty take the strip's.
/// </summary>
[ToolboxItem(false)]
public class BinaryPowerTabPage : Panel
{
    private bool currentlySelected;
    private Image image;
    private bool isHeaderEnabled = true;
    private bool tabPageContentIsDirty;

    public BinaryPowerTabPage()
    {
        SetStyle(ControlStyles.ResizeRedraw, true);
    }

    private BinaryPowerTabStrip Strip => Parent as BinaryPowerTabStrip;

    public Color BorderColor { get; set; } = SystemColors.ControlDark;

    public int BorderSize { get; set; } = 1;

    public Color CustomStartColor { get; set; } = Color.Empty;

    public Color CustomEndColor { get; set; } = Color.Empty;

    public Color TabPageHeaderForeColor { get; set; } = Color.Empty;

    public Color TabPageSideBarFillColor { get; set; } = Color.Empty;

    public Font HeaderTextFont { get; set; }

    public bool IsBackgroundTransparent { get; set; }

    public string ToolTipText { get; set; } = "";

    /// <summary>
    /// Gets or sets whether this page is the strip's selected page; setting it selects the page.
    /// </summary>
    public bool CurrentlySelected
    {
        get { return currentlySelected; }
        set
        {
            if (value && Strip != null)
                Strip.SelectPage(this);
            else
                currentlySelected = value;
        }
    }

    internal void SetSelected(bool selected)
    {
        currentlySelected = selected;
        Visible = selected;
    }

    /// <summary>
    /// Gets or sets the image drawn on the page's header.
    /// </summary>
    public Image Image
    {
        get { return image; }
        set { image = value; Strip?.Redraw(); }
    }

    /// <summary>
    /// Gets or sets whether the header can be clicked; a disabled header is drawn gray.
    /// </summary>
    public bool IsHeaderEnabled
    {
        get { return isHeaderEnabled; }
        set { isHeaderEnabled = value; Strip?.Redraw(); }
    }

    /// <summary>
    /// Gets or sets whether the page holds unsaved changes; its header then shows a star.
    /// </summary>
    public bool TabPageContentIsDirty
    {
        get { return tabPageContentIsDirty; }
        set { tabPageContentIsDirty = value; Strip?.Redraw(); }
    }

    protected override void OnTextChanged(EventArgs e)
    {
        base.OnTextChanged(e);
        if (Strip != null && Strip.EnableAutomaticUpdateOfTabPagesHeaderSize)
            Strip.Redraw();
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
        if (!(IsBackgroundTransparent && BinaryPowerTabStrip.FillWithParentColor(this, e)))
            base.OnPaintBackground(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (BorderSize <= 0)
            return;
        using (var pen = new Pen(BorderColor, BorderSize))
        {
            int half = BorderSize / 2;
            e.Graphics.DrawRectangle(pen, half, half, Width - BorderSize, Height - BorderSize);
        }
    }
}
