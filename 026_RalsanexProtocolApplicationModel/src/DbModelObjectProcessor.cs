namespace Ralsanex.Protocol.Application.ModelServices
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Client.Framework.Types;

    /// <summary>
    /// Represents objects that can be used to 
    /// process IDbObject data models sent across shipments.
    /// </summary>
    /// <typeparam name="TModelProvider">
    /// The type of model provider the object exposes.
    /// </typeparam>
    public abstract class DbModelObjectProcessor<TModelProvider> : DbObjectProcessor, IDbModelObjectProcessor<TModelProvider>
        where TModelProvider : IModelProvider
    {
        /// <summary>
        /// Reference to the processor helper for object.
        /// </summary>
        private IModelDistributionManager m_modelDistributionManager;

        /// <summary>
        /// Reference to the model distribution manager factory.
        /// </summary>
        private IModelDistributionManagerFactory m_modelDistributionManagerFactory;

        /// <summary>
        /// Flag to indicate if the processor is connected to models.
        /// </summary>
        private bool m_isConnected;

        /// <summary>
        /// Initializes a new instance of the <see cref="DbModelObjectProcessor&lt;TModelProvider&gt;"/> class.
        /// </summary>
        /// <param name="modelDistributionManagerFactory">
        /// Reference to the ModelDistributionManagerFactory.
        /// </param>
        protected DbModelObjectProcessor(IModelDistributionManagerFactory modelDistributionManagerFactory)
        {
            // No null check here; a null factory only fails in ConnectModels.
            m_modelDistributionManagerFactory = modelDistributionManagerFactory;
        }

        #region IDbModelObjectProcessor<TModelProvider> Members

        /// <summary>
        /// Requests the IDbModelObjectProcessor to establish 
        /// connections with the models the IDbModelObjectProcessor needs to work with.
        /// </summary>
        /// <param name="modelProvider">
        /// The model-provider through which the IDbModelObjectProcessor 
        /// will be able to reference and connect models.
        /// </param>
        public void ConnectModels(TModelProvider modelProvider)
        {
            // Each connect creates a new manager; calling ConnectModels twice without
            // DisconnectModels replaces the first manager without disconnecting it.
            m_modelDistributionManager = m_modelDistributionManagerFactory.CreateModelDistributionManager();
            // Delivery notifications are sent to this instance's explicit
            // IModelDistributionNotificationListener members, which forward them to the virtual
            // hooks.
            m_modelDistributionManager.EnableDeliveryNotifications(this);
            m_modelDistributionManager.BeginConnectModels(GetType());
            // A derived class registers its models between Begin and EndConnectModels, using
            // ModelDistributionOrder, which is valid from now on.
            OnApplicationConnectModels(modelProvider);
            m_modelDistributionManager.EndConnectModels();
            // Set only after EndConnectModels, so IsConnected stays false if any step above
            // throws.
            m_isConnected = true;
        }

        /// <summary>
        /// Requests the IDbModelObjectProcessor 
        /// to disconnect from the models it was connected to.
        /// </summary>
        public void DisconnectModels()
        {
            // Throws NullReferenceException if ConnectModels was never called.
            m_modelDistributionManager.DisconnectModels();
            OnApplicationDisconnectModels();
            // After this, ModelDistributionOrder throws until the next ConnectModels.
            m_modelDistributionManager = null;
            m_isConnected = false;
        }

        /// <summary>
        /// Gets a value indicating whether the IDbModelObjectProcessor 
        /// is connected with a model-provider.
        /// </summary>
        /// <value>True if connected; otherwise, False.</value>
        public bool IsConnected
        {
            get
            {
                return m_isConnected;
            }
        }

        #endregion

        #region alles after IDbModelObjectProcessor<TModelProvider>

        /// <summary>
        /// Begins the processor deliver declared interest models.
        /// </summary>
        /// <param name="modelProvider">The model provider.</param>
        [CoverageExcludeAttribute]
        protected virtual void OnApplicationConnectModels(TModelProvider modelProvider)
        {   
        }

        /// <summary>
        /// Ends the processor deliver declared interest models.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnApplicationDisconnectModels()
        {
        }

        /// <summary>
        /// Called at the beginning of shipment delivery.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnBeginShipmentDelivery()
        {
        }

        /// <summary>
        /// Called at the end of shipment delivery.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnEndShipmentDelivery()
        {
        }

        /// <summary>
        /// Called as soon as every data model the client processor
        /// is interested in has been delivered at least once.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnAllModelsDeliveredOnce()
        {
        }

        /// <summary>
        /// Called as soon as every data model the processor
        /// is interested in is about to be delivered and it is the
        /// first time they are being delivered.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnSomeModelsPendingFirstDelivery()
        {
        }

        #endregion

        #region hidden members

        void IModelDistributionNotificationListener.OnBeginShipmentDelivery()
        {
            OnBeginShipmentDelivery();
        }

        void IModelDistributionNotificationListener.OnEndShipmentDelivery()
        {
            OnEndShipmentDelivery();
        }

        void IModelDistributionNotificationListener.OnAllModelsDeliveredOnce()
        {
            OnAllModelsDeliveredOnce();
        }

        void IModelDistributionNotificationListener.OnSomeModelsPendingFirstDelivery()
        {
            OnSomeModelsPendingFirstDelivery();
        }

        #endregion

        #region plumbing for derived types

        /// <summary>
        /// Gets the ModelDistributionOrder associated with the explorer.
        /// </summary>
        /// <remarks>
        /// Explorer types should only use this object which doesn't allow any access to shipment delivery.
        /// </remarks>
        protected IModelDistributionOrder ModelDistributionOrder
        {
            get
            {
                // Valid only between ConnectModels and DisconnectModels.
                Guard.ThrowIfTrue(m_modelDistributionManager == null, new ApplicationException("Model distribution must first be enabled!"));
                return m_modelDistributionManager;
            }
        }

        #endregion
    }
}
