/*
 * Fills the signal-structure area of a dual-receiver report from three setup models.
 * OnApplicationConnectModels subscribes one handler each to the connector, interface and DSn/PDH
 * setup IDs, all delivered one tick delayed. It also creates the rate and mapping lookup lists
 * that two of those handlers read, and OnApplicationDisconnectModels drops them again. Each
 * handler casts its model, ignores it unless its state is Editable or Readonly, and turns the
 * selected value into display text. The text is written to both the Tx1/Rx1 and the Rx2 columns of
 * the view.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class DsnPdhBertDualRxSignalStructureAreaReportPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// The interface and DSn/PDH handlers read these lookup lists, which are built in
        /// OnApplicationConnectModels and set to null in OnApplicationDisconnectModels.
        /// </summary>
        private ValidListReferenceDsnPdhMappings m_dsnPdhMappingValidListReference;
        private ValidListReferenceRates m_validListReferenceRates;

        private IDualRxSignalStructureAreaView View{ get; set; }
        private IDualRxSignalStructureAreaModelProvider ModelProvider { get; set; }


        public DsnPdhBertDualRxSignalStructureAreaReportPresenter(IDualRxSignalStructureAreaView view, IDualRxSignalStructureAreaModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }


        protected override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.ConnectorSetupTxID).To(ConnectorSetupTx1Rx1ReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.InterfaceSetupTxID).To(InterfaceSetupTx1Rx1ReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.DsnPdhSetupTxID).To(DsnPdhSetupTx1Rx1ReceivedHandler).At(DeliveryRate.OneTickDelayed));

            m_validListReferenceRates = new ValidListReferenceRates(ModelProvider.InterfaceNameGlobalizationProcessor);
            m_dsnPdhMappingValidListReference = new ValidListReferenceDsnPdhMappings(false, false, ModelProvider.LayerAndMappingGlobalizationProcessor);           
        }

        protected override void OnApplicationDisconnectModels()
        {
            m_dsnPdhMappingValidListReference = null;
            m_validListReferenceRates = null;
        }

        private void ConnectorSetupTx1Rx1ReceivedHandler(IModelID modelID, IDbObject dataModel)
        {           
            // With `as`, a null model and a model of another type both give null, so both cases
            // throw the exception below.
            IDbConnectorSetup setup = dataModel as IDbConnectorSetup;
            if (setup == null)
            {
                throw new ApplicationException("The received ConnectorSetup object is null.");
            }

            // A model in any other state leaves the connector text on the view as it was.
            if (setup.State == ObjectState.Editable || setup.State == ObjectState.Readonly)
            {
                // The Main and Auxiliary lists translate the same selection value, so the Tx1/Rx1
                // and Rx2 columns can show different connector names for one setup.
                ValidListReferenceConnectors validListReferenceConnectorsTx1 = new ValidListReferenceConnectors(PortPosition.Main, true);
                ValidListReferenceConnectors validListReferenceConnectorsTx2Rx2 = new ValidListReferenceConnectors(PortPosition.Auxiliary, true);
              
                View.ConnectorTx1Rx1Text = validListReferenceConnectorsTx1.GetString(setup.ConnectorSelection.Value);
                View.ConnectorRx2Text = validListReferenceConnectorsTx2Rx2.GetString(setup.ConnectorSelection.Value);
            }
        }

        private void InterfaceSetupTx1Rx1ReceivedHandler(IModelID modelID, IDbObject dataModel)
        {            
            IDbInterfaceSetup setup = dataModel as IDbInterfaceSetup;

            if (setup == null)
            {
                throw new ApplicationException("The received InterfaceSetup object is null.");
            }

            // As with the connector handler, only Editable or Readonly models change the view.
            if (setup.State == ObjectState.Editable || setup.State == ObjectState.Readonly)
            {
                // Both columns get the same rate text, because a single interface selection drives
                // them.
                View.RateTx1Rx1Text = m_validListReferenceRates.GetString(setup.InterfaceSelection.Value);
                View.RateRx2Text = m_validListReferenceRates.GetString(setup.InterfaceSelection.Value);
            }
        }

        private void DsnPdhSetupTx1Rx1ReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
                     
            IDbDsnPdhSetup dsnPdhSetup = dataModel as IDbDsnPdhSetup;
            if (dsnPdhSetup == null)
            {
                throw new ApplicationException("The received dsnPdhSetup object is null.");
            }

            // The mapping handler likewise ignores models in any other state.
            if (dsnPdhSetup.State == ObjectState.Editable || dsnPdhSetup.State == ObjectState.Readonly)
            {
                // A null or empty result from the mapping list selects the pattern-only layout
                // below.
                string layerString = m_dsnPdhMappingValidListReference.GetString(dsnPdhSetup.Mapping.Value);

                if (string.IsNullOrEmpty(layerString))
                {
                    // With no layer, row one shows the pattern in both columns and row two is
                    // hidden. The row-three flags are left as they were.
                    View.Mapping1Tx1Rx1Text = LanguageResources.Pattern;
                    View.UseMapping2Tx1Rx1 = false;
                    View.Mapping1Rx2Text = LanguageResources.Pattern;
                    View.UseMapping2Rx2 = false;

                    return;
                }

                // With a layer, row one shows the layer text, row two shows the pattern and row
                // three is hidden. The same layout is set for Tx1/Rx1 and for Rx2.
                View.UseMapping2Tx1Rx1 = true;
                View.Mapping1Tx1Rx1Text = layerString;

                View.UseMapping3Tx1Rx1 = false;
                View.Mapping2Tx1Rx1Text = LanguageResources.Pattern;

                View.UseMapping2Rx2 = true;
                View.Mapping1Rx2Text = layerString;

                View.UseMapping3Rx2 = false;
                View.Mapping2Rx2Text = LanguageResources.Pattern;
            }
        }
    }
}
