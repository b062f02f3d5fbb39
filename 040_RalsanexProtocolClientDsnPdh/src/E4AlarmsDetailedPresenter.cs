using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// DSN specific E4 alarms presenter.
    /// </summary>
    public class E4AlarmsDetailedPresenter : E4AlarmsCondensedPresenter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="E4AlarmsDetailedPresenter"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="modelProvider">The model provider.</param>
        /// <param name="modelDistributionManager">The model distribution manager.</param>
        /// <param name="viewItemPresenterFactory">The view item presenter factory.</param>
        public E4AlarmsDetailedPresenter(IE4AlarmsView view, IE4AlarmsModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
        }

        /// <summary>
        /// Called when [application connect view].
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            // One translator instance is shared by all three alarm presenters, so their second
            // counts are translated the same way.
            ValueTranslatorDecimal valueTranslatorDecimal = new ValueTranslatorDecimal();
            // This is the only step this subclass adds to its base presenter. The override is
            // sealed, so further subclasses cannot change how seconds are handled.
            m_lofAlarmPresenter.EnableSecondsManagement(valueTranslatorDecimal);
            m_aisAlarmPresenter.EnableSecondsManagement(valueTranslatorDecimal);
            m_raiAlarmPresenter.EnableSecondsManagement(valueTranslatorDecimal);
        }
    }
}
