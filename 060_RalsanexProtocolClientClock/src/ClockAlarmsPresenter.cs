/*
 * Feeds the loss-of-clock live status from the page's global alarm/error statistic into the LOC
 * alarm row of an IClockAlarmsView. At registration it builds one alarm-appendage presenter around
 * View.ClockLOCAlm. At model connect it asks for instant delivery of the statistic whose ID the
 * page model provider gives, and each delivery pushes that status into the presenter. The shipment
 * hooks and the view-connect hook do nothing, and view disconnect drops the row presenter.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Client.Clock
{
    public class ClockAlarmsPresenter : DbModelApplicationViewPresenter
    {
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_clockLOCPresenter;

        private IClockSyncPageModelProvider PageModelProvider { get; set; }
        private IClockAlarmsView View { get; set; }

        public ClockAlarmsPresenter(IClockAlarmsView view,
                                    IClockSyncPageModelProvider pageModelProvider,
                                    IModelDistributionManagerFactory modelDistributionManager,
                                    IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(pageModelProvider, "pageModelProvider");

            View = view;
            PageModelProvider = pageModelProvider;
        }

        protected sealed override void OnBeginShipmentDelivery()
        {
            // Do nothing for now
        }

        protected sealed override void OnAllObjectsDeliveredOnce()
        {
            // Do nothing for now
        }

        protected sealed override void OnSomeObjectsPendingFirstDelivery()
        {
            // Do nothing for now
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // View.ClockLOCAlm must already be wrapped here. With ClockAlarmsAppControlSmallFont
            // it is null before the wrap hook and after the unwrap hook.
            m_clockLOCPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.ClockLOCAlm);

            RegisterViewItemPresenter(m_clockLOCPresenter);
        }

        protected sealed override void OnApplicationConnectView()
        {
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            // Clears the reference set during registration. The handler needs it non-null, so
            // deliveries are expected only between registration and this call.
            m_clockLOCPresenter = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(PageModelProvider.GlobalAlarmErrorStatisticID)
                                                    .To(GlobalAlarmErrorStatisticsReceivedHandler)
                                                    .At(DeliveryRate.Instant));
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        private void GlobalAlarmErrorStatisticsReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IGlobalAlarmErrorStatistic globalAlarmErrorStatistic = dataModel as IGlobalAlarmErrorStatistic;
            // An as-cast yields null for a delivered object of any other type, so a wrong model
            // object fails here with an ApplicationException rather than later.
            Guard.ThrowIfTrue(globalAlarmErrorStatistic == null, new System.ApplicationException(typeof(IGlobalAlarmErrorStatistic).Name + " is null"));

            // Seconds handling is switched on with a fresh decimal translator on every delivery,
            // just before the status is set.
            m_clockLOCPresenter.EnableSecondsManagement(new ValueTranslatorDecimal());
            m_clockLOCPresenter.SetDbData(globalAlarmErrorStatistic.LossOfClockLiveStatus);
        }
    }
}
