/*
 * Extends the signal structure report presenter with the DSN/PDH mapping of the Rx and Tx setups.
 * After the base subscriptions it adds two more, one for each DSN/PDH setup, and builds a mapping
 * list used to turn a mapping value into text. Unlike the base class, its handlers write straight
 * to the view as each object arrives instead of waiting for the end of the shipment. An empty
 * mapping text shows the Pattern resource as the first mapping and hides the second mapping row.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExclude]
    internal sealed class DsnPdhBertDecoupledSignalStructureAreaReportPresenter : DecoupledSignalStructureAreaReportPresenter
    {
        /// <summary>
        /// Exists only between OnTelecomAppConnectModels and OnTelecomAppDisconnectModels, and both
        /// mapping handlers read it.
        /// </summary>
        private ValidListReferenceDsnPdhMappings m_dsnPdhMappingValidListReference;

        /// <summary>
        /// The base class keeps its view and model provider private, so this class holds its own
        /// references to the same instances; the model provider is kept under its DSN/PDH interface
        /// so the setup IDs can be reached.
        /// </summary>
        private IDecoupledSignalStructureAreaReportView View { get; set; }
        private IDsnPdhBertDecoupledSignalStructureAreaReportModelProvider ModelProvider { get; set; }

        public DsnPdhBertDecoupledSignalStructureAreaReportPresenter(IDecoupledSignalStructureAreaReportView view,
                                                                     IDsnPdhBertDecoupledSignalStructureAreaReportModelProvider modelProvider,                                                                     
                                                                     IModelDistributionManagerFactory modelDistributionManager,
                                                                     IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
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
            ModelDistributionOrder.Add(
                Distribution.Of(ModelProvider.DsnPdhSetupRxID).To(DsnPdhRxSetupReceivedHandler).At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(
                Distribution.Of(ModelProvider.DsnPdhSetupTxID).To(DsnPdhTxSetupReceivedHandler).At(DeliveryRate.Instant));

            // The list is built with false, false and the provider's layout-and-mapping
            // globalization processor.
            m_dsnPdhMappingValidListReference = new ValidListReferenceDsnPdhMappings(false, false, ModelProvider.LayerAndMappingGlobalizationProcessor);
        }

        protected override void OnTelecomAppDisconnectModels()
        {
            m_dsnPdhMappingValidListReference = null;
        }

        private void DsnPdhRxSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var dsnPdhSetup = dataModel as IDbDsnPdhSetup;
            if (dsnPdhSetup == null)
            {
                throw new ApplicationException("The received dsnPdhSetup object is null.");
            }

            if (dsnPdhSetup.State == ObjectState.Editable || dsnPdhSetup.State == ObjectState.Readonly)
            {
                // GetString gives the display text for the mapping value; a null or empty result
                // selects the first branch.
                var mappingText = m_dsnPdhMappingValidListReference.GetString(dsnPdhSetup.Mapping.Value);
                if (string.IsNullOrEmpty(mappingText))
                {
                    // With no mapping text, the first row shows the Pattern resource and row two
                    // is hidden; row three's visibility is not changed in this branch.
                    View.Mapping1RxText = LanguageResources.Pattern;
                    View.UseMapping2Rx = false;
                }
                else
                {
                    // With a mapping, row one shows it, row two is shown with the Pattern
                    // resource, and row three is hidden.
                    View.UseMapping2Rx = true;
                    View.Mapping1RxText = mappingText;

                    View.UseMapping3Rx = false;
                    View.Mapping2RxText = LanguageResources.Pattern;
                }
            }
        }

        /// <summary>
        /// Mirrors the Rx handler exactly but sets the Tx mapping properties of the view.
        /// </summary>
        private void DsnPdhTxSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var dsnPdhSetup = dataModel as IDbDsnPdhSetup;
            if (dsnPdhSetup == null)
            {
                throw new ApplicationException("The received dsnPdhSetup object is null.");
            }

            if (dsnPdhSetup.State == ObjectState.Editable || dsnPdhSetup.State == ObjectState.Readonly)
            {
                var mappingText = m_dsnPdhMappingValidListReference.GetString(dsnPdhSetup.Mapping.Value);
                if (string.IsNullOrEmpty(mappingText))
                {
                    View.Mapping1TxText = LanguageResources.Pattern;
                    View.UseMapping2Tx = false;
                }
                else
                {
                    View.UseMapping2Tx = true;
                    View.Mapping1TxText = mappingText;

                    View.UseMapping3Tx = false;
                    View.Mapping2TxText = LanguageResources.Pattern;
                }
            }
        }
    }
}
