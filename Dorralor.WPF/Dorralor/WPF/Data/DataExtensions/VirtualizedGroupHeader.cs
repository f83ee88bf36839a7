using System.Windows.Data;

namespace Dorralor.WPF.Data.DataExtensions
{
    /// <summary>
    /// A group of a VirtualizingCollectionView, which the view also shows as the group's header
    /// item: Name is the group's key and ItemCount its number of items.
    /// </summary>
    internal sealed class VirtualizedGroupHeader : CollectionViewGroup
    {
        public VirtualizedGroupHeader(object name) : base(name)
        {
        }

        public override bool IsBottomLevel => true;

        public void Add(object item)
        {
            ProtectedItems.Add(item);
            ProtectedItemCount = ProtectedItems.Count;
        }
    }
}
