namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    /// <summary>
    /// Starts at 1, so NoPriority is 8.
    /// </summary>
    public enum MatchingPriority
    {
        FirstPriority = 1,
        SecondPriority,
        ThirdPriority,
        FourthPriority,
        FifthPriority,
        SixthPriority,
        SeventhPriority,
        NoPriority,
        // The priority the CD plug-in (155) gives its files, under the names its two file kinds use.
        Higher = FirstPriority, DateModified = FirstPriority, FullFileName = FirstPriority, OrderOpened = FirstPriority,
        // The PMD plug-in's (156), the same for its two file kinds.
        Direction = FirstPriority, ByIdentifiers = FirstPriority,
        // An OLTS file (173) has no matching priority of its own.
        None = NoPriority,
        // The PPM/OPM plug-in's (154) files have no matching priority of their own (matched by hand, or not at all).
        Manual = NoPriority, NotSupported = NoPriority, OnlyAngularDegreeMatch = NoPriority
    }
}
