using System.Windows;
using System.Windows.Controls;

namespace Dorralor.WPF.Controls.InputControls
{
    /// <summary>
    /// Selects which characters the text box accepts; None is the default value, so an unset mode
    /// allows all input.
    /// </summary>
    public enum SmartTextBoxDataEntryMode
    {
        /// <summary>
        /// All input allowed.
        /// </summary>
        None,
        /// <summary>
        /// Alphabetical and Numerical input allowed.
        /// </summary>
        AlphaNumeric,
        /// <summary>
        /// Only numerical input including the decimal point.
        /// </summary>
        NumericOnly
    }
}
