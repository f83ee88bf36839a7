/*
 * Enum with five choices, numbered 0 to 4; an unset value reads as OutlookBlueTheme.
 */
namespace Dorralor.WinForms.Controls.MenuControls;

public enum MenuRenderingStyle
{
    OutlookBlueTheme,
    OutlookOliveTheme,
    OutlookSilverTheme,
    Custom,
    None
}
