namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>
    /// Data of a marker moved onto a series: its position and the index of the series point it
    /// snapped to, -1 when it snapped to none.
    /// </summary>
    public class CursorChangeEventArgs : CursorChangedEventArgs
    {
        public CursorChangeEventArgs(double xValue, double yValue, int snapPoint)
            : base(xValue, yValue)
        {
            this.SnapPoint = snapPoint;
        }

        public int SnapPoint { get; private set; }
    }
}
