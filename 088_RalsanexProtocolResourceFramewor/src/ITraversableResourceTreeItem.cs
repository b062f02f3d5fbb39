namespace Ralsanex.Protocol.Resource.FrameworkTypes
{
    /// <summary>
    /// Represents an item in the traversable resource tree.
    /// </summary>
    public interface ITraversableResourceTreeItem
    {
        /// <summary>
        /// Gets the child resource with the specified id
        /// </summary>
        /// <param name="id">Id of the child to get</param>
        /// <returns>The child with the specified id</returns>
        ITraversableAcquiredResource GetChild(IResourceId id);
    }
}
