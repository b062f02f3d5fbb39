/*
 * Presents port 1 and port 2 receive alarms from stored statistics. Registration builds five item
 * presenters from the view's items: LOS, frequency and LOC for port 1, and LOS and frequency for
 * port 2. Connecting the view turns on seconds handling for all five. Connecting models subscribes
 * three handlers at instant delivery, and each one casts its model and pushes alarm data into its
 * presenters. The handlers and the view-connect step use the fields set during registration, and
 * disconnecting the view sets those fields back to null.
 */
using System;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Application.FrameworkTypes;


namespace Ralsanex.Protocol.Client.Connectors
{
    /// <summary>
    /// InterfaceDualRxAlarmsReportPresenter
    /// </summary>
    public class InterfaceDualRxAlarmsReportPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Only port 1 has a loss-of-clock presenter; port 2 has no LOC field.
        /// </summary>
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_losAlarmPresenterP1;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_frequencyAlarmPresenterP1;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_locAlarmPresenterP1;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_losAlarmPresenterP2;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_frequencyAlarmPresenterP2;

        /// <summary>
        /// These are kept so the registration and distribution overrides can reach the view items
        /// and the model IDs.
        /// </summary>
        private IInterfaceDualRxAlarmsReportView View { get; set; }
        private IInterfaceDualRxAlarmsReportModelProvider ModelProvider { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="InterfaceDualRxAlarmsReportPresenter"/> class.
        /// </summary>
        /// <param name="view">
        /// The view.
        /// </param>
        /// <param name="modelProvider">
        /// The model provider.
        /// </param>
        /// <param name="modelDistributionManagerFactory">
        /// The model distribution manager factory.
        /// </param>
        /// <param name="viewItemPresenterFactory">
        /// The view Item Presenter Factory.
        /// </param>
        public InterfaceDualRxAlarmsReportPresenter(IInterfaceDualRxAlarmsReportView view, IInterfaceDualRxAlarmsReportModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // The factory wraps each view item in a presenter that accepts database alarm data.
            m_losAlarmPresenterP1 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P1LosAlarm);
            m_frequencyAlarmPresenterP1 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P1FrequencyAlarm);
            m_locAlarmPresenterP1 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P1LocAlarm);
            m_losAlarmPresenterP2 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P2LosAlarm);
            m_frequencyAlarmPresenterP2 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P2FrequencyAlarm);

            // Registering hands each presenter to the base class.
            RegisterViewItemPresenter(m_losAlarmPresenterP1);
            RegisterViewItemPresenter(m_frequencyAlarmPresenterP1);
            RegisterViewItemPresenter(m_locAlarmPresenterP1);
            RegisterViewItemPresenter(m_losAlarmPresenterP2);
            RegisterViewItemPresenter(m_frequencyAlarmPresenterP2);
        }

        protected override void OnApplicationConnectView()
        {
            // One translator instance is shared by all five presenters.
            ValueTranslatorDecimal translator = new ValueTranslatorDecimal();
            m_losAlarmPresenterP1.EnableSecondsManagement(translator);
            m_frequencyAlarmPresenterP1.EnableSecondsManagement(translator);
            m_locAlarmPresenterP1.EnableSecondsManagement(translator);
            m_losAlarmPresenterP2.EnableSecondsManagement(translator);
            m_frequencyAlarmPresenterP2.EnableSecondsManagement(translator);
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            m_losAlarmPresenterP1 = null;
            m_frequencyAlarmPresenterP1 = null;
            m_locAlarmPresenterP1 = null;
            m_losAlarmPresenterP2 = null;
            m_frequencyAlarmPresenterP2 = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // The Rx1 statistic feeds only the port 1 LOS and frequency presenters. The Rx2
            // statistic on the next line feeds the port 2 ones.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.ElectricalConnectorStatisticRx1ID).To(OnInterfaceElectRx1AlarmErrorChanged).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.ElectricalConnectorStatisticRx2ID).To(OnInterfaceElectRx2AlarmErrorChanged).At(DeliveryRate.Instant));
            // The global statistic supplies only the port 1 loss-of-clock value.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.GlobalAlarmErrorStatisticID).To(OnGlobalAlarmErrorStatisticChanged).At(DeliveryRate.Instant));
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        void OnInterfaceElectRx1AlarmErrorChanged(IModelID modelID, IDbObject dataModel)
        {
            // The as-cast yields null both for a null model and for a model of another type.
            // Either case throws an ApplicationException before any presenter is touched.
            IDbElecConnStatisticRx statistic = dataModel as IDbElecConnStatisticRx;
            Guard.ThrowIfTrue(statistic == null, new ApplicationException("dataModel must be of type IDbElecConnStatisticRx"));

            // The alarms are picked by indexing with ElectricalAlarmTypeRx, so this statistic
            // carries both LOS and frequency entries.
            m_losAlarmPresenterP1.SetDbData(statistic.Alarms[ElectricalAlarmTypeRx.Los]);
            m_frequencyAlarmPresenterP1.SetDbData(statistic.Alarms[ElectricalAlarmTypeRx.Frequency]);
        }

        void OnInterfaceElectRx2AlarmErrorChanged(IModelID modelID, IDbObject dataModel)
        {
            IDbElecConnStatisticRx statistic = dataModel as IDbElecConnStatisticRx;
            Guard.ThrowIfTrue(statistic == null, new ApplicationException("dataModel must be of type IDbElecConnStatisticRx"));

            // Same handling as for Rx1, but the values go to the port 2 presenters.
            m_losAlarmPresenterP2.SetDbData(statistic.Alarms[ElectricalAlarmTypeRx.Los]);
            m_frequencyAlarmPresenterP2.SetDbData(statistic.Alarms[ElectricalAlarmTypeRx.Frequency]);
        }

        private void OnGlobalAlarmErrorStatisticChanged(IModelID modelID, IDbObject dataModel)
        {
            IGlobalAlarmErrorStatistic errorStstistics = dataModel as IGlobalAlarmErrorStatistic;
            Guard.ThrowIfTrue(errorStstistics == null, new ApplicationException("dataModel must be of type GlobalAlarmErrorStatistic"));

            // Only LossOfClock is read from the global statistic. Any other value it carries is
            // ignored here.
            m_locAlarmPresenterP1.SetDbData(errorStstistics.LossOfClock);
        }
    }

}
