/*
 * Builds on the condensed hop alarm presenter: construction is passed straight to the base, and
 * when the view connects each of its eleven alarm item presenters gets seconds management switched
 * on.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class HopAlarmsDetailedPresenter : HopAlarmsCondensedPresenter
    {

        public HopAlarmsDetailedPresenter(
            IHopAlarmsView view, 
            IHopAlarmsModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory) :
            base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
        }

        /// <summary>
        /// Sealed, so classes deriving from this one cannot change which alarm presenters get
        /// seconds management; the presenter fields it uses are inherited from the base class.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            // One translator instance is handed to all eleven presenters rather than one per
            // alarm.
            ValueTranslatorDecimal secondsMaskTranslator = new ValueTranslatorDecimal();
            m_hoAisAlarmPresenter.EnableSecondsManagement(secondsMaskTranslator);
            m_hoLopAlarmPresenter.EnableSecondsManagement(secondsMaskTranslator);
            m_hoH4LomAlarmPresenter.EnableSecondsManagement(secondsMaskTranslator);
            m_hoTimAlarmPresenter.EnableSecondsManagement(secondsMaskTranslator);
            m_hoPlmAlarmPresenter.EnableSecondsManagement(secondsMaskTranslator);
            m_hoUneqAlarmPresenter.EnableSecondsManagement(secondsMaskTranslator);
            m_hoPdiAlarmPresenter.EnableSecondsManagement(secondsMaskTranslator);
            m_hoRdiAlarmPresenter.EnableSecondsManagement(secondsMaskTranslator);
            m_hoPsdAlarmPresenter.EnableSecondsManagement(secondsMaskTranslator);
            m_hoPcdAlarmPresenter.EnableSecondsManagement(secondsMaskTranslator);
            m_hoPpdAlarmPresenter.EnableSecondsManagement(secondsMaskTranslator);
        }


	}
}
