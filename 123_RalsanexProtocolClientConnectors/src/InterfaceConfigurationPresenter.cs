using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    /// <summary>
    /// Abstract class used as a filter between the generic interface control presenter and the models used in 
    /// the application. The main task of the class is to distribute the correct models and depending on the test
    /// type update the visualization. This class will be inherited by the test type presenters
    /// </summary>
    public abstract class InterfaceConfigurationPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// The view receives the connector type and the interface rate text.
        /// </summary>
        private readonly IInterfaceConfigurationControlView m_view;
        private readonly IConnectorSetupModelProvider m_modelProvider;

        /// <summary>
        /// Exists only between connect and disconnect; the interface handler relies on it being
        /// set.
        /// </summary>
        private ValidListReferenceRates m_validListReferenceRates;

        /// <summary>
        /// Gets connector id configured in inheriting presenter
        /// </summary>
        /// <returns>Id of connector</returns>
        protected abstract IModelID GetConnectorId();

        /// <summary>
        /// Gets interface id configured in inheriting presenter
        /// </summary>
        /// <returns>Id of interface</returns>
        protected abstract IModelID GetInterfaceId();

        /// <summary>
        /// Initializes a new instance of the <see cref="InterfaceConfigurationPresenter"/> class. 
        /// </summary>
        /// <param name="view">The view</param>
        /// <param name="modelProvider">Model provider</param>
        /// <param name="modelDistributionManager">Application model distribution manager</param>
        /// <param name="viewItemPresenterFactory">Factory to create presenters from view items</param>
        protected InterfaceConfigurationPresenter(IInterfaceConfigurationControlView view, IConnectorSetupModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory) : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Checked here as well as in the base, because both fields are used later without null
            // checks.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            m_view = view;
            m_modelProvider = modelProvider;
        }

        /// <summary>
        /// Registers view item presenters
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Sealed so derived presenters hook in through OnBaseRegisterViewItemPresenter
            // instead.
            OnBaseRegisterViewItemPresenter();
        }

        /// <summary>
        /// Handles application presenter model connect
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            // Both models are requested for immediate delivery; the ids come from the derived
            // presenter.
            ModelDistributionOrder.Add(Distribution.Of(GetConnectorId()).To(OnConnectorReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(GetInterfaceId()).To(OnInterfaceReceivedHandler).At(DeliveryRate.Instant));

            // valid lists
            m_validListReferenceRates = new ValidListReferenceRates(m_modelProvider.InterfaceNameGlobalizationProcessor);
            // Called last, so derived presenters add their distributions after the connector and
            // interface ones.
            OnBaseApplicationConnectModels();
        }

        /// <summary>
        /// Handles application presenter model disconnect
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {
            // Dropped on disconnect; an interface model that arrived after this would hit a null
            // list.
            m_validListReferenceRates = null;
        }

        /// <summary>
        /// Final model receive for interface
        /// </summary>
        /// <param name="modelId">model Id</param>
        /// <param name="dataModel">Interface setup model</param>
        private void OnInterfaceReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // The as-cast gives null for any other model type, and the next line would then throw.
            IDbInterfaceSetup interfaceSetup = dataModel as IDbInterfaceSetup;
            // Maps the selected interface value to its display string through the globalized valid
            // list.
            m_view.InterfaceRate = m_validListReferenceRates.GetString(interfaceSetup.InterfaceSelection.Value);
        }

        /// <summary>
        /// Final model receive for connector
        /// </summary>
        /// <param name="modelId">model Id</param>
        /// <param name="dataModel">Connector setup model</param>
        private void OnConnectorReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // A model of another type gives null here, and reading ConnectorSelection then throws.
            IDbConnectorSetup connectorSetup = dataModel as IDbConnectorSetup;
            m_view.ConnectorType = connectorSetup.ConnectorSelection.Value;
        }

        /// <summary>
        /// Hook for derived presenters; runs after the base distributions are registered.
        /// </summary>
        protected virtual void OnBaseApplicationConnectModels()
        {
        }

        /// <summary>
        /// Hook for derived presenters to register their own view item presenters.
        /// </summary>
        protected virtual void OnBaseRegisterViewItemPresenter()
        {
        }
    }
}
