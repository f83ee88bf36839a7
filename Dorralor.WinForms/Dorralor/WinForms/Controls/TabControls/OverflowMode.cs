namespace Dorralor.WinForms.Controls.TabControls;

/// <summary>
/// What the strip offers when the headers don't fit: Scrollmenu shows a glyph that drops down a menu of all pages.
/// </summary>
public enum OverflowMode
{
    Scrollmenu
}
