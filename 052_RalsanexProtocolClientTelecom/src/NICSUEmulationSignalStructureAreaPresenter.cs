using System;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Client.Pattern;

namespace Ralsanex.Protocol.Client.Telecom
{
    /*
     * Type: FixedType
     * Kind: Class
     * Version: 0.1
     * Responsibility: The presenter responsible for providing the NICSU signal structure presentation.
     */
    [CoverageExclude]
    internal sealed class NICSUEmulationSignalStructureAreaPresenter : SignalStructureAreaPresenter
    {
        /// <summary>
        /// This is created in OnAppConnectModels and is null before then.
        /// InterfaceRxSetupReceivedHandler relies on that having run first.
        /// </summary>
        private ValidListReferenceRates m_validListReferenceRates;
        /*
         * Constructor: NICSUEmulationSignalStructureAreaPresenter
         * Version: 0.1
         * Purpose: Initializes a new NICSUEmulationSignalStructureAreaPresenter instance
         * Parameters:
         *      view : INICSUEmulationSignalStructureAreaView
         *          the view
         *      modelProvider : INICSUEmulationSignalStructureAreaModelProvider
         *          the model provider
         *      modelDistributionManager : IModelDistributionManagerFactory
         *          The model distribution manager factory.
         *      viewActivationService: IViewActivationService
         *          The view activation service.
         *      viewItemPresenterFactory: IViewItemPresenterFactory
         *          The view item presenter factory.
         *      modifyStructureFormGetterLayoutParam: IModifyStructureFormGetterLayoutParam
		 *          The parameter that decides the layout in which the modify signal structure form is fetched.
         */
        public NICSUEmulationSignalStructureAreaPresenter(
            INICSUEmulationSignalStructureAreaView view,
            INICSUEmulationSignalStructureAreaModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewActivationService viewActivationService,
            IViewItemPresenterFactory viewItemPresenterFactory,
            IModifyStructureFormGetterLayoutParam modifyStructureFormGetterLayoutParam)
            : base(view, modelProvider, modelDistributionManager, viewActivationService, viewItemPresenterFactory, modifyStructureFormGetterLayoutParam)
        {
            // The checks run after the base constructor. They guarantee that View and
            // ModelProvider are non-null for every later handler.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            View = view;
            ModelProvider = modelProvider;
        }

        /*
         * Property: View
         * Version: 0.1
         * Purpose: The view connected to the presenter.
         * Value:
         *      INICSUEmulationSignalStructureAreaView
         *          The view if available. Otherwise null.
         */
        private INICSUEmulationSignalStructureAreaView View { get; set; }

        /*
         * Property: ModelProvider
         * Version: 0.1
         * Purpose: The model connected to the presenter.
         * Value:
         *      INICSUEmulationSignalStructureAreaModelProvider
         *          The model if available. Otherwise null.
         */
        private INICSUEmulationSignalStructureAreaModelProvider ModelProvider { get; set; }

        /*
         * Procedure: OnAppConnectView
         * Version: 0.1
         * Purpose: The procedure that shoud be implemented and performed during view activation to act on status for the connected types.
         */
        protected override void OnAppConnectView()
        {
            // The caption comes from the language resources, replacing the designer text on the
            // button.
            View.LoopBackControlRxText = Properties.LanguageResources.LoopbackControlCaption;
        }

        /*
        * Procedure: OnAppConnectModels
        * Version: 0.1
        * Purpose: The procedure that should be implemented and performed during model activation to provide data for the connected types.
        */
        protected override void OnAppConnectModels()
        {
            // Only the Rx connector and Rx interface setups are subscribed, both delivered as soon
            // as they are received. The Tx connector text is filled from the Rx setup.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.ConnectorSetupRxID).To(ConnectorRxSetupReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.InterfaceSetupRxID).To(InterfaceRxSetupReceivedHandler).At(DeliveryRate.Instant));
            // The rate list uses the provider's interface name globalization processor to turn
            // interface selections into display text.
            m_validListReferenceRates = new ValidListReferenceRates(ModelProvider.InterfaceNameGlobalizationProcessor);
        }

        /*
         * Procedure: ConnectorRxSetupReceivedHandler
         * Version: 0.1
         * Purpose: The procedure receives the ConnectorSetup.
         * Parameters:
         *      modelID : IModelID
         *          Identifies the modified model.
         *      dataModel: IDbObject
         *          Object whose changes were detected.
         */
        private void ConnectorRxSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbConnectorSetup connectorSetupRx = dataModel as IDbConnectorSetup;

            if (connectorSetupRx == null)
            {
                // A null model and a model of another type both end here, because the as cast
                // yields null for either.
                throw new ApplicationException("The received ConnectorSetup object is null.");
            }

            // Only setups in the Complete or Updated state are shown. Any other state leaves the
            // buttons' current text unchanged.
            if (connectorSetupRx.State == ObjectState.Editable || connectorSetupRx.State == ObjectState.Readonly)
            {
                ValidListReferenceConnectors validListReferenceConnectors = new ValidListReferenceConnectors(PortPosition.Port1, true);

                // Both connector buttons get the same text, taken from the Rx connector selection.
                View.ConnectorRxText = validListReferenceConnectors.GetString(connectorSetupRx.ConnectorSelection.Value);
                View.ConnectorTxText = validListReferenceConnectors.GetString(connectorSetupRx.ConnectorSelection.Value);
            }  
        }

        /*
         * Procedure: InterfaceRxSetupReceivedHandler
         * Version: 0.1
         * Purpose: The procedure receives the InterfaceSetup.
         * Parameters:
         *      modelID : IModelID
         *          Identifies the modified model.
         *      dataModel: IDbObject
         *          Object whose changes were detected.
         */
        private void InterfaceRxSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbInterfaceSetup interfaceSetupRx = dataModel as IDbInterfaceSetup;

            if (interfaceSetupRx == null)
            {
                throw new ApplicationException("The received InterfaceSetup object is null.");
            }

            // Setups in any state other than Complete or Updated leave the rate text unchanged.
            if (interfaceSetupRx.State == ObjectState.Editable || interfaceSetupRx.State == ObjectState.Readonly)
            {
                // This depends on m_validListReferenceRates having been built in
                // OnAppConnectModels.
                View.RateRxText = m_validListReferenceRates.GetString(interfaceSetupRx.InterfaceSelection.Value);
            }
        }

    }
}
