namespace Dorralor.WPF.Controls.TreeControls
{
    /// <summary>
    /// The chevrons an OrganizedTree draws halfway along each connector, pointing from parent to child.
    /// </summary>
    public enum ConnectorChevronStyle
    {
        None,
        Single,
        Double
    }
}
