/*
 * Applies a prototype rule separately inside each subtree whose root matches a root filter. When a
 * matching root is acquired, it gets its own clone of the prototype. Resources acquired below it
 * are forwarded to the clone of the nearest active root above them, and resources outside every
 * such subtree are neither restricted nor counted. Releasing the root drops its clone, which by
 * then has seen its descendants released, because a resource releases its children before
 * notifying rules.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Resource.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Resource.Framework
{
    internal class SubTreeRule : IRule
    {
        private IRule m_prototypeRule;
        private IResourceFilter m_subTreeRootFilter;
        /// <summary>
        /// Keyed by the acquired root resource itself, each value being that subtree's own copy of
        /// the prototype.
        /// </summary>
        private Dictionary<IResourceAcquirer, IRule> m_activeSubTrees = new Dictionary<IResourceAcquirer, IRule>();

        public SubTreeRule(IResourceFilter subTreeRootFilter, IRule prototypeRule)
        {
            m_subTreeRootFilter = subTreeRootFilter;
            m_prototypeRule = prototypeRule;
        }

        private IRule getSubTreeRootRule(IResourceAcquirer immediateParent)
        {
            // Walks from the given acquirer up through Parent until it finds a root with an active
            // clone, so with nested roots the nearest one wins; the portal's null parent ends the
            // walk.
            while (immediateParent != null)
            {
                IRule rule;
                if (m_activeSubTrees.TryGetValue(immediateParent, out rule))
                {
                    return rule;
                }
                immediateParent = immediateParent.Parent;
            }

            return null;
        }

        #region IRule Members

        public bool IsAllowed(IResourceAcquirer acquirer, IResourceType resourceType)
        {
            IRule rule = getSubTreeRootRule(acquirer);
            if (rule == null)
            {
                return true;
            }
            return rule.IsAllowed(acquirer, resourceType);
        }

        public void NotifyAcquiredResource(IAcquiredResource acquiredResource)
        {
            if (m_subTreeRootFilter.IsAccepted(acquiredResource.Parent, acquiredResource.Type))
            {
                if (!m_activeSubTrees.ContainsKey(acquiredResource))
                {
                    // The root itself is not passed to any enclosing subtree's rule, so no
                    // enclosing subtree counts it.
                    m_activeSubTrees.Add(acquiredResource, m_prototypeRule.Clone());
                    return;
                }
                Guard.Throw(new ArgumentException("Notifying the acquisition of a parent of which acquisition was already notified"));
                return;
            }

            // Looked up from the parent, since the resource itself is not a root here.
            IRule subTreeRule = getSubTreeRootRule(acquiredResource.Parent);
            if (subTreeRule == null)
            {
                // If the subtreerule is null, the notify will not be in a sub tree
                // We return, because the resource is not under the root of the sub tree.
                return;
            }
            subTreeRule.NotifyAcquiredResource(acquiredResource);
        }

        public void NotifyReleasedResource(IAcquiredResource releasedResource)
        {
            if (m_subTreeRootFilter.IsAccepted(releasedResource.Parent, releasedResource.Type))
            {
                if (m_activeSubTrees.ContainsKey(releasedResource))
                {
                    m_activeSubTrees.Remove(releasedResource);
                    return;
                }
                Guard.Throw(new ArgumentException("Notifying the removal of a parent of which acquisition was already or never notified"));
                return;
            }

            IRule subTreeRule = getSubTreeRootRule(releasedResource.Parent);
            if (subTreeRule == null)
            {
                // If the subtreerule is null, the notify will not be in a sub tree
                // We return, because the resource is not under the root of the sub tree.
                return;
            }
            subTreeRule.NotifyReleasedResource(releasedResource);        
        }

        public List<IResourceType> GetRelevantResourceTypes()
        {
            List<IResourceType> result = new List<IResourceType>();
            result.AddRange(m_prototypeRule.GetRelevantResourceTypes());

            List<IResourceType> rootNodeFilterTypes = m_subTreeRootFilter.GetResourceTypes();
            result.AddRange(rootNodeFilterTypes);

            return result;
        }

        public IRule Clone()
        {
            // The copy starts with no active subtrees; cloned resources re-create them through
            // their acquisition notifications.
            SubTreeRule clonedRule = new SubTreeRule(m_subTreeRootFilter.Clone(), m_prototypeRule.Clone());
            return clonedRule;
        }

        #endregion
    }
}
