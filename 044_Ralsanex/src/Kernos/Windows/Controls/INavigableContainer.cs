using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// A container whose children are navigation stops; it highlights the current child.
    /// </summary>
    public interface INavigableContainer
    {
        void HighlightControl(Control child);

        void ClearHightlight();

        void SetFocusObserver(IFocusObserver focusObserver);
    }
}
