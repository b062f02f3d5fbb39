namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>What a click with the magnifying glass does.</summary>
    public enum ZoomMode
    {
        ZoomIn,
        ZoomOut,
    }
}
