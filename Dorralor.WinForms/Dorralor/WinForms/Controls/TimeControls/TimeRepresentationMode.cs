/*
 * Declares three named choices for representing time values: number, Roman numeral, custom.
 */
namespace Dorralor.WinForms.Controls.TimeControls
{
    public enum TimeRepresentationMode
    {
        Number,
        RomanNumeral,
        Custom
    }
}
