/*
 * Presents the Rx and Tx connector and interface-rate selections of a signal structure as text on
 * a report view. Connecting the models subscribes four handlers with instant delivery. Each
 * handler turns a selection value into display text and marks that field as changed. At the start
 * of each shipment delivery the change flags are cleared, and at its end only the flagged fields
 * are written to the view. The sealed framework overrides each forward to an empty virtual
 * OnTelecomApp hook, so subclasses can add behaviour without replacing the base subscriptions.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal abstract class DecoupledSignalStructureAreaReportPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Used to turn interface selection values into rate text; it is created in
        /// OnApplicationConnectModels and cleared in OnApplicationDisconnectModels, so the
        /// interface handlers can only look up rates between those two calls.
        /// </summary>
        private ValidListReferenceRates m_validListReferenceRates;

        private IDecoupledSignalStructureAreaReportView View { get; set; }
        private IDecoupledSignalStructureAreaReportModelProvider ModelProvider { get; set; }
        private string ConnectorTxText { get; set; }
        private string ConnectorRxText { get; set; }
        private string RateTxText { get; set; }
        private string RateRxText { get; set; }
        /// <summary>
        /// These flags track which texts arrived in the current shipment, so OnEndShipmentDelivery
        /// writes only those fields and leaves the others on the view as they are.
        /// </summary>
        private bool ConnectorTxChanged { get; set; }
        private bool ConnectorRxChanged { get; set; }
        private bool RateTxChanged { get; set; }
        private bool RateRxChanged { get; set; }

        protected DecoupledSignalStructureAreaReportPresenter(IDecoupledSignalStructureAreaReportView view,
            IDecoupledSignalStructureAreaReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // The view and model provider are checked here because every subscription and every
            // view write in this class goes through them.
            Guard.ThrowIfParamNull(view, "applicationViewContent");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        /// <summary>
        /// Every framework hook in this class is sealed and only calls its OnTelecomApp
        /// counterpart, so derived presenters extend behaviour through those virtual methods.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            OnTelecomAppConnectView();
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            OnTelecomAppDisconnectView();
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // The base subscriptions are added before OnTelecomAppConnectModels runs, so any
            // subscriptions a subclass adds come after these four in ModelDistributionOrder.
            ModelDistributionOrder.Add(
                Distribution.Of(ModelProvider.ConnectorSetupRxID).To(ConnectorSetupRxReceivedHandler).At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(
                Distribution.Of(ModelProvider.InterfaceSetupRxID).To(InterfaceSetupRxReceivedHandler).At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(
                Distribution.Of(ModelProvider.ConnectorSetupTxID).To(ConnectorSetupTxReceivedHandler).At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(
                Distribution.Of(ModelProvider.InterfaceSetupTxID).To(InterfaceSetupTxReceivedHandler).At(DeliveryRate.Instant));

            m_validListReferenceRates = new ValidListReferenceRates(ModelProvider.InterfaceNameGlobalizationProcessor);

            OnTelecomAppConnectModels();
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
            // The subclass hook runs first, so a derived presenter can still use the rate list
            // while it disconnects; after this the list is null.
            OnTelecomAppDisconnectModels();
            m_validListReferenceRates = null;
        }

        protected sealed override void OnAllObjectsDeliveredOnce()
        {
            OnTelecomAppAllObjectsDeliveredOnce();
        }

        protected sealed override void OnBeginShipmentDelivery()
        {
            // Clearing all four flags before the subclass hook runs starts each shipment with
            // nothing marked for writing.
            ConnectorTxChanged = false;
            ConnectorRxChanged = false;
            RateTxChanged = false;
            RateRxChanged = false;
            OnTelecomAppBeginShipmentDelivery();
        }

        protected sealed override void OnEndShipmentDelivery()
        {
            // The subclass hook runs before the buffered texts are written, and the four fields
            // are then written in the order Rx connector, Tx connector, Rx rate, Tx rate.
            OnTelecomAppEndShipmentDelivery();
            if (ConnectorRxChanged)
            {
                View.ConnectorRxText = ConnectorRxText;
            }
            if (ConnectorTxChanged)
            {
                View.ConnectorTxText = ConnectorTxText;
            }
            if (RateRxChanged)
            {
                View.RateRxText = RateRxText;
            }
            if (RateTxChanged)
            {
                View.RateTxText = RateTxText;
            }
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            OnTelecomAppRegisterViewItemPresenter();
        }

        protected sealed override void OnSomeObjectsPendingFirstDelivery()
        {
            OnTelecomAppSomeObjectsPendingFirstDelivery();
        }

        protected virtual void OnTelecomAppConnectView()
        {
        }

        protected virtual void OnTelecomAppDisconnectView()
        {
        }

        protected virtual void OnTelecomAppConnectModels()
        {
        }

        protected virtual void OnTelecomAppDisconnectModels()
        {
        }

        protected virtual void OnTelecomAppAllObjectsDeliveredOnce()
        {
        }

        protected virtual void OnTelecomAppBeginShipmentDelivery()
        {
        }

        protected virtual void OnTelecomAppEndShipmentDelivery()
        {
        }

        protected virtual void OnTelecomAppRegisterViewItemPresenter()
        {
        }

        protected virtual void OnTelecomAppSomeObjectsPendingFirstDelivery()
        {
        }

        /// <summary>
        /// Throws ApplicationException when the delivered object is null or is not an
        /// IDbConnectorSetup.
        /// </summary>
        private void ConnectorSetupRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var connectorSetup = dataModel as IDbConnectorSetup;
            if (connectorSetup == null)
            {
                throw new ApplicationException("The received ConnectorSetup object is null.");
            }

            // Objects in any state other than Editable or Readonly are ignored, so the text and
            // its flag keep their previous values.
            if (connectorSetup.State == ObjectState.Editable || connectorSetup.State == ObjectState.Readonly)
            {
                // The Rx connector text comes from a list built with PortPosition.Main and true,
                // while the Tx handler uses a list from the parameterless constructor, so the same
                // selection value can give different text on each side.
                var connectors = new ValidListReferenceConnectors(PortPosition.Main, true);
                ConnectorRxText = connectors.GetString(connectorSetup.ConnectorSelection.Value);
                ConnectorRxChanged = true;
            }
        }

        private void InterfaceSetupRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var interfaceSetup = dataModel as IDbInterfaceSetup;
            if (interfaceSetup == null)
            {
                throw new ApplicationException("The received InterfaceSetup object is null.");
            }

            if (interfaceSetup.State == ObjectState.Editable || interfaceSetup.State == ObjectState.Readonly)
            {
                RateRxText = m_validListReferenceRates.GetString(interfaceSetup.InterfaceSelection.Value);
                RateRxChanged = true;
            }
        }

        private void ConnectorSetupTxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var connectorSetup = dataModel as IDbConnectorSetup;
            if (connectorSetup == null)
            {
                throw new ApplicationException("The received ConnectorSetup object is null.");
            }

            if (connectorSetup.State == ObjectState.Editable || connectorSetup.State == ObjectState.Readonly)
            {
                var connectors = new ValidListReferenceConnectors();
                ConnectorTxText = connectors.GetString(connectorSetup.ConnectorSelection.Value);
                ConnectorTxChanged = true;
            }
        }

        private void InterfaceSetupTxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var interfaceSetup = dataModel as IDbInterfaceSetup;
            if (interfaceSetup == null)
            {
                throw new ApplicationException("The received InterfaceSetup object is null.");
            }

            // The Tx interface handler works like its Rx counterpart but writes RateTxText and
            // RateTxChanged, using the same rate list.
            if (interfaceSetup.State == ObjectState.Editable || interfaceSetup.State == ObjectState.Readonly)
            {
                RateTxText = m_validListReferenceRates.GetString(interfaceSetup.InterfaceSelection.Value);
                RateTxChanged = true;
            }
        }
    }
}
