/*
 * Contract for a tree node that creates, holds by id, removes and recursively copies its acquired
 * children; ResourceTreeItem implements it for the portal and for acquired resources.
 */
using Ralsanex.Protocol.Resource.FrameworkTypes;

namespace Ralsanex.Protocol.Resource.Framework
{
    internal interface IAcquiredResourceParent : IResourceAcquirer
    {
        IInternalAcquiredResource CreateChild(IResourceType resourceType, IResourceId resourceId);
        void AddChild(IInternalAcquiredResource acquiredResource);
        void RemoveChild(IResourceId id);
        void CloneChildren(IAcquiredResourceParent clonedParent);
    }
}
