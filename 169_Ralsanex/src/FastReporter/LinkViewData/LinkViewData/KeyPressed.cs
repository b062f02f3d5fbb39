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
        End,
        // The up and down keys of the lite view.
        Up, Down
    }
}
