/*
 * Gets and sets a view's info by view ID, typed to any class implementing IViewInfo.
 */
namespace Ralsanex.Kernos.UI.Framework
{
    public interface IViewInfoService
    {
        TViewInfo GetViewInfo<TViewInfo>( ViewID viewID ) where TViewInfo : class, IViewInfo;
        void SetViewInfo<TViewInfo>( ViewID viewID, TViewInfo newViewInfo ) where TViewInfo : class, IViewInfo;
    }
}
