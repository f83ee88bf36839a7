using System.Collections.ObjectModel;
using System.Windows.Media;

namespace Dorralor.WPF.Controls.Office
{
    /// <summary>
    /// A set of contextual tabs, shown after the ribbon's own tabs under a band of
    /// BackgroundColor titled TitleText while the ribbon's ContextualTabSet is this set.
    /// </summary>
    public class BinaryRibbonControlContextualTabSet
    {
        public string TitleText { get; set; }

        public Color BackgroundColor { get; set; }

        public ObservableCollection<BinaryRibbonTabItem> TabItems { get; } = new ObservableCollection<BinaryRibbonTabItem>();
    }
}
