namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.FrameworkTypes;

    /// <summary>
    /// Factory that creates only RsMsAlarms/ErrorsDetailed presenters.
    /// </summary>
    public interface IRsMsAlarmsErrorsDetailedPresenterFactory : ITypedFactory
    {
        /// <summary>
        /// Initializes a new instance of the RsMsAlarmsDetailedPresenter class.
        /// </summary>
        /// <param name="view">The view that this presenter will control.</param>
        RsMsAlarmsDetailedPresenter CreateRsMsAlarmsDetailedAppControlPresenter(IRsMsAlarmsView view);
        
        /// <summary>
        /// Initializes a new instance of the RsMsErrorsDetailedPresenter class.
        /// </summary>
        /// <param name="view">The view that this presenter will control.</param>
        RsMsErrorsDetailedPresenter CreateRsMsErrorsDetailedAppControlPresenter(IRsMsErrorsView view);
    }
}
