/*
 * Presenters for the signal structure area of coupled scenarios.
 * CoupledSignalStructureAreaPresenter seals the framework's OnApp lifecycle overrides and forwards
 * each one to an empty virtual OnTelecomApp hook, while it subscribes to the connector and
 * interface setup models itself and writes their display names to the view.
 * DsnPdhBertCoupledSignalStructureAreaPresenter uses the connect and disconnect model hooks to add
 * a DSn/PDH setup subscription and turn the received mapping into up to two mapping rows. Each
 * handler throws if the delivered object is not the expected setup type, and it ignores objects
 * whose state is neither Editable nor Readonly. The valid-list lookups are created when models
 * connect and cleared when they disconnect; the handlers dereference them and so expect to be
 * called only in between.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Abstract; subclasses customize behaviour only through the OnTelecomApp hooks, because every
    /// OnApp override here is sealed.
    /// </summary>
    internal abstract class CoupledSignalStructureAreaPresenter : SignalStructureAreaPresenter
    {
        /// <summary>
        /// Translates an interface selection into display rate text; it is null outside the
        /// connected-models period.
        /// </summary>
        private ValidListReferenceRates m_validListReferenceRates;

        /// <summary>
        /// Private, so subclasses that need the view keep their own reference to it.
        /// </summary>
        private ICoupledSignalStructureAreaView View { get; set; }
        private ICoupledSignalStructureAreaModelProvider ModelProvider { get; set; }

        public CoupledSignalStructureAreaPresenter(ICoupledSignalStructureAreaView view, ICoupledSignalStructureAreaModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewActivationService viewActivationService,
            IViewItemPresenterFactory viewItemPresenterFactory,
            IModifyStructureFormGetterLayoutParam modifyStructureFormGetterLayoutParam)
            : base(view, modelProvider, modelDistributionManager, viewActivationService, viewItemPresenterFactory, modifyStructureFormGetterLayoutParam)
        {
            Guard.ThrowIfParamNull(view, "applicationViewContent");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            View = view;
            ModelProvider = modelProvider;
        }

        // Presenter implemented method. It handles ApplicationScenario presenter life cycle connections to View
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
            // Both subscriptions are registered before the subclass hook runs, so they precede any
            // the subclass adds.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.ConnectorSetupID).To(ConnectorSetupReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.InterfaceSetupID).To(InterfaceSetupReceivedHandler).At(DeliveryRate.Instant));

            // Built from the provider's globalization processor each time models connect,
            // replacing any earlier instance.
            m_validListReferenceRates = new ValidListReferenceRates(ModelProvider.InterfaceNameGlobalizationProcessor);

            OnTelecomAppConnectModels();
        }

        protected sealed override void OnAppDisconnectModels()
        {
            // Teardown runs in reverse of setup: the subclass hook runs first, then the rates
            // lookup is cleared.
            OnTelecomAppDisconnectModels();
            m_validListReferenceRates = null;
        }

        protected sealed override void OnAppAllObjectsDeliveredOnce()
        {
            OnTelecomAppAllObjectsDeliveredOnce();
        }

        protected sealed override void OnAppBeginShipmentDelivery()
        {
            OnTelecomAppBeginShipmentDelivery();
        }

        protected sealed override void OnAppEndShipmentDelivery()
        {
            OnTelecomAppEndShipmentDelivery();
        }

        protected sealed override void OnAppRegisterViewItemPresenter()
        {
            OnTelecomAppRegisterViewItemPresenter();
        }

        protected sealed override void OnAppSomeObjectsPendingFirstDelivery()
        {
            OnTelecomAppSomeObjectsPendingFirstDelivery();
        }

        protected virtual void OnTelecomAppConnectView() { }
        protected virtual void OnTelecomAppDisconnectView() { }
        protected virtual void OnTelecomAppConnectModels() { }
        protected virtual void OnTelecomAppDisconnectModels() { }
        protected virtual void OnTelecomAppAllObjectsDeliveredOnce() { }
        protected virtual void OnTelecomAppBeginShipmentDelivery() { }
        protected virtual void OnTelecomAppEndShipmentDelivery() { }
        protected virtual void OnTelecomAppRegisterViewItemPresenter() { }
        protected virtual void OnTelecomAppSomeObjectsPendingFirstDelivery() { }

        private void ConnectorSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var connectorSetup = dataModel as IDbConnectorSetup;
            // A null delivery and a model of another type both fail the as-cast and throw.
            if (connectorSetup == null)
            {
                throw new ApplicationException("The received ConnectorSetup object is null.");
            }

            // Only present data the received Connector Setup object is Valid.
            if (connectorSetup.State == ObjectState.Editable || connectorSetup.State == ObjectState.Readonly)
            {
                // A lookup for the main port, recreated on every delivery rather than kept in a
                // field like the rates lookup.
                var validListReferenceConnectors = new ValidListReferenceConnectors(PortPosition.Main, true);
                View.ConnectorText = validListReferenceConnectors.GetString(connectorSetup.ConnectorSelection.Value);
            }
        }

        private void InterfaceSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var interfaceSetup = dataModel as IDbInterfaceSetup;
            if (interfaceSetup == null)
            {
                throw new ApplicationException("The received InterfaceSetup object is null.");
            }

            // Setup objects in any other state leave the previous rate text on the view.
            if (interfaceSetup.State == ObjectState.Editable || interfaceSetup.State == ObjectState.Readonly)
            {
                View.RateText = m_validListReferenceRates.GetString(interfaceSetup.InterfaceSelection.Value);
            }
        }
    }

    /// <summary>
    /// Adds the DSn/PDH mapping rows on top of the connector and rate text shown by the base
    /// presenter.
    /// </summary>
    [CoverageExcludeAttribute] // The presenter is tested through by our system test, but the system test is excluded
    internal sealed class DsnPdhBertCoupledSignalStructureAreaPresenter : CoupledSignalStructureAreaPresenter
    {
        private ValidListReferenceDsnPdhMappings m_dsnPdhMappingValidListReference;

        /// <summary>
        /// Own copies of the view and of the more specific provider, since the base keeps its
        /// references private; this provider type adds DsnPdhSetupID and
        /// LayerAndMappingGlobalizationProcessor.
        /// </summary>
        private ICoupledSignalStructureAreaView View { get; set; }
        private IDsnPdhBertCoupledSignalStructureAreaModelProvider ModelProvider { get; set; }

        public DsnPdhBertCoupledSignalStructureAreaPresenter(ICoupledSignalStructureAreaView view, IDsnPdhBertCoupledSignalStructureAreaModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewActivationService viewActivationService,
            IViewItemPresenterFactory viewItemPresenterFactory,
            IModifyStructureFormGetterLayoutParam modifyStructureFormGetterLayoutParam)
            : base(view, modelProvider, modelDistributionManager, viewActivationService, viewItemPresenterFactory, modifyStructureFormGetterLayoutParam)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            View = view;
            ModelProvider = modelProvider;
        }

        protected override void OnTelecomAppConnectView()
        {
        }

        protected override void OnTelecomAppConnectModels()
        {
            // Added after the base's connector and interface subscriptions, because the base
            // registers those before calling this hook.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.DsnPdhSetupID).To(DsnPdhSetupReceivedHandler).At(DeliveryRate.Instant));

            m_dsnPdhMappingValidListReference = new ValidListReferenceDsnPdhMappings(false, false, ModelProvider.LayerAndMappingGlobalizationProcessor);
        }

        protected override void OnTelecomAppDisconnectModels()
        {
            // Cleared before the base clears its rates lookup, matching the base's reverse
            // teardown order.
            m_dsnPdhMappingValidListReference = null;
        }

        #region Private

        private void DsnPdhSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var dsnPdhSetup = dataModel as IDbDsnPdhSetup;
            // Throws for null or wrongly typed deliveries, like the base handlers.
            if (dsnPdhSetup == null)
            {
                throw new ApplicationException("The received dsnPdhSetup object is null.");
            }

            // Only present data the received Dsn Pdh Setup object is Valid.
            if (dsnPdhSetup.State == ObjectState.Editable || dsnPdhSetup.State == ObjectState.Readonly)
            {
                // The display text for the mapping decides how many rows the view shows.
                var mappingString = m_dsnPdhMappingValidListReference.GetString(dsnPdhSetup.Mapping.Value);

                // With empty text, row 1 shows Pattern and row 2 is hidden. With text M, row 1
                // shows M, row 2 shows Pattern and row 3 is hidden, so the rows read M then
                // Pattern.
                if (string.IsNullOrEmpty(mappingString))
                {
                    View.Mapping1Text = LanguageResources.Pattern;
                    View.UseMapping2 = false;
                }
                else
                {
                    View.UseMapping2 = true;
                    View.Mapping1Text = mappingString;

                    View.UseMapping3 = false;
                    View.Mapping2Text = LanguageResources.Pattern;
                }
            }
        }
        
        #endregion
    }
}
