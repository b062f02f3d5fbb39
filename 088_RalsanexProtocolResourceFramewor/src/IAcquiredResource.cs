using System;

namespace Ralsanex.Protocol.Resource.FrameworkTypes
{
    /// <summary>
    /// An acquired resource is itself an acquirer, so nested resources are acquired through it,
    /// forming the tree.
    /// </summary>
    public interface IAcquiredResource : IResourceAcquirer
    {
        /// <summary>
        /// Releases the resource
        /// </summary>
        void Release();
        /// <summary>
        /// Gets the resource type
        /// </summary>
        IResourceType Type { get; }
        /// <summary>
        /// Gets the resource id
        /// </summary>
        IResourceId Id { get; }
    }
}
