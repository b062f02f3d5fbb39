using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Told by an editable control that it entered edit mode by itself.
    /// </summary>
    public interface IEditionObserver
    {
        void NotifyEnterEditMode(Control control);

        bool IsNavigationEnabled { get; }
    }
}
