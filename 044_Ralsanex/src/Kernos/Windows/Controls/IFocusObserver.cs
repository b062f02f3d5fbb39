using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Told by a navigable container that one of its children got the focus.
    /// </summary>
    public interface IFocusObserver
    {
        void NotifyFocusChange(Control control);
    }
}
