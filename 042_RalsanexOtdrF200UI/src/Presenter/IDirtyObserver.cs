/*
 * Callback through which a page reports, by its ViewID, whether it is dirty.
 */
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Otdr.F200.UI.Presenter
{
    [System.CLSCompliant(false)]
    public interface IDirtyObserver
    {
        [System.CLSCompliant(false)]
        void SetDirtyFlag(ViewID senderID, bool dirty);
    }
}
