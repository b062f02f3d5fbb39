using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Hop Tcm Alarms Presenter.
    /// </summary>
    public class HopTcmAlarmsDetailedPresenter : HopTcmAlarmsCondensedPresenter
    {

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="view">The View.</param>
        /// <param name="modelProvider">This Presenter's Model Provider.</param>
        /// <param name="modelDistributionManager">Model Distribution Manager object.</param>
        /// <param name="viewItemPresenterFactory">View Item Presenter Factory object.</param>
        public HopTcmAlarmsDetailedPresenter(IHopTcmAlarmsView view, IHopTcmAlarmsModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
        }
        
        /// <summary>
        /// Called by the ApplicationConnector when its ConnectView() method is executed.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            // A single translator instance is shared by all six alarm presenters, so every seconds
            // column is formatted the same way. Each presenter receives a reference to that one
            // object, not its own copy.
            ValueTranslatorDecimal seconds = new ValueTranslatorDecimal();
            // Seconds counting is turned on here only, when the view is connected, which is what
            // separates this detailed presenter from the condensed base. The rows' second columns
            // start at "0" from the designer until counting updates them.
            m_hoTcmUneqAlarmPresenter.EnableSecondsManagement(seconds);
            m_hoTcmLtcAlarmPresenter.EnableSecondsManagement(seconds);
            m_hoTcmIAisAlarmPresenter.EnableSecondsManagement(seconds);
            m_hoTcmOdiAlarmPresenter.EnableSecondsManagement(seconds);
            m_hoTcmTimAlarmPresenter.EnableSecondsManagement(seconds);
            m_hoTcmRdiAlarmPresenter.EnableSecondsManagement(seconds);
        }
    }
}
