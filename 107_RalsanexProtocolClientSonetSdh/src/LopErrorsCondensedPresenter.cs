/*
 * Feeds the two error rows of an ILopErrorsView from database models. On connect it subscribes
 * only to the SONET/SDH setup model. Each setup delivery sets the view's mode and decides which
 * statistic handler is bound to LopStatisticRxID. Both statistic handlers use that one model ID
 * and are kept mutually exclusive by two flags. The item presenters they write to exist only
 * between OnRegisterViewItemPresenter and OnApplicationDisconnectView.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
   public class LopErrorsCondensedPresenter : DbModelApplicationViewPresenter
   {
      /// <summary>
      /// Both are set in OnRegisterViewItemPresenter and cleared on disconnect, and the statistic
      /// handlers dereference them.
      /// </summary>
      protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_loBip2ErrorPresenter;
      protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_loReiErrorPresenter;

      protected ILopErrorsView View { get; set; }
      public LopErrorsCondensedPresenter(ILopErrorsView view,
                                         ILopErrorsModelProvider modelProvider,
                                         IModelDistributionManagerFactory modelDistributionManager,
                                         IViewItemPresenterFactory viewItemPresenterFactory) : base(view, modelDistributionManager, viewItemPresenterFactory)
      {
         // The base constructor has already received the view before this check runs.
         Guard.ThrowIfParamNull(view, "view");
         Guard.ThrowIfParamNull(modelProvider, "modelProvider");
         
         View = view;
         ModelProvider = modelProvider;
      }
      
      #region Protected properties
      protected ILopErrorsModelProvider ModelProvider {get; set;}
      #endregion

      #region DbModelApplicationViewPresenter
      protected sealed override void OnRegisterViewItemPresenter()
      {
         // These read the view's wrapped items, so the view must have wrapped its controls by this
         // point.
         m_loBip2ErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.LoBip2ErrorViewItem);
         m_loReiErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.LoReiErrorViewItem);

         RegisterViewItemPresenter(m_loBip2ErrorPresenter);
         RegisterViewItemPresenter(m_loReiErrorPresenter);
      }

      protected sealed override void OnApplicationDisconnectView()
      {
         m_loBip2ErrorPresenter = null;
         m_loReiErrorPresenter = null;
      }

      protected sealed override void OnApplicationConnectModels()
      {
         // The statistic subscription is not made here. SonetSdhSetupRxReceivedHandler adds it
         // once the LO type is known.
         ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupRxID).To(SonetSdhSetupRxReceivedHandler).At(DeliveryRate.Instant));
      }

      /// <summary>
      /// Handles the non-TU-3 LO types, reading the low-path BIP-2 and REI counters. The cast
      /// throws if the delivered model is not an IDbLpStatisticRx.
      /// </summary>
      private void LopStatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
      {
         IDbLpStatisticRx lopStatisticRx = (IDbLpStatisticRx) dataModel;
         m_loBip2ErrorPresenter.SetDbData(lopStatisticRx.Errors[SdhLowPathErrorType.Bip2]);
         m_loReiErrorPresenter.SetDbData(lopStatisticRx.Errors[SdhLowPathErrorType.Rei]);
      }

      /// <summary>
      /// Handles the TU-3 case on the same model ID, but reads it as a base path statistic. Its B3
      /// counter feeds the BIP-2 row.
      /// </summary>
      private void OnLopTu3StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
      {
         IDbBasePathStatisticRx basePathTu3StatisticRx = (IDbBasePathStatisticRx) dataModel;
         m_loBip2ErrorPresenter.SetDbData(basePathTu3StatisticRx.Errors[SdhPathErrorType.B3]);
         m_loReiErrorPresenter.SetDbData(basePathTu3StatisticRx.Errors[SdhPathErrorType.Rei]);
      }

      /// <summary>
      /// For example, if the LO type changes from a non-TU-3 type to Tu3, the low-path handler is
      /// removed, the TU-3 handler is added and the changes are applied. A second Tu3 delivery
      /// changes nothing and applies nothing.
      /// </summary>
      private void SonetSdhSetupRxReceivedHandler(IModelID modelID, IDbObject dataModel)
      {
         IDbSonetSdhSetup sonetSdhSetup = (IDbSonetSdhSetup) dataModel;
         RateType rateType = sonetSdhSetup.Rate.Value;

         // A rate that is neither SONET nor SDH leaves the mode at Other.
         SonetSdhMode mode = SonetSdhMode.Other;
         bool tu3Lop = false;
         bool adjustModels = false;
         if(SonetSdhUtil.IsSonet(rateType))
         {
            mode = SonetSdhMode.Sonet;
         }
         else if(SonetSdhUtil.IsSdh(rateType))
         {
            mode = SonetSdhMode.Sdh;
         }

         // When the LO type is None, whichever statistic handler is already subscribed stays as it
         // is, and tu3Lop is still reported as false.
         if(sonetSdhSetup.Lo.Value != LoType.None)
         {
            if(sonetSdhSetup.Lo.Value == LoType.Tu3)
            {
               tu3Lop = true;
               if(m_lopModelsConnected)
               {
                  // The old handler is removed before the new one is added because both are bound
                  // to the same model ID.
                  ModelDistributionOrder.Remove(ModelProvider.LopStatisticRxID);
                  m_lopModelsConnected = false;
                  adjustModels = true;
               }

               if(!m_lopTu3ModelsConnected)
               {
                  ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopStatisticRxID).To(OnLopTu3StatisticRxReceivedHandler).At(DeliveryRate.Instant));
                  m_lopTu3ModelsConnected = true;
                  adjustModels = true;
               }
            }
            else
            {
               if(m_lopTu3ModelsConnected)
               {
                  ModelDistributionOrder.Remove(ModelProvider.LopStatisticRxID);
                  m_lopTu3ModelsConnected = false;
                  adjustModels = true;
               }

               if(!m_lopModelsConnected)
               {
                  ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopStatisticRxID).To(LopStatisticRxReceivedHandler).At(DeliveryRate.Instant));
                  m_lopModelsConnected = true;
                  adjustModels = true;
               }
            }

            
         }
         // The view is told the mode on every setup delivery, even when the subscriptions did not
         // change.
         View.SetMode(mode, tu3Lop);

         if(adjustModels)
         {
            // Called only when an Add or Remove was made above.
            ModelDistributionOrder.ApplyOrderModifications();
         }
      }

      /// <summary>
      /// These record which handler is bound to LopStatisticRxID. Both start false, and the
      /// branches above keep at most one of them true.
      /// </summary>
      private bool m_lopModelsConnected;
      private bool m_lopTu3ModelsConnected;

      #endregion
   }
}
