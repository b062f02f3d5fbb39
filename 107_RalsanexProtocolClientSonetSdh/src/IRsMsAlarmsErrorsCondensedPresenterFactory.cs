namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.FrameworkTypes;

    /// <summary>
    /// Factory that creates only RsMsAlarms/ErrorsCondensed presenters.
    /// </summary>
    public interface IRsMsAlarmsErrorsCondensedPresenterFactory: ITypedFactory
    {
        /// <summary>
        /// Initializes a new instance of the RsMsAlarmsCondensedPresenter class.
        /// </summary>
        /// <param name="view">The view that this presenter will control.</param>
        RsMsAlarmsCondensedPresenter CreateRsMsAlarmsCondensedAppControlPresenter(IRsMsAlarmsView view);
        
        /// <summary>
        /// Initializes a new instance of the RsMsErrorsCondensedPresenter class.
        /// </summary>
        /// <param name="view">The view that this presenter will control.</param>
        RsMsErrorsCondensedPresenter CreateRsMsErrorsCondensedAppControlPresenter(IRsMsErrorsView view);
    }
}
