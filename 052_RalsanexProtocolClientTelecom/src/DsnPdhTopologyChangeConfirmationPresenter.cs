/*
 * Shows a topology change confirmation for a DSN/PDH setup by turning four received database
 * models into display strings. On connect it registers four instant-delivery distributions, one
 * each for content Rx, interface Rx, content Tx and interface Tx. It also builds the two lookup
 * lists the handlers translate with, and on disconnect it drops them. Each handler casts its
 * model, throws an ApplicationException on a wrong type, and writes the translated value into one
 * of the base class properties PrimaryContentRx, PrimaryContentTx, RateRx or RateTx. The handlers
 * need OnApplicationConnectModels to have run, because only it sets the lookup lists.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.TopologyFeature;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal class DsnPdhTopologyChangeConfirmationPresenter : TopologyChangeConfirmationPresenter
    {
        #region Private variables

        /// <summary>
        /// Kept next to the base class's copy so this presenter holds its own typed reference to
        /// the view.
        /// </summary>
        private readonly ITopologyChangeConfirmationView m_view;
        /// <summary>
        /// Supplies the four model IDs and the two globalization processors read during connect.
        /// </summary>
        private readonly IDsnPdhTopologyChangeConfirmationModelProvider m_modelProvider;
        /// <summary>
        /// Translates a DSN/PDH mapping value to its display string; non-null only between connect
        /// and disconnect.
        /// </summary>
        private ValidListReferenceDsnPdhMappings m_validReferenceDsnPdhMappings;
        /// <summary>
        /// Translates an interface selection value to its rate display string; non-null only
        /// between connect and disconnect.
        /// </summary>
        private ValidListReferenceRates m_validListReferenceRates;

        #endregion

        #region Constructor and destructor

        public DsnPdhTopologyChangeConfirmationPresenter(ITopologyChangeConfirmationView view, IDsnPdhTopologyChangeConfirmationModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Both guards throw if their argument is null, so m_modelProvider and m_view are never
            // null after construction.
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(view, "view");
            m_modelProvider = modelProvider;
            m_view = view;
        }

        #endregion

        #region Override methods from TopologyChangeConfirmationPresenter

        protected sealed override void OnApplicationConnectModels()
        {
            // Each line pairs one model ID from the provider with the handler that formats it;
            // DeliveryRate.Instant is passed for all four.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ContentRxId).To(OnContentRxReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.InterfaceRxId).To(OnInterfaceRxReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ContentTxId).To(OnContentTxReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.InterfaceTxId).To(OnInterfaceTxReceivedHandler).At(DeliveryRate.Instant));
            // The lookup lists are built here, not in the constructor, so they exist only while
            // models are connected.
            m_validListReferenceRates = new ValidListReferenceRates(m_modelProvider.InterfaceNameGlobalizationProcessor);
            m_validReferenceDsnPdhMappings = new ValidListReferenceDsnPdhMappings(true, false, m_modelProvider.LayerAndMappingGlobalizationProcessor);
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
            // Releasing the lists here means any handler called after disconnect finds them null.
            m_validReferenceDsnPdhMappings = null;
            m_validListReferenceRates = null;
        }

        #endregion

        #region Complex rules
        
        /// <summary>
        /// Content Rx has been received.
        /// </summary>
        /// <param name="modelId">The model ID.</param>
        /// <param name="dataModel">The data model.</param>
        private void OnContentRxReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // The as-cast yields null for any other model type, which the guard on the next line
            // turns into an exception.
            var model = dataModel as IDbDsnPdhSetup;
            Guard.ThrowIfTrue(model == null, new ApplicationException("dataModel must be of type IDbDsnPdhSetup"));

            // Mapping.Value is looked up in the mapping list and the result becomes the
            // received-direction content string.
            PrimaryContentRx = m_validReferenceDsnPdhMappings.GetString(model.Mapping.Value);
        }

        /// <summary>
        /// Content Tx has been received.
        /// </summary>
        /// <param name="modelId">The model ID.</param>
        /// <param name="dataModel">The data model.</param>
        private void OnContentTxReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var model = dataModel as IDbDsnPdhSetup;
            Guard.ThrowIfTrue(model == null, new ApplicationException("dataModel must be of type IDbDsnPdhSetup"));

            // Same lookup as the Rx content handler, but the result goes to the transmit-direction
            // property.
            PrimaryContentTx = m_validReferenceDsnPdhMappings.GetString(model.Mapping.Value);
        }

        /// <summary>
        /// Interface Rx has been received.
        /// </summary>
        /// <param name="modelId">The model ID.</param>
        /// <param name="dataModel">The data model.</param>
        private void OnInterfaceRxReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var model = dataModel as IDbInterfaceSetup;
            Guard.ThrowIfTrue(model == null, new ApplicationException("dataModel must be of type IDbInterfaceSetup"));

            // InterfaceSelection.Value is looked up in the rate list, so the page shows a rate
            // name rather than the raw selection.
            RateRx = m_validListReferenceRates.GetString(model.InterfaceSelection.Value);
        }

        /// <summary>
        /// Interface Tx has been received.
        /// </summary>
        /// <param name="modelId">The model ID.</param>
        /// <param name="dataModel">The data model.</param>
        private void OnInterfaceTxReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var model = dataModel as IDbInterfaceSetup;
            Guard.ThrowIfTrue(model == null, new ApplicationException("dataModel must be of type IDbInterfaceSetup"));

            // Same rate lookup as the Rx interface handler, written to the transmit-direction
            // property.
            RateTx = m_validListReferenceRates.GetString(model.InterfaceSelection.Value);
        }
        
        #endregion
    }
}
