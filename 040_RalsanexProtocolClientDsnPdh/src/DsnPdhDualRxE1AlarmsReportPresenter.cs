using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Report presenter of the E1 alarms of both receive ports in dual receive, as
    /// DsnPdhDualRxDs1AlarmsReportPresenter does for the DS1 alarms.
    /// </summary>
    public class DsnPdhDualRxE1AlarmsReportPresenter : DbModelApplicationViewPresenter
    {
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_lofAlarmPresenterP1;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_aisAlarmPresenterP1;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_raiAlarmPresenterP1;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_lomfAlarmPresenterP1;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_ts16AisAlarmPresenterP1;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_raiMfAlarmPresenterP1;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_lofAlarmPresenterP2;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_aisAlarmPresenterP2;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_raiAlarmPresenterP2;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_lomfAlarmPresenterP2;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_ts16AisAlarmPresenterP2;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_raiMfAlarmPresenterP2;

        private IDsnPdhDualRxE1AlarmsReportView View { get; set; }

        private IDsnPdhDualRxE1AlarmsReportModelProvider ModelProvider { get; set; }

        public DsnPdhDualRxE1AlarmsReportPresenter(
            IDsnPdhDualRxE1AlarmsReportView view,
            IDsnPdhDualRxE1AlarmsReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        private void OnE1StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbE1StatisticRx statistic = (IDbE1StatisticRx)dataModel;
            m_lofAlarmPresenterP1.SetDbData(statistic.Alarms[E1AlarmType.Lof]);
            m_aisAlarmPresenterP1.SetDbData(statistic.Alarms[E1AlarmType.Ais]);
            m_raiAlarmPresenterP1.SetDbData(statistic.Alarms[E1AlarmType.Rai]);
            m_lomfAlarmPresenterP1.SetDbData(statistic.Alarms[E1AlarmType.LosMframe]);
            m_ts16AisAlarmPresenterP1.SetDbData(statistic.Alarms[E1AlarmType.Ts16Ais]);
            m_raiMfAlarmPresenterP1.SetDbData(statistic.Alarms[E1AlarmType.RaiMframe]);
        }

        private void OnE1StatisticRx2ReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbE1StatisticRx statistic = (IDbE1StatisticRx)dataModel;
            m_lofAlarmPresenterP2.SetDbData(statistic.Alarms[E1AlarmType.Lof]);
            m_aisAlarmPresenterP2.SetDbData(statistic.Alarms[E1AlarmType.Ais]);
            m_raiAlarmPresenterP2.SetDbData(statistic.Alarms[E1AlarmType.Rai]);
            m_lomfAlarmPresenterP2.SetDbData(statistic.Alarms[E1AlarmType.LosMframe]);
            m_ts16AisAlarmPresenterP2.SetDbData(statistic.Alarms[E1AlarmType.Ts16Ais]);
            m_raiMfAlarmPresenterP2.SetDbData(statistic.Alarms[E1AlarmType.RaiMframe]);
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_lofAlarmPresenterP1 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P1LofAlarm);
            RegisterViewItemPresenter(m_lofAlarmPresenterP1);
            m_aisAlarmPresenterP1 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P1AisAlarm);
            RegisterViewItemPresenter(m_aisAlarmPresenterP1);
            m_raiAlarmPresenterP1 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P1RaiAlarm);
            RegisterViewItemPresenter(m_raiAlarmPresenterP1);
            m_lomfAlarmPresenterP1 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P1LomfAlarm);
            RegisterViewItemPresenter(m_lomfAlarmPresenterP1);
            m_ts16AisAlarmPresenterP1 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P1Ts16AisAlarm);
            RegisterViewItemPresenter(m_ts16AisAlarmPresenterP1);
            m_raiMfAlarmPresenterP1 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P1RaiMfAlarm);
            RegisterViewItemPresenter(m_raiMfAlarmPresenterP1);
            m_lofAlarmPresenterP2 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P2LofAlarm);
            RegisterViewItemPresenter(m_lofAlarmPresenterP2);
            m_aisAlarmPresenterP2 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P2AisAlarm);
            RegisterViewItemPresenter(m_aisAlarmPresenterP2);
            m_raiAlarmPresenterP2 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P2RaiAlarm);
            RegisterViewItemPresenter(m_raiAlarmPresenterP2);
            m_lomfAlarmPresenterP2 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P2LomfAlarm);
            RegisterViewItemPresenter(m_lomfAlarmPresenterP2);
            m_ts16AisAlarmPresenterP2 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P2Ts16AisAlarm);
            RegisterViewItemPresenter(m_ts16AisAlarmPresenterP2);
            m_raiMfAlarmPresenterP2 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P2RaiMfAlarm);
            RegisterViewItemPresenter(m_raiMfAlarmPresenterP2);
        }

        protected sealed override void OnApplicationConnectView()
        {
            ValueTranslatorDecimal valueTranslator = new ValueTranslatorDecimal();
            m_lofAlarmPresenterP1.EnableSecondsManagement(valueTranslator);
            m_aisAlarmPresenterP1.EnableSecondsManagement(valueTranslator);
            m_raiAlarmPresenterP1.EnableSecondsManagement(valueTranslator);
            m_lomfAlarmPresenterP1.EnableSecondsManagement(valueTranslator);
            m_ts16AisAlarmPresenterP1.EnableSecondsManagement(valueTranslator);
            m_raiMfAlarmPresenterP1.EnableSecondsManagement(valueTranslator);
            m_lofAlarmPresenterP2.EnableSecondsManagement(valueTranslator);
            m_aisAlarmPresenterP2.EnableSecondsManagement(valueTranslator);
            m_raiAlarmPresenterP2.EnableSecondsManagement(valueTranslator);
            m_lomfAlarmPresenterP2.EnableSecondsManagement(valueTranslator);
            m_ts16AisAlarmPresenterP2.EnableSecondsManagement(valueTranslator);
            m_raiMfAlarmPresenterP2.EnableSecondsManagement(valueTranslator);
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            m_lofAlarmPresenterP1 = null;
            m_aisAlarmPresenterP1 = null;
            m_raiAlarmPresenterP1 = null;
            m_lomfAlarmPresenterP1 = null;
            m_ts16AisAlarmPresenterP1 = null;
            m_raiMfAlarmPresenterP1 = null;
            m_lofAlarmPresenterP2 = null;
            m_aisAlarmPresenterP2 = null;
            m_raiAlarmPresenterP2 = null;
            m_lomfAlarmPresenterP2 = null;
            m_ts16AisAlarmPresenterP2 = null;
            m_raiMfAlarmPresenterP2 = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E1StatisticRxID).To(OnE1StatisticRxReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E1StatisticRx2ID).To(OnE1StatisticRx2ReceivedHandler).At(DeliveryRate.OneTickDelayed));
        }
    }
}
