namespace NumericInput
{
    /// <summary>
    /// The type of BinaryNumericUpDown's numeric window field.
    /// </summary>
    internal class NumericWindow
    {
    }
}
