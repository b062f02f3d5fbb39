/*
 * Binds an ILopTcmAlarmsView to two database models. The statistic model feeds one state per alarm
 * type into six item presenters, and the setup model's rate decides the view's Sonet or Sdh
 * labels. OnRegisterViewItemPresenter builds the item presenters from the view's items, and
 * OnApplicationConnectModels subscribes the two handlers. OnApplicationDisconnectView clears the
 * item presenters that the statistic handler relies on.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class LopTcmAlarmsCondensedPresenter : DbModelApplicationViewPresenter
    {
        #region Memeber Variables

        /// <summary>
        /// One item presenter per alarm row; null before registration and after disconnect, and the
        /// statistic handler expects all six to be set.
        /// </summary>
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_loTcmUneqAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_loTcmLtcAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_loTcmIAisAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_loTcmOdiAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_loTcmTimAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_loTcmRdiAlarmPresenter;

        #endregion

        #region Properties

        protected ILopTcmAlarmsView View
        {
            get;
            set;
        }

        protected ILopTcmAlarmsModelProvider ModelProvider
        {
            get;
            set;
        }

        #endregion

        #region Construction

        /// <summary>
        /// The view is passed to the base and also kept under its typed interface, so the alarm
        /// view items can be reached from here.
        /// </summary>
        public LopTcmAlarmsCondensedPresenter(ILopTcmAlarmsView view, ILopTcmAlarmsModelProvider modelProvider,
                                     IModelDistributionManagerFactory modelDistributionManager,
                                     IViewItemPresenterFactory viewItemPresenterFactory)
            :base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Only view and modelProvider are checked here; a null one throws before any state is
            // stored.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        #endregion

        #region DbModelApplicationViewPresenter Overrides

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Each view item is read from the view at this moment, so the view must already have
            // wrapped its controls.
            m_loTcmUneqAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LoTcmUneqAlarmViewItem);
            m_loTcmLtcAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LoTcmLtcAlarmViewItem);
            m_loTcmIAisAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LoTcmIAisAlarmViewItem);
            m_loTcmOdiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LoTcmOdiAlarmViewItem);
            m_loTcmTimAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LoTcmTimAlarmViewItem);
            m_loTcmRdiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LoTcmRdiAlarmViewItem);

            // Registering hands each item presenter to the base presenter after all six are
            // created.
            RegisterViewItemPresenter(m_loTcmUneqAlarmPresenter);
            RegisterViewItemPresenter(m_loTcmLtcAlarmPresenter);
            RegisterViewItemPresenter(m_loTcmIAisAlarmPresenter);
            RegisterViewItemPresenter(m_loTcmOdiAlarmPresenter);
            RegisterViewItemPresenter(m_loTcmTimAlarmPresenter);
            RegisterViewItemPresenter(m_loTcmRdiAlarmPresenter);
        }

        /// <summary>
        /// Only the item presenter references are cleared; View and ModelProvider stay set.
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
            m_loTcmUneqAlarmPresenter = null;
            m_loTcmLtcAlarmPresenter = null;
            m_loTcmIAisAlarmPresenter = null;
            m_loTcmOdiAlarmPresenter = null;
            m_loTcmTimAlarmPresenter = null;
            m_loTcmRdiAlarmPresenter = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // The model IDs come from the provider. Statistics are requested at
            // DeliveryRate.Instant, while setup is requested one tick delayed.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopTcmStatisticRxID).To(OnLoTcmpStatisticRxReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupRxID).To(SonetSdhSetupRxReceivedHandler).At(DeliveryRate.OneTickDelayed));
        }

        #endregion

        #region Member Functions

        private void OnLoTcmpStatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The cast assumes the statistic ID delivers an IDbTcmStatisticRx; any other object
            // throws InvalidCastException.
            IDbTcmStatisticRx model = (IDbTcmStatisticRx)dataModel;

            // Each alarm type from the model's Alarms goes to the presenter of the row with the
            // same name.
            m_loTcmUneqAlarmPresenter.SetDbData(model.Alarms[TcmAlarmType.Uneq]);
            m_loTcmLtcAlarmPresenter.SetDbData(model.Alarms[TcmAlarmType.Ltc]);
            m_loTcmIAisAlarmPresenter.SetDbData(model.Alarms[TcmAlarmType.IAis]);
            m_loTcmOdiAlarmPresenter.SetDbData(model.Alarms[TcmAlarmType.Odi]);
            m_loTcmTimAlarmPresenter.SetDbData(model.Alarms[TcmAlarmType.Tim]);
            m_loTcmRdiAlarmPresenter.SetDbData(model.Alarms[TcmAlarmType.Rdi]);
        }

        private void SonetSdhSetupRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The cast assumes the setup ID delivers an IDbSonetSdhSetup.
            IDbSonetSdhSetup model = (IDbSonetSdhSetup)dataModel;
            RateType rate = model.Rate.Value;

            // IsSonet is tested first, so a rate matching both tests gives Sonet. A rate matching
            // neither leaves the view's mode and labels unchanged.
            if (SonetSdhUtil.IsSonet(rate))
            {
                View.SonetSdhMode = SonetSdhMode.Sonet;
            }
            else if (SonetSdhUtil.IsSdh(rate))
            {
                View.SonetSdhMode = SonetSdhMode.Sdh;
            }
        }
        #endregion

    }
}
