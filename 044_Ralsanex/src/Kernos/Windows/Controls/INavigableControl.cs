using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// The navigation managers of one control, registered with its activable zone.
    /// </summary>
    public interface INavigableControl
    {
        Control Control { get; set; }

        NavigationStopCriteria NavigationStopCriteria { get; set; }

        IEditableControl EditableControl { get; }

        ISelectionPainter SelectionPainter { get; }

        IKeyListener KeyListener { get; }

        INavigableContainer NavigableContainer { get; }

        ISelectionManager SelectionManager { get; }
    }
}
