/*
 * Acts as the root of a resource tree. It owns the rule list and registers each rule in the shared
 * rule dictionary under the types that rule cares about. It acquires top-level resources with no
 * restriction of its own, and rules can only be added while nothing has been acquired. Clone
 * builds a separate tree with copied rules, copied instance counters and the same shape of
 * acquired resources.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Resource.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Resource.Framework
{
    internal class ResourcePortal : ResourceTreeItem, IConfigurableResourcePortal
    {
        private List<IRule> m_ruleList = new List<IRule>();

        private void cloneRules(ResourcePortal clonedResourcePortal)
        {
            foreach (IRule rule in m_ruleList)
            {
                clonedResourcePortal.AddRule(rule.Clone());
            }
        }

        private void updateDictionary(IRule rule)
        {
            List<IResourceType> types = rule.GetRelevantResourceTypes();
            foreach (IResourceType type in types)
            {
                // A rule listed under several types is stored once per type, so it is consulted
                // and notified for each of them.
                Context.RuleDictionary.Add(type, rule);
            }
        }
        
        protected override bool canAcquire()
        {
            return true;
        }

        #region ITraversableResourcePortal Members

        public ITraversableResourcePortal Clone()
        {
            ResourcePortal clonedPortal = new ResourcePortal();
            // Copying the counters keeps ids handed out later in the clone from colliding with the
            // ids copied over.
            clonedPortal.Context = new ResourceTreeContext(Context.NextIntanceId);
            // Rules go in before children are re-created, because AddRule refuses once children
            // exist and the re-created children notify these rules so that their counts match the
            // original tree.
            cloneRules(clonedPortal);
            ((IAcquiredResourceParent)this).CloneChildren(clonedPortal);
            return clonedPortal;
        }


        #endregion

        #region IConfigurableResourcePortal Members

        public void AddLimitedNumberRule(IResourceFilter filter, int maxNumber)
        {
            LimitedNumberRule rule = new LimitedNumberRule(filter, maxNumber);
            AddRule(rule);
        }

        public void AddMutexRule(List<IResourceFilter> filters)
        {
            MutexRule rule = new MutexRule();
            foreach (IResourceFilter filter in filters)
            {
                rule.AddGroup(filter);
            }

            AddRule(rule);
        }

        public void AddSubTreeLimitedNumberRule(IResourceFilter subTreeRoot, IResourceFilter filter, int maxNumber)
        {
            LimitedNumberRule rule = new LimitedNumberRule(filter, maxNumber);
            AddRule(new SubTreeRule(subTreeRoot, rule));
        }

        public void AddSubTreeMutexRule(IResourceFilter subTreeRoot, List<IResourceFilter> filters)
        {
            MutexRule rule = new MutexRule();
            foreach (IResourceFilter filter in filters)
            {
                rule.AddGroup(filter);
            }

            AddRule(new SubTreeRule(subTreeRoot, rule));
        }

        #endregion

        #region IResourceAcquirer Members

        public override IResourceAcquirer Parent
        {
            // A null parent ends the upward walk done by SubTreeRule.
            get { return null; }
        }

        #endregion

        public void Initialize()
        {
            Context = new ResourceTreeContext();
        }

        public void AddRule(IRule rule)
        {
            if (HasChildren)
            {
                Guard.Throw(new InvalidOperationException("Cannot add rule after acquiring"));
            }

            m_ruleList.Add(rule);
            updateDictionary(rule);
        }
    }
}
