/*
 * Keeps the TX and RX SONET/SDH and DSn/PDH adaptive content of a combined scenario in step with
 * the setup models it subscribes to. OnConnectTxModels and OnConnectRxModels register instant-rate
 * notifications. The handlers for those notifications create, update or drop the content object
 * for each direction and set a changed flag for it. EndShipmentDelivery then reports whether any
 * flag was set and clears them all. In the BothCoupled direction configuration the RX properties
 * share the TX instances instead of subscribing to RX models, and
 * OnConnectDirectionIndependentModels hands the layer and mapping globalization processor to
 * whichever DSn/PDH containers exist.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Implements the combined sonet/sdh dsn/pdh scenario adaptive content.
    /// </summary>
    public class SonetDsnScenarioAdaptiveContent : ScenarioAdaptiveContent<ISonetDsnScenarioAdaptiveContent, ISonetDsnScenarioAdaptiveContentModelProvider>, ISonetDsnScenarioAdaptiveContent, ISonetDsnScenarioAdaptiveModelContentController
    {
        #region ISonetDsnScenarioAdaptiveContent

        /// <summary>
        /// Gets the TX sonet and sdh scenario adaptive content.
        /// </summary>
        public ISonetSdhAndLopTypeChangeAdaptiveContent TxSonetSdh { get; private set; }

        /// <summary>
        /// Gets the RX sonet and sdh scenario adaptive content.
        /// </summary>
        public ISonetSdhAndLopTypeChangeAdaptiveContent RxSonetSdh { get; private set; }

        /// <summary>
        /// Gets the TX dsn and pdh scenario adaptive content.
        /// </summary>
        public IDsnPdhAdaptiveContent TxDsnPdh { get; private set; }

        /// <summary>
        /// Gets the RX dsn and pdh scenario adaptive content.
        /// </summary>
        public IDsnPdhAdaptiveContent RxDsnPdh { get; private set; }

        /// <summary>
        /// Gets the layer and mapping globalization post processor.
        /// </summary>
        public IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; private set; }
        
        #endregion /ISonetDsnScenarioAdaptiveContent

        #region SonetDsnScenarioAdaptiveContent implementation

        /// <summary>
        /// Initializes a new <see cref="SonetDsnScenarioAdaptiveContent"/>.
        /// </summary>
        /// <param name="userInputBlocker">the user input blocker</param>
        /// <param name="modelDistributionManager"> the handler for shipment delivery of presentation models</param>
        public SonetDsnScenarioAdaptiveContent(IUserInputBlocker userInputBlocker, IModelDistributionManagerFactory modelDistributionManager)
            : base(userInputBlocker, modelDistributionManager)
        {
        }

        #endregion

        #region implementation

        /// <summary>
        /// Subscribe receive models.
        /// </summary>
        protected override void OnConnectRxModels(ISonetDsnScenarioAdaptiveContentModelProvider modelProvider)
        {
            // In coupled mode no RX models are subscribed and the RX content is the same reference
            // as the TX content, so TX updates appear on both sides. Only the reference held at
            // this moment is copied, which is why the TX SONET/SDH handler aliases RX again when
            // it creates its content later.
            if (modelProvider.DirectionConfiguration == DirectionConfiguration.BothCoupled)
            {
                RxSonetSdh = TxSonetSdh;
                RxDsnPdh = TxDsnPdh;
            }
            else
            {
                // Uncoupled RX gets its own DSn/PDH subscription and a container built at once
                // with the FDL and FEAC flags taken from the capabilities. The RX SONET/SDH
                // content is not built here; it waits for a setup with a supported rate.
                AddModelForNotification(Delivery.Of(modelProvider.DsnPdhSetupRxID).At(DeliveryRate.Instant), OnRxDsnPdhSetupChanged);
                RxDsnPdh = new DsnPdhFeatureAdaptiveContentContainer() { IsFdlEnabled = modelProvider.DsnPdhCapabilities.Ds1FdlEnabled, IsFeacEnabled = modelProvider.DsnPdhCapabilities.Ds3FeacEnabled };

                AddModelForNotification(Delivery.Of(modelProvider.SonetSdhSetupRxID).At(DeliveryRate.Instant), OnRxSonetSdhSetupChanged);
            }
        }

        protected override void OnConnectTxModels(ISonetDsnScenarioAdaptiveContentModelProvider modelProvider)
        {
            // Stored so that OnTxSonetSdhSetupChanged, which runs later on a notification, knows
            // whether newly created TX content must also become the RX content.
            m_directionConfiguration = modelProvider.DirectionConfiguration;

            // Subscribe to setup changed
            AddModelForNotification(Delivery.Of(modelProvider.DsnPdhSetupTxID).At(DeliveryRate.Instant), OnTxDsnPdhSetupChanged);
            TxDsnPdh = new DsnPdhFeatureAdaptiveContentContainer() { IsFdlEnabled = modelProvider.DsnPdhCapabilities.Ds1FdlEnabled, IsFeacEnabled = modelProvider.DsnPdhCapabilities.Ds3FeacEnabled };

            AddModelForNotification(Delivery.Of(modelProvider.SonetSdhSetupTxID).At(DeliveryRate.Instant), OnTxSonetSdhSetupChanged);
        }

        protected override void OnConnectDirectionIndependentModels(ISonetDsnScenarioAdaptiveContentModelProvider modelProvider)
        {
            // Either container may still be null here, since coupled RX copies whatever TX held
            // when it was connected. Each container gets the processor only when present, while
            // the property below is always set.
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
        /// Overridden to reset the changed flags and returns if any of the model changed flags was set.
        /// </summary>
        /// <returns>flag to indicate if any model was distributed</returns>
        protected override bool EndShipmentDelivery()
        {
            // Combines the four flags set by the handlers since the last call, then clears them
            // for the next delivery. For example, if only the TX DSn/PDH handler reported a
            // change, this returns true and all four flags end false.
            bool anyModelDistributed = m_txSonetSdhChanged || m_rxSonetSdhChanged || m_rxDsnPdhChanged || m_txDsnPdhChanged;

            m_rxSonetSdhChanged = false;
            m_txSonetSdhChanged = false;
            m_rxDsnPdhChanged = false;
            m_txDsnPdhChanged = false;

            return anyModelDistributed;
        }

        /// <summary>
        /// A model of another type throws, a supported rate updates or lazily creates the RX
        /// content, and any other rate drops it. Like the other handlers it always returns false,
        /// and changes are reported through the flags read by EndShipmentDelivery.
        /// </summary>
        private bool OnRxSonetSdhSetupChanged(IDbObject datamodel)
        {
            var dbModel = datamodel as IDbSonetSdhSetup;
            Guard.ThrowIfParamNull(dbModel, "sonetSdhSetup");

            if (SonetDsnUtil.IsSonetSdhSupportedRate(dbModel.Rate.Value))
            {
                if (RxSonetSdh == null)
                {
                    RxSonetSdh = new SonetSdhFeatureAdaptiveContentContainer();
                }
                bool isSonetSdhChanged = SonetSdhFeatureAdaptiveContentHelper.OnSonetSdhSetupChanged(datamodel, RxSonetSdh, m_rxSonetSdhChanged);
                // Sticky OR: once a change is flagged in a delivery it stays set until
                // EndShipmentDelivery clears it, even if a later notification reports no change.
                m_rxSonetSdhChanged = m_rxSonetSdhChanged ? true : isSonetSdhChanged;
            }
            else
            {
                RxSonetSdh = null;
            }

            return false;
        }

        private bool OnTxSonetSdhSetupChanged(IDbObject datamodel)
        {
            var dbModel = datamodel as IDbSonetSdhSetup;
            Guard.ThrowIfParamNull(dbModel, "sonetSdhSetup");

            if (SonetDsnUtil.IsSonetSdhSupportedRate(dbModel.Rate.Value))
            {
                // New TX content starts in SONET mode before the helper applies the setup. In
                // coupled mode RX is pointed at it here, because the alias taken when RX was
                // connected would still hold the earlier reference.
                if (TxSonetSdh == null)
                {
                    TxSonetSdh = new SonetSdhFeatureAdaptiveContentContainer();
                    TxSonetSdh.SonetSdhMode = SonetSdhMode.Sonet;

                    if (m_directionConfiguration == DirectionConfiguration.BothCoupled)
                    {
                        RxSonetSdh = TxSonetSdh;
                    }
                }
                bool isSonetSdhChanged = SonetSdhFeatureAdaptiveContentHelper.OnSonetSdhSetupChanged(datamodel, TxSonetSdh, m_txSonetSdhChanged);
                m_txSonetSdhChanged = m_txSonetSdhChanged ? true : isSonetSdhChanged;
            }
            else
            {
                // An unsupported rate sets the TX SONET/SDH content to null, and a later supported
                // rate creates a fresh container.
                TxSonetSdh = null;
            }

            return false;
        }

        protected override void TxInterfaceSetupChanged(IDbObject datamodel)
        {
            var interfaceSetup = datamodel as IDbInterfaceSetup;
            // Only drops TX SONET/SDH content when an interface setup selects a non-SONET/SDH
            // interface. Other model types or supported interfaces leave it untouched, and
            // creating content is left to the setup handler.
            if (interfaceSetup != null && !SonetDsnUtil.IsSonetSdhSupportedRate(interfaceSetup.InterfaceSelection.Value))
            {
                TxSonetSdh = null;
            }
        }

        protected override void RxInterfaceSetupChanged(IDbObject datamodel)
        {
            var interfaceSetup = datamodel as IDbInterfaceSetup;
            if (interfaceSetup != null && !SonetDsnUtil.IsSonetSdhSupportedRate(interfaceSetup.InterfaceSelection.Value))
            {
                RxSonetSdh = null;
            }
        }

        private bool OnRxDsnPdhSetupChanged(IDbObject datamodel)
        {
            // The helper applies DSn/PDH changes to the existing RX container, and its result
            // feeds the same sticky flag scheme used for the other directions.
            bool isDsnPdhSetupChanged = DsnPdhFeatureAdaptiveContentHelper.OnDsnPdhSetupChanged(datamodel, RxDsnPdh);

            m_rxDsnPdhChanged = m_rxDsnPdhChanged ? true : isDsnPdhSetupChanged;

            return false;
        }

        private bool OnTxDsnPdhSetupChanged(IDbObject datamodel)
        {
            bool isDsnPdhSetupChanged = DsnPdhFeatureAdaptiveContentHelper.OnDsnPdhSetupChanged(datamodel, TxDsnPdh);

            m_txDsnPdhChanged = m_txDsnPdhChanged ? true : isDsnPdhSetupChanged;

            return false;
        }

        #endregion /implementation

        #region fields

        /// <summary>
        /// Changed flags for each direction, set by the notification handlers and reset together by
        /// EndShipmentDelivery.
        /// </summary>
        private bool m_rxSonetSdhChanged;
        private bool m_txSonetSdhChanged;
        private bool m_rxDsnPdhChanged;
        private bool m_txDsnPdhChanged;
        private DirectionConfiguration m_directionConfiguration;

        #endregion /fields
    }
}
