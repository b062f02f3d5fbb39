/*
 * Lets a component receive the IDirtyObserver to which it reports dirty state.
 */
using Ralsanex.Otdr.F200.UI.Presenter;


namespace Ralsanex.Otdr.F200.UI.View
{
    [System.CLSCompliant(false)]
    public interface IDirtyInformer
    {
        [System.CLSCompliant(false)]
        void SetDirtyObserver(IDirtyObserver observer);  
    }
}
