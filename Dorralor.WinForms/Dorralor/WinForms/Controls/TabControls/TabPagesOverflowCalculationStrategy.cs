namespace Dorralor.WinForms.Controls.TabControls;

/// <summary>
/// How the strip finds which headers overflow: Fast adds up the header widths of the last layout.
/// </summary>
public enum TabPagesOverflowCalculationStrategy
{
    Fast
}
