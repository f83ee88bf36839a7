namespace BinaryNumericUpDownInterop
{
    /// <summary>
    /// The direction an arrow's apex points.
    /// </summary>
    internal enum DrawFlags
    {
        Up,
        Down
    }
}
