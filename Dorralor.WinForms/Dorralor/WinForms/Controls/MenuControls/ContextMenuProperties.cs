using System.Drawing;

namespace Dorralor.WinForms.Controls.MenuControls;

/// <summary>
/// The colours and styles a drop-down menu of BinaryMenuItems is drawn with.
/// </summary>
public class ContextMenuProperties
{
    public Color MenuItemBackgroundColor { get; set; } = SystemColors.Menu;

    public Color MenuItemBorderColor { get; set; } = SystemColors.ControlText;

    public Color MenuItemSelectionColor { get; set; } = Color.FromArgb(255, 187, 9);

    public Color MenuSideBarRenderingColor { get; set; } = SystemColors.Control;

    /// <summary>
    /// Office draws the selection as a framed band; Default fills the whole item.
    /// </summary>
    public MenuItemSelectionColorRenderingStyle MenuItemRenderingStyle { get; set; }

    /// <summary>
    /// Gets or sets whether the selection fades from a lighter tint into the selection colour.
    /// </summary>
    public bool SmoothenSelectionColorRendering { get; set; } = true;

    /// <summary>
    /// Gets or sets whether the side bar fades into the background instead of a solid fill.
    /// </summary>
    public bool UseGradientPainting { get; set; } = true;
}
