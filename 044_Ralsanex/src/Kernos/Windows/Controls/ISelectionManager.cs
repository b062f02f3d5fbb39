namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// A control told when it becomes or stops being the navigation stop.
    /// </summary>
    public interface ISelectionManager
    {
        bool Selected { get; set; }
    }
}
