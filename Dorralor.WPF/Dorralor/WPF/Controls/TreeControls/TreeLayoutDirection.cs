namespace Dorralor.WPF.Controls.TreeControls
{
    /// <summary>
    /// The way an OrganizedTree grows from its root to the leaves.
    /// </summary>
    public enum TreeLayoutDirection
    {
        TopToBottom,
        LeftToRight,
        BottomToTop,
        RightToLeft
    }
}
