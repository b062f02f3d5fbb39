using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Client.Telecom.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Presenter class for SONET/SDH BERT Decoupled signal structure area
    /// </summary>
    [CoverageExcludeAttribute]
    internal sealed class SonetSdhBertDecoupledSignalStructureAreaPresenter :
        DecoupledSignalStructureAreaPresenter
    {
        /// <summary>
        /// Gets or sets the view.
        /// </summary>
        /// <value>The view.</value>
        private IDecoupledSignalStructureAreaView View { get; set; }

        /// <summary>
        /// Gets or sets the model provider.
        /// </summary>
        /// <value>The model provider.</value>
        private ISonetSdhBertDecoupledSignalStructureAreaModelProvider ModelProvider { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SonetSdhBertDecoupledSignalStructureAreaPresenter"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="modelProvider">The model provider.</param>
        /// <param name="modelDistributionManager">The model distribution manager.</param>
        /// <param name="viewActivationService">The view activation service.</param>
        /// <param name="viewItemPresenterFactory">The view item presenter factory</param>
        /// <param name="modifyStructureFormGetterLayoutParam">The modify structure form getter layout param.</param>
        public SonetSdhBertDecoupledSignalStructureAreaPresenter(
            IDecoupledSignalStructureAreaView view,
            ISonetSdhBertDecoupledSignalStructureAreaModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewActivationService viewActivationService,
            IViewItemPresenterFactory viewItemPresenterFactory,
            IModifyStructureFormGetterLayoutParam modifyStructureFormGetterLayoutParam)
            : base(view,
                modelProvider,
                modelDistributionManager,
                viewActivationService,
                viewItemPresenterFactory,
                modifyStructureFormGetterLayoutParam)
        {
            // These checks run after the base constructor has already received the same arguments,
            // so a null view or model provider is reported here only if the base constructor did
            // not reject it first.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        /// <summary>
        /// Connect features related to Telecom App in OnConnectView method
        /// </summary>
        protected override void OnTelecomAppConnectView()
        {
            // The third mapping slot is hidden on both sides, so each direction shows two mapping
            // entries.
            View.UseMapping3Rx = false;
            View.UseMapping3Tx = false;

            // The second mapping slot shows the pattern caption for both directions. The first
            // slot is filled from the setup models.
            View.Mapping2RxText = LanguageResources.Pattern;
            View.Mapping2TxText = LanguageResources.Pattern;
        }

        /// <summary>
        /// Add Telecom model connections in OnConnectModels method
        /// </summary>
        protected override void OnTelecomAppConnectModels()
        {
            // The Rx and Tx setup models are subscribed separately. Each one updates only its own
            // side of the view on every change.
            ModelDistributionOrder
                .Add(Distribution.Of(ModelProvider.SonetSdhSetupRxID)
                .To(SonetSdhRxSetupReceivedHandler)
                .At(DeliveryRate.Instant));

            ModelDistributionOrder
                .Add(Distribution.Of(ModelProvider.SonetSdhSetupTxID)
                .To(SonetSdhTxSetupReceivedHandler)
                .At(DeliveryRate.Instant));
        }

        /// <summary>
        /// Do cleanup related to Telecom Models in OnDisconnectModels
        /// </summary>
        protected override void OnTelecomAppDisconnectModels()
        {
        }

        /// <summary>
        /// Invoked when the RX SonetSdhSetup model is received.
        /// </summary>
        /// <param name="modelID">The model ID.</param>
        /// <param name="dataModel">The data model.</param>
        /// <exception cref="System.ApplicationException">The received ConnectorSetup object is null.</exception>
        private void SonetSdhRxSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // A model of any other type fails this cast and comes through as null.
            IDbSonetSdhSetup sonetSdhSetup = dataModel as IDbSonetSdhSetup;

            if (sonetSdhSetup == null)
            {
                // A null or mistyped model throws here. The message says ConnectorSetup even
                // though the object checked is a SONET/SDH setup.
                throw new ApplicationException("The received ConnectorSetup object is null.");
            }
            else
            {
                // Only added or modified setups update the view. Any other state leaves the
                // previous mapping text in place.
                if (sonetSdhSetup.State == ObjectState.Editable ||
                    sonetSdhSetup.State == ObjectState.Readonly)
                {
                    ValidListReferenceSonetSdhMappings mappings = new ValidListReferenceSonetSdhMappings();
                    // Mapping.Value is read without a check, so a setup without a mapping value
                    // can fail here.
                    View.Mapping1RxText = mappings.GetString(sonetSdhSetup.Mapping.Value);
                }
            }
        }

        /// <summary>
        /// Invoked when the TX SonetSdhSetup model is received.
        /// </summary>
        /// <param name="modelID">The model ID.</param>
        /// <param name="dataModel">The data model.</param>
        /// <exception cref="System.ApplicationException">The received ConnectorSetup object is null.</exception>
        private void SonetSdhTxSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // As with Rx, a model that is not a SONET/SDH setup arrives here as null.
            IDbSonetSdhSetup sonetSdhSetup = dataModel as IDbSonetSdhSetup;

            if (sonetSdhSetup == null)
            {
                throw new ApplicationException("The received ConnectorSetup object is null.");
            }
            else
            {
                // This shares the Rx handler's rule: only Add and Modified states refresh the
                // text.
                if (sonetSdhSetup.State == ObjectState.Editable ||
                    sonetSdhSetup.State == ObjectState.Readonly)
                {
                    ValidListReferenceSonetSdhMappings mappings = new ValidListReferenceSonetSdhMappings();
                    // Only the Tx first mapping slot is written here, so the Rx text is not
                    // affected.
                    View.Mapping1TxText = mappings.GetString(sonetSdhSetup.Mapping.Value);
                }
            }
        }
    }
}
