/*
 * Presents the signal structure area for the coupled SONET/DSn scenario by filling its mapping
 * rows from the transmit setups. Connecting the models subscribes two handlers for instant
 * delivery, one for the Tx SONET/SDH setup and one for the Tx DSn/PDH setup. It also builds the
 * DSn/PDH mapping list reference that the second handler reads, and disconnecting drops that
 * reference. The SONET/SDH handler writes row 1, and the DSn/PDH handler shows or hides rows 2 and
 * 3 together.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.Telecom.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExcludeAttribute]
    internal sealed class SonetDsnCoupledSignalStructureAreaPresenter : CoupledSignalStructureAreaPresenter
    {
        /// <summary>
        /// Built in OnTelecomAppConnectModels and cleared in OnTelecomAppDisconnectModels.
        /// DsnPdhSetupReceivedHandler dereferences it, so it is only usable between those two
        /// calls.
        /// </summary>
        private ValidListReferenceDsnPdhMappings m_dsnPdhMappingValidListReference;

        /// <summary>
        /// The view and the model provider on the next line are checked for null and kept here in
        /// addition to being passed to the base.
        /// </summary>
        private ICoupledSignalStructureAreaView View
        { get; set; }

        private ISonetDsnCoupledSignalStructureAreaModelProvider ModelProvider
        { get; set; }

        public SonetDsnCoupledSignalStructureAreaPresenter(
            ICoupledSignalStructureAreaView view,
            ISonetDsnCoupledSignalStructureAreaModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IViewActivationService viewActivationService,
            IViewItemPresenterFactory viewItemPresenterFactory,
            IModifyStructureFormGetterLayoutParam modifyStructureFormGetterLayoutParam)
            : base(view, modelProvider, modelDistributionManagerFactory, viewActivationService, viewItemPresenterFactory, modifyStructureFormGetterLayoutParam)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        protected override void OnTelecomAppConnectView()
        {
        }

        /// <summary>
        /// Subscribes to the Tx setup IDs only, so every mapping row reflects the transmit side.
        /// </summary>
        protected override void OnTelecomAppConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupTxID).To(SonetSdhSetupReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.DsnPdhSetupTxID).To(DsnPdhSetupReceivedHandler).At(DeliveryRate.Instant));

            m_dsnPdhMappingValidListReference = new ValidListReferenceDsnPdhMappings(false, true, ModelProvider.LayerAndMappingGlobalizationProcessor);
        }

        protected override void OnTelecomAppDisconnectModels()
        {
            m_dsnPdhMappingValidListReference = null;
        }

        /// <summary>
        /// Updates mapping row 1 only for an existing object (Readonly or ReadWrite, as the feature setups set it). Other states leave the previous text in
        /// place, unlike the DSn/PDH handler.
        /// </summary>
        private void SonetSdhSetupReceivedHandler(IModelID modelID, Instrument.DatabaseTypes.IDbObject dataModel)
        {

            // The as-cast yields null both for a null model and for an object of another type, and
            // either case throws.
            Instrument.TFSonetSdhTypes.IDbSonetSdhSetup sonetSdhSetup = dataModel as Instrument.TFSonetSdhTypes.IDbSonetSdhSetup;
            if (sonetSdhSetup == null)
            {
                throw new System.ApplicationException("The received ConnectorSetup object is null.");
            }

            if (sonetSdhSetup.State == Instrument.DatabaseTypes.ObjectState.Readonly ||
                sonetSdhSetup.State == Instrument.DatabaseTypes.ObjectState.Editable)
            {
                // This reference is built anew on each update with no arguments. The DSn/PDH
                // reference, by contrast, is built once per connection with the globalization
                // processor.
                var sonetSdhMappingvalidListReference = new ValidListReferenceSonetSdhMappings();
                    View.Mapping1Text = sonetSdhMappingvalidListReference.GetString(sonetSdhSetup.Mapping.Value);
            }

        }

        private void DsnPdhSetupReceivedHandler(IModelID modelID, Instrument.DatabaseTypes.IDbObject dataModel)
        {
            // As in the SONET/SDH handler, a null or wrongly typed model throws before the view is
            // touched.
            Instrument.TFDsnTypes.IDbDsnPdhSetup dsnPdhSetup = dataModel as Instrument.TFDsnTypes.IDbDsnPdhSetup;
            if (dsnPdhSetup == null)
            {
                throw new System.ApplicationException("The received ConnectorSetup object is null.");
            }

            // Rows 2 and 3 are shown together: both are filled for an existing object, and both are
            // hidden and cleared for any other state.
            if (dsnPdhSetup.State == Instrument.DatabaseTypes.ObjectState.Readonly ||
                dsnPdhSetup.State == Instrument.DatabaseTypes.ObjectState.Editable)
            {
                View.UseMapping2 = true;
                // Uses the cached list reference, so this needs OnTelecomAppConnectModels to have
                // run.
                View.Mapping2Text = m_dsnPdhMappingValidListReference.GetString(dsnPdhSetup.Mapping.Value);

                View.UseMapping3 = true;
                // Row 3 always shows the fixed Pattern resource text, not a value from the setup.
                View.Mapping3Text = LanguageResources.Pattern;
            }
            else
            {
                View.UseMapping2 = false;
                View.Mapping2Text = string.Empty;

                View.UseMapping3 = false;
                View.Mapping3Text = string.Empty;
            }
        }
    }
}
