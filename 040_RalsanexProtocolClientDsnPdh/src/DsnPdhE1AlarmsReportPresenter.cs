/*
 * Shows six E1 receive alarms in a report by tying one alarm item presenter to each alarm row of
 * the view and feeding them all from one model. Item presenters are built from the view's items
 * and registered, then given seconds handling when the view connects. The model subscription
 * delivers each E1 receive statistic to a handler that copies one alarm entry into each presenter.
 * Disconnecting the view clears all six presenters, and the handler depends on them.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class DsnPdhE1AlarmsReportPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Kept as its own interface so the alarm items such as LofAlarm can be read; the base
        /// constructor only gets it as a general view.
        /// </summary>
        private IDsnPdhE1AlarmsReportView View { get; set; }
        private IDsnPdhE1AlarmsReportModelProvider ModelProvider { get; set; }
        /// <summary>
        /// One item presenter per alarm row. Each is created in OnRegisterViewItemPresenter, set to
        /// null in OnApplicationDisconnectView, and written by the model handler in between.
        /// </summary>
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_lofAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_aisAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_raiAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_lomfAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_ts16AisAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_raiMfAlarmPresenter;

        public DsnPdhE1AlarmsReportPresenter(IDsnPdhE1AlarmsReportView view,
                                       IDsnPdhE1AlarmsReportModelProvider modelProvider,
                                       IModelDistributionManagerFactory modelDistributionManagerFactory,
                                       IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            // Only the view and the model provider are checked here; the two factories go straight
            // to the base constructor.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Each presenter wraps the view item for the same alarm, so the view items must
            // already exist when this runs.
            m_lofAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LofAlarm);
            m_aisAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.AisAlarm);
            m_raiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.RaiAlarm);
            m_lomfAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LomfAlarm);
            m_ts16AisAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.Ts16AisAlarm);
            m_raiMfAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.RaiMfAlarm);

            // Registering hands each presenter to the base class. The fields keep their own
            // references so the seconds setup and the handler can reach each alarm by name.
            RegisterViewItemPresenter(m_lofAlarmPresenter);
            RegisterViewItemPresenter(m_aisAlarmPresenter);
            RegisterViewItemPresenter(m_raiAlarmPresenter);
            RegisterViewItemPresenter(m_lomfAlarmPresenter);
            RegisterViewItemPresenter(m_ts16AisAlarmPresenter);
            RegisterViewItemPresenter(m_raiMfAlarmPresenter);
        }

        protected sealed override void OnApplicationConnectView()
        {
            // One translator instance is shared by all six presenters rather than created per
            // presenter.
            ValueTranslatorDecimal valueTranslatorDecimal = new ValueTranslatorDecimal();
            m_lofAlarmPresenter.EnableSecondsManagement(valueTranslatorDecimal);
            m_aisAlarmPresenter.EnableSecondsManagement(valueTranslatorDecimal);
            m_raiAlarmPresenter.EnableSecondsManagement(valueTranslatorDecimal);
            m_lomfAlarmPresenter.EnableSecondsManagement(valueTranslatorDecimal);
            m_ts16AisAlarmPresenter.EnableSecondsManagement(valueTranslatorDecimal);
            m_raiMfAlarmPresenter.EnableSecondsManagement(valueTranslatorDecimal);
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            m_lofAlarmPresenter = null;
            m_aisAlarmPresenter = null;
            m_raiAlarmPresenter = null;
            m_lomfAlarmPresenter = null;
            m_ts16AisAlarmPresenter = null;
            m_raiMfAlarmPresenter = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Subscribes the handler to the E1 receive statistic named by the provider, with
            // delivery at the OneTickDelayed rate. The matching disconnect method is empty, so
            // this class takes no unsubscribe step.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E1StatisticRxID)
                                                   .To(OnE1StatisticRxReceivedHandler)
                                                   .At(DeliveryRate.OneTickDelayed));
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        private void OnE1StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The cast throws InvalidCastException unless the model is an IDbE1StatisticRx, so the
            // subscribed ID must carry only that type.
            IDbE1StatisticRx e1StatisticRx = (IDbE1StatisticRx) dataModel;

            // Each presenter takes the Alarms entry for its type. The LOMF presenter reads
            // LosMframe and the RAI MF presenter reads RaiMframe.
            m_lofAlarmPresenter.SetDbData(e1StatisticRx.Alarms[E1AlarmType.Lof]);
            m_aisAlarmPresenter.SetDbData(e1StatisticRx.Alarms[E1AlarmType.Ais]);
            m_raiAlarmPresenter.SetDbData(e1StatisticRx.Alarms[E1AlarmType.Rai]);
            m_lomfAlarmPresenter.SetDbData(e1StatisticRx.Alarms[E1AlarmType.LosMframe]);
            m_ts16AisAlarmPresenter.SetDbData(e1StatisticRx.Alarms[E1AlarmType.Ts16Ais]);
            m_raiMfAlarmPresenter.SetDbData(e1StatisticRx.Alarms[E1AlarmType.RaiMframe]);
        }
    }
}
