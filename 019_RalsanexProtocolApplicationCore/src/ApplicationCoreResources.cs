/*
 * Tracks client resources for an application core and adds two things to the base resource store:
 * an activation cycle and a combined notification for the client portal and the publication
 * factory. Activate runs the registered activation actions while IsActivating is set, so
 * OnAddResource records every resource type those actions add. Deactivate runs the deactivation
 * actions and then removes the recorded types. The add and removal callbacks registered in the
 * constructor each set one flag, and a shared check turns changes in those flags into single
 * raises of the paired events.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.Application.Core
{
    public abstract class ApplicationCoreResources : ClientResources, IApplicationCoreResourcesCtrl
    {
        /// <summary>
        /// Activation and deactivation actions are kept in two separate lists and run in the order
        /// they were added; each receives this instance.
        /// </summary>
        private List<Action<ClientResources>> m_activationActions = new List<Action<ClientResources>>();
        private List<Action<ClientResources>> m_deactivationActions = new List<Action<ClientResources>>();
        /// <summary>
        /// Holds the resource types added while IsActivating is true; Deactivate removes them and
        /// clears the list, so the next activation starts empty.
        /// </summary>
        private IList<Type> m_resourcesForActivation = new List<Type>();

        private bool m_clientPortalAdded = false;
        private bool m_publicationFactoryAdded = false;
        /// <summary>
        /// True while the combined added event is the last one raised; it keeps each paired event
        /// from firing twice in a row.
        /// </summary>
        private bool m_clientPortalAndPublicationFactoryAdded = false;

        protected ApplicationCoreResources()
        {
            RegisterForResourcesAddedNotification<IClientModelPortal>(OnClientPortalAdded, OnRemovingClientPortal);
            RegisterForResourcesAddedNotification<IClientModelPublicationFactory>(OnPublicationFactoryAdded, OnRemovingPublicationFactory);
        }

        public event EventHandler ClientPortalAndPublicationFactoryAdded;

        public event EventHandler RemovingClientPortalAndPublicationFactory;

        #region IApplicationCoreResources

        bool IsActivating
        {
            get;
            set;
        }

        #endregion IApplicationCoreResources

        #region IApplicationCoreResourcesManagement

        public IClientModelPublicationFactory AcquireClientModelPublicationFactory()
        {
            return AcquireResource<IClientModelPublicationFactory>();
        }

        public void ReleaseClientModelPublicationFactory()
        {
            ReleaseResource<IClientModelPublicationFactory>();
        }

        public IClientModelPortal AcquireClientModelPortal()
        {
            return AcquireResource<IClientModelPortal>();
        }

        public void ReleaseClientModelPortal()
        {
            ReleaseResource<IClientModelPortal>();
        }

        public IProtocolProductManifest AcquireProductManifest()
        {
            return AcquireResource<IProtocolProductManifest>();
        }

        public void ReleaseProductManifest()
        {
            ReleaseResource<IProtocolProductManifest>();
        }

        public PlatformManifest AcquirePlatformManifest()
        {
            return AcquireResource<PlatformManifest>();
        }

        public void ReleasePlatformManifest()
        {
            ReleaseResource<PlatformManifest>();
        }

        #endregion IApplicationCoreResourcesManagement

        #region ClientResources
        /// <summary>
        /// Sealed so derived classes cannot skip the recording. Outside Activate the flag is false
        /// and nothing is recorded, so resources added at other times survive Deactivate.
        /// </summary>
        protected sealed override void OnAddResource(Type resourceType)
        {
            if (IsActivating)
                m_resourcesForActivation.Add(resourceType);
        }
        #endregion ClientResources

        private void NotifyListeners(IEnumerable<Action<ClientResources>> listeners)
        {
            foreach (var listener in listeners)
                listener(this);
        }

        #region IClientResourcesCtrl

        public void Activate()
        {
            IsActivating = true;
            NotifyListeners(m_activationActions);
            IsActivating = false;
            IsActivated = true;
        }

        public void Deactivate()
        {
            // Deactivation listeners run before the recorded resources are removed, so they can
            // still reach what activation added.
            NotifyListeners(m_deactivationActions);

            foreach (Type t in m_resourcesForActivation)
            {
                RemoveResource(t);
            }
            m_resourcesForActivation.Clear();

            IsActivated = false;
        }
        #endregion IClientResourcesCtrl

        #region ClientResourceProperties

        public bool IsActivated
        {
            get;
            private set;
        }
        #endregion ClientResourceProperties

        #region IClientResourcesManagement

        /// <summary>
        /// Either listener may be null and is then skipped, so an activation action can be
        /// registered without a matching deactivation action.
        /// </summary>
        public void AddActivationActions(Action<ClientResources> activationListener, Action<ClientResources> deactivationListener)
        {
            if (activationListener != null)
                m_activationActions.Add(activationListener);

            if (deactivationListener != null)
                m_deactivationActions.Add(deactivationListener);
        }

        private void OnClientPortalAdded()
        {
            m_clientPortalAdded = true;
            CheckForClientPortalAndPublicationFactoryNotification();
        }

        private void OnRemovingClientPortal()
        {
            m_clientPortalAdded = false;
            CheckForClientPortalAndPublicationFactoryNotification();
        }

        private void OnPublicationFactoryAdded()
        {
            m_publicationFactoryAdded = true;
            CheckForClientPortalAndPublicationFactoryNotification();
        }

        private void OnRemovingPublicationFactory()
        {
            m_publicationFactoryAdded = false;
            CheckForClientPortalAndPublicationFactoryNotification();
        }

        /// <summary>
        /// Raises the combined events only when the combined state changes. Example: portal added,
        /// nothing raised; factory added, Added raised and flag set; factory removed, Removing
        /// raised and flag cleared; portal removed next, both flags are false but the combined flag
        /// is already false, so nothing is raised.
        /// </summary>
        private void CheckForClientPortalAndPublicationFactoryNotification()
        {
            if (m_clientPortalAdded && m_publicationFactoryAdded)
            {
                if (m_clientPortalAndPublicationFactoryAdded == false)
                {
                    if (ClientPortalAndPublicationFactoryAdded != null)
                    {
                        ClientPortalAndPublicationFactoryAdded(this, EventArgs.Empty);
                    }
                    m_clientPortalAndPublicationFactoryAdded = true;
                }
            }
            else if (m_clientPortalAndPublicationFactoryAdded)
            {
                if (RemovingClientPortalAndPublicationFactory != null)
                {
                    RemovingClientPortalAndPublicationFactory(this, EventArgs.Empty);
                }
                m_clientPortalAndPublicationFactoryAdded = false;
            }
        }


        #endregion IClientResourcesManagement
    }
}
