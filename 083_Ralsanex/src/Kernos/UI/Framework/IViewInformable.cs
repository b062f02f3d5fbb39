/*
 * Per-view informer that gets and sets view info by ID, typed to any IViewInfo class.
 */
namespace Ralsanex.Kernos.UI.Framework
{
    public interface IViewInformable
    {
        TViewInfo GetViewInfo<TViewInfo>( ViewID viewID ) where TViewInfo : class, IViewInfo;
        void SetViewInfo<TViewInfo>( ViewID viewID, TViewInfo newViewInfo ) where TViewInfo : class, IViewInfo;
    }
}
