/*
 * Presents the same section/line alarms as the condensed presenter and also turns on seconds
 * management for each of its five alarm presenters when the view is connected.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class RsMsAlarmsDetailedPresenter: RsMsAlarmsCondensedPresenter
    {
        public RsMsAlarmsDetailedPresenter(IRsMsAlarmsView view,
                                           IRsMsAlarmsModelProvider modelProvider,
                                           IModelDistributionManagerFactory modelDistributionManager,
                                           IViewItemPresenterFactory viewItemPresenterFactory)
            :base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            // Empty
        }

        /// <summary>
        /// The override is sealed, so subclasses cannot replace this step. Each presenter gets its
        /// own ValueTranslatorDecimal instance, and the five presenter fields are inherited from
        /// RsMsAlarmsCondensedPresenter.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            m_aislAlarmPresenter.EnableSecondsManagement(new ValueTranslatorDecimal());
            m_rdilAlarmPresenter.EnableSecondsManagement(new ValueTranslatorDecimal());
            m_lofsAlarmPresenter.EnableSecondsManagement(new ValueTranslatorDecimal());
            m_sefAlarmPresenter.EnableSecondsManagement(new ValueTranslatorDecimal());
            m_timsAlarmPresenter.EnableSecondsManagement(new ValueTranslatorDecimal());
        }
    }
}
