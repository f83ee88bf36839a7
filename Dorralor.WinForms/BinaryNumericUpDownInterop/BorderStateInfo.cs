namespace BinaryNumericUpDownInterop
{
    /// <summary>
    /// The type of BinaryNumericUpDown's border state field.
    /// </summary>
    internal class BorderStateInfo
    {
    }
}
