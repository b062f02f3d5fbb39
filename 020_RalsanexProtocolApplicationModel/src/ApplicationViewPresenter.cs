/*
 * Coordinates a tree of child presenters over two separate connections, view and models, and
 * reports when the view has caught up with its models. Connecting handles children first and then
 * this presenter's hook; disconnecting runs the hook first and the children after.
 * ViewSynchronizedWithModelsEvent is raised once this presenter has called
 * SignalViewSynchronizedWithModels and every pending child has raised its own event. Disconnecting
 * either side clears the synchronized state and makes every child pending again, so each
 * connection cycle propagates synchronization bottom-up through the tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
    /// <summary>
    /// Base class for presenter.
    /// </summary>
    public abstract class ApplicationViewPresenter : IApplicationViewPresenter
    {
        #region Events
        public event EventHandler ViewSynchronizedWithModelsEvent;
        #endregion
    
        #region Properties
        protected bool ViewIsConnected
        {
            get;
            private set;
        }

        protected bool ModelsAreConnected
        {
            get;
            private set;
        }
        
        /// <summary>
        /// Set only when the own signal has arrived and no child is pending; either disconnect
        /// resets it to false.
        /// </summary>
        protected bool ViewIsSynchronizedWithModels
        {
            get;
            private set;
        }
        #endregion

        #region Fields

        /// <summary>
        /// Children in registration order; both connect and both disconnect calls walk this list.
        /// </summary>
        private readonly IList<IApplicationViewPresenter> m_listOfChildrenPresenters = new List<IApplicationViewPresenter>();
        /// <summary>
        /// Children whose synchronization event is still awaited; each entry has
        /// OnChildViewSynchronizedWithModels subscribed exactly once.
        /// </summary>
        private readonly IList<IApplicationViewPresenter> m_listOfPendingChildSynchronizations = new List<IApplicationViewPresenter>();
        private readonly IApplicationViewContent m_applicationViewContent;
        /// <summary>
        /// True only while ConnectModels runs, so this presenter and its children may signal
        /// synchronization from inside model connection, before ModelsAreConnected is set.
        /// </summary>
        private bool m_connectingModels;
        /// <summary>
        /// Records this presenter's own signal; it is cleared at the start of ConnectModels and in
        /// ResetPendingChildSynchronizations.
        /// </summary>
        private bool m_viewSyncWithModelSignalReceived;
        #endregion

        protected ApplicationViewPresenter(IApplicationViewContent applicationViewContent)
        {
            Guard.ThrowIfParamNull(applicationViewContent, "applicationViewContent cannot be null");

            ViewIsConnected = false;
            ModelsAreConnected = false;
            ViewIsSynchronizedWithModels = false;

            m_applicationViewContent = applicationViewContent;
        }

        #region Protected methods - child handling

        /// <summary>
        /// A child registered after synchronization is not waited for; one registered before it
        /// becomes pending.
        /// </summary>
        protected void RegisterChildPresenter(IApplicationViewPresenter child)
        {
            Guard.ThrowIfParamNull(child, "child");

            m_listOfChildrenPresenters.Add(child);

            if (!ViewIsSynchronizedWithModels)
            {
                m_listOfPendingChildSynchronizations.Add(child);
                child.ViewSynchronizedWithModelsEvent += OnChildViewSynchronizedWithModels;
            }

            // Brings the new child up to the parent's current state, view before models as in the
            // connect methods.
            if (ViewIsConnected)
            {
                child.ConnectView();
            }

            if (ModelsAreConnected)
            {
                child.ConnectModels();
            }
        }

        /// <summary>
        /// Disconnects the child in reverse order (models, then view) to match the parent's
        /// teardown.
        /// </summary>
        protected void UnregisterChildPresenter(IApplicationViewPresenter child)
        {
            Guard.ThrowIfParamNull(child, "child");

            if (ModelsAreConnected)
            {
                child.DisconnectModels();
            }

            if (ViewIsConnected)
            {
                child.DisconnectView();
            }

            // Removing the last pending child can complete synchronization. Example: own signal
            // received and one child pending; unregistering it leaves zero pending, and the event
            // is raised.
            if (!ViewIsSynchronizedWithModels)
            {
                child.ViewSynchronizedWithModelsEvent -= OnChildViewSynchronizedWithModels;
                m_listOfPendingChildSynchronizations.Remove(child);
                UpdateViewSynchronizedWithModelsState();
            }

            m_listOfChildrenPresenters.Remove(child);
        }
        #endregion

        #region IApplicationViewPresenter members

        void IApplicationViewPresenter.ConnectView()
        {
            // Connecting twice fails; children are connected before this presenter's own hook
            // runs.
            Guard.ThrowIfTrue(
                ViewIsConnected,
                new ApplicationException("View should NOT be already connected !!!"));

            // First connect children
            foreach (IApplicationViewPresenter child in m_listOfChildrenPresenters)
            {
                child.ConnectView();
            }

            OnConnectView();

            // Set only after the hook returns, so children and the hook run while ViewIsConnected
            // is still false.
            ViewIsConnected = true;
        }

        void IApplicationViewPresenter.DisconnectView()
        {
            Guard.ThrowIfFalse(
               ViewIsConnected,
               new ApplicationException("View should BE connected !!!"));

            // Unlike connecting, this presenter's hook runs before its children are disconnected.
            OnDisconnectView();

            // Disconnect children last
            foreach (IApplicationViewPresenter child in m_listOfChildrenPresenters)
            {
                child.DisconnectView();
            }

            ViewIsConnected = false;
            // Losing the view invalidates synchronization; every child becomes pending again for
            // the next cycle.
            ViewIsSynchronizedWithModels = false;
            ResetPendingChildSynchronizations();
        }

        void IApplicationViewPresenter.ConnectModels()
        {
            Guard.ThrowIfTrue(
                ModelsAreConnected,
                new ApplicationException("Models should NOT be already connected !!!"));

            // Brackets both the children's and the hook's model connection, letting
            // synchronization signals arrive during it.
            m_connectingModels = true;
            m_viewSyncWithModelSignalReceived = false;

            foreach (IApplicationViewPresenter child in m_listOfChildrenPresenters)
            {
                child.ConnectModels();
            }

            OnConnectModels();

            // Set after the hook, so a signal raised inside OnConnectModels relies on
            // m_connectingModels to pass its guard.
            ModelsAreConnected = true;
            m_connectingModels = false;
        }

        void IApplicationViewPresenter.DisconnectModels()
        {
            Guard.ThrowIfFalse(
                ModelsAreConnected,
                new ApplicationException("Models should BE connected !!!"));

            // Mirrors DisconnectView: the hook first, then the children, then the synchronization
            // reset.
            OnDisconnectModels();

            foreach (IApplicationViewPresenter child in m_listOfChildrenPresenters)
            {
                child.DisconnectModels();
            }

            ModelsAreConnected = false;
            ViewIsSynchronizedWithModels = false;
            ResetPendingChildSynchronizations();
        }
        #endregion

        #region Protected overridables

        [CoverageExclude]
        protected virtual void OnConnectView()
        {
        }

        [CoverageExclude]
        protected virtual void OnConnectModels()
        {
        }

        [CoverageExclude]
        protected virtual void OnDisconnectView()
        {
        }

        [CoverageExclude]
        protected virtual void OnDisconnectModels()
        {
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// Needs a connected view, connected (or connecting) models, and no earlier signal in this
        /// cycle.
        /// </summary>
        protected void SignalViewSynchronizedWithModels()
        {
            Guard.ThrowIfFalse(
                ViewIsConnected,
                new ApplicationException("View can only been synchronized after it has been connected !!!"));

            Guard.ThrowIfFalse(
                ModelsAreConnected || m_connectingModels,
                new ApplicationException("View can only been synchronized after its models have been connected (or during model connection)!!!"));

            Guard.ThrowIfTrue(
               ViewIsSynchronizedWithModels,
               new ApplicationException("View synchronization with models has already been signaled !!!"));

            // The event is raised only once every child has also synchronized; until then this
            // flag just waits.
            m_viewSyncWithModelSignalReceived = true;

            UpdateViewSynchronizedWithModelsState();
        }
        #endregion

        #region Util methods
        /// <summary>
        /// Unsubscribes before resubscribing so no child ends up with two handlers. Example: three
        /// children with one still pending gives three pending, each subscribed once.
        /// </summary>
        private void ResetPendingChildSynchronizations()
        {
            m_viewSyncWithModelSignalReceived = false;

            foreach (IApplicationViewPresenter pending in m_listOfPendingChildSynchronizations)
            {
                pending.ViewSynchronizedWithModelsEvent -= OnChildViewSynchronizedWithModels;
            }
            m_listOfPendingChildSynchronizations.Clear();

            foreach (IApplicationViewPresenter child in m_listOfChildrenPresenters)
            {
                m_listOfPendingChildSynchronizations.Add(child);
                child.ViewSynchronizedWithModelsEvent += OnChildViewSynchronizedWithModels;
            }
        }

        private void UpdateViewSynchronizedWithModelsState()
        {
            // Both conditions must hold, whichever arrives last (own signal or last child event)
            // completes synchronization.
            if (m_viewSyncWithModelSignalReceived
                &&
                m_listOfPendingChildSynchronizations.Count == 0)
            {
                ViewIsSynchronizedWithModels = true;
                // Checked because the event may have no subscribers, such as a root presenter.
                if (ViewSynchronizedWithModelsEvent != null)
                {
                    ViewSynchronizedWithModelsEvent(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region Listeners
        /// <summary>
        /// Applies the same preconditions as SignalViewSynchronizedWithModels, but is triggered by
        /// a child's event.
        /// </summary>
        private void OnChildViewSynchronizedWithModels(object sender, EventArgs e)
        {
            Guard.ThrowIfFalse(
                ViewIsConnected,
                new ApplicationException("View can only been synchronized after it has been connected !!!"));

            Guard.ThrowIfFalse(
                ModelsAreConnected || m_connectingModels,
                new ApplicationException("View can only been synchronized after its models have been connected (or during model connection)!!!"));

            Guard.ThrowIfTrue(
               ViewIsSynchronizedWithModels,
               new ApplicationException("View synchronization with models has already been signaled !!!"));

            IApplicationViewPresenter childPresenter = (IApplicationViewPresenter)sender;

            // The handler is removed so that the child's list entry and its subscription leave
            // together, keeping the pending-list invariant.
            childPresenter.ViewSynchronizedWithModelsEvent -= OnChildViewSynchronizedWithModels;
            m_listOfPendingChildSynchronizations.Remove(childPresenter);

            UpdateViewSynchronizedWithModelsState();
        }
        #endregion
    }
}
