namespace Dorralor.WinForms.Controls.ButtonControls;

/// <summary>
/// The Windows XP look a SmartButton paints when it renders a theme.
/// </summary>
public enum XPThemes
{
    Blue,
    Default,
    Classic
}
