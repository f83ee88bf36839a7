using System.Collections.ObjectModel;
using System.Windows;

namespace Dorralor.WPF.Controls.Office
{
    /// <summary>
    /// A ribbon tab: its header text and the groups shown while it is the selected tab. Setting
    /// IsCurrentlySelected selects it in the BinaryRibbonBarPanel that holds it.
    /// </summary>
    public class BinaryRibbonTabItem : DependencyObject
    {
        public static readonly DependencyProperty IsCurrentlySelectedProperty =
            DependencyProperty.Register(nameof(IsCurrentlySelected), typeof(bool), typeof(BinaryRibbonTabItem),
                new PropertyMetadata(false, (o, e) =>
                {
                    var tab = (BinaryRibbonTabItem)o;
                    if ((bool)e.NewValue)
                        tab.Owner?.Select(tab);
                }));

        public BinaryRibbonTabItem()
        {
            // Groups added while the tab is showing join the groups on show.
            AvailableRibbonGroups.CollectionChanged += (s, e) =>
            {
                if (IsCurrentlySelected)
                    Owner?.Select(this);
            };
        }

        public string HeaderText { get; set; }

        public ObservableCollection<BinaryRibbonGroup> AvailableRibbonGroups { get; } = new ObservableCollection<BinaryRibbonGroup>();

        public bool IsCurrentlySelected
        {
            get => (bool)GetValue(IsCurrentlySelectedProperty);
            set => SetValue(IsCurrentlySelectedProperty, value);
        }

        internal BinaryRibbonBarPanel Owner { get; set; }
    }
}
