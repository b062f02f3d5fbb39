/*
 * Feeds the six alarm rows of an IHopTcmAlarmsView from two database models.
 * OnRegisterViewItemPresenter builds one alarm presenter per row from the view's items and
 * registers it. OnApplicationConnectModels then subscribes two models. The statistics model has an
 * alarm table that is split by TcmAlarmType across those presenters, and the setup model has a
 * rate that decides whether the view shows SONET or SDH labels. OnApplicationDisconnectView drops
 * the presenters, so statistics deliveries are only usable between registration and disconnection.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class HopTcmAlarmsCondensedPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Protected so derived presenters can reach them; each field is null before
        /// OnRegisterViewItemPresenter and again after OnApplicationDisconnectView.
        /// </summary>
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoTcmUneqAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoTcmLtcAlarmPresenter;

        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoTcmIAisAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoTcmOdiAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoTcmTimAlarmPresenter;

        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoTcmRdiAlarmPresenter;

        protected IHopTcmAlarmsView View { get; set; }

        protected IHopTcmAlarmsModelProvider ModelProvider { get; set; }

        /// <summary>
        /// Only view and modelProvider are checked here; the other two arguments go straight to the
        /// base constructor.
        /// </summary>
        public HopTcmAlarmsCondensedPresenter(IHopTcmAlarmsView view,
            IHopTcmAlarmsModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager,
                viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        #region IApplicationViewPresenter Members

        /// <summary>
        /// Reads the view's item properties at call time, so the view must already have wrapped its
        /// rows; each presenter is paired with the row of the same alarm name.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_hoTcmUneqAlarmPresenter =
                ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(
                    View.HoTcmUneqAlarmViewItem);
            m_hoTcmLtcAlarmPresenter =
                ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(
                    View.HoTcmLtcAlarmViewItem);
            m_hoTcmIAisAlarmPresenter =
                ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(
                    View.HoTcmIAisAlarmViewItem);
            m_hoTcmOdiAlarmPresenter =
                ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(
                    View.HoTcmOdiAlarmViewItem);
            m_hoTcmTimAlarmPresenter =
                ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(
                    View.HoTcmTimAlarmViewItem);
            m_hoTcmRdiAlarmPresenter =
                ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(
                    View.HoTcmRdiAlarmViewItem);

            // All six presenters are created before any is registered, and they are registered in
            // the same row order.
            RegisterViewItemPresenter(m_hoTcmUneqAlarmPresenter);
            RegisterViewItemPresenter(m_hoTcmLtcAlarmPresenter);
            RegisterViewItemPresenter(m_hoTcmIAisAlarmPresenter);
            RegisterViewItemPresenter(m_hoTcmOdiAlarmPresenter);
            RegisterViewItemPresenter(m_hoTcmTimAlarmPresenter);
            RegisterViewItemPresenter(m_hoTcmRdiAlarmPresenter);
        }

        /// <summary>
        /// Clears only this class's references; the statistics handler uses these fields, so no
        /// statistics delivery may arrive after this point.
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
            m_hoTcmUneqAlarmPresenter = null;
            m_hoTcmLtcAlarmPresenter = null;

            m_hoTcmIAisAlarmPresenter = null;
            m_hoTcmOdiAlarmPresenter = null;
            m_hoTcmTimAlarmPresenter = null;

            m_hoTcmRdiAlarmPresenter = null;
        }

        #region IModelApplicationViewPresenter Members

        /// <summary>
        /// The statistics and setup models go to separate handlers, so a statistics update never
        /// changes labels and a setup update never changes alarm states.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution
                .Of(ModelProvider.HopTcmStatisticRxID)
                .To(OnHopTcmStatsReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution
                .Of(ModelProvider.SonetSdhSetupRxID)
                .To(SonetSdhSetupRxReceivedHandler).At(DeliveryRate.OneTickDelayed));
        }

        private void OnHopTcmStatsReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The direct cast throws InvalidCastException if the delivered model is not an
            // IDbTcmStatisticRx, so HopTcmStatisticRxID must identify a model of that type.
            var hopTcmStatisticRx = (IDbTcmStatisticRx) dataModel;

            // Each alarm is looked up by its TcmAlarmType key and given to the presenter of the
            // matching row; for example, Alarms[TcmAlarmType.Odi] goes to the Odi row.
            m_hoTcmUneqAlarmPresenter.SetDbData(
                hopTcmStatisticRx.Alarms[TcmAlarmType.Uneq]);
            m_hoTcmLtcAlarmPresenter.SetDbData(
                hopTcmStatisticRx.Alarms[TcmAlarmType.Ltc]);

            m_hoTcmIAisAlarmPresenter.SetDbData(
                hopTcmStatisticRx.Alarms[TcmAlarmType.IAis]);
            m_hoTcmOdiAlarmPresenter.SetDbData(
                hopTcmStatisticRx.Alarms[TcmAlarmType.Odi]);
            m_hoTcmTimAlarmPresenter.SetDbData(
                hopTcmStatisticRx.Alarms[TcmAlarmType.Tim]);

            m_hoTcmRdiAlarmPresenter.SetDbData(
                hopTcmStatisticRx.Alarms[TcmAlarmType.Rdi]);
        }

        /// <summary>
        /// Same cast rule as the statistics handler: the setup model ID must identify an
        /// IDbSonetSdhSetup.
        /// </summary>
        private void SonetSdhSetupRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var sonetSdhSetup = (IDbSonetSdhSetup) dataModel;
            RateType rateValue = sonetSdhSetup.Rate.Value;

            // A rate that is neither SONET nor SDH leaves View.SonetSdhMode untouched, so the
            // labels from the last recognized rate, or the initial fixed ones, stay on screen.
            if (rateValue.IsSonet())
            {
                View.SonetSdhMode = SonetSdhMode.Sonet;
            }
            else if (rateValue.IsSdh())
            {
                View.SonetSdhMode = SonetSdhMode.Sdh;
            }
        }

        #endregion

        #endregion
    }
}
