/*
 * Enumerates two border states for text controls, Normal and Dotted.
 */
using System.Runtime.CompilerServices;

namespace Dorralor.WinForms.Controls.TextControls;

public enum BorderState
{
    /// <summary>
    /// Declared first, so it is zero and the default value.
    /// </summary>
    Normal,
    Dotted
}
