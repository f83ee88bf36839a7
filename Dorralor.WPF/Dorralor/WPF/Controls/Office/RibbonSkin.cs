namespace Dorralor.WPF.Controls.Office
{
    /// <summary>
    /// The colour schemes BinaryRibbonBuiltInSkinController can apply.
    /// </summary>
    public enum RibbonSkin
    {
        OfficeSilver
    }
}
