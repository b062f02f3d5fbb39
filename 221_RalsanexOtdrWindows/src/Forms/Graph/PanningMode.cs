namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>How the view follows the mouse while panning.</summary>
    public enum PanningMode
    {
        Normal,
        Bitmap,
    }
}
