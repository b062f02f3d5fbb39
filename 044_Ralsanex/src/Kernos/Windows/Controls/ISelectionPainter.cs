namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// A control that paints its own selection look while it is the navigation stop.
    /// </summary>
    public interface ISelectionPainter
    {
        bool PaintSelection { get; set; }
    }
}
