/*
 * Holds the resources accepted by one filter, keyed by id, and reports their count to the rules
 * that own the group.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Resource.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Resource.Framework
{
    internal class ResourceGroup
    {
        private IResourceFilter m_filter;
        private Dictionary<IResourceId, IAcquiredResource> m_acquiredResources = new Dictionary<IResourceId, IAcquiredResource>();

        public ResourceGroup(IResourceFilter filter)
        {
            m_filter = filter;
        }

        public void AddResource(IAcquiredResource acquiredResource)
        {
            // A second acquisition notice for the same id is reported through Guard.Throw instead
            // of being counted twice.
            if (m_acquiredResources.ContainsKey(acquiredResource.Id))
            {
                Guard.Throw(new ArgumentException("Notifying the acquisition of a resource of which acquisition was already notified"));
            }
            m_acquiredResources.Add(acquiredResource.Id, acquiredResource);
        }

        public void RemoveResource(IAcquiredResource removedResource)
        {
            // Removing an id that was never added, or was already removed, is reported the same
            // way, keeping the count equal to the resources actually held.
            if (!m_acquiredResources.ContainsKey(removedResource.Id))
            {
                Guard.Throw(new ArgumentException("Notifying the removal of a parent of which acquisition was already or never notified"));
            }
            m_acquiredResources.Remove(removedResource.Id);
        }

        public int AcquiredResourcesCount
        {
            get { return m_acquiredResources.Count; }
        }

        public IResourceFilter Filter
        {
            get { return m_filter; }
        }

        public ResourceGroup Clone()
        {
            // Only the filter is copied; the clone holds no resources.
            return new ResourceGroup(m_filter.Clone());
        }

    }
}
