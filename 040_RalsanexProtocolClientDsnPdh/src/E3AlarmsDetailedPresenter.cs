/*
 * Extends the condensed alarm presenter. When the view connects, it also turns on seconds
 * management for the inherited LOF, AIS and RAI row presenters.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;


namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class E3AlarmsDetailedPresenter : E3AlarmsCondensedPresenter
    {
        public E3AlarmsDetailedPresenter(IE3AlarmsView view, IE3AlarmsModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
        }


        protected sealed override void OnApplicationConnectView()
        {
            // All three row presenters share one decimal translator instance instead of getting
            // one each.
            var durationMaskValueTranslator = new ValueTranslatorDecimal();
            m_lofAlarmPresenter.EnableSecondsManagement(durationMaskValueTranslator);
            m_aisAlarmPresenter.EnableSecondsManagement(durationMaskValueTranslator);
            m_raiAlarmPresenter.EnableSecondsManagement(durationMaskValueTranslator);
        }
    }
}
