/*
 * Turns the connector and interface setup objects it receives into text for a coupled signal
 * structure report view, and gives derived presenters one no-op hook for each framework lifecycle
 * event. Each sealed override forwards straight to its matching OnTelecomApp hook, so the base
 * class's own work runs around those hooks rather than being replaced. On model connect it
 * subscribes two handlers at instant delivery and builds the rate lookup before the derived
 * connect hook runs. On disconnect the lookup is cleared only after the derived disconnect hook
 * returns. Both handlers cast the model, throw on a mismatch, and write the view only when the
 * object's state is Editable or Readonly.
 */
#region Namespace

#region Using Directive

using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

#endregion

#endregion

namespace Ralsanex.Protocol.Client.Telecom
{
    public abstract class CoupledSignalStructureAreaReportPresenter
        : DbModelApplicationViewPresenter
    {
        #region Constructors

        /// <summary>
        /// View and model provider are checked here; the two factories go to the base unchecked.
        /// </summary>
        public CoupledSignalStructureAreaReportPresenter(ICoupledSignalStructureAreaReportView view, ICoupledSignalStructureAreaReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            
            View = view;
            ModelProvider = modelProvider;
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Maps an interface selection value to the rate text; set in OnApplicationConnectModels,
        /// nulled in OnApplicationDisconnectModels, and read by InterfaceSetupReceivedHandler
        /// without a null check.
        /// </summary>
        private ValidListReferenceRates m_validListReferenceRates;

        #endregion

        #region Private properties

        private ICoupledSignalStructureAreaReportView View
        {
            get;
            set;
        }

        private ICoupledSignalStructureAreaReportModelProvider ModelProvider
        {
            get;
            set;
        }

        #endregion

        #region DbModelApplicationViewPresenter overrides

        protected sealed override void OnApplicationConnectView()
        {
            OnTelecomAppConnectView();
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            OnTelecomAppDisconnectView();
        }

        /// <summary>
        /// Base subscriptions are added first, so a derived OnTelecomAppConnectModels adds its own
        /// after these and can rely on the rate lookup already existing.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            // Configure ModelDistributionManager for use within this feature

            ModelDistributionOrder.Add(
                Distribution.
                Of(ModelProvider.ConnectorSetupID).
                To(new ModelReceivedHandler(ConnectorSetupReceivedHandler)).
                At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(
                Distribution.
                Of(ModelProvider.InterfaceSetupID).
                To(new ModelReceivedHandler(InterfaceSetupReceivedHandler)).
                At(DeliveryRate.Instant));

            m_validListReferenceRates = new ValidListReferenceRates(ModelProvider.InterfaceNameGlobalizationProcessor);

            OnTelecomAppConnectModels();
        }

        /// <summary>
        /// The derived hook runs while the rate lookup still exists; only then is it dropped.
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {
            OnTelecomAppDisconnectModels();
            m_validListReferenceRates = null;
        }

        protected sealed override void OnAllObjectsDeliveredOnce()
        {
            OnTelecomAppAllObjectsDeliveredOnce();
        }

        protected sealed override void OnBeginShipmentDelivery()
        {
            OnTelecomAppBeginShipmentDelivery();
        }

        protected sealed override void OnEndShipmentDelivery()
        {
            OnTelecomAppEndShipmentDelivery();
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            OnTelecomAppRegisterViewItemPresenter();
        }

        protected sealed override void OnSomeObjectsPendingFirstDelivery()
        {
            OnTelecomAppSomeObjectsPendingFirstDelivery();
        }

        #endregion

        #region Derived types overridable methods

        /// <summary>
        /// Every hook defaults to doing nothing, so a derived presenter overrides only the events
        /// it cares about.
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

        #region Private methods

        void ConnectorSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbConnectorSetup connectorSetup = dataModel as IDbConnectorSetup;

            // The as-cast gives null both for a null model and for an object of another type, so
            // both cases throw.
            if (connectorSetup == null)
            {
                throw new ApplicationException("The received ConnectorSetup object is null.");
            }

            // Ignore updates made by this client
            if (connectorSetup.State == ObjectState.Editable ||
                connectorSetup.State == ObjectState.Readonly)
            {
                // A fresh connector lookup is built on every delivery, unlike the rate lookup,
                // which is kept in a field for the connected lifetime.
                string newConnectorText = new ValidListReferenceConnectors(PortPosition.Main, true).GetString(connectorSetup.ConnectorSelection.Value);
                View.ConnectorText = newConnectorText;
            }
        }

        private void InterfaceSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbInterfaceSetup interfaceSetup = dataModel as IDbInterfaceSetup;

            if (interfaceSetup == null)
            {
                throw new ApplicationException("The received InterfaceSetup object is null.");
            }

            // Ignore updates made by this client
            if (interfaceSetup.State == ObjectState.Editable ||
                interfaceSetup.State == ObjectState.Readonly)
            {
                // Depends on the field built during model connect; a delivery after model
                // disconnect would find it null.
                string newRateText = m_validListReferenceRates.GetString(interfaceSetup.InterfaceSelection.Value);
                View.RateText = newRateText;
            }
        }

        #endregion
    }
}
