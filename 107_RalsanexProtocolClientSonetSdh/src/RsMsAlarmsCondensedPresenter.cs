/*
 * Presents RS and MS layer alarm states on an alarm view and switches the view's naming between
 * SONET and SDH. When view items are registered, one alarm item presenter is created for each of
 * five view rows. Connecting models then subscribes two statistic handlers and one setup handler
 * through the distribution order. RS statistics update the LOF, SEF and TIM rows, MS statistics
 * update the AIS and RDI rows, and the setup model sets the view's mode from the line rate. On
 * disconnect the five presenters are released, so the handlers depend on registration having run
 * first.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;


namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class RsMsAlarmsCondensedPresenter : DbModelApplicationViewPresenter
    {
        #region Protected Members

        /// <summary>
        /// One presenter per alarm row: created in OnRegisterViewItemPresenter, set to null on
        /// disconnect, and dereferenced by the statistic handlers without a null check.
        /// </summary>
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_lofsAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_sefAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_timsAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_aislAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_rdilAlarmPresenter;

        #endregion

        #region Protected Properties

        protected IRsMsAlarmsView View { get; set; }
        protected IRsMsAlarmsModelProvider ModelProvider { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Both view and model provider are checked for null before being stored; the provider
        /// supplies the model IDs used when subscribing.
        /// </summary>
        public RsMsAlarmsCondensedPresenter(IRsMsAlarmsView view, IRsMsAlarmsModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        #endregion

        #region Event Handlers

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // The view's item properties are only assigned when the view wraps its controls, so
            // this has to run after that wrapping or the factory receives null items.
            m_lofsAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LofSAlarmViewItem);
            m_sefAlarmPresenter  = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.SefAlarmViewItem);
            m_timsAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.TimSAlarmViewItem);
            m_aislAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.AisLAlarmViewItem);
            m_rdilAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.RdiLAlarmViewItem);

            RegisterViewItemPresenter(m_lofsAlarmPresenter);
            RegisterViewItemPresenter(m_sefAlarmPresenter);
            RegisterViewItemPresenter(m_timsAlarmPresenter);
            RegisterViewItemPresenter(m_aislAlarmPresenter);
            RegisterViewItemPresenter(m_rdilAlarmPresenter);
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            m_lofsAlarmPresenter = null;
            m_sefAlarmPresenter  = null;
            m_timsAlarmPresenter = null;
            m_aislAlarmPresenter = null;
            m_rdilAlarmPresenter = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Statistic readings are delivered one tick delayed, while the setup model is
            // delivered instantly.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.MsStatisticRxID).To(OnMsAlamErrorReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.RsStatisticRxID).To(OnRsAlamErrorReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupRxID).To(SonetSdhSetupRxReceivedHandler).At(DeliveryRate.Instant));
        }
        
        /// <summary>
        /// Indexes the MS alarm collection by alarm type; a model that is not an IDbMsStatisticRx
        /// makes the cast throw.
        /// </summary>
        void OnMsAlamErrorReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbMsStatisticRx msAlarmStatReading = (IDbMsStatisticRx)dataModel;

            m_aislAlarmPresenter.SetDbData(msAlarmStatReading.Alarms[SdhMsLayerAlarmType.Ais]);
            m_rdilAlarmPresenter.SetDbData(msAlarmStatReading.Alarms[SdhMsLayerAlarmType.Rdi]);
        }

        void OnRsAlamErrorReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbRsStatisticRx rsAlarmStatReading = (IDbRsStatisticRx)dataModel;

            m_lofsAlarmPresenter.SetDbData(rsAlarmStatReading.Alarms[SdhRsLayerAlarmType.Lof]);
            m_sefAlarmPresenter.SetDbData(rsAlarmStatReading.Alarms[SdhRsLayerAlarmType.Sef]);
            m_timsAlarmPresenter.SetDbData(rsAlarmStatReading.Alarms[SdhRsLayerAlarmType.Tim]);
        }

        /// <summary>
        /// Picks the view mode from the configured rate; a rate that is neither SONET nor SDH
        /// leaves the current mode unchanged.
        /// </summary>
        private void SonetSdhSetupRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbSonetSdhSetup sonetSdhSetup = (IDbSonetSdhSetup)dataModel;

            RateType rate = sonetSdhSetup.Rate.Value;

            if (SonetSdhUtil.IsSonet(rate))
                View.SonetSdhMode = SonetSdhMode.Sonet;
            else if (SonetSdhUtil.IsSdh(rate))
                View.SonetSdhMode = SonetSdhMode.Sdh;
        }

        #endregion
    }
}
