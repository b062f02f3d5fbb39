using System;

namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// A window that owns views and the dialogs they open (MessageDialogService casts it to a Form).
    /// </summary>
    public interface IWindowView
    {
        // The OLTS animations (212) title their progress window after the owner and hide it on its UI thread.
        string Title { get; }

        object Invoke(Delegate method, object[] args);
    }
}
