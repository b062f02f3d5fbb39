namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Navigation keys handled by the link view.
    /// </summary>
    public enum KeyPressed
    {
        Left,
        Right,
        Home,
        End
    }
}
