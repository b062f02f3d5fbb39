namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines a resource that can be acquired and released.
    /// </summary>
    internal interface IResource
    {
        /// <summary>
        /// Acquires the resource.
        /// </summary>
        /// <returns>The acquired resource object.</returns>
        object Acquire();

        /// <summary>
        /// Releases the resource.
        /// </summary>
        void Release();

        /// <summary>
        /// Gets whether the resource is currently acquired.
        /// </summary>
        bool IsAcquired { get; }
    }
}
