namespace Dorralor.WPF.Controls.Panels
{
    /// <summary>
    /// The layout options of BinaryVirtualizingWrapPanel.
    /// </summary>
    public static class VirtualizingWrapPanel
    {
        /// <summary>
        /// Natural: the items follow each other in their own order along the orientation,
        /// wrapping onto the next line when one is full.
        /// </summary>
        public enum ItemPositioningMode
        {
            Natural
        }

        /// <summary>
        /// VirtualizedGroupHeader: a group header is an item of its own, a line to itself,
        /// realised only while in view like any other item.
        /// </summary>
        public enum GroupVirtualizationMode
        {
            VirtualizedGroupHeader
        }
    }
}
