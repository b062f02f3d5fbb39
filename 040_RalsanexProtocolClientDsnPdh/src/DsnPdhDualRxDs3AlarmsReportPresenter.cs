using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Report presenter of the DS3 alarms of both receive ports in dual receive, as
    /// DsnPdhDualRxDs1AlarmsReportPresenter does for the DS1 alarms.
    /// </summary>
    public class DsnPdhDualRxDs3AlarmsReportPresenter : DbModelApplicationViewPresenter
    {
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_aisAlarmPresenterP1;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_rdiAlarmPresenterP1;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_idleAlarmPresenterP1;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_oofAlarmPresenterP1;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_aisAlarmPresenterP2;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_rdiAlarmPresenterP2;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_idleAlarmPresenterP2;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_oofAlarmPresenterP2;

        private IDsnPdhDualRxDs3AlarmsReportView View { get; set; }

        private IDsnPdhDualRxDs3AlarmsReportModelProvider ModelProvider { get; set; }

        public DsnPdhDualRxDs3AlarmsReportPresenter(
            IDsnPdhDualRxDs3AlarmsReportView view,
            IDsnPdhDualRxDs3AlarmsReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        private void OnDs3StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbDs3StatisticRx statistic = (IDbDs3StatisticRx)dataModel;
            m_aisAlarmPresenterP1.SetDbData(statistic.Alarms[Ds3AlarmType.Ais]);
            m_rdiAlarmPresenterP1.SetDbData(statistic.Alarms[Ds3AlarmType.Rdi]);
            m_idleAlarmPresenterP1.SetDbData(statistic.Alarms[Ds3AlarmType.Idle]);
            m_oofAlarmPresenterP1.SetDbData(statistic.Alarms[Ds3AlarmType.Oof]);
        }

        private void OnDs3StatisticRx2ReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbDs3StatisticRx statistic = (IDbDs3StatisticRx)dataModel;
            m_aisAlarmPresenterP2.SetDbData(statistic.Alarms[Ds3AlarmType.Ais]);
            m_rdiAlarmPresenterP2.SetDbData(statistic.Alarms[Ds3AlarmType.Rdi]);
            m_idleAlarmPresenterP2.SetDbData(statistic.Alarms[Ds3AlarmType.Idle]);
            m_oofAlarmPresenterP2.SetDbData(statistic.Alarms[Ds3AlarmType.Oof]);
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_aisAlarmPresenterP1 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P1AisAlarm);
            RegisterViewItemPresenter(m_aisAlarmPresenterP1);
            m_rdiAlarmPresenterP1 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P1RdiAlarm);
            RegisterViewItemPresenter(m_rdiAlarmPresenterP1);
            m_idleAlarmPresenterP1 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P1IdleAlarm);
            RegisterViewItemPresenter(m_idleAlarmPresenterP1);
            m_oofAlarmPresenterP1 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P1OofAlarm);
            RegisterViewItemPresenter(m_oofAlarmPresenterP1);
            m_aisAlarmPresenterP2 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P2AisAlarm);
            RegisterViewItemPresenter(m_aisAlarmPresenterP2);
            m_rdiAlarmPresenterP2 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P2RdiAlarm);
            RegisterViewItemPresenter(m_rdiAlarmPresenterP2);
            m_idleAlarmPresenterP2 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P2IdleAlarm);
            RegisterViewItemPresenter(m_idleAlarmPresenterP2);
            m_oofAlarmPresenterP2 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P2OofAlarm);
            RegisterViewItemPresenter(m_oofAlarmPresenterP2);
        }

        protected sealed override void OnApplicationConnectView()
        {
            ValueTranslatorDecimal valueTranslator = new ValueTranslatorDecimal();
            m_aisAlarmPresenterP1.EnableSecondsManagement(valueTranslator);
            m_rdiAlarmPresenterP1.EnableSecondsManagement(valueTranslator);
            m_idleAlarmPresenterP1.EnableSecondsManagement(valueTranslator);
            m_oofAlarmPresenterP1.EnableSecondsManagement(valueTranslator);
            m_aisAlarmPresenterP2.EnableSecondsManagement(valueTranslator);
            m_rdiAlarmPresenterP2.EnableSecondsManagement(valueTranslator);
            m_idleAlarmPresenterP2.EnableSecondsManagement(valueTranslator);
            m_oofAlarmPresenterP2.EnableSecondsManagement(valueTranslator);
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            m_aisAlarmPresenterP1 = null;
            m_rdiAlarmPresenterP1 = null;
            m_idleAlarmPresenterP1 = null;
            m_oofAlarmPresenterP1 = null;
            m_aisAlarmPresenterP2 = null;
            m_rdiAlarmPresenterP2 = null;
            m_idleAlarmPresenterP2 = null;
            m_oofAlarmPresenterP2 = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds3StatisticRxID).To(OnDs3StatisticRxReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds3StatisticRx2ID).To(OnDs3StatisticRx2ReceivedHandler).At(DeliveryRate.OneTickDelayed));
        }
    }
}
