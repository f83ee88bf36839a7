namespace Dorralor.WPF.Controls.Containers
{
    /// <summary>
    /// 	The direction in which a ControlSizer can be resized in.
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// 	If the ControlSizer can modify it's Bottom and Right coordinates.
        /// </summary>
        SouthEast,
        /// <summary>
        /// 	If the ControlSizer can only be moved.
        /// </summary>
        None,
    }
}
