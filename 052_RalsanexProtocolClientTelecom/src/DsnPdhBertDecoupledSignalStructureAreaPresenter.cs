/*
 * Adds the DSN/PDH mapping display to the decoupled signal structure presenter. On connecting
 * models it registers the Rx and Tx DSN/PDH setup models after the base class's connector and
 * interface models, and builds a mapping list that turns a selected mapping into text. Each
 * handler writes straight to the view as the model arrives, rather than through the base class's
 * per-shipment flags, choosing between a one-row and a two-row mapping layout.
 */
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using System;

namespace Ralsanex.Protocol.Client.Telecom
{
	[CoverageExcludeAttribute]
    internal sealed class DsnPdhBertDecoupledSignalStructureAreaPresenter : DecoupledSignalStructureAreaPresenter
    {
        /// <summary>
        /// Created in OnTelecomAppConnectModels and cleared on disconnect, so the DSN/PDH handlers
        /// rely on models being connected.
        /// </summary>
        private ValidListReferenceDsnPdhMappings m_dsnPdhMappingValidListReference;

        #region Constructor
        public DsnPdhBertDecoupledSignalStructureAreaPresenter(IDecoupledSignalStructureAreaView view, IDsnPdhBertDecoupledSignalStructureAreaModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager, IViewActivationService viewActivationService, IViewItemPresenterFactory viewItemPresenterFactory, IModifyStructureFormGetterLayoutParam modifyStructureFormGetterLayoutParam)
            : base(view, modelProvider, modelDistributionManager, viewActivationService, viewItemPresenterFactory, modifyStructureFormGetterLayoutParam)
        {
            #region Parameter checking
            // The base constructor receives the same arguments; this class keeps its own
            // references because the base properties are private.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            #endregion

            View = view;
            ModelProvider = modelProvider;
        }
        #endregion

        #region DecoupledSignalStructureAreaPresenter extensions 
        /// <summary>
        /// Left empty, so connecting the view adds nothing beyond the base presenter.
        /// </summary>
        protected override void OnTelecomAppConnectView()
        {
        }

        protected override void OnTelecomAppConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.DsnPdhSetupRxID).To(DsnPdhRxSetupReceivedHandler).At(0));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.DsnPdhSetupTxID).To(DsnPdhTxSetupReceivedHandler).At(0));
            // Runs after the base registrations, since the base OnAppConnectModels calls this hook
            // last.
            m_dsnPdhMappingValidListReference = new ValidListReferenceDsnPdhMappings(false, false, ModelProvider.LayerAndMappingGlobalizationProcessor);
        }

        protected override void OnTelecomAppDisconnectModels()
        {
            m_dsnPdhMappingValidListReference = null;
        }
        #endregion

        #region Presenter properties
        private IDecoupledSignalStructureAreaView View { get; set; }
        private IDsnPdhBertDecoupledSignalStructureAreaModelProvider ModelProvider { get; set; }
        #endregion

        #region Model observers
        private void DsnPdhRxSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // A model that is not a DSN/PDH setup, including null, raises ApplicationException.
            IDbDsnPdhSetup dbDsnPdhSetup = dataModel as IDbDsnPdhSetup;
            if (dbDsnPdhSetup == null)
                throw new ApplicationException("The received dsnPdhSetup object is null.");

            // Setups in other states leave the view as it is.
            if (dbDsnPdhSetup.State == ObjectState.Editable || dbDsnPdhSetup.State == ObjectState.Readonly)
            {
                // When the mapping resolves to text, that text fills the first Rx row and the
                // Pattern label shifts to the now visible second row, with the third row hidden.
                string str = m_dsnPdhMappingValidListReference.GetString(dbDsnPdhSetup.Mapping.Value);
                // An empty or null mapping text puts the Pattern label in the first Rx row and
                // hides the second; the third row's visibility is not changed in this case.
                if (string.IsNullOrEmpty(str))
                {
                    View.Mapping1RxText = Client.Telecom.Properties.LanguageResources.Pattern;
                    // Hides all other combobox Rx.
                    View.UseMapping2Rx = false;
                }
                else
                {
                    // Shows the combobox in Rx UI:
                    View.UseMapping2Rx = true;
                    // then updates the text: first item in the combobox is the current selection
                    View.Mapping1RxText = str;
                    // hides the alternate combobox
                    View.UseMapping3Rx = false;
                    // updates the text in the alternate combobox
                    View.Mapping2RxText = Client.Telecom.Properties.LanguageResources.Pattern;
                }
            }
        }

        private void DsnPdhTxSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbDsnPdhSetup dbDsnPdhSetup = dataModel as IDbDsnPdhSetup;
            if (dbDsnPdhSetup == null)
                throw new ApplicationException("The received dsnPdhSetup object is null.");

            if (dbDsnPdhSetup.State == ObjectState.Editable || dbDsnPdhSetup.State == ObjectState.Readonly)
            {
                // Same layout choice as the Rx handler, applied to the Tx rows: a resolved mapping
                // sits above the Pattern label, and an empty one leaves Pattern alone in the first
                // row.
                string str = m_dsnPdhMappingValidListReference.GetString(dbDsnPdhSetup.Mapping.Value);
                if (string.IsNullOrEmpty(str))
                {
                    View.Mapping1TxText = Client.Telecom.Properties.LanguageResources.Pattern;
                    // Hides all other combobox Tx.
                    View.UseMapping2Tx = false;
                }
                else
                {
                    // Shows the combobox in Tx UI:
                    View.UseMapping2Tx = true;
                    // then updates the text: first item in the combobox is the current selection
                    View.Mapping1TxText = str;
                    // hides the alternate combobox
                    View.UseMapping3Tx = false;
                    // updates the text in the alternate combobox
                    View.Mapping2TxText = Client.Telecom.Properties.LanguageResources.Pattern;
                }
            }
        }
        #endregion
    }
}
