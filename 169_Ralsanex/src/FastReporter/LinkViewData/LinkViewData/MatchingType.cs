namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Elements are matched either by position or by number.
    /// </summary>
    public enum MatchingType
    {
        ByPosition,
        ByNumber,
        // Matchings the OTDR/OLM element grid (176) tells apart, which the OLM settings never choose.
        AutoMatchAtoB = 2, ManualMatchSAtoSBwithWander = 3,
        // Matchings the iOLM plug-in (157) asks for: by identifier or distance difference, and a fixed matching.
        IdOrDistanceDifference = 4, HardCodedMatching = 5
    }
}
