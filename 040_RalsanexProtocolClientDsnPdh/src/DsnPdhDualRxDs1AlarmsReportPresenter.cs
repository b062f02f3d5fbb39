/*
 * Shows AIS, RAI and OOF alarm data for two DS1 receive statistics, P1 and P2, on a report view.
 * OnRegisterViewItemPresenter first creates six item presenters from the view's alarm items and
 * registers them. OnApplicationConnectView then gives all six seconds handling with one decimal
 * translator. OnApplicationConnectModels routes each statistic's model ID to its own handler, and
 * each handler casts the model and passes its three alarm entries to the matching presenters.
 * OnApplicationDisconnectView clears the presenter fields.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class DsnPdhDualRxDs1AlarmsReportPresenter : DbModelApplicationViewPresenter
    {
        #region Data

        /// <summary>
        /// P1 presenters, fed only by the Ds1StatisticRxID model; each is set in
        /// OnRegisterViewItemPresenter and cleared in OnApplicationDisconnectView.
        /// </summary>
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_aisAlarmPresenterP1;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_raiAlarmPresenterP1;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_oofAlarmPresenterP1;

        /// <summary>
        /// P2 presenters, fed only by the Ds1StatisticRx2ID model, with the same lifetime as the P1
        /// set.
        /// </summary>
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_aisAlarmPresenterP2;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_raiAlarmPresenterP2;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_oofAlarmPresenterP2;

        #endregion

        #region Private Members

        private IDsnPdhDualRxDs1AlarmsReportView View { get; set; }

        private IDsnPdhDualRxDs1AlarmsReportModelProvider ModelProvider { get; set; }

        #endregion

        #region Construction

        public DsnPdhDualRxDs1AlarmsReportPresenter(
            IDsnPdhDualRxDs1AlarmsReportView view,
            IDsnPdhDualRxDs1AlarmsReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            // The model provider is used only later, for its two model IDs in
            // OnApplicationConnectModels.
            ModelProvider = modelProvider;
        }

        #endregion

        #region Callbacks

        private void OnDs1StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The cast requires the model sent for Ds1StatisticRxID to be an IDbDs1StatisticRx, or
            // it throws InvalidCastException. The P1 presenter fields must already be set, which
            // happens in OnRegisterViewItemPresenter.
            IDbDs1StatisticRx ds1StatisticRx = (IDbDs1StatisticRx)dataModel;
            m_aisAlarmPresenterP1.SetDbData(ds1StatisticRx.Alarms[Ds1AlarmType.Ais]);
            m_raiAlarmPresenterP1.SetDbData(ds1StatisticRx.Alarms[Ds1AlarmType.Rai]);
            m_oofAlarmPresenterP1.SetDbData(ds1StatisticRx.Alarms[Ds1AlarmType.Oof]);
        }

        private void OnDs1StatisticRx2ReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // Same as the P1 handler, but it reads the second statistic and writes only to the P2
            // presenters.
            IDbDs1StatisticRx ds1StatisticRx = (IDbDs1StatisticRx)dataModel;
            m_aisAlarmPresenterP2.SetDbData(ds1StatisticRx.Alarms[Ds1AlarmType.Ais]);
            m_raiAlarmPresenterP2.SetDbData(ds1StatisticRx.Alarms[Ds1AlarmType.Rai]);
            m_oofAlarmPresenterP2.SetDbData(ds1StatisticRx.Alarms[Ds1AlarmType.Oof]);
        }

        #endregion

        #region DbModelApplicationViewPresenter Members

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Each presenter wraps one view item, and the alarm type in its name must match the
            // Ds1AlarmType key that the handler uses for it.
            m_aisAlarmPresenterP1 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P1AisAlarm);
            m_raiAlarmPresenterP1 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P1RaiAlarm);
            m_oofAlarmPresenterP1 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P1OofAlarm);

            // Registration passes each presenter to the base class; creating a presenter without
            // this step leaves it out of what the base class manages.
            RegisterViewItemPresenter(m_aisAlarmPresenterP1);
            RegisterViewItemPresenter(m_raiAlarmPresenterP1);
            RegisterViewItemPresenter(m_oofAlarmPresenterP1);

            m_aisAlarmPresenterP2 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P2AisAlarm);
            m_raiAlarmPresenterP2 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P2RaiAlarm);
            m_oofAlarmPresenterP2 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P2OofAlarm);

            RegisterViewItemPresenter(m_aisAlarmPresenterP2);
            RegisterViewItemPresenter(m_raiAlarmPresenterP2);
            RegisterViewItemPresenter(m_oofAlarmPresenterP2);
        }

        protected sealed override void OnApplicationConnectView()
        {
            // A single translator instance is shared by all six presenters instead of one per
            // presenter.
            ValueTranslatorDecimal valueTranslator = new ValueTranslatorDecimal();
            m_aisAlarmPresenterP1.EnableSecondsManagement(valueTranslator);
            m_raiAlarmPresenterP1.EnableSecondsManagement(valueTranslator);
            m_oofAlarmPresenterP1.EnableSecondsManagement(valueTranslator);

            m_aisAlarmPresenterP2.EnableSecondsManagement(valueTranslator);
            m_raiAlarmPresenterP2.EnableSecondsManagement(valueTranslator);
            m_oofAlarmPresenterP2.EnableSecondsManagement(valueTranslator);
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            // After this point the handlers would dereference null, so model delivery must not
            // reach them once the view is disconnected.
            m_aisAlarmPresenterP1 = null;
            m_raiAlarmPresenterP1 = null;
            m_oofAlarmPresenterP1 = null;

            m_aisAlarmPresenterP2 = null;
            m_raiAlarmPresenterP2 = null;
            m_oofAlarmPresenterP2 = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Each ID gets its own handler, which keeps P1 and P2 data apart; both use
            // OneTickDelayed delivery.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds1StatisticRxID).To(OnDs1StatisticRxReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds1StatisticRx2ID).To(OnDs1StatisticRx2ReceivedHandler).At(DeliveryRate.OneTickDelayed));
        }

        /// <summary>
        /// Nothing is undone here; the distributions added in OnApplicationConnectModels are not
        /// removed by this class.
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        #endregion
    }
}
