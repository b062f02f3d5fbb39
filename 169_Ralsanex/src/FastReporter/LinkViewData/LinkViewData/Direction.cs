namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Horizontal direction; None means no direction applies.
    /// </summary>
    public enum Direction
    {
        None,
        Left,
        Right,
        Center
    }
}
