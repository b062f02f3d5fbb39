namespace Ralsanex.Protocol.Resource.FrameworkTypes
{
    /// <summary>
    /// An acquirer is a node in the resource hierarchy that can take resources of a given type.
    /// </summary>
    public interface IResourceAcquirer
    {
        /// <summary>
        /// Acquires a specific resource
        /// </summary>
        /// <param name="resourceType">Resource to acquire</param>
        /// <returns>Returns the acquired resource</returns>
        IAcquiredResource Acquire(IResourceType resourceType);

        /// <summary>
        /// Returns true in case the resource is available
        /// </summary>
        /// <param name="resourceType">Resource type to check</param>
        /// <returns>True in case the resource is available</returns>
        bool IsResourceAvailable(IResourceType resourceType);

        /// <summary>
        /// Gets the hierarchical parent of this acquirer
        /// </summary>
        IResourceAcquirer Parent { get; }
    }
}
