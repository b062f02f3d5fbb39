/*
 * Keeps a transmit and a receive DSn/PDH feature container in step with their setup database
 * models for a BERT scenario, and tells the delivery cycle whether either one changed. The
 * base-class connect hooks build the containers from the provider's capability flags, subscribe
 * instant notifications per direction, and then hand both containers the shared layout-and-mapping
 * processor. Notification callbacks only record changes in per-direction flags.
 * EndShipmentDelivery turns those flags into one result and clears them.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class DsnPdhBertScenarioAdaptiveContent : ScenarioAdaptiveContent<IDsnPdhBertScenarioAdaptiveContent, IDsnPdhBertScenarioAdaptiveContentModelProvider>, IDsnPdhBertScenarioAdaptiveContent, IDsnPdhBertScenarioAdaptiveModelContentController
    {
        /// <summary>
        /// Change flags gathered across notifications of one delivery and cleared only by
        /// EndShipmentDelivery.
        /// </summary>
        private bool m_rxDsnPdhChanged;
        private bool m_txDsnPdhChanged;

        public DsnPdhBertScenarioAdaptiveContent(IUserInputBlocker userInputBlocker, IModelDistributionManagerFactory modelDistributionManager)
            : base(userInputBlocker, modelDistributionManager)
        {
        }

        public IDsnPdhAdaptiveContent TxDsnPdh { get; private set; }
        public IDsnPdhAdaptiveContent RxDsnPdh { get; private set; }
        public IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; private set; }

        protected override void OnConnectRxModels(IDsnPdhBertScenarioAdaptiveContentModelProvider modelProvider)
        {
            // With both directions coupled, Rx reuses the Tx container and gets no subscription of
            // its own, so Tx notifications update both views; if Tx is not yet connected here,
            // RxDsnPdh becomes null.
            if (modelProvider.DirectionConfiguration == DirectionConfiguration.BothCoupled)
            {
                RxDsnPdh = TxDsnPdh;
                return;
            }
            
            AddModelForNotification(Delivery.Of(modelProvider.DsnPdhSetupRxID).At(DeliveryRate.Instant), OnRxDsnPdhSetupChanged);
            RxDsnPdh = new DsnPdhFeatureAdaptiveContentContainer
            {
                IsFdlEnabled = modelProvider.DsnPdhCapabilities.Ds1FdlEnabled,
                IsFeacEnabled = modelProvider.DsnPdhCapabilities.Ds3FeacEnabled
            };
        }

        protected override void OnConnectTxModels(IDsnPdhBertScenarioAdaptiveContentModelProvider modelProvider)
        {
            AddModelForNotification(Delivery.Of(modelProvider.DsnPdhSetupTxID).At(DeliveryRate.Instant), OnTxDsnPdhSetupChanged);
            TxDsnPdh = new DsnPdhFeatureAdaptiveContentContainer
            {
                IsFdlEnabled = modelProvider.DsnPdhCapabilities.Ds1FdlEnabled,
                IsFeacEnabled = modelProvider.DsnPdhCapabilities.Ds3FeacEnabled
            };
        }

        protected override void OnConnectDirectionIndependentModels(IDsnPdhBertScenarioAdaptiveContentModelProvider modelProvider)
        {
            // Each container is null-checked because a direction may not have been connected,
            // leaving its property unset.
            if (TxDsnPdh != null)
            {
                TxDsnPdh.LayerAndMappingGlobalizationProcessor = modelProvider.LayerAndMappingGlobalizationProcessor;
            }

            if (RxDsnPdh != null)
            {
                RxDsnPdh.LayerAndMappingGlobalizationProcessor = modelProvider.LayerAndMappingGlobalizationProcessor;
            }

            LayerAndMappingGlobalizationProcessor = modelProvider.LayerAndMappingGlobalizationProcessor;
        }

        /// <summary>
        /// Reports true if either direction changed since the last call, then resets both flags;
        /// e.g. Rx changed and Tx not gives true, and a following call with no new changes gives
        /// false.
        /// </summary>
        protected override bool EndShipmentDelivery()
        {
            var deliveryCompleted = m_rxDsnPdhChanged || m_txDsnPdhChanged;
            m_rxDsnPdhChanged = false;
            m_txDsnPdhChanged = false;

            return deliveryCompleted;
        }

        private bool OnRxDsnPdhSetupChanged(Instrument.DatabaseTypes.IDbObject datamodel)
        {
            var modelChanged = DsnPdhFeatureAdaptiveContentHelper.OnDsnPdhSetupChanged(datamodel, RxDsnPdh);

            // The OR keeps an earlier true within the same batch even when a later notification
            // reports no change.
            m_rxDsnPdhChanged = m_rxDsnPdhChanged || modelChanged;

            // Always returns false; the change reaches the delivery cycle only through the flag
            // read in EndShipmentDelivery.
            return false;
        }

        private bool OnTxDsnPdhSetupChanged(Instrument.DatabaseTypes.IDbObject datamodel)
        {
           var modelChanged = DsnPdhFeatureAdaptiveContentHelper.OnDsnPdhSetupChanged(datamodel, TxDsnPdh);

            m_txDsnPdhChanged = m_txDsnPdhChanged || modelChanged;

            return false;
        }
    }
}
