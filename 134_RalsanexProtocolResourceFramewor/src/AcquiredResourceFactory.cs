/*
 * Builds an AcquiredResource and runs its Initialize, so the returned node is already attached to
 * the parent and announced to the rules of the given context.
 */
using Ralsanex.Protocol.Resource.FrameworkTypes;

namespace Ralsanex.Protocol.Resource.Framework
{
    internal class AcquiredResourceFactory
    {
        internal IInternalAcquiredResource CreateNewAcquiredResource(IResourceId id, IAcquiredResourceParent parent, ResourceTreeContext context)
        {
            AcquiredResource acquiredResource = new AcquiredResource(id);
            acquiredResource.Initialize(parent, context);
            return acquiredResource;
        }
    }
}
