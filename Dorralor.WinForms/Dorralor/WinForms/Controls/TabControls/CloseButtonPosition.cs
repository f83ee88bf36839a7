namespace Dorralor.WinForms.Controls.TabControls;

/// <summary>
/// The side of the header the close button takes when the headers are rendered at the bottom.
/// </summary>
public enum CloseButtonPosition
{
    Left
}
