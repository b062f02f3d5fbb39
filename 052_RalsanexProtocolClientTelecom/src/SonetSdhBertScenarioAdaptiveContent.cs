/*
 * Tracks SONET/SDH setup changes for a BERT scenario and holds one adaptive content container per
 * direction, each starting in SONET mode. Connecting Tx models subscribes to the Tx setup.
 * Connecting Rx models either shares the Tx container when the directions are coupled, or
 * subscribes to the Rx setup with a container of its own. Change notifications update the
 * containers and set per-direction flags, which EndShipmentDelivery reports and clears.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
   public class SonetSdhBertScenarioAdaptiveContent
      : ScenarioAdaptiveContent<ISonetSdhBertScenarioAdaptiveContent, ISonetSdhBertScenarioAdaptiveContentModelProvider>,
        ISonetSdhBertScenarioAdaptiveContent, ISonetSdhBertScenarioAdaptiveModelContentController
   {
      /// <summary>
      /// These flags are sticky: once a notification in a shipment sets one, later notifications
      /// cannot clear it. Only EndShipmentDelivery resets them.
      /// </summary>
      private bool m_rxSonetSdhChanged;
      private bool m_txSonetSdhChanged;

      public SonetSdhBertScenarioAdaptiveContent(
         IUserInputBlocker userInputBlocker,
         IModelDistributionManagerFactory modelDistributionManager)
         : base(userInputBlocker, modelDistributionManager)
      {
      }

      public ISonetSdhAndLopTypeChangeAdaptiveContent TxSonetSdh { get; private set; }
      public ISonetSdhAndLopTypeChangeAdaptiveContent RxSonetSdh { get; private set; }
      protected override void OnConnectRxModels(ISonetSdhBertScenarioAdaptiveContentModelProvider modelProvider)
      {
         if (modelProvider.DirectionConfiguration == DirectionConfiguration.BothCoupled)
         {
            // Coupled directions share one container, which needs OnConnectTxModels to have set
            // TxSonetSdh already; otherwise RxSonetSdh is left null. No Rx notification is
            // registered here, so m_rxSonetSdhChanged stays false.
            RxSonetSdh = TxSonetSdh;
         }
         else
         {
            AddModelForNotification(Delivery
               .Of(modelProvider.SonetSdhSetupRxID)
               .At(DeliveryRate.Instant), OnRxSonetSdhSetupChanged);

            RxSonetSdh = new SonetSdhFeatureAdaptiveContentContainer();
            RxSonetSdh.SonetSdhMode = SonetSdhMode.Sonet;
         }
      }

      protected override void OnConnectTxModels(ISonetSdhBertScenarioAdaptiveContentModelProvider modelProvider)
      {
         AddModelForNotification(Delivery
             .Of(modelProvider.SonetSdhSetupTxID)
             .At(DeliveryRate.Instant), OnTxSonetSdhSetupChanged);

         TxSonetSdh = new SonetSdhFeatureAdaptiveContentContainer();
         TxSonetSdh.SonetSdhMode = SonetSdhMode.Sonet;
      }

      protected override bool EndShipmentDelivery()
      {
         // Example: Tx notifications reporting false, true and false leave m_txSonetSdhChanged
         // true. This returns true once, and both flags start false for the next shipment.
         bool result = m_txSonetSdhChanged || m_rxSonetSdhChanged;

         m_rxSonetSdhChanged = m_txSonetSdhChanged = false;

         return result;
      }

      private bool OnRxSonetSdhSetupChanged(IDbObject datamodel)
      {
         var changed = SonetSdhFeatureAdaptiveContentHelper.OnSonetSdhSetupChanged(datamodel, RxSonetSdh, m_rxSonetSdhChanged);
         m_rxSonetSdhChanged = m_rxSonetSdhChanged ? m_rxSonetSdhChanged : changed;
         return false;
      }

      private bool OnTxSonetSdhSetupChanged(IDbObject datamodel)
      {
         var changed = SonetSdhFeatureAdaptiveContentHelper.OnSonetSdhSetupChanged(datamodel, TxSonetSdh, m_txSonetSdhChanged);
         m_txSonetSdhChanged = m_txSonetSdhChanged ? m_txSonetSdhChanged : changed;
         return false;
      }
   }
}
