/*
 * Adds a window-procedure message filter to the main form; removing it takes no argument.
 */
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework
{
    public interface IMainFormHookService
    {
        void RegisterWndProcMessageFilter( IMessageFilter messageFilter );

        void UnregisterWndProcMessageFilter();
    }
}
