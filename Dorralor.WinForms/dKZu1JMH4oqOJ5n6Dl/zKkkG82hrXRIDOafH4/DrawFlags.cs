namespace dKZu1JMH4oqOJ5n6Dl.zKkkG82hrXRIDOafH4
{
    /// <summary>
    /// The direction an arrow's apex points: Lift64 up, L6dpbR down.
    /// </summary>
    internal enum DrawFlags
    {
        Lift64,
        L6dpbR
    }
}
