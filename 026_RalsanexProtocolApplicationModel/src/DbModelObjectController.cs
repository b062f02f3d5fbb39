/*
 * Base for a database object controller that also takes part in model distribution. ConnectModels
 * builds a fresh distribution manager, registers this controller as its notification listener, and
 * opens a connect phase named after the runtime type. It then lets the subclass connect models in
 * OnApplicationConnectModels and closes the phase so distribution happens. DisconnectModels
 * reverses this and drops the manager. Subclasses reach the manager through
 * ModelDistributionOrder, which is usable only between these two calls, and they receive delivery
 * notifications through protected virtual hooks that do nothing by default.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public abstract class DbModelObjectController<TModelProvider, TIModel, TModel> : 
        DbObjectController<TIModel, TModel>,
        IDbModelObjectController<TModelProvider>,
        IDbModelObjectProcessor<TModelProvider>, 
        IModelDistributionNotificationListener,
        IDbModelProcessorDependenciesController<TModelProvider>
            where TIModel : class, IDbObject
            where TModel : DbObject, TIModel
            where TModelProvider : IModelProvider
    {
        #region Constructors

        /// <summary>
        /// Each constructor overload forwards its formatter and manager dependencies to the base.
        /// It checks the distribution factory with Guard before storing it, since ConnectModels
        /// depends on that factory.
        /// </summary>
        protected DbModelObjectController(
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IDbObjectID modelID, 
            IDbObjectBinaryFormatter<TModel> binaryFormatter, 
            IDbObjectPersistencyDescription persistencyDescription, 
            IClientDbManager clientDbManager)
            : base(modelID, binaryFormatter, persistencyDescription, clientDbManager)
        {
            Guard.ThrowIfParamNull(modelDistributionManagerFactory, "modelDistributionManagerFactory");
            m_modelDistributionManagerFactory = modelDistributionManagerFactory;
        }

        protected DbModelObjectController(
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IDbObjectID modelID, 
            IDbObjectBinaryFormatter<TModel> binaryFormatter, 
            IDbObjectTextFormatter<TModel> textFormatter, 
            IDbObjectPersistencyDescription persistencyDescription, 
            IClientDbManager clientDbManager, 
            IDbPersistableModelManager persistableModelManager)
            : base(modelID, binaryFormatter, textFormatter, persistencyDescription, clientDbManager, persistableModelManager)
        {
            Guard.ThrowIfParamNull(modelDistributionManagerFactory, "modelDistributionManagerFactory");
            m_modelDistributionManagerFactory = modelDistributionManagerFactory;
        }

        protected DbModelObjectController(
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IDbObjectID modelID, 
            IDbObjectBinaryFormatter<TModel> binaryFormatter, 
            IDbObjectTextFormatter<TModel> textFormatter, 
            IDbObjectPersistencyDescription persistencyDescription, 
            IClientDbManager clientDbManager, 
            IDbPersistableModelManager persistableModelManager, 
            IDbSaveAndLoadModelManager saveAndLoadModelManager)
            : base(modelID, binaryFormatter, textFormatter, persistencyDescription, clientDbManager, persistableModelManager, saveAndLoadModelManager)
        {
            Guard.ThrowIfParamNull(modelDistributionManagerFactory, "modelDistributionManagerFactory");
            m_modelDistributionManagerFactory = modelDistributionManagerFactory;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Enables the model distribution.
        /// </summary>
        /// <param name="modelProvider">The model provider.</param>
        public void ConnectModels(TModelProvider modelProvider)
        {
            // A new manager is created on every call and replaces any earlier one held in the
            // field.
            m_modelDistributionManager = m_modelDistributionManagerFactory.CreateModelDistributionManager();
            
            // enable event notifications
            m_modelDistributionManager.EnableDeliveryNotifications(this);

            // begin to connect models
            m_modelDistributionManager.BeginConnectModels(GetType());
            
            // The subclass hook runs inside the connect phase. ModelDistributionOrder already
            // works here because the field was set above.
            OnApplicationConnectModels(modelProvider);

            // do distribution
            m_modelDistributionManager.EndConnectModels();

            // The flag is set last, so IsConnected turns true only after EndConnectModels returns.
            m_isConnected = true;
        }

        /// <summary>
        /// Disables the model distribution.
        /// </summary>
        public void DisconnectModels()
        {
            //object that has been connected the last is the 1st disconnected
            m_modelDistributionManager.DisconnectModels();

            // The subclass hook runs after the manager has disconnected but before the field is
            // cleared, so ModelDistributionOrder still works inside it.
            OnApplicationDisconnectModels();

            // DisconnectModels needs the manager that ConnectModels created. Clearing it here
            // makes ModelDistributionOrder throw again until the next ConnectModels.
            m_modelDistributionManager = null;

            m_isConnected = false;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is connected.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is connected; otherwise, <c>false</c>.
        /// </value>
        public bool IsConnected
        {
            get { return m_isConnected; }
        }
        #endregion
        #region Protected Methods and Properties

        protected IModelDistributionOrder ModelDistributionOrder
        {
            get
            {
                // Outside a ConnectModels/DisconnectModels span the field is null, and the guard
                // raises the given ApplicationException instead of handing out null.
                Guard.ThrowIfTrue(m_modelDistributionManager == null, new ApplicationException("Model distribution must first be enabled!"));

                return m_modelDistributionManager;
            }
        }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationConnectModels(TModelProvider modelProvider)
        {
            // none by default
        }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationDisconnectModels()
        {
            // none by default
        }

        #endregion

        #region IModelDistributionNotificationListener Members

        /// <summary>
        /// The explicit interface implementations keep the listener calls off the public surface.
        /// Each one forwards to a protected virtual hook that subclasses can override.
        /// </summary>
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

        [CoverageExcludeAttribute]
        protected virtual void OnBeginShipmentDelivery() { }

        [CoverageExcludeAttribute]
        protected virtual void OnEndShipmentDelivery() { }

        [CoverageExcludeAttribute]
        protected virtual void OnAllModelsDeliveredOnce() { }

        [CoverageExcludeAttribute]
        protected virtual void OnSomeModelsPendingFirstDelivery() { }
        #endregion

        /// <summary>
        /// Created in ConnectModels and cleared in DisconnectModels; null means no distribution is
        /// set up.
        /// </summary>
        private IModelDistributionManager m_modelDistributionManager;
        private readonly IModelDistributionManagerFactory m_modelDistributionManagerFactory;
        private bool m_isConnected;
    }
}
