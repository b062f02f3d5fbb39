/*
 * Tx pattern presenter that adds an optional live-traffic toggle bound to the Rx pattern
 * configuration. One provider argument serves both roles: the base class uses it as the Tx
 * provider, and this class stores it as the Rx provider. A second subscription to the Rx
 * configuration ID feeds ReceiveLiveStatus to the toggle, and toggle edits are written to the Rx
 * operation controller. When the view has no LiveTraffic item, no toggle is created and Rx updates
 * are ignored.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    public sealed class PatternPresenterCoupled : PatternPresenter<IDbPatternConfigurationTx, IDbPatternConfigurationTxCtrl>
    {
        private IDbDataBoolBooleanViewItemPresenter m_liveTrafficBoolPresenter;
        /// <summary>
        /// This is the same object passed to the base constructor, viewed through its Rx provider
        /// interface.
        /// </summary>
        private readonly IPatternConfigurationModelProvider<IDbPatternConfigurationRxCtrl> m_rxModelProvider;

        public PatternPresenterCoupled(IPatternView view,
            IPatternConfigurationCoupledModelProvider configurationModelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, configurationModelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            m_rxModelProvider = configurationModelProvider;
        }

        protected override void RegisterDirectionSpecificViewItemPresenters()
        {
            // The toggle is created only when the view offers a LiveTraffic item; otherwise the
            // field stays null and later code checks for that.
            if (View.LiveTraffic != null)
            {
                m_liveTrafficBoolPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.LiveTraffic, new ValueTranslatorEnabled(), OnLiveTrafficViewItemChanged);
                RegisterViewItemPresenter(m_liveTrafficBoolPresenter);
            }
        }

        protected override void OnPatternApplicationConnectModels()
        {
            // This subscription is added after the base Tx subscription because the base class
            // calls this hook last.
            ModelDistributionOrder.Add(Distribution.Of(m_rxModelProvider.PatternConfigurationID).To(OnPatternRxConfigurationReceivedHandler).At(DeliveryRate.Instant));
        }

        private void OnPatternRxConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var patternConfigurationRxSetup = dataModel as IDbPatternConfigurationRx;

            // Without a toggle there is nothing to update, so the Rx model is ignored.
            if (m_liveTrafficBoolPresenter != null)
            {
                m_liveTrafficBoolPresenter.SetDbData(patternConfigurationRxSetup.ReceiveLiveStatus);
            }
        }

        private void OnLiveTrafficViewItemChanged(bool args)
        {
            // This is reached only through the toggle's change callback, and the toggle exists
            // only when the view has a LiveTraffic item.
            m_rxModelProvider.PatternConfigurationOperation.ReceiveLiveStatus = args;
        }
    }
}
