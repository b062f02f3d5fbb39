/*
 * Report counterpart of the structure-area presenter above. It configures a report view's mapping
 * slots, hiding the third and explicitly enabling the second with the pattern label. It fills the
 * first slot with the display text of the received SONET/SDH setup's mapping. Unlike the other
 * presenter, it takes no view activation service or layout parameter.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExcludeAttribute]
    internal sealed class SonetSdhBertThroughSignalStructureAreaReportPresenter : ThroughSignalStructureAreaReportPresenter
    {
        #region Properties

        private IThroughSignalStructureAreaReportView View { get; set; }
        private ISonetSdhBertThroughSignalStructureAreaReportModelProvider ModelProvider { get; set; }

        #endregion

        #region Constructors

        public SonetSdhBertThroughSignalStructureAreaReportPresenter(
            IThroughSignalStructureAreaReportView view,
            ISonetSdhBertThroughSignalStructureAreaReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            Ralsanex.Kernos.Framework.Core.Guard.ThrowIfParamNull(view, "view");
            Ralsanex.Kernos.Framework.Core.Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            this.ModelProvider = modelProvider;
        }

        #endregion

        #region Overrides

        protected override void OnTelecomAppConnectView()
        {
            View.UseMapping3 = false;
            // The second slot is switched on here before it is labelled; the other presenter sets
            // only its label.
            View.UseMapping2 = true;

            View.Mapping2Text = Properties.LanguageResources.Pattern;
        }

        protected override void OnTelecomAppConnectModels()
        {
            // Subscribes the handler to the setup model ID with instant delivery; without this
            // entry, this class never sets the first mapping text.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupRxID).To(SonetSdhRxSetupReceivedHandler).At(DeliveryRate.Instant));
        }

        protected override void OnTelecomAppDisconnectModels()
        {
        }

        #endregion

        #region Distribution Handler

        private void SonetSdhRxSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var setup = dataModel as IDbSonetSdhSetup;

            // Fails both when no model arrives and when the model is not a SONET/SDH setup.
            if (setup == null)
            {
                throw new System.ApplicationException("The received ConnectorSetup object is null.");
            }

            if ((setup.State == ObjectState.Readonly) || setup.State == ObjectState.Editable)
            {
                var validValues = new ValidListReferenceSonetSdhMappings();
                // Mapping.Value is looked up in a fresh list of valid mappings to get the text
                // that is shown.
                View.Mapping1Text = validValues.GetString(setup.Mapping.Value);

            }
        }

        #endregion
    }
}
