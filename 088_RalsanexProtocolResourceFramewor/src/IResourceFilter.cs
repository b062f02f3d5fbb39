/*
 * Accepts or rejects an acquirer and resource type pair, lists its resource types and clones
 * itself.
 */
using System.Collections.Generic;

namespace Ralsanex.Protocol.Resource.FrameworkTypes
{
    public interface IResourceFilter
    {
        bool IsAccepted(IResourceAcquirer acquirer, IResourceType type);
        List<IResourceType> GetResourceTypes();
        IResourceFilter Clone();
    }
}
