/*
 * Drives a hop errors view that has a B3 and an REI row. Registration wraps the view's two items
 * in data-error presenters. Connecting models subscribes to two feeds: the hop statistic, whose B3
 * and REI errors go to those presenters, and the SONET/SDH setup, whose rate picks the view's
 * mode. Disconnecting drops the presenters.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using IModelProvider = Ralsanex.Protocol.Client.Framework.Types.IModelProvider;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	public class HopErrorsCondensedPresenter : DbModelApplicationViewPresenter
    {

        public HopErrorsCondensedPresenter(
            IHopErrorsView view,
            IHopErrorsModelProvider modelProvider, 
            IModelDistributionManagerFactory modelDistributionManager,
			IViewItemPresenterFactory viewItemPresenterFactory) :
			base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Throws for a null view or provider; both are kept below for the handlers and
            // registration.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        protected IHopErrorsView View { get; set; }

        protected IHopErrorsModelProvider ModelProvider { get; set; }

        protected sealed override void OnRegisterViewItemPresenter()
        {
			// Each view item gets its own presenter, and both are registered so the base class
			// manages them.
			m_hoB3ErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.HoB3ErrorViewItem);
            m_hoReiErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.HoReiErrorViewItem);

            RegisterViewItemPresenter(m_hoB3ErrorPresenter);
            RegisterViewItemPresenter(m_hoReiErrorPresenter);
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            // The handlers dereference these fields, so a statistic delivered after this point
            // would throw.
            m_hoB3ErrorPresenter = null;
            m_hoReiErrorPresenter = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Statistics arrive one tick delayed, while setup changes are delivered instantly so
            // labels switch without waiting.
            ModelDistributionOrder.Add(Distribution
                .Of(ModelProvider.HopStatisticRxID)
                .To(HopStatisticRxReceivedHandler)
                .At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(Distribution
                .Of(ModelProvider.SonetSdhSetupRxID)
                .To(SonetSdhSetupRxReceivedHandler)
                .At(DeliveryRate.Instant));
        }

        private void HopStatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // Cast assumes the statistic model is a path statistic; any other type throws
            // InvalidCastException.
            IDbBasePathStatisticRx hopStatistic = (IDbBasePathStatisticRx)dataModel;

			m_hoB3ErrorPresenter.SetDbData(hopStatistic.Errors[SdhPathErrorType.B3]);
			m_hoReiErrorPresenter.SetDbData(hopStatistic.Errors[SdhPathErrorType.Rei]);
        }

        private void SonetSdhSetupRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbSonetSdhSetup sonetSdhSetup = (IDbSonetSdhSetup)dataModel;

            RateType rateType = sonetSdhSetup.Rate.Value;

            // A rate that is neither SONET nor SDH leaves the mode, and so the row labels,
            // unchanged. On the condensed control, setting the mode rewrites the B3 and REI texts.
            if (SonetSdhUtil.IsSonet(rateType))
            {
                View.SonetSdhMode = SonetSdhMode.Sonet;
            }
            else if (SonetSdhUtil.IsSdh(rateType))
            {
                View.SonetSdhMode = SonetSdhMode.Sdh;
            }
        }

		/// <summary>
		/// Protected so derived presenters can reach them; null until registration and after
		/// disconnect.
		/// </summary>
		protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_hoB3ErrorPresenter;
		protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_hoReiErrorPresenter;
    }
}
