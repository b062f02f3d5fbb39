/*
 * Fills the SONET/SDH topology change confirmation with the receive and transmit content mapping
 * and interface rate texts. When models connect, four instant subscriptions are registered on
 * model ids taken from the provider. Each handler casts the delivered object, throws an
 * ApplicationException if it is the wrong type, and turns its selection value into display text
 * through a valid-list reference. The interface handlers read the rate list that
 * OnApplicationConnectModels creates, so they rely on that method having run.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.TopologyFeature;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal class SonetSdhTopologyChangeConfirmationPresenter : TopologyChangeConfirmationPresenter
    {
        private readonly ISingleContentStructureModelProvider m_modelProvider;
        /// <summary>
        /// Not readonly because it needs the provider's globalization processor and is only created
        /// when models connect; it stays null until then.
        /// </summary>
        private ValidListReferenceRates m_validReferenceRates;
        private readonly ValidListReferenceSonetSdhMappings m_validReferenceSonetSdhMappings;

        public SonetSdhTopologyChangeConfirmationPresenter(
            ITopologyChangeConfirmationView view, 
            ISingleContentStructureModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Rejects a null provider before it is stored, since every subscription and the rate
            // list depend on it.
            Guard.ThrowIfParamNull(modelProvider, @"modelProvider");
            m_modelProvider = modelProvider;
            m_validReferenceSonetSdhMappings = new ValidListReferenceSonetSdhMappings(true);
        }

        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(
                Distribution.Of(m_modelProvider.ContentRxId).To(OnContentRxReceivedHandler).At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(
                Distribution.Of(m_modelProvider.InterfaceRxId).To(OnInterfaceRxReceivedHandler).At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(
                Distribution.Of(m_modelProvider.ContentTxId).To(OnContentTxReceivedHandler).At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(
                Distribution.Of(m_modelProvider.InterfaceTxId).To(OnInterfaceTxReceivedHandler).At(DeliveryRate.Instant));
            // The cast requires the provider to also implement IStructureModelProvider; otherwise
            // it throws InvalidCastException and the rate list is never created.
            m_validReferenceRates = new ValidListReferenceRates(((IStructureModelProvider) m_modelProvider).InterfaceNameGlobalizationProcessor);
        }

        private void OnContentRxReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var sonetSdhSetup = dataModel as IDbSonetSdhSetup;
            // The as-cast yields null both for a null model and for one of another type, so both
            // cases end in the exception.
            Guard.ThrowIfTrue(sonetSdhSetup == null, new ApplicationException(@"dataModel must be of type IDbSonetSdhSetup"));
            // The stored mapping value is turned into its display text and assigned to the base
            // presenter's receive-side content property.
            PrimaryContentRx = m_validReferenceSonetSdhMappings.GetString(sonetSdhSetup.Mapping.Value);
        }

        private void OnContentTxReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var sonetSdhSetup = dataModel as IDbSonetSdhSetup;
            Guard.ThrowIfTrue(sonetSdhSetup == null, new ApplicationException(@"dataModel must be of type IDbSonetSdhSetup"));
            PrimaryContentTx = m_validReferenceSonetSdhMappings.GetString(sonetSdhSetup.Mapping.Value);
        }

        private void OnInterfaceRxReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var ifSetup = dataModel as IDbInterfaceSetup;
            Guard.ThrowIfTrue(ifSetup == null, new ApplicationException(@"dataModel must be of type interfaceSetup"));
            // The interface selection value is looked up in the rate list to give the receive rate
            // text.
            RateRx = m_validReferenceRates.GetString(ifSetup.InterfaceSelection.Value);
        }

        private void OnInterfaceTxReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var ifSetup = dataModel as IDbInterfaceSetup;
            Guard.ThrowIfTrue(ifSetup == null, new ApplicationException(@"dataModel must be of type interfaceSetup"));
            RateTx = m_validReferenceRates.GetString(ifSetup.InterfaceSelection.Value);
        }
    }
}
