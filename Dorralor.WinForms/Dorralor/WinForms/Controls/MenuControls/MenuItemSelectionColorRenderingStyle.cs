/*
 * Enum with two choices, Default (0) and Office (1); Default is the zero value.
 */
namespace Dorralor.WinForms.Controls.MenuControls;

public enum MenuItemSelectionColorRenderingStyle
{
    Default,
    Office
}
