using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;

namespace Dorralor.WPF.Controls.TreeControls
{
    /// <summary>
    /// A node of an OrganizedTree: either a built-in card (title, subtitle and accent colour) or
    /// an element of its own with the size it takes in the layout.
    /// </summary>
    public class OrganizedTreeNode
    {
        public OrganizedTreeNode(string title, string subtitle, Color accent)
        {
            Title = title;
            Subtitle = subtitle;
            Accent = accent;
        }

        public OrganizedTreeNode(UIElement element, Size size)
        {
            Element = element;
            Size = size;
        }

        public string Title { get; set; }

        public string Subtitle { get; set; }

        public Color Accent { get; }

        /// <summary>
        /// The node's own card, or null for the built-in one.
        /// </summary>
        public UIElement Element { get; }

        public Size Size { get; }

        public ObservableCollection<OrganizedTreeNode> Children { get; } = new ObservableCollection<OrganizedTreeNode>();

        /// <summary>
        /// Whether the children are shown; a collapse/expand button switches it.
        /// </summary>
        public bool IsExpanded { get; set; } = true;

        internal OrganizedTreeNode Parent { get; set; }
    }
}
