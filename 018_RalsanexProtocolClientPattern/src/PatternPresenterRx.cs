/*
 * Specializes the pattern presenter for the receive direction by adding a live-traffic toggle.
 * When the view offers a LiveTraffic item, a boolean presenter is registered for it. When
 * configuration data arrives, the presenter shows ReceiveLiveStatus; when the user changes the
 * toggle, the new value is written back to the model's PatternConfigurationOperation.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    public sealed class PatternPresenterRx : PatternPresenter<IDbPatternConfigurationRx, IDbPatternConfigurationRxCtrl>
    {
        IDbDataBoolBooleanViewItemPresenter m_liveTrafficBoolPresenter;

        public PatternPresenterRx(
            IPatternView view,
            IPatternConfigurationModelProvider<IDbPatternConfigurationRxCtrl> configurationModelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, configurationModelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
        }

        protected override void RegisterDirectionSpecificViewItemPresenters()
        {
            if (View.LiveTraffic != null)
            {
                m_liveTrafficBoolPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.LiveTraffic, new ValueTranslatorEnabled(), OnLiveTrafficViewItemChanged);
                RegisterViewItemPresenter(m_liveTrafficBoolPresenter);
            }
        }

        protected override void OnDirectionSpecificPatternConfigurationReceivedHandler(IDbPatternConfigurationRx patternConfigurationRxSetup)
        {
            // The presenter is null when the view had no LiveTraffic item at registration, so
            // configuration updates then skip the toggle.
            if (m_liveTrafficBoolPresenter != null)
            {
                m_liveTrafficBoolPresenter.SetDbData(patternConfigurationRxSetup.ReceiveLiveStatus);
            }
        }

        void OnLiveTrafficViewItemChanged(bool args)
        {
            // Passes the toggled value straight to ReceiveLiveStatus, without comparing it to the
            // current value.
            ModelProvider.PatternConfigurationOperation.ReceiveLiveStatus = args;
        }
    }
}
