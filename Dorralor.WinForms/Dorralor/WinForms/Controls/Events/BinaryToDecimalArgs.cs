using System;

namespace Dorralor.WinForms.Controls.Events;

/// <summary>
/// The value of a row of bits, as its decimal text, its bit text and its number of bits.
/// </summary>
public class BinaryToDecimalArgs : EventArgs
{
    public BinaryToDecimalArgs(string decimalValue, string binaryValue, int nBits)
    {
        DecimalValue = decimalValue;
        BinaryValue = binaryValue;
        NBits = nBits;
    }

    public string DecimalValue { get; }

    public string BinaryValue { get; }

    public int NBits { get; }
}
