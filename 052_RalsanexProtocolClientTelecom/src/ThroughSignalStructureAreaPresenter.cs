/*
 * Base presenter for the signal structure area of through scenarios, placed between the general
 * signal structure presenter and the concrete through presenters. Each framework hook is sealed
 * and forwards to an empty virtual OnTelecomApp counterpart, so subclasses can add behaviour only
 * through those. When models connect, it subscribes to the connector setup and interface setup
 * models and creates the list of rate names. The two handlers then turn the received selections
 * into display text on the view. The rate list exists only between model connection and
 * disconnection.
 */
using System;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.Topology;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Transport;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal abstract class ThroughSignalStructureAreaPresenter :
        SignalStructureAreaPresenter
    {
        /// <summary>
        /// Created in OnAppConnectModels from the model provider's globalization processor and
        /// cleared in OnAppDisconnectModels; InterfaceSetupReceivedHandler reads it.
        /// </summary>
        private ValidListReferenceRates m_validListReferenceRates;

        /// <summary>
        /// Set once in the constructor and typed as the through-specific view and provider, so the
        /// handlers can use ConnectorText, RateText and the setup IDs.
        /// </summary>
        private IThroughSignalStructureAreaView View { get; set; }
        private IThroughSignalStructureAreaModelProvider ModelProvider { get; set; }

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ThroughSignalStructureAreaPresenter"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="modelProvider">The model provider.</param>
        /// <param name="modelDistributionManager">The model distribution manager factory.</param>
        /// <param name="viewActivationService">The view activation service.</param>
        /// <param name="viewItemPresenterFactory">The view item presenter factory.</param>
        /// <param name="modifyStructureFormGetterLayoutParam">The modify structure form getter layout param.</param>
        public ThroughSignalStructureAreaPresenter(IThroughSignalStructureAreaView view,
            IThroughSignalStructureAreaModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewActivationService viewActivationService,
            IViewItemPresenterFactory viewItemPresenterFactory,
            IModifyStructureFormGetterLayoutParam modifyStructureFormGetterLayoutParam)
            : base(view, modelProvider, modelDistributionManager, viewActivationService, viewItemPresenterFactory, modifyStructureFormGetterLayoutParam)
        {
            Guard.ThrowIfParamNull(view, "applicationViewContent");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            this.View = view;
            this.ModelProvider = modelProvider;
        }
        #endregion Constructors

        #region Overriden Methods
        /// <summary>
        /// Sealed so that subclasses cannot bypass this class; they hook in through
        /// OnTelecomAppConnectView instead. The other sealed overrides below follow the same
        /// pattern.
        /// </summary>
        protected sealed override void OnAppConnectView()
        {
            this.OnTelecomAppConnectView();
        }

        protected sealed override void OnAppDisconnectView()
        {
            this.OnTelecomAppDisconnectView();
        }

        /// <summary>
        /// Both subscriptions and the rate list are set up before OnTelecomAppConnectModels runs,
        /// so anything a subclass adds comes after these two in the distribution order.
        /// </summary>
        protected sealed override void OnAppConnectModels()
        {
            this.ModelDistributionOrder.Add(
                    Distribution.Of(ModelProvider.ConnectorSetupID)
                        .To(ConnectorSetupReceivedHandler)
                        .At(DeliveryRate.Instant));

            this.ModelDistributionOrder.Add(
                    Distribution.Of(ModelProvider.InterfaceSetupID)
                        .To(InterfaceSetupReceivedHandler)
                        .At(DeliveryRate.Instant));

            m_validListReferenceRates = new ValidListReferenceRates(ModelProvider.InterfaceNameGlobalizationProcessor);

            this.OnTelecomAppConnectModels();
        }

        /// <summary>
        /// Runs the subclass hook first and clears the rate list last, which is the reverse of the
        /// connection order.
        /// </summary>
        protected sealed override void OnAppDisconnectModels()
        {
            this.OnTelecomAppDisconnectModels();

            m_validListReferenceRates = null;
        }

        protected sealed override void OnAppAllObjectsDeliveredOnce()
        {
            this.OnTelecomAppAllObjectsDeliveredOnce();
        }

        protected sealed override void OnAppBeginShipmentDelivery()
        {
            this.OnTelecomAppBeginShipmentDelivery();
        }

        protected sealed override void OnAppEndShipmentDelivery()
        {
            this.OnTelecomAppEndShipmentDelivery();
        }

        protected sealed override void OnAppRegisterViewItemPresenter()
        {
            this.OnTelecomAppRegisterViewItemPresenter();
        }

        protected sealed override void OnAppSomeObjectsPendingFirstDelivery()
        {
            this.OnTelecomAppSomeObjectsPendingFirstDelivery();
        }
        #endregion Overriden Methods

        #region Methods to be Overriden

        /// <summary>
        /// Empty defaults; a subclass overrides only the hooks it needs.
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
        #endregion Methods to be Overriden

        #region Methods to Manage Events

        /// <summary>
        /// Throws ApplicationException when the model is null or is not a connector setup. States
        /// other than Editable and Readonly leave the view text unchanged.
        /// </summary>
        private void ConnectorSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbConnectorSetup connectorSetup = dataModel as IDbConnectorSetup;
            if (connectorSetup == null)
            {
                throw new ApplicationException("The received ConnectorSetup object is null.");
            }

            if (connectorSetup.State == ObjectState.Editable || connectorSetup.State == ObjectState.Readonly)
            {
                // Built anew on each delivery, for the main port and with the port position shown,
                // to turn the selected connector value into display text.
                ValidListReferenceConnectors validSetupConnector = new ValidListReferenceConnectors(Connectors.PortPosition.Main,
                                                                                                    showPortPosition:true);
                View.ConnectorText = validSetupConnector.GetString(connectorSetup.ConnectorSelection.Value);
            }
        }

        /// <summary>
        /// Makes the same checks as the connector handler, but takes the rate text from
        /// m_validListReferenceRates, so it relies on models having been connected first.
        /// </summary>
        private void InterfaceSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbInterfaceSetup interfaceSetup = dataModel as IDbInterfaceSetup;
            if (interfaceSetup == null)
            {
                throw new ApplicationException("The received InterfaceSetup object is null.");
            }

            if (interfaceSetup.State == ObjectState.Editable || interfaceSetup.State == ObjectState.Readonly)
            {
                View.RateText = m_validListReferenceRates.GetString(interfaceSetup.InterfaceSelection.Value);
            }
        }
        #endregion Methods to Manage Events
    }
}
