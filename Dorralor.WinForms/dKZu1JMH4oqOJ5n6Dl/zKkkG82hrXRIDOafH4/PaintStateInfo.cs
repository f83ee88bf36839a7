namespace dKZu1JMH4oqOJ5n6Dl.zKkkG82hrXRIDOafH4
{
    /// <summary>
    /// Which half of the up/down strip is painted as the active one. The zero member is neither,
    /// so default(PaintStateInfo) after ResetState matches no button.
    /// </summary>
    internal enum PaintStateInfo
    {
        None,
        I0CMJUHh6,
        AkoYbQfCE
    }
}
