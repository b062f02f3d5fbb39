using System;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Base implementation of the IViewItemPresenter.
    /// </summary>
    /// <typeparam name="TViewItem">Type of the View Item associated with the Presenter.</typeparam>
    public abstract class ViewItemPresenter<TViewItem> : IViewItemPresenter where TViewItem : class, Ralsanex.Protocol.Application.FrameworkTypes.IViewItem
    {
        private readonly TViewItem m_viewItem;
        private bool m_viewIsConnected;
        private IUserInputBlocker m_userBlocker;

        /// <summary>
        /// Set only while an operation runs, so DisconnectView waits on the blocker only when
        /// disconnecting from inside an operation.
        /// </summary>
        private bool m_executingApplication = false;

        /// <summary>
        /// Constructor for ViewItemPresenter.  Not directly accessible, only inheritable.
        /// </summary>
        protected ViewItemPresenter(TViewItem viewItem, IUserInputBlocker userInputBlocker)
        {
            Guard.ThrowIfParamNull(viewItem, "viewItem");
            Guard.ThrowIfParamNull(userInputBlocker, "userInputBlocker");

            m_viewItem = viewItem;
            m_userBlocker = userInputBlocker;
        }

        #region IPresenter Members
        /// <summary>
        /// Connect and disconnect must alternate; calling either twice in a row throws.
        /// </summary>
        void IViewItemPresenter.ConnectView()
        {
            Guard.ThrowIfTrue(ViewIsConnected, new ApplicationException("View is already connected !!!"));
            m_viewIsConnected = true;
            OnConnectView();
        }

        void IViewItemPresenter.DisconnectView()
        {
            Guard.ThrowIfFalse(ViewIsConnected, new ApplicationException("View is not connected !!!"));
            // The hook runs while ViewItem still returns the view, so subclasses can detach from
            // it.
            OnDisconnectView();
            m_viewIsConnected = false;

            // Ensure all actions are executed before returning
            if (m_executingApplication)
            {
                // Waits until queued user-blocking work finishes so nothing touches the view after
                // it is disconnected.
                m_userBlocker.WaitUntilFullyUnblocked();
            }
        }

        /// <summary>
        /// Returns true if the View is connected.
        /// </summary>
        public bool IsViewConnected
        {
            get {return m_viewIsConnected;}
        }
        #endregion

        /// <summary>
        /// Allow querying of the execution of the app and presenter operation.
        /// </summary>
        protected ActionExecutionResults ExecuteOperation<TArgs>(PresenterOpHandler<TArgs> opHandler, TArgs args)
        {
            Guard.ThrowIfFalse(ViewIsConnected, new ApplicationException("The View must be connected before an action can be executed"));
            Guard.ThrowIfParamNull(opHandler, "opHandler");

            m_executingApplication = true;

            ActionExecutionResults results = new ActionExecutionResults();

            results.ExecutionSuccessful = true;
            try
            {
                opHandler(args);
            }
            catch (Exception e)
            {
                results.ExecutionSuccessful = false;
                results.Exception = e;
            }
            // Not in a finally, but the catch covers all exceptions, so the flag is always reset.
            m_executingApplication = false;

            return results;
        }

        /// <summary>
        /// Allow querying of the execution of the app and presenter operation.
        /// </summary>
        protected ActionExecutionResults ExecuteOperation(PresenterOpHandler opHandler)
        {
            Guard.ThrowIfFalse(ViewIsConnected, new ApplicationException("The View must be connected before an action can be executed"));
            Guard.ThrowIfParamNull(opHandler, "opHandler");

            m_executingApplication = true;

            ActionExecutionResults results = new ActionExecutionResults();

            results.ExecutionSuccessful = true;
            try
            {
                opHandler();
            }
            catch (Exception e)
            {
                results.ExecutionSuccessful = false;
                results.Exception = e;
            }
            m_executingApplication = false;

            return results;
        }

        /// <summary>
        /// The View Item that this Presenter is associated with.
        /// </summary>
        protected TViewItem ViewItem
        {
            get
            {
                // Returns null while disconnected, so subclasses must check before using it
                // outside the connected window.
                return ViewIsConnected ? m_viewItem : null;
            }
        }
        /// <summary>
        /// Returns true if this Presenter's View is connected.
        /// </summary>
        protected bool ViewIsConnected { get { return m_viewIsConnected; } }


        /// <summary>
        /// Called when the View is connected.  This is filled in by inheriting types.
        /// </summary>
        protected virtual void OnConnectView()
        {
        }

        /// <summary>
        /// Called when the View is disconnected.  This is filled in by inheriting types.
        /// </summary>
        protected virtual void OnDisconnectView()
        {
        }
    }
}
