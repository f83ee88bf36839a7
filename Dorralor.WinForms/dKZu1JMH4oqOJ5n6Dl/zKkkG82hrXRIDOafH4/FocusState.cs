namespace dKZu1JMH4oqOJ5n6Dl.zKkkG82hrXRIDOafH4
{
    /// <summary>
    /// The focus state a left press records; the first member is the zero state the press is
    /// read in.
    /// </summary>
    internal enum FocusState
    {
        kXNSQPso719OiQPtBo,
        vDwIHvB4Z5,
        u4TpAJCp9
    }
}
