namespace Ralsanex.Protocol.Resource.FrameworkTypes
{
    /// <summary>
    /// Represents a portal to the traversable resource tree.
    /// </summary>
    public interface ITraversableResourcePortal : ITraversableResourceTreeItem, IResourcePortal, IResourceAcquirer
    {
        /// <summary>
        /// Returns a portal of the same traversable kind, so callers keep tree navigation.
        /// </summary>
        ITraversableResourcePortal Clone();
    }
}
