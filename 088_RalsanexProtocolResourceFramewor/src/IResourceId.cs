/*
 * Identifies a resource by its type and instance number, with equality comparison.
 */
using System;

namespace Ralsanex.Protocol.Resource.FrameworkTypes
{
    public interface IResourceId : IEquatable<IResourceId>
    {
        IResourceType Type { get; }
        int InstanceId { get; }
    }
}
