/*
 * Caps how many resources matching a filter may be held at once, keeping the held ones in a
 * ResourceGroup whose count IsAllowed compares with the maximum.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Resource.FrameworkTypes;

namespace Ralsanex.Protocol.Resource.Framework
{
    internal class LimitedNumberRule : IRule
    {
        private ResourceGroup m_group;
        private int m_maxNumber;

        public LimitedNumberRule(IResourceFilter filter, int maxNumber)
        {
            m_group = new ResourceGroup(filter);
            m_maxNumber = maxNumber;
        }

        #region IRule Members

        public bool IsAllowed(IResourceAcquirer acquirer, IResourceType resourceType)
        {
            // The arguments are not consulted: with maxNumber 2, counts 0 and 1 allow another
            // acquisition and count 2 refuses it; a maximum of 0 or less always refuses.
            return m_group.AcquiredResourcesCount < m_maxNumber;
        }

        public void NotifyAcquiredResource(IAcquiredResource acquiredResource)
        {
            if (m_group.Filter.IsAccepted(acquiredResource.Parent, acquiredResource.Type))
            {
                m_group.AddResource(acquiredResource);
            }
        }

        public void NotifyReleasedResource(IAcquiredResource releasedResource)
        {
            if (m_group.Filter.IsAccepted(releasedResource.Parent, releasedResource.Type))
            {
                m_group.RemoveResource(releasedResource);
            }
        }

        public List<IResourceType> GetRelevantResourceTypes()
        {
            return m_group.Filter.GetResourceTypes();
        }

        public IRule Clone()
        {
            // The copy starts with an empty group, so its count is rebuilt only from the
            // notifications it receives.
            return new LimitedNumberRule(m_group.Filter.Clone(), m_maxNumber);
        }

        #endregion
    }
}
