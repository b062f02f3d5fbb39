using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;
using System;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents an application director resources management factory for the Application Core
    /// </summary>
    /// <remarks>
    /// This class is responsible for creating instrument model operation managers
    /// </remarks>
    public class ApplicationCoreDirectorResourcesManagementFactory
    {
        

        #region Fields
        /// <summary>
        /// This key names the action execution engine created for every instrument model operation
        /// manager.
        /// </summary>
        private const String InstrumentModelOperationManagerExecEngKey = "ModelOperationManager - Instrument - Worker";
       
        private readonly IClientObjectShipmentManager m_clientObjectShipmentManager;
        private readonly IClientModelPortal m_clientModelPortal;
        private readonly IProtocolInstrument m_protocolInstrument;
        private readonly IModelOperationManagerFactory m_modelOperationManagerFactory;
        private readonly IShipmentManagerRegistration m_shipmentManagerRegistration;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationCoreDirectorResourcesManagementFactory"/> class.
        /// </summary>
        /// <param name="clientObjectShipmentManager">
        /// The client object shipment manager
        /// </param>
        /// <param name="clientModelPortal">
        /// The client model portal
        /// </param>
        /// <param name="protocolInstrument">
        /// The protocol instrument
        /// </param>
        /// <param name="modelOperationManagerFactory">
        /// The model operation manager factory
        /// </param>
        /// <param name="shipmentManagerRegistration">
        /// The shipment manager registration
        /// </param>
        public ApplicationCoreDirectorResourcesManagementFactory(IClientObjectShipmentManager clientObjectShipmentManager,
            IClientModelPortal clientModelPortal, IProtocolInstrument protocolInstrument,
            IModelOperationManagerFactory modelOperationManagerFactory, IShipmentManagerRegistration shipmentManagerRegistration)
        {           
            // None of these arguments is null-checked; a missing dependency only fails when the
            // method that uses it is called.
            m_clientObjectShipmentManager = clientObjectShipmentManager;
            m_clientModelPortal = clientModelPortal;
            m_protocolInstrument = protocolInstrument;
            m_modelOperationManagerFactory = modelOperationManagerFactory;
            m_shipmentManagerRegistration = shipmentManagerRegistration;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Creates an instrument model operation manager
        /// </summary>
        /// <param name="modelProvider">
        /// The model provider
        /// </param>
        /// <returns>
        /// The instrument model operation manager
        /// </returns>
        public IModelOperationManager CreateInstrumentModelOperationManager(IModelOperationManagerModelProvider modelProvider)
        {
            // A new execution engine is created on every call, so each operation manager gets its
            // own engine, all under the same key.
            var actionExecutionEngine = new ActionExecutionEngine(InstrumentModelOperationManagerExecEngKey);

            IModelOperationManager modelOperationManager =
                m_modelOperationManagerFactory.CreateInstrumentModelOperationManager(actionExecutionEngine, modelProvider);
            return modelOperationManager;
        }

        /// <summary>
        /// Releases the specified instrument model operation manager
        /// </summary>
        /// <param name="instrumentModelOperationManager">
        /// The instrument model operation manager
        /// </param>
        public void ReleaseInstrumentModelOperationManager(IModelOperationManager instrumentModelOperationManager)
        {            
        }

        /// <summary>
        /// Sets up resources that will be used for Live mode
        /// </summary>
        /// <param name="resources">
        /// The resources from the Live mode
        /// </param>
        public void SetupLiveResources(ApplicationCoreResources resources)
        {                       
        }
        /// <summary>
        /// Sets up resources that will be used for client mode
        /// </summary>
        /// <param name="resources">
        /// The resources from the client mode
        /// </param>
        public void SetupClonedResources(ApplicationCoreResources resources)
        {           
        }

        /// <summary>
        /// Creates an instrument shipment manager id
        /// </summary>
        /// <returns>
        /// The instrument shipment manager id
        /// </returns>
        public ShipmentManagerID CreateInstrumentShipmentManagerID()
        {
            // Each call creates a fresh id and registers it against the instrument's test-portal
            // shipment manager, so every id handed out maps to that one manager.
            var shipManagerID = ShipmentManagerID.CreateNewInstance();

            IObjectShipmentManager objectShipmentManager = m_protocolInstrument.CtrlTestPortal.ObjectShipmentManager;

            m_shipmentManagerRegistration.RegisterShipmentManager(shipManagerID, objectShipmentManager);
            return shipManagerID;
        }

        /// <summary>
        /// Releases an instrument shipment manager id
        /// </summary>
        /// <param name="shipmentManagerID">
        /// The ship manager id
        /// </param>
        public void ReleaseInstrumentShipmentManagerID(ShipmentManagerID shipmentManagerID)
        {
            // The id must be one returned by CreateInstrumentShipmentManagerID; releasing it
            // removes the registration that the create call added.
            m_shipmentManagerRegistration.UnregisterShipmentManager(shipmentManagerID);
        }
        #endregion
    }
}
