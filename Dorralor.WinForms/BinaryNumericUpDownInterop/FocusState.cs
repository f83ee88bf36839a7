namespace BinaryNumericUpDownInterop
{
    /// <summary>
    /// The focus state a left press records; the first member is the zero state the press is
    /// read in.
    /// </summary>
    internal enum FocusState
    {
        None,
        HorizontalScrollBar,
        VerticalScrollBar
    }
}
