namespace Dorralor.WPF.Controls.TreeControls
{
    /// <summary>
    /// How an OrganizedTree draws the line from a parent to a child: a curve, or right angles with rounded corners of ConnectorCornerRadius.
    /// </summary>
    public enum ConnectorStyle
    {
        Curved,
        RoundedElbow
    }
}
