/*
 * Represents one node of the acquired-resource tree. Initialize creates and attaches the node, and
 * the node can acquire children until it is released. It tells every rule registered for its type
 * when it is acquired and when it is released. Release first tears down the whole subtree below
 * the node, so rules hear about descendants before the node itself, and only then detaches the
 * node from its parent.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Resource.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Resource.Framework
{
    internal class AcquiredResource : ResourceTreeItem, IInternalAcquiredResource
    {
        private IResourceId m_id;
        private IAcquiredResourceParent m_parent;
        /// <summary>
        /// Set once the node is released; canAcquire then refuses further acquisitions, and a
        /// second Release is reported through Guard.Throw.
        /// </summary>
        private bool m_isReleased;

        public AcquiredResource(IResourceId id)
        {
            m_id = id;
        }

        private void notifyRulesForAcquisition()
        {
            List<IRule> rules = Context.RuleDictionary.GetRulesForType(Type);
            if (rules != null)
            {
                foreach (IRule rule in rules)
                {
                    rule.NotifyAcquiredResource(this);
                }
            }
        }

        private void notifyRulesForRelease()
        {
            List<IRule> rules = Context.RuleDictionary.GetRulesForType(Type);
            if (rules != null)
            {
                foreach (IRule rule in rules)
                {
                    rule.NotifyReleasedResource(this);
                }
            }
        }

        protected override bool canAcquire()
        {
            return !m_isReleased;
        }

        #region ITraversableAcquiredResource Members
        public void Release()
        {
            if (m_isReleased)
            {
                Guard.Throw(new InvalidOperationException("Resource Already Released"));
            }

            // InternalRelease runs while m_parent is still set, so rules and filters that read
            // Parent or walk up the chain still see where this node sat.
            InternalRelease();
            m_parent.RemoveChild(m_id);
            m_parent = null;
        }

        public IResourceType Type
        {
            get { return m_id.Type; }
        }

        public IResourceId Id
        {
            get { return m_id; }
        }

        #endregion

        #region IResourceAcquirer Members

        public override IResourceAcquirer Parent
        {
            get { return m_parent; }
        }

        #endregion

        #region IInternalAcquiredResource Members

        public void InternalRelease()
        {
            releaseChildren();
            notifyRulesForRelease();
            m_isReleased = true;
        }

        public void RemoveParent()
        {
            m_parent = null;
        }

        public void Initialize(IAcquiredResourceParent parent, ResourceTreeContext context)
        {
            Context = context;
            // The child is attached and the parent stored before the rules are notified, so a rule
            // reading Parent sees the new position; Dictionary.Add in AddChild throws on a
            // duplicate Id.
            parent.AddChild(this);
            m_parent = parent;
            notifyRulesForAcquisition();
        }


        #endregion
    }
}
