namespace Ralsanex.Catalog
{
    /// <summary>
    /// When a WeakList purges the entries whose targets were collected: after Add/Insert, on Get,
    /// on both, or never.
    /// </summary>
    public enum AutoCollectRule
    {
        None,
        Add,
        Get,
        Both
    }
}
