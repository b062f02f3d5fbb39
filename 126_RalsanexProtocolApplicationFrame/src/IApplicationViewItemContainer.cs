/*
 * View content that wraps its controls in view items built by a given factory, and can unwrap them
 * again.
 */
namespace Ralsanex.Protocol.Application.FrameworkTypes
{
    public interface IApplicationViewItemContainer<TViewItemFactory> : IApplicationViewContent where TViewItemFactory : IApplicationViewItemFactory
    {
        void WrapControlsInViewItems(TViewItemFactory factory);
        void UnwrapControlsFromViewItems();
    }
}
