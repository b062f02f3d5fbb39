namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Elements are matched either by position or by number.
    /// </summary>
    public enum MatchingType
    {
        ByPosition,
        ByNumber
    }
}
