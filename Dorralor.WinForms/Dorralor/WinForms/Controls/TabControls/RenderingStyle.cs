namespace Dorralor.WinForms.Controls.TabControls;

/// <summary>
/// How headers are filled: RotatedImage paints the header gradient and draws the selected header's gradient turned end over end.
/// </summary>
public enum RenderingStyle
{
    RotatedImage
}
