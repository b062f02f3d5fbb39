/*
 * Contract for an acquisition rule: IsAllowed is asked before a resource is acquired, the Notify
 * methods keep the rule's counts in step, and Clone gives a fresh copy.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Resource.FrameworkTypes;

namespace Ralsanex.Protocol.Resource.Framework
{
    internal interface IRule
    {
        bool IsAllowed(IResourceAcquirer acquirer, IResourceType resourceType);
        void NotifyAcquiredResource(IAcquiredResource acquiredResource);
        void NotifyReleasedResource(IAcquiredResource releasedResource);
        List<IResourceType> GetRelevantResourceTypes();
        IRule Clone();
    }
}
