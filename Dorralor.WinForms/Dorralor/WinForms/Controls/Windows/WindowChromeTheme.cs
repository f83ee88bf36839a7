namespace Dorralor.WinForms.Controls.Windows;

/// <summary>
/// The colours of a ModernChromeWindow's title bar and caption glyphs. Light is value zero, so it
/// is the default of a new window.
/// </summary>
public enum WindowChromeTheme
{
    Light,
    Dark
}
