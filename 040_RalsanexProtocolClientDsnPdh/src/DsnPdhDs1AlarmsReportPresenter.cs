/*
 * Feeds the AIS, RAI and OOF alarm entries of a received DS1 receive statistic into three alarm
 * view-item presenters for a report view. The lifecycle overrides run in a set order. First the
 * item presenters are created and registered. When the view connects, they are given a shared
 * decimal translator for their seconds display. When the models connect, a handler is subscribed
 * that pushes each delivered statistic's three alarm entries into them. Disconnecting the view
 * clears the three presenter fields.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class DsnPdhDs1AlarmsReportPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// There is one presenter per alarm type, each bound to the matching view item. The receive
        /// handler dereferences all three, so they must be set before a statistic is delivered.
        /// </summary>
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_aisAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_raiAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_oofAlarmPresenter;

        private IDsnPdhDs1AlarmsReportView View { get; set; }

        private IDsnPdhDs1AlarmsReportModelProvider ModelProvider { get; set; }


        public DsnPdhDs1AlarmsReportPresenter(IDsnPdhDs1AlarmsReportView view, IDsnPdhDs1AlarmsReportModelProvider modelProvider,
                                              IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }


        #region overridden protected methods

        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_aisAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.AisAlarm);
            m_raiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.RaiAlarm);
            m_oofAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.OofAlarm);

            RegisterViewItemPresenter(m_aisAlarmPresenter);
            RegisterViewItemPresenter(m_raiAlarmPresenter);
            RegisterViewItemPresenter(m_oofAlarmPresenter);
        }

        protected sealed override void OnApplicationConnectView()
        {
            // A single translator instance is shared by all three presenters.
            ValueTranslatorDecimal decimalValueTranslator = new ValueTranslatorDecimal();

            m_aisAlarmPresenter.EnableSecondsManagement(decimalValueTranslator);
            m_raiAlarmPresenter.EnableSecondsManagement(decimalValueTranslator);
            m_oofAlarmPresenter.EnableSecondsManagement(decimalValueTranslator);
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            m_aisAlarmPresenter = null;
            m_raiAlarmPresenter = null;
            m_oofAlarmPresenter = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Deliveries for the DS1 receive statistic ID arrive at the one-tick-delayed rate and
            // go to the handler below.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds1StatisticRxID).To(OnDs1StatisticRxReceivedHandler).At(DeliveryRate.OneTickDelayed));
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }
        #endregion

        #region event handling 

        private void OnDs1StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // This is a direct cast, so a model of any other type throws InvalidCastException here
            // rather than being skipped.
            IDbDs1StatisticRx ds1StatRx = (IDbDs1StatisticRx)dataModel;
            // Each alarm type indexes the statistic's Alarms collection, and its entry goes to the
            // presenter created for the same view item.
            m_aisAlarmPresenter.SetDbData(ds1StatRx.Alarms[Ds1AlarmType.Ais]);
            m_raiAlarmPresenter.SetDbData(ds1StatRx.Alarms[Ds1AlarmType.Rai]);
            m_oofAlarmPresenter.SetDbData(ds1StatRx.Alarms[Ds1AlarmType.Oof]);
        }
        #endregion
    }
}
