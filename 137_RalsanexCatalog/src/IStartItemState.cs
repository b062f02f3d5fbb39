namespace Ralsanex.Catalog
{
    /// <summary>
    /// Interface to start item state.
    /// </summary>
    public interface IStartItemState : IMenuItemState
    {
        /// <summary>
        /// Notify that the item has been replaced by another one.
        /// </summary>
        void NotifyItemReplaced();
    }
}
