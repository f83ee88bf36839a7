namespace dKZu1JMH4oqOJ5n6Dl.zKkkG82hrXRIDOafH4
{
    /// <summary>
    /// The type of BinaryNumericUpDown's border state field.
    /// </summary>
    internal class BorderStateInfo
    {
    }
}
