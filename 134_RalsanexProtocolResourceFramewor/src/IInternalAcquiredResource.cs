/*
 * Adds to an acquired resource the framework-only steps of releasing without detaching from the
 * parent and of dropping the parent link.
 */
using Ralsanex.Protocol.Resource.FrameworkTypes;

namespace Ralsanex.Protocol.Resource.Framework
{
    internal interface IInternalAcquiredResource : ITraversableAcquiredResource, ITraversableResourceTreeItem, IAcquiredResource, IAcquiredResourceParent
    {
        void InternalRelease();
        void RemoveParent();
    }
}
