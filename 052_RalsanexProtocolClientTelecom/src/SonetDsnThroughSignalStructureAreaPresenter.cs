/*
 * Fills the receive-side summary of the signal structure panel from two Rx setup models.
 * Connecting the models subscribes a handler to the SONET/SDH Rx setup and one to the DSn/PDH Rx
 * setup, both with instant delivery, and creates the DSn/PDH mapping lookup; disconnecting drops
 * that lookup. The SONET/SDH handler writes the first mapping text, and the DSn/PDH handler shows
 * or hides the second and third. Both handlers act only on setups in the Readonly or Editable
 * state.
 */
using System;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Presenter that will display RX of Summary signal structure panel.
    /// </summary>
    /// <remarks>
    /// This summary panel  is used by ThroughSonetDsn setup. It will only display a simpler view.
    /// The Mapping1 will display Sonet/SDH label; Mapping2 will display Pdh mapping and Mapping3 will display Pattern label.
    /// </remarks>
    [CoverageExcludeAttribute]
    internal sealed class SonetDsnThroughSignalStructureAreaPresenter : ThroughSignalStructureAreaPresenter
    {
        /// <summary>
        /// The same objects are passed to the base; they are kept here as the scenario-specific
        /// types so the handlers can reach the extra view texts and model IDs.
        /// </summary>
        private IThroughSignalStructureAreaView View { get; set; }
        private ISonetDsnThroughSignalStructureAreaModelProvider ModelProvider { get; set; }

        // DsnPdh Mapping ValidReference
        private ValidListReferenceDsnPdhMappings m_dsnPdhMappingValidListReference;
  
        public SonetDsnThroughSignalStructureAreaPresenter(
            IThroughSignalStructureAreaView view,
            ISonetDsnThroughSignalStructureAreaModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IViewActivationService viewActivationService,
            IViewItemPresenterFactory viewItemPresenterFactory,
            IModifyStructureFormGetterLayoutParam modifyStructureFormGetterLayoutParam)
            : base(view, modelProvider, modelDistributionManagerFactory, viewActivationService, viewItemPresenterFactory, modifyStructureFormGetterLayoutParam)
        {
            // The base constructor runs before this body, so these null checks happen after the
            // base has already received the arguments.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        protected override void OnTelecomAppConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupRxID).To(SonetSdhSetupReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.DsnPdhSetupRxID).To(DsnPdhSetupReceivedHandler).At(DeliveryRate.Instant));

            // DsnPdhSetupReceivedHandler relies on this lookup. It is null again between
            // OnTelecomAppDisconnectModels and the next connect.
            m_dsnPdhMappingValidListReference = new ValidListReferenceDsnPdhMappings(false, true, ModelProvider.LayerAndMappingGlobalizationProcessor);
        }

        protected override void OnTelecomAppDisconnectModels()
        {
            m_dsnPdhMappingValidListReference = null;
        }

        private void SonetSdhSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The "as" cast yields null for both a null model and a model of another type, and
            // both cases throw below.
            var modelInfo = dataModel as IDbSonetSdhSetup;
            if (modelInfo == null)
            {
                throw new ApplicationException("The received ConnectorSetup object is null.");
            }

            // In any other state Mapping1Text keeps its last value; unlike the DSn/PDH handler,
            // this handler does not clear it.
            if ((modelInfo.State == ObjectState.Readonly) || (modelInfo.State == ObjectState.Editable))
            {
                var validListReferenceSonetSdhMappings = new ValidListReferenceSonetSdhMappings();
                
                View.Mapping1Text = validListReferenceSonetSdhMappings.GetString(modelInfo.Mapping.Value);
            }
        }

        private void DsnPdhSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var modelInfo = dataModel as IDbDsnPdhSetup;
            if (modelInfo == null)
            {
                throw new ApplicationException("The received ConnectorSetup object is null.");
            }

            if ((modelInfo.State == ObjectState.Readonly) || (modelInfo.State == ObjectState.Editable))
            {
                // Mapping3 shows the fixed Pattern label, and its visibility follows the DSn/PDH
                // setup state rather than a pattern model.
                View.UseMapping2 = true;
                View.Mapping2Text = m_dsnPdhMappingValidListReference.GetString(modelInfo.Mapping.Value);

                View.UseMapping3 = true;
                View.Mapping3Text = Properties.LanguageResources.Pattern;
            }
            else
            {
                // In any state other than Readonly or Editable, both extra rows are hidden and
                // their texts emptied, so stale mapping text does not remain visible.
                View.UseMapping2 = false;
                View.Mapping2Text = String.Empty;

                View.UseMapping3 = false;
                View.Mapping3Text = String.Empty;
            }
        }
    }
}
