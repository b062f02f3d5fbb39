/*
 * Base presenter for a signal structure area that shows the connector and rate of the Rx and Tx
 * sides separately. It seals the framework lifecycle hooks and forwards each to an empty
 * OnTelecomApp* virtual, so subclasses extend behavior without bypassing the work done here. Four
 * model handlers turn connector and interface setups into text and set a matching changed flag.
 * The flags are cleared at the start of each shipment delivery, and at its end only the flagged
 * texts are pushed to the view. The rate list used for interface text exists only between
 * connecting and disconnecting models.
 */
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using System;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal abstract class DecoupledSignalStructureAreaPresenter : SignalStructureAreaPresenter
    {
        /// <summary>
        /// Translates interface selections into rate text. It is created in OnAppConnectModels and
        /// cleared in OnAppDisconnectModels, so the interface handlers depend on being called
        /// between those two.
        /// </summary>
        private ValidListReferenceRates m_validListReferenceRates;

        #region Constructor
        protected DecoupledSignalStructureAreaPresenter(IDecoupledSignalStructureAreaView view, IDecoupledSignalStructureAreaModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager, IViewActivationService viewActivationService, IViewItemPresenterFactory viewItemPresenterFactory, IModifyStructureFormGetterLayoutParam modifyStructureFormGetterLayoutParam)
            : base(view, modelProvider, modelDistributionManager, viewActivationService, viewItemPresenterFactory, modifyStructureFormGetterLayoutParam)
        {
            #region Parameter checking
            Guard.ThrowIfParamNull(view, "applicationViewContent");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            #endregion

            View = view;
            ModelProvider = modelProvider;
        }
        #endregion

        #region Presenter members
        protected sealed override void OnAppConnectView()
        {
            OnTelecomAppConnectView();
        }

        protected sealed override void OnAppDisconnectView()
        {
            OnTelecomAppDisconnectView();
        }

        protected sealed override void OnAppConnectModels()
        {
            // Registers the four setup models before the subclass hook runs, so subclass
            // distributions are added after these to the same order list.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.ConnectorSetupRxID).To(ConnectorSetupRxReceivedHandler).At(0));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.InterfaceSetupRxID).To(InterfaceSetupRxReceivedHandler).At(0));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.ConnectorSetupTxID).To(ConnectorSetupTxReceivedHandler).At(0));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.InterfaceSetupTxID).To(InterfaceSetupTxReceivedHandler).At(0));
            m_validListReferenceRates = new ValidListReferenceRates(ModelProvider.InterfaceNameGlobalizationProcessor);
            OnTelecomAppConnectModels();
        }

        protected sealed override void OnAppDisconnectModels()
        {
            // The subclass hook runs before the rate list is released, so subclass teardown can
            // still use it.
            OnTelecomAppDisconnectModels();
            m_validListReferenceRates = null;
        }

        protected sealed override void OnAppAllObjectsDeliveredOnce()
        {
            OnTelecomAppAllObjectsDeliveredOnce();
        }

        protected sealed override void OnAppBeginShipmentDelivery()
        {
            // Clearing the flags at the start of each shipment means the end of the shipment only
            // reports what that shipment delivered.
            ConnectorTxChanged = false;
            ConnectorRxChanged = false;
            RateTxChanged = false;
            RateRxChanged = false;
            OnTelecomAppBeginShipmentDelivery();
        }

        protected sealed override void OnAppEndShipmentDelivery()
        {
            // The subclass hook runs first; afterwards each text is written to the view only if
            // its flag was set during this shipment. For example, a shipment carrying just the Rx
            // interface setup updates RateRxText alone and leaves the three other view texts as
            // they were. If a model arrives twice in one shipment, the later text is the one
            // written.
            OnTelecomAppEndShipmentDelivery();

            if (ConnectorRxChanged) View.ConnectorRxText = ConnectorRxText;
            if (ConnectorTxChanged) View.ConnectorTxText = ConnectorTxText;
            if (RateRxChanged) View.RateRxText = RateRxText;
            if (RateTxChanged) View.RateTxText = RateTxText;
        }

        protected sealed override void OnAppRegisterViewItemPresenter()
        {
            OnTelecomAppRegisterViewItemPresenter();
        }

        protected sealed override void OnAppSomeObjectsPendingFirstDelivery()
        {
            OnTelecomAppSomeObjectsPendingFirstDelivery();
        }
        #endregion

        #region Virtual methods
        /// <summary>
        /// Empty by default. Each is invoked from the matching sealed OnApp* override above, with
        /// extra work around it only for the model and shipment hooks.
        /// </summary>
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
        #endregion

        #region Presenter properties
        private IDecoupledSignalStructureAreaView View { get; set; }
        private IDecoupledSignalStructureAreaModelProvider ModelProvider { get; set; }
        private string ConnectorTxText { get; set; }
        private string ConnectorRxText { get; set; }
        private string RateTxText { get; set; }
        private string RateRxText { get; set; }
        /// <summary>
        /// Set by the model handlers and read in OnAppEndShipmentDelivery to decide which view
        /// texts to refresh.
        /// </summary>
        private bool ConnectorTxChanged { get; set; }
        private bool ConnectorRxChanged { get; set; }
        private bool RateTxChanged { get; set; }
        private bool RateRxChanged { get; set; }
        #endregion

        #region Model observers
        private void ConnectorSetupRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // A model that is not a connector setup, including null, makes the cast yield null and
            // raises ApplicationException.
            IDbConnectorSetup dbConnectorSetup = dataModel as IDbConnectorSetup;
            if (dbConnectorSetup == null)
                throw new ApplicationException("The received ConnectorSetup object is null.");
            // Only editable or read-only setups are shown; in any other state the previous text
            // and flag stay unchanged.
            if (dbConnectorSetup.State == ObjectState.Editable || dbConnectorSetup.State == ObjectState.Readonly)
            {
                // A fresh connector list for the main port position is built on every delivery to
                // turn the selected connector into display text.
                ValidListReference<ConnectorType> validListReferenceConnectors = new ValidListReferenceConnectors(PortPosition.Main, true);
                ConnectorRxText = validListReferenceConnectors.GetString(dbConnectorSetup.ConnectorSelection.Value);
                ConnectorRxChanged = true;
            }
        }

        private void InterfaceSetupRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbInterfaceSetup dbInterfaceSetup = dataModel as IDbInterfaceSetup;
            if (dbInterfaceSetup == null)
                throw new ApplicationException("The received InterfaceSetup object is null.");
            if (dbInterfaceSetup.State == ObjectState.Editable || dbInterfaceSetup.State == ObjectState.Readonly)
            {
                // Uses the rate list built in OnAppConnectModels; the same list serves both the Rx
                // and Tx interface handlers.
                RateRxText = m_validListReferenceRates.GetString(dbInterfaceSetup.InterfaceSelection.Value);
                RateRxChanged = true;
            }
        }

        private void ConnectorSetupTxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbConnectorSetup dbConnectorSetup = dataModel as IDbConnectorSetup;
            if (dbConnectorSetup == null)
                throw new ApplicationException("The received ConnectorSetup object is null.");
            if (dbConnectorSetup.State == ObjectState.Editable || dbConnectorSetup.State == ObjectState.Readonly)
            {
                // Mirrors the Rx connector handler, including the same main port position, but
                // fills the Tx text and flag.
                ValidListReference<ConnectorType> validListReferenceConnectors = new ValidListReferenceConnectors(PortPosition.Main, true);
                ConnectorTxText = validListReferenceConnectors.GetString(dbConnectorSetup.ConnectorSelection.Value);
                ConnectorTxChanged = true;
            }
        }

        private void InterfaceSetupTxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbInterfaceSetup dbInterfaceSetup = dataModel as IDbInterfaceSetup;
            if (dbInterfaceSetup == null)
                throw new ApplicationException("The received InterfaceSetup object is null.");
            if (dbInterfaceSetup.State == ObjectState.Editable || dbInterfaceSetup.State == ObjectState.Readonly)
            {
                // Same as the Rx interface path but for the Tx side, read when the shipment ends.
                RateTxText = m_validListReferenceRates.GetString(dbInterfaceSetup.InterfaceSelection.Value);
                RateTxChanged = true;
            }
        }
        #endregion
    }
}
