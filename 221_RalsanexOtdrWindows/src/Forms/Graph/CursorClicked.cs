namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>The part of a marker under the mouse (or being dragged).</summary>
    public enum CursorClicked
    {
        None,
        Horizontal,
        Vertical,
        Both,
    }
}
