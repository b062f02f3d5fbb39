/*
 * Binds a view's connector and interface lists to connector and interface setup models. Incoming
 * model updates are pushed into the lists. A connector picked by the user is written back to the
 * provider's connector setup operation. The interface list only displays data; nothing writes its
 * selection back.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// The list presenters are created during view registration and released on disconnect, so the
    /// two model handlers must only run while the view is connected.
    /// </summary>
    public class NICSUModifyStructurePresenter : DbModelApplicationViewPresenter
    {
        private readonly INICSUModifyStructureCandidateModelProvider m_modelProvider;
        private readonly INICSUModifyStructureView m_view;

        private IDbDataValidListViewItemPresenter<ConnectorType> m_connectorListPresenter;
        private IDbDataValidListViewItemPresenter<InterfaceType> m_interfaceListPresenter;
        private ValidListReferenceRates m_validListReferenceRates;

        public NICSUModifyStructurePresenter(INICSUModifyStructureView view, INICSUModifyStructureCandidateModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            m_view = view;
            m_modelProvider = modelProvider;

            // This single instance is handed to the interface list as its reference list and later
            // receives the name globalization processor.
            m_validListReferenceRates = new ValidListReferenceRates();
        }

        protected override void OnRegisterViewItemPresenter()
        {
            // Only the connector list gets a selection callback, and it offers the connectors of
            // PortPosition.Port1.
            m_connectorListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ConnectorType>(m_view.Connector, new ValidListReferenceConnectors(PortPosition.Port1, true).ReferenceList, OnConnectorListSelectionChanged);
            RegisterViewItemPresenter(m_connectorListPresenter);

            m_interfaceListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<InterfaceType>(m_view.Interface, m_validListReferenceRates.ReferenceList);
            RegisterViewItemPresenter(m_interfaceListPresenter);
        }

        protected override void OnApplicationDisconnectView()
        {
            m_connectorListPresenter = null;
            m_interfaceListPresenter = null;
        }

        /// <summary>
        /// Both models are delivered instantly to their handlers, which replace the list contents
        /// each time.
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ConnectorSetupRxId).To(OnConnectorReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.InterfaceSetupRxId).To(OnInterfaceReceivedHandler).At(DeliveryRate.Instant));
            m_validListReferenceRates.InterfaceNameGlobalizationProcessor = m_modelProvider.InterfaceNameGlobalizationProcessor;
        }


        /// <summary>
        /// The received model is cast to the connector setup type, and its current selection
        /// becomes the list's data.
        /// </summary>
        private void OnConnectorReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbConnectorSetup connectorModel = dataModel as IDbConnectorSetup;
            m_connectorListPresenter.SetDbData(connectorModel.ConnectorSelection);
        }

        private void OnInterfaceReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbInterfaceSetup interfaceModel = dataModel as IDbInterfaceSetup;
            m_interfaceListPresenter.SetDbData(interfaceModel.InterfaceSelection);
        }

        /// <summary>
        /// Routes the user's choice back into the provider's Rx connector setup operation.
        /// </summary>
        private void OnConnectorListSelectionChanged(ConnectorType connectorType)
        {
            m_modelProvider.ConnectorSetupRxOperation.ConnectorSelection = connectorType;
        }
    }
}
