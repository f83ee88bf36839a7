using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Dorralor.WinForms.Controls.MenuControls;

/// <summary>
/// An owner-drawn menu item with a bitmap on a side bar, drawn in the colours of the
/// ContextMenuProperties of the button that shows it.
/// </summary>
public class BinaryMenuItem : MenuItem
{
    private const int SideBarWidth = 26, ItemHeight = 24;
    private static readonly ContextMenuProperties DefaultLook = new ContextMenuProperties();

    public BinaryMenuItem(string text, EventHandler onClick, Shortcut shortcut, Bitmap bitmap, bool defaultItem)
        : base(text, onClick, shortcut)
    {
        Bitmap = bitmap;
        DefaultItem = defaultItem;
        OwnerDraw = true;
        // Mono measures an owner-drawn item through the MeasureItem event only.
        MeasureItem += MeasureFromText;
    }

    public Bitmap Bitmap { get; }

    /// <summary>
    /// The look the item is drawn with; null draws it with the default look.
    /// </summary>
    public ContextMenuProperties RenderingProperties { get; set; }

    private void MeasureFromText(object sender, MeasureItemEventArgs e)
    {
        using (var font = new Font(SystemInformation.MenuFont, DefaultItem ? FontStyle.Bold : FontStyle.Regular))
            e.ItemWidth = SideBarWidth + 8 + TextRenderer.MeasureText(Text, font).Width + 16;
        e.ItemHeight = ItemHeight;
    }

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
        base.OnDrawItem(e);
        var look = RenderingProperties ?? DefaultLook;
        var g = e.Graphics;
        var r = e.Bounds;

        using (var back = new SolidBrush(look.MenuItemBackgroundColor))
            g.FillRectangle(back, r);
        var bar = new Rectangle(r.X, r.Y, SideBarWidth, r.Height);
        if (look.UseGradientPainting)
        {
            using (var fill = new LinearGradientBrush(bar, look.MenuSideBarRenderingColor, look.MenuItemBackgroundColor, LinearGradientMode.Horizontal))
                g.FillRectangle(fill, bar);
        }
        else
        {
            using (var fill = new SolidBrush(look.MenuSideBarRenderingColor))
                g.FillRectangle(fill, bar);
        }

        bool selected = (e.State & DrawItemState.Selected) != 0 && Enabled;
        if (selected)
        {
            var band = look.MenuItemRenderingStyle == MenuItemSelectionColorRenderingStyle.Office
                ? new Rectangle(r.X + 1, r.Y + 1, r.Width - 3, r.Height - 3)
                : new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1);
            var light = ControlPaint.LightLight(look.MenuItemSelectionColor);
            using (Brush fill = look.SmoothenSelectionColorRendering
                ? new LinearGradientBrush(band, light, look.MenuItemSelectionColor, LinearGradientMode.Vertical)
                : new SolidBrush(look.MenuItemSelectionColor))
                g.FillRectangle(fill, band);
            using (var border = new Pen(look.MenuItemBorderColor))
                g.DrawRectangle(border, band);
        }

        if (Bitmap != null)
            g.DrawImage(Bitmap, new Rectangle(r.X + (SideBarWidth - 16) / 2, r.Y + (r.Height - 16) / 2, 16, 16));

        var textBounds = new Rectangle(r.X + SideBarWidth + 8, r.Y, r.Width - SideBarWidth - 8, r.Height);
        using (var font = new Font(SystemInformation.MenuFont, DefaultItem ? FontStyle.Bold : FontStyle.Regular))
            TextRenderer.DrawText(g, Text, font, textBounds, Enabled ? SystemColors.MenuText : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.SingleLine);
    }
}
