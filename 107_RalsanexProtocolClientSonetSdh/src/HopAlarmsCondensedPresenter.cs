/*
 * Shows the receive-side high-order path alarm states by binding eleven alarm view items to
 * per-alarm item presenters and feeding them from a path statistics model. Item presenters are
 * created and registered against the view first. Then two models are subscribed: the path
 * statistics, delivered one tick delayed, and the SONET/SDH setup, delivered instantly. The
 * statistics handler fills ten alarms directly, and the setup handler sets the view's mode from
 * the line rate. The PDI alarm is filled only through a shared check that needs every model
 * delivered at least once and the view in SONET mode, and each handler ends by running that check.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class HopAlarmsCondensedPresenter : DbModelApplicationViewPresenter
    {
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoAisAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoLopAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoH4LomAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoTimAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoPlmAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoUneqAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoPdiAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoRdiAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoPsdAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoPcdAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_hoPpdAlarmPresenter;
        protected IHopAlarmsView View { get; set; }
        protected IHopAlarmsModelProvider ModelProvider { get; set; }

        /// <summary>
        /// True once the base reports every subscribed model delivered at least once, and false
        /// again while some are pending. UpdatePdiStatistics reads m_hopStatsRx only while this is
        /// true.
        /// </summary>
        private bool m_allModelsReceivedOnce;
        /// <summary>
        /// Latest path statistics, kept so the PDI alarm can be refreshed later from the setup
        /// handler or the all-delivered callback without a new statistics delivery.
        /// </summary>
        private IDbBasePathStatisticRx m_hopStatsRx;

        public HopAlarmsCondensedPresenter(IHopAlarmsView view,
                                           IHopAlarmsModelProvider modelProvider,
                                           IModelDistributionManagerFactory modelDistributionManager,
                                           IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Both are checked before being stored, because every later step reads View and
            // ModelProvider without further checks.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        /// <summary>
        /// Creates one item presenter per alarm view item, then registers each with the base. The
        /// model handlers call SetDbData on these fields, so they rely on this having run.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_hoAisAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.HoAisAlarmViewItem);
            m_hoLopAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.HoLopAlarmViewItem);
            m_hoH4LomAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.HoH4LomAlarmViewItem);
            m_hoTimAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.HoTimAlarmViewItem);
            m_hoPlmAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.HoPlmAlarmViewItem);
            m_hoUneqAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.HoUneqAlarmViewItem);
            m_hoPdiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.HoPdiAlarmViewItem);
            m_hoRdiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.HoRdiAlarmViewItem);
            m_hoPsdAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.HoPsdAlarmViewItem);
            m_hoPcdAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.HoPcdAlarmViewItem);
            m_hoPpdAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.HoPpdAlarmViewItem);
            
            RegisterViewItemPresenter(m_hoAisAlarmPresenter);
            RegisterViewItemPresenter(m_hoLopAlarmPresenter);
            RegisterViewItemPresenter(m_hoH4LomAlarmPresenter);
            RegisterViewItemPresenter(m_hoTimAlarmPresenter);
            RegisterViewItemPresenter(m_hoPlmAlarmPresenter);
            RegisterViewItemPresenter(m_hoUneqAlarmPresenter);
            RegisterViewItemPresenter(m_hoPdiAlarmPresenter);
            RegisterViewItemPresenter(m_hoRdiAlarmPresenter);
            RegisterViewItemPresenter(m_hoPsdAlarmPresenter);
            RegisterViewItemPresenter(m_hoPcdAlarmPresenter);
            RegisterViewItemPresenter(m_hoPpdAlarmPresenter);
        }

        /// <summary>
        /// Drops the references to the item presenters created in OnRegisterViewItemPresenter.
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
            m_hoAisAlarmPresenter = null;
            m_hoLopAlarmPresenter = null;
            m_hoH4LomAlarmPresenter = null;
            m_hoTimAlarmPresenter = null;
            m_hoPlmAlarmPresenter = null;
            m_hoUneqAlarmPresenter = null;
            m_hoPdiAlarmPresenter = null;
            m_hoRdiAlarmPresenter = null;
            m_hoPsdAlarmPresenter = null;
            m_hoPcdAlarmPresenter = null;
            m_hoPpdAlarmPresenter = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Statistics arrive one tick delayed, while the setup is delivered as soon as it
            // changes, so the mode can change between statistics updates.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.HopStatisticRxID).To(HopStatisticRxReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupRxID).To(SonetSdhSetupRxReceivedHandler).At(DeliveryRate.Instant));
        }

        /// <summary>
        /// For example, if a SONET setup arrives first, the mode becomes Sonet but the PDI check is
        /// skipped because the flag is false. Once statistics have also arrived and the base calls
        /// this, the flag is set and PDI is filled.
        /// </summary>
        protected override void OnAllObjectsDeliveredOnce()
        {
            m_allModelsReceivedOnce = true;
            UpdatePdiStatistics();
        }

        protected override void OnSomeObjectsPendingFirstDelivery()
        {
            m_allModelsReceivedOnce = false;
        }

        private void HopStatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The cast expects the model behind HopStatisticRxID to be a base path statistic; any
            // other type throws here.
            m_hopStatsRx = (IDbBasePathStatisticRx)dataModel;

            // Ten alarms are mapped here. Lom feeds the H4Lom item, and the three ERDI variants
            // feed the Psd, Pcd and Ppd items. PDI is left to UpdatePdiStatistics.
            m_hoAisAlarmPresenter.SetDbData(m_hopStatsRx.Alarms[SdhPathAlarmType.Ais]);
            m_hoLopAlarmPresenter.SetDbData(m_hopStatsRx.Alarms[SdhPathAlarmType.Lop]);
            m_hoH4LomAlarmPresenter.SetDbData(m_hopStatsRx.Alarms[SdhPathAlarmType.Lom]);
            m_hoTimAlarmPresenter.SetDbData(m_hopStatsRx.Alarms[SdhPathAlarmType.Tim]);
            m_hoPlmAlarmPresenter.SetDbData(m_hopStatsRx.Alarms[SdhPathAlarmType.Plm]);
            m_hoUneqAlarmPresenter.SetDbData(m_hopStatsRx.Alarms[SdhPathAlarmType.Uneq]);
            m_hoRdiAlarmPresenter.SetDbData(m_hopStatsRx.Alarms[SdhPathAlarmType.Rdi]);
            m_hoPsdAlarmPresenter.SetDbData(m_hopStatsRx.Alarms[SdhPathAlarmType.ErdiPsd]);
            m_hoPcdAlarmPresenter.SetDbData(m_hopStatsRx.Alarms[SdhPathAlarmType.ErdiPcd]);
            m_hoPpdAlarmPresenter.SetDbData(m_hopStatsRx.Alarms[SdhPathAlarmType.ErdiPpd]);

            // Refreshes PDI from the statistics just stored, if the mode and delivery conditions
            // hold.
            UpdatePdiStatistics();
        }

        private void SonetSdhSetupRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbSonetSdhSetup sonet = (IDbSonetSdhSetup) dataModel;
            // Reading Value assumes the setup carries a rate.
            RateType rate = sonet.Rate.Value;

            // A rate that is neither SONET nor SDH leaves the view's mode unchanged.
            if (SonetSdhUtil.IsSonet(rate))
            {
                View.SonetSdhMode = SonetSdhMode.Sonet;
            }
            else if (SonetSdhUtil.IsSdh(rate))
            {
                View.SonetSdhMode = SonetSdhMode.Sdh;
            }

            // A mode change can enable PDI, so the check runs again with the stored statistics.
            UpdatePdiStatistics();
        }

        private void UpdatePdiStatistics()
        {
            // In SDH mode, or before all models have arrived, nothing is set and the PDI item
            // keeps whatever data it last received.
            if (m_allModelsReceivedOnce &&
                View.SonetSdhMode == SonetSdhMode.Sonet)
            {
                m_hoPdiAlarmPresenter.SetDbData(m_hopStatsRx.Alarms[SdhPathAlarmType.Pdi]);
            }
        }
    }
}
