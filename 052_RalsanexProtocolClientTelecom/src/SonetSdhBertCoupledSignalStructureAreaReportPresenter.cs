using System;
using Ralsanex.Kernos.Framework.Core;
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
    /// The SONET/SDH setup does not necessarily belong to the scenario configuration. 
    /// It publishes the SDH setup depending on the sub scenario configuration. By default
    /// it publishes the Rx setup. If coupling is used the tx setup.
    /// </remarks>
    [CoverageExcludeAttribute]
    internal sealed class SonetSdhBertCoupledSignalStructureAreaReportPresenter : CoupledSignalStructureAreaReportPresenter
    {
        #region Members declaration /properties

        /// <summary>
        /// The model provider field uses the non-report interface type. The constructor takes the
        /// report type and assigns it here, so that type must remain assignable to this one.
        /// </summary>
        private ICoupledSignalStructureAreaReportView View { get; set; }
        private ISonetSdhBertCoupledSignalStructureAreaModelProvider ModelProvider { get; set; }

        #endregion

        #region Construction

        /// <summary>
        /// Different constructor for the different setup modes
        /// </summary>
        public SonetSdhBertCoupledSignalStructureAreaReportPresenter(ICoupledSignalStructureAreaReportView view,
            ISonetSdhBertCoupledSignalStructureAreaReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        #endregion

        #region Overrides of ModelPresenter<...>

        /// <summary>
        /// Unlike the on-screen presenter, the report sets UseMapping2 to true explicitly, so the
        /// Pattern row always prints.
        /// </summary>
        protected override void OnTelecomAppConnectView()
        {

            View.UseMapping3 = false;
            View.UseMapping2 = true;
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
        /// Same rule as the on-screen presenter. Wrong or null data throws, and the mapping is
        /// printed only for Existing or Dirty setups.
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
                var validListReferenceSonetSdhMapping = new ValidListReferenceSonetSdhMappings();
                View.Mapping1Text = validListReferenceSonetSdhMapping.GetString(sonetSdhSetup.Mapping.Value);
            }
        }
        #endregion
    }
}
