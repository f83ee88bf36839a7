using System.Windows.Controls;

namespace Dorralor.WPF.Controls.InteractionControls
{
    /// <summary>
    /// A slide of a BinarySlideShow.
    /// </summary>
    public class BinarySlideShowItem : ContentControl
    {
    }
}
