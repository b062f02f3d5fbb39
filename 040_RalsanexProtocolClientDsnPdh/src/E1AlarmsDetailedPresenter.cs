using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Same subscription and alarm rows as the condensed presenter; it only adds the per-alarm
    /// active-seconds display.
    /// </summary>
    public class E1AlarmsDetailedPresenter : E1AlarmsCondensedPresenter
    {
        #region Construction

        public E1AlarmsDetailedPresenter(IE1AlarmsView view,
                                         IE1AlarmsModelProvider modelProvider,
                                         IModelDistributionManagerFactory modelDistributionManager,
                                         IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
        }

        #endregion

        #region DbModelApplicationViewPresenter

        protected sealed override void OnApplicationConnectView()
        {
            var secondsValueTranslator = new ValueTranslatorDecimal();
            m_lofAlarmPresenter.EnableSecondsManagement(secondsValueTranslator);
            m_aisAlarmPresenter.EnableSecondsManagement(secondsValueTranslator);
            m_raiAlarmPresenter.EnableSecondsManagement(secondsValueTranslator);
            m_lomfAlarmPresenter.EnableSecondsManagement(secondsValueTranslator);
            m_ts16AisAlarmPresenter.EnableSecondsManagement(secondsValueTranslator);
            m_raiMfAlarmPresenter.EnableSecondsManagement(secondsValueTranslator);
        }
        #endregion
    }
}
