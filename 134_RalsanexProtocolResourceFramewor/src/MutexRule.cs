/*
 * Lets resources from only one of several filter groups be held at a time. Once something accepted
 * by one group is held, types accepted only by other groups are refused until the held ones are
 * released. Each group tracks its own held resources, and a shared total counts resources accepted
 * by at least one group. IsAllowed uses that total to tell whether all holdings sit in the group
 * being asked about.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Resource.FrameworkTypes;

namespace Ralsanex.Protocol.Resource.Framework
{
    internal class MutexRule : IRule
    {
        private List<ResourceGroup> m_mutexRuleGroups = new List<ResourceGroup>();
        /// <summary>
        /// Counts each held resource once even when several groups accept it, so it can differ from
        /// the sum of the group counts.
        /// </summary>
        private int m_totalAcquiredResources;

        private List<ResourceGroup> cloneGroups()
        {
            List < ResourceGroup> groups = new List<ResourceGroup>();
            foreach (ResourceGroup group in m_mutexRuleGroups)
            {
                groups.Add(group.Clone());
            }

            return groups;
        }

        public void AddGroup(IResourceFilter filter)
        {
            m_mutexRuleGroups.Add(new ResourceGroup(filter));
        }

        #region IRule Members

        public bool IsAllowed(IResourceAcquirer acquirer, IResourceType resourceType)
        {
            bool evaluated = false;
            foreach (ResourceGroup group in m_mutexRuleGroups)
            {
                if (group.Filter.IsAccepted(acquirer, resourceType))
                {
                    evaluated = true;
                    // Allowed if every tracked resource is in this group. With groups A and B and
                    // one A held, the total is 1: another A sees A's count of 1 and passes, while
                    // a B sees B's count of 0 and is refused. With nothing held, 0 equals 0 and
                    // any group passes.
                    if (m_totalAcquiredResources == group.AcquiredResourcesCount)
                    {
                        return true;
                    }
                }
            }

            // A type that no group accepts is not restricted by this rule.
            return !evaluated;
        }

        public void NotifyAcquiredResource(IAcquiredResource acquiredResource)
        {
            bool evaluated = false;
            foreach (ResourceGroup group in m_mutexRuleGroups)
            {
                if (group.Filter.IsAccepted(acquiredResource.Parent, acquiredResource.Type))
                {
                    group.AddResource(acquiredResource);
                    evaluated = true;
                }
            }

            if (evaluated)
            {
                m_totalAcquiredResources++;
            }
        }

        public void NotifyReleasedResource(IAcquiredResource releasedResource)
        {
            bool evaluated = false;
            foreach (ResourceGroup group in m_mutexRuleGroups)
            {
                if (group.Filter.IsAccepted(releasedResource.Parent, releasedResource.Type))
                {
                    group.RemoveResource(releasedResource);
                    evaluated = true;
                }
            }

            if (evaluated)
            {
                m_totalAcquiredResources--;
            }
        }

        public List<IResourceType> GetRelevantResourceTypes()
        {
            Dictionary<IResourceType, IResourceType> types = new Dictionary<IResourceType, IResourceType>();
            foreach (ResourceGroup group in m_mutexRuleGroups)
            {
                List<IResourceType> groupTypes = group.Filter.GetResourceTypes();
                foreach (IResourceType groupType in groupTypes)
                {
                    if (!types.ContainsKey(groupType))
                    {
                        types.Add(groupType, groupType);
                    }
                }
            }

            return new List<IResourceType>(types.Values);
        }

        public IRule Clone()
        {
            MutexRule clone = new MutexRule();
            // Cloned groups start empty and the total starts at zero, matching a rule that has
            // seen no notifications.
            clone.m_mutexRuleGroups = cloneGroups();
            return clone;
        }

        #endregion
    }
}
