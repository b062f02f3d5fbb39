namespace Ralsanex.Kernos.Windows.Controls
{
    public enum RoundedEdgePosition
    {
        None,
        Top,
        Bottom,
        Left,
        Right,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
