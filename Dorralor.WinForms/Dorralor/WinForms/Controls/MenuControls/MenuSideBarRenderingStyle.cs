/*
 * Enum with two choices for the side bar: SolidBrush (0) or GradientBrushStyle (1).
 */
namespace Dorralor.WinForms.Controls.MenuControls;

public enum MenuSideBarRenderingStyle
{
    SolidBrush,
    GradientBrushStyle
}
