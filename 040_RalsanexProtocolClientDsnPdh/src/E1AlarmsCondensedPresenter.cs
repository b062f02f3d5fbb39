using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Shows the six E1 alarm states from the received-line statistics; the detailed presenter
    /// derives from it and adds alarm seconds.
    /// </summary>
    public class E1AlarmsCondensedPresenter : DbModelApplicationViewPresenter
    {
        #region Constructors

        public E1AlarmsCondensedPresenter(IE1AlarmsView view,
                                          IE1AlarmsModelProvider modelProvider,
                                          IModelDistributionManagerFactory modelDistributionManager,
                                          IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        #endregion

        #region DbModelApplicationViewPresenter

        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_lofAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LofAlarmViewItem);
            m_aisAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.AisAlarmViewItem);
            m_raiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.RaiAlarmViewItem);
            m_lomfAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LomfAlarmViewItem);
            m_ts16AisAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.Ts16AisAlarmViewItem);
            m_raiMfAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.RaiMfAlarmViewItem);

            RegisterViewItemPresenter(m_lofAlarmPresenter);
            RegisterViewItemPresenter(m_aisAlarmPresenter);
            RegisterViewItemPresenter(m_raiAlarmPresenter);
            RegisterViewItemPresenter(m_lomfAlarmPresenter);
            RegisterViewItemPresenter(m_ts16AisAlarmPresenter);
            RegisterViewItemPresenter(m_raiMfAlarmPresenter);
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
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E1StatisticRxID).To(OnE1StatisticRxReceivedHandler).At(DeliveryRate.OneTickDelayed));
        }

        private void OnE1StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var e1StatisticRx = (IDbE1StatisticRx)dataModel;

            m_lofAlarmPresenter.SetDbData(e1StatisticRx.Alarms[E1AlarmType.Lof]);
            m_aisAlarmPresenter.SetDbData(e1StatisticRx.Alarms[E1AlarmType.Ais]);
            m_raiAlarmPresenter.SetDbData(e1StatisticRx.Alarms[E1AlarmType.Rai]);
            m_lomfAlarmPresenter.SetDbData(e1StatisticRx.Alarms[E1AlarmType.LosMframe]);
            m_ts16AisAlarmPresenter.SetDbData(e1StatisticRx.Alarms[E1AlarmType.Ts16Ais]);
            m_raiMfAlarmPresenter.SetDbData(e1StatisticRx.Alarms[E1AlarmType.RaiMframe]);
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Protected so the detailed presenter can enable seconds on the same item presenters.
        /// </summary>
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_lofAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_aisAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_raiAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_lomfAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_ts16AisAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_raiMfAlarmPresenter;

        protected IE1AlarmsView View { get; set; }
        protected IE1AlarmsModelProvider ModelProvider { get; set; }

        #endregion
    }
}
