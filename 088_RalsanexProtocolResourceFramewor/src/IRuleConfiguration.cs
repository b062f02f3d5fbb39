/*
 * Collects rules on filter-selected resources: a maximum count or mutual exclusion, either plain
 * or confined to a subtree chosen by a root filter.
 */
using System.Collections.Generic;

namespace Ralsanex.Protocol.Resource.FrameworkTypes
{
    public interface IRuleConfiguration
    {
        void AddLimitedNumberRule(IResourceFilter filter, int maxNumber);
        void AddMutexRule(List<IResourceFilter> filters);
        void AddSubTreeLimitedNumberRule(IResourceFilter subTreeRoot, IResourceFilter filter, int maxNumber);
        void AddSubTreeMutexRule(IResourceFilter subTreeRoot, List<IResourceFilter> filters);
    }
}
