namespace Dorralor.WinForms.Controls.TabControls;

/// <summary>
/// Where the row of page headers is drawn.
/// </summary>
public enum TabPagesRenderingLocation
{
    Top
}
