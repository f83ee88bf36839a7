namespace Dorralor.WinForms.Controls.ButtonControls;

/// <summary>
/// Normal is value zero, a plain push button; a MenuButton adds a drop-down arrow and drops its
/// menu items down when clicked.
/// </summary>
public enum ButtonStyles
{
    Normal,
    MenuButton
}
