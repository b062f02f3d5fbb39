/*
 * Serves as the shared base for the portal and for acquired resources, holding the children keyed
 * by resource id and the tree context. Acquire checks the subclass's canAcquire, then asks every
 * rule registered for the type through IsResourceAvailable. It then takes the next instance id
 * from the context and creates the child through the factory, which attaches it and notifies the
 * rules. Release and cloning both recurse through the children held here.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Resource.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Resource.Framework
{
    internal abstract class ResourceTreeItem : IAcquiredResourceParent, ITraversableResourceTreeItem
    {
        private Dictionary<IResourceId, IInternalAcquiredResource> m_children = new Dictionary<IResourceId, IInternalAcquiredResource>();
        private ResourceTreeContext m_context;

        protected abstract bool canAcquire();

        public abstract IResourceAcquirer Parent { get; }

        protected ResourceTreeContext Context
        {
            get { return m_context;  }
            set { m_context = value; }
        }

        protected void releaseChildren()
        {
            foreach (IInternalAcquiredResource resource in m_children.Values)
            {
                // Each child releases its own subtree and notifies the rules while its parent link
                // is still set; only then is the link dropped.
                resource.InternalRelease();
                // RemoveParent, unlike Release, does not call RemoveChild, so the dictionary is
                // not changed while it is being enumerated; it is cleared in one step afterwards.
                resource.RemoveParent();
            }

            m_children.Clear();
        }

        protected bool HasChildren
        {
            get { return m_children.Count > 0; }
        }

        IInternalAcquiredResource IAcquiredResourceParent.CreateChild(IResourceType resourceType, IResourceId resourceId)
        {
            return Context.Factory.CreateNewAcquiredResource(resourceId, this, Context);
        }

        void IAcquiredResourceParent.AddChild(IInternalAcquiredResource acquiredResource)
        {
            m_children.Add(acquiredResource.Id, acquiredResource);
        }

        void IAcquiredResourceParent.RemoveChild(IResourceId id)
        {
            m_children.Remove(id);
        }

        void IAcquiredResourceParent.CloneChildren(IAcquiredResourceParent clonedParent)
        {
            foreach (IInternalAcquiredResource child in m_children.Values)
            {
                // The clone keeps the original id and is created under the cloned parent's
                // context, so that context's rules see the acquisition; the recursion then copies
                // its children beneath it.
                IInternalAcquiredResource clonedChild = clonedParent.CreateChild(child.Type, child.Id);
                ((IAcquiredResourceParent)child).CloneChildren(clonedChild);
            }
        }

        #region ITraversableResourceTreeItem Members

        public ITraversableAcquiredResource GetChild(IResourceId id)
        {
            IInternalAcquiredResource child;
            // Returns null when no child has that id.
            m_children.TryGetValue(id, out child);
            return child;
        }

        public IAcquiredResource Acquire(IResourceType resourceType)
        {
            if (!canAcquire())
            {
                    Guard.Throw(new InvalidOperationException("The current object cannot acquire a resource"));
            }

            if (!IsResourceAvailable(resourceType))
            {
                Guard.Throw(new ArgumentException("The resource is not available for acquiring"));
            }

            ResourceId resourceId = new ResourceId(resourceType, Context.GetNextInstanceId(resourceType));
            ITraversableAcquiredResource resource = ((IAcquiredResourceParent)this).CreateChild(resourceType, resourceId);
            return resource;
        }

        public bool IsResourceAvailable(IResourceType resourceType)
        {
            // With no registered rules the type is always available; otherwise every rule must
            // allow it.
            List<IRule> rules = Context.RuleDictionary.GetRulesForType(resourceType);
            if (rules != null)
            {
                foreach (IRule rule in rules)
                {
                    if (!rule.IsAllowed(this, resourceType))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        #endregion
    }
}
