/*
 * Extends the condensed DS1 alarms presenter by turning on seconds management for its three alarm
 * row presenters when the view connects. Everything else, including the model subscription and
 * data delivery, is inherited.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class DS1AlarmsDetailedPresenter : DS1AlarmsCondensedPresenter
    {
        #region Construction

        public DS1AlarmsDetailedPresenter(IDS1AlarmsView view, 
                                           IDS1AlarmsModelProvider modelProvider, 
                                           IModelDistributionManagerFactory modelDistributionManager, 
                                           IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
        }

        #endregion

        #region DbModelApplicationViewPresenter

        protected sealed override void OnApplicationConnectView()
        {
            // One decimal translator instance is shared by all three presenters.
            var secondsValueTranslator = new ValueTranslatorDecimal();
            m_aisAlarmPresenter.EnableSecondsManagement(secondsValueTranslator);
            m_raiAlarmPresenter.EnableSecondsManagement(secondsValueTranslator);
            m_oofAlarmPresenter.EnableSecondsManagement(secondsValueTranslator);
        }
        #endregion
    }
}
