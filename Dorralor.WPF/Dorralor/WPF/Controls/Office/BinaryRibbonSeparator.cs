using System.Windows.Controls;

namespace Dorralor.WPF.Controls.Office
{
    /// <summary>
    /// A line between entries of the application menu.
    /// </summary>
    public class BinaryRibbonSeparator : Separator
    {
    }
}
