using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// This view is used for a CoupledTransport in SONET/SDH configuration.
    /// </summary>
    /// <remarks>
    /// The view is a shared view for a coupled pdh transport as well as for a coupled sdh transport.
    /// The signal structure depends on the selected feature wich is this time either
    ///  - the interface
    ///  - the SONET/SDH setup.
    /// 
    /// The SONET/SDH setup does not necessairly belong to the scenario configuration. 
    /// It publishes the SDH setup depending on the sub scenario configuration. By default
    /// it publishes the Rx setup. If coupling is used the tx setup.
    /// </remarks>
    [CoverageExcludeAttribute]
    internal sealed class SonetSdhBertCoupledSignalStructureAreaPresenter : CoupledSignalStructureAreaPresenter
    {
        #region Members declaration /properties

        /// <summary>
        /// The view and model provider are kept again with their specific interface types, which
        /// the base class does not expose.
        /// </summary>
        private ICoupledSignalStructureAreaView View { get; set; }
        private ISonetSdhBertCoupledSignalStructureAreaModelProvider ModelProvider { get; set; }

        #endregion

        #region Construction

        /// <summary>
        /// Different constructor for the different setup modes
        /// </summary>
        public SonetSdhBertCoupledSignalStructureAreaPresenter(ICoupledSignalStructureAreaView view, ISonetSdhBertCoupledSignalStructureAreaModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager, IViewActivationService viewActivationService,
            IViewItemPresenterFactory viewItemPresenterFactory, IModifyStructureFormGetterLayoutParam modifyStructureFormGetterLayoutParam)
           : base(view, modelProvider, modelDistributionManager, viewActivationService, viewItemPresenterFactory, modifyStructureFormGetterLayoutParam)
        {
            // The base constructor already receives these values. The guards only make the null
            // case throw with a named parameter.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        #endregion

        #region Overrides of ModelPresenter<...>

        protected override void OnTelecomAppConnectView()
        {

            // Only two mapping rows are shown: the second is labelled Pattern and the third is
            // hidden.
            View.UseMapping3 = false;
            View.Mapping2Text = LanguageResources.Pattern;
        }
        
        protected override void OnTelecomAppConnectModels()
        {
            // ATTENTION!
            // In addition to the received SDH setup objects ALWAYS the tx SONET/SDH setup needs to be used!
            // If coupling is used the Rx setup will be modified and not valid.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupTxID).To(SonetSdhSetupReceivedHandler).At(DeliveryRate.Instant));
        }

        protected override void OnTelecomAppDisconnectModels()
        {
        }

        #endregion

        #region

        /// <summary>
        /// Any object that is not an IDbSonetSdhSetup throws, null included. Only Existing or Dirty
        /// setups update the text. Other states keep the previous mapping text.
        /// </summary>
        private void SonetSdhSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var sonetSdhSetup = dataModel as IDbSonetSdhSetup;
            if (sonetSdhSetup == null)
            {
                throw new ApplicationException("The received ConnectorSetup object is null.");
            }
            if (sonetSdhSetup.State == ObjectState.Editable || sonetSdhSetup.State == ObjectState.Readonly)
            {
                // Turns the stored mapping value into its display string.
                var validListReferenceSonetSdhMapping = new ValidListReferenceSonetSdhMappings();
                View.Mapping1Text = validListReferenceSonetSdhMapping.GetString(sonetSdhSetup.Mapping.Value);
            }
        }        
        #endregion
    }
}
