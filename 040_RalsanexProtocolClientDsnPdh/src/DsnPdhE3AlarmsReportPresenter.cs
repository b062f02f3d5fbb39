/*
 * Feeds the LOF, AIS and RAI alarm rows of an E3 alarms report view from E3 receive statistics.
 * Registration creates one alarm row presenter per view item and registers each of them.
 * Connecting the view enables only seconds display on each, with all three sharing one decimal
 * translator. Connecting models subscribes the handler to the provider's E3 statistic ID with
 * instant delivery, and each delivery looks up the three alarms by E3AlarmType and hands each to
 * its presenter. The presenter fields are set during registration and cleared on view disconnect,
 * so the connect and handler steps need registration to have run and disconnect not yet.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
   {
   public class DsnPdhE3AlarmsReportPresenter : DbModelApplicationViewPresenter
      {

      #region "View and ModelProvide Properties"

      IDsnPdhE3AlarmsReportView      View      { get; set; }
      IDsnPdhE3AlarmsReportModelProvider      ModelProvider      { get; set; }

      #endregion // "View and ModelProvide Properties"

      #region "Initialize/Uninitialize"

      public DsnPdhE3AlarmsReportPresenter(
         IDsnPdhE3AlarmsReportView         view,
         IDsnPdhE3AlarmsReportModelProvider      modelProvider,
         IModelDistributionManagerFactory  modelDistributionManagerFactory,
         IViewItemPresenterFactory         viewItemPresenterFactory)
         : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
         {
         // Both arguments are rejected when null, before either property is set.
         Guard.ThrowIfParamNull(view        ,"view");
         Guard.ThrowIfParamNull(modelProvider ,"modelProvider");

         View      = view;
         ModelProvider = modelProvider;
         }

      #endregion // "Initialize/Uninitialize"

      #region "ViewItemPresenters"

      protected sealed override void OnRegisterViewItemPresenter()
         {
         m_aisAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.AisAlarm);
         m_raiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.RaiAlarm);
         m_lofAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LofAlarm);

         // Registration order is LOF, AIS, RAI, which differs from the AIS, RAI, LOF creation
         // order above; the handler also pushes data in LOF, AIS, RAI order.
         RegisterViewItemPresenter(m_lofAlarmPresenter);
         RegisterViewItemPresenter(m_aisAlarmPresenter);
         RegisterViewItemPresenter(m_raiAlarmPresenter);
         }

      /// <summary>
      /// These fields are protected, unlike the private field in the E2 errors presenter, so
      /// derived classes can reach the three presenters.
      /// </summary>
      protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter  m_lofAlarmPresenter;
      protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter  m_aisAlarmPresenter;
      protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter  m_raiAlarmPresenter;

      #endregion  // "ViewItemPresenters"

      #region "View Overrides"

      protected sealed override void OnApplicationConnectView()
         {
         // Only seconds are enabled here; unlike the E2 FAS error row, no count or rate management
         // is turned on for these alarms.
         ValueTranslatorDecimal valueTranslator = new ValueTranslatorDecimal();

         m_aisAlarmPresenter.EnableSecondsManagement(valueTranslator);
         m_raiAlarmPresenter.EnableSecondsManagement(valueTranslator);
         m_lofAlarmPresenter.EnableSecondsManagement(valueTranslator);
            
         }

      protected sealed override void OnApplicationDisconnectView()
         {
         // Once these are cleared, a later delivery to the handler, or another view connect, would
         // hit a null presenter.
         m_lofAlarmPresenter      = null;
         m_aisAlarmPresenter      = null;
         m_raiAlarmPresenter      = null;
         }

      #endregion // "View Overrides"

      #region "Model"

      protected sealed override void OnApplicationConnectModels()
         {
         ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E3StatisticRxID).
            To(OnE3StatisticRxReceivedHandler).
            At(DeliveryRate.Instant));
      }


      protected sealed override void OnApplicationDisconnectModels()
         {
         }

      void OnE3StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
         {
         // Any object delivered for the E3 statistic ID that is not an IDbE3StatisticRx makes this
         // cast throw InvalidCastException; modelID goes unused.
         IDbE3StatisticRx      e3Data      = (IDbE3StatisticRx)dataModel;

         // Each presenter receives the Alarms entry for its own E3AlarmType key.
         m_lofAlarmPresenter      .SetDbData(e3Data.Alarms[E3AlarmType.Lof]);
         m_aisAlarmPresenter      .SetDbData(e3Data.Alarms[E3AlarmType.Ais]);
         m_raiAlarmPresenter      .SetDbData(e3Data.Alarms[E3AlarmType.Rai]);
         }

      #endregion // "Model"
      }
   }
