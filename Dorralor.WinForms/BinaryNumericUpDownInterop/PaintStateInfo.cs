namespace BinaryNumericUpDownInterop
{
    /// <summary>
    /// Which half of the up/down strip is painted as the active one. The zero member is neither,
    /// so default(PaintStateInfo) after ResetState matches no button.
    /// </summary>
    internal enum PaintStateInfo
    {
        None,
        UpButton,
        DownButton
    }
}
