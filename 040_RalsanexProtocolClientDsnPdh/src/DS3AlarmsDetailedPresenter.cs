using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Presenter for the DS3 Alarms Detailed Display.
    /// </summary>
    public class DS3AlarmsDetailedPresenter : DS3AlarmsCondensedPresenter
    {
        /// <summary>
        /// Initializes a new instance of the DS3AlarmsDetailedPresenter class.
        /// </summary>
        /// <param name="view">MVP View (operating as a consumer of this class' services).</param>
        /// <param name="modelProvider">Model provider</param>
        /// <param name="modelDistributionManager">The model distribution management service factory.</param>
        /// <param name="viewItemPresenterFactory">The view item presenter factory.</param>
        public DS3AlarmsDetailedPresenter(IDS3AlarmsView view,
                                         IDS3AlarmsModelProvider modelProvider,
                                         IModelDistributionManagerFactory modelDistributionManager,
                                         IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
        
        }

        protected sealed override void OnApplicationConnectView()
        {
            // One decimal translator instance is shared by all four alarm presenters, so every row
            // formats its seconds the same way.
            ValueTranslatorDecimal timeTranslator = new ValueTranslatorDecimal();
            // Turns on the seconds count for each alarm row; the condensed base presenter does not
            // call this, which is what separates the detailed display.
            m_aisAlarmPresenter.EnableSecondsManagement(timeTranslator);
            m_rdiAlarmPresenter.EnableSecondsManagement(timeTranslator);
            m_idleAlarmPresenter.EnableSecondsManagement(timeTranslator);
            m_oofAlarmPresenter.EnableSecondsManagement(timeTranslator);
        }
    }
}
