/*
 * Base presenter that ties a view's lifecycle to a model distribution manager and to a list of
 * per-item presenters. Connecting the view asks the subclass to register item presenters, connects
 * each one, then runs the subclass hook. Disconnecting runs the hook first, then disconnects the
 * item presenters and forgets them. Connecting models creates a fresh manager, registers this
 * object for delivery notifications, and runs the subclass hook between BeginConnectModels and
 * EndConnectModels. Delivery callbacks from the manager arrive through the explicit listener
 * methods and are forwarded to virtual hooks; a complete delivery marks the view as synchronized
 * if it is not already.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Application.Core {
    public abstract class DbModelApplicationViewPresenter : ApplicationViewPresenter, IModelDistributionNotificationListener {

        #region variables

        private readonly IViewItemPresenterFactory m_viewItemPresenterFactory;
        /// <summary>
        /// Filled only through RegisterViewItemPresenter, normally from
        /// OnRegisterViewItemPresenter. It is emptied on view disconnect, so the next connect
        /// starts from an empty list.
        /// </summary>
        private readonly IList<IViewItemPresenter> m_listOfViewItemsPresenters = new List<IViewItemPresenter>();

        /// <summary>
        /// Non-null only between OnConnectModels and OnDisconnectModels; each model connection gets
        /// a new instance from the factory.
        /// </summary>
        private IModelDistributionManager m_modelDistributionManager;
        private readonly IModelDistributionManagerFactory m_modelDistributionManagerFactory;

        #endregion variables

        #region constructors

        protected DbModelApplicationViewPresenter(Application.FrameworkTypes.IApplicationViewContent applicationViewContent, IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory) : base(applicationViewContent) {
            Guard.ThrowIfParamNull(modelDistributionManagerFactory, "modelDistributionManagerFactory");
            Guard.ThrowIfParamNull(viewItemPresenterFactory, "viewItemPresenterFactory");
            m_modelDistributionManagerFactory = modelDistributionManagerFactory;
            m_viewItemPresenterFactory = viewItemPresenterFactory;
        }

        #endregion constructors

        #region properties

        protected IModelDistributionOrder ModelDistributionOrder {
            get {
                // The Guard's second argument serves as the message here. Reading this before
                // OnConnectModels or after OnDisconnectModels throws instead of returning null.
                Guard.ThrowIfParamNull(m_modelDistributionManager, "No MDM yet !!! Models are not connected !!!");
                return m_modelDistributionManager;
            }
        }

        protected IViewItemPresenterFactory ViewItemPresenterFactory {
            get { return m_viewItemPresenterFactory; }
        }

        #endregion properties

        #region abstract/virtual

        [CoverageExcludeAttribute]
        protected virtual void OnRegisterViewItemPresenter() {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationConnectView() {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationConnectModels() {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationDisconnectView() {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationDisconnectModels() {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnBeginShipmentDelivery() {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnEndShipmentDelivery() {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAllObjectsDeliveredOnce() {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnSomeObjectsPendingFirstDelivery() {
        }

        #endregion abstract/virtual

        #region methods

        protected override sealed void OnConnectView() {
            // Registration runs before the loop so that item presenters added by the subclass are
            // connected in this same call.
            OnRegisterViewItemPresenter();
            foreach (IViewItemPresenter viewItemPresenter in m_listOfViewItemsPresenters)
            {
                viewItemPresenter.ConnectView();
            }
            //override for basic operations
            OnApplicationConnectView();
        }

        protected sealed override void OnDisconnectView() {
            //override for basic operations
            OnApplicationDisconnectView();
            foreach(IViewItemPresenter viewItemPresenter in m_listOfViewItemsPresenters)
            {
                viewItemPresenter.DisconnectView();
            }
            // OnRegisterViewItemPresenter runs again on every connect, so without this clear a
            // reconnect would hold each presenter twice and connect it twice.
            m_listOfViewItemsPresenters.Clear();
        }

        protected sealed override void OnConnectModels() {
            m_modelDistributionManager = m_modelDistributionManagerFactory.CreateModelDistributionManager();
            // This object is registered as the delivery listener before any model connection
            // begins.
            m_modelDistributionManager.EnableDeliveryNotifications(this);
            
            m_modelDistributionManager.BeginConnectModels(GetType());
        
                //override for basic operations
            OnApplicationConnectModels();
          
            
            // The subclass hook runs between BeginConnectModels and EndConnectModels, when
            // ModelDistributionOrder already returns the new manager.
            m_modelDistributionManager.EndConnectModels();

            // With zero ordered models the view is marked synchronized right away, because the
            // only other place in this class that signals is OnAllModelsDeliveredOnce.
            if (m_modelDistributionManager.CurrentlyOrderedModels.Count == 0) {
                SignalViewSynchronizedWithModels();
            }
        }

        protected override sealed void OnDisconnectModels() {
            // The manager is disconnected before the subclass hook runs. The field is cleared
            // last, so ModelDistributionOrder throws from then until the next OnConnectModels.
            m_modelDistributionManager.DisconnectModels();

            //override for basic operations
            OnApplicationDisconnectModels();

            m_modelDistributionManager = null;
        }

        /// <summary>
        /// Null presenters are rejected, but duplicates are not checked, so registering the same
        /// presenter twice makes it connect and disconnect twice.
        /// </summary>
        protected void RegisterViewItemPresenter(IViewItemPresenter presenter) {
            Guard.ThrowIfParamNull(presenter, "presenter");
            m_listOfViewItemsPresenters.Add(presenter);
        }

        #region events

        void IModelDistributionNotificationListener.OnBeginShipmentDelivery() {
            OnBeginShipmentDelivery();
        }

        void IModelDistributionNotificationListener.OnEndShipmentDelivery() {
            OnEndShipmentDelivery();
        }

        void IModelDistributionNotificationListener.OnAllModelsDeliveredOnce() {
            // Both guards throw ApplicationException if a complete delivery arrives while the view
            // or the models are not connected.
            Guard.ThrowIfFalse(ViewIsConnected, new ApplicationException("Hum !! How can we receive models !?!? View is not even connected so models shouldn't be !!!"));
            Guard.ThrowIfFalse(ModelsAreConnected, new ApplicationException("Hum !! How can we receive models !?!? They are not even connected !!!"));

            OnAllObjectsDeliveredOnce();
            
            // The signal is raised only when the view is not already synchronized, so repeated
            // complete deliveries do not signal again.
            if (ViewIsSynchronizedWithModels == false) {
                SignalViewSynchronizedWithModels();
            }
        }

        void IModelDistributionNotificationListener.OnSomeModelsPendingFirstDelivery() {
            OnSomeObjectsPendingFirstDelivery();
        }

        #endregion events

        #endregion methods
    }
}
