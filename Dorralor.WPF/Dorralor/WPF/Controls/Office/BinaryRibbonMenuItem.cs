using System.Windows.Controls;

namespace Dorralor.WPF.Controls.Office
{
    /// <summary>
    /// An entry of a BinaryRibbonDropDownButton's menu.
    /// </summary>
    public class BinaryRibbonMenuItem : MenuItem
    {
    }
}
