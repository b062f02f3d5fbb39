using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Creates presenter instances using the CastlePresenterFactory
    /// object.
    /// </summary>
    /// <remarks>
    /// Available here:
    /// Ralsanex.Protocol.Application.FrameworkTypes
    /// Marks the interface for windsor typed factory facilities.
    /// </remarks>
    public interface IDsnPdhE4E3E2E1PatternAlarmErrorPresenterFactory : ITypedFactory
    {
        /// <summary>
        /// Creates an interface alarms and errors detailed presenter. 
        /// </summary>
        /// <remarks>
        /// The method name refers to the Windsor configuration.
        /// Windsor invokes a constructor with two instances as arguments.
        /// The definition of the appropriate runtime binding is described in:
        /// Ralsanex.Protocol.Client.CastleWindsorIntegration\ClientExtensions.xml
        /// </remarks>
        /// <param name="view">Provides access to the user interface events</param>
        /// <param name="modelProvider">Provides access to the data model</param>
        /// <returns>A presenter instance that is injected with view and model access.</returns>
        InterfaceAlarmsErrorsDetailedPresenter CreateInterfaceAlarmsErrorsAppControlPresenter(
            IInterfaceAlarmsErrorsView view, IInterfaceAlarmsErrorsModelProvider modelProvider);

        /// <summary>
        /// Creates an e1 alarms and errors app control presenter. 
        /// </summary>
        /// <param name="view">Provides access to the user interface events</param>
        /// <returns>A presenter instance that is injected with view access.</returns>
        E1AlarmsErrorsPresenter CreateE1AlarmsErrorsAppControlPresenter(IE1AlarmsErrorsView view);

        /// <summary>
        /// Creates an e4 e3 e2 alarms errors app control presenter. 
        /// </summary>
        /// <param name="view">Provides access to the user interface events</param>
        /// <param name="e4E3E2AlarmsErrorsZoomInBoxLayoutParam">Provides access to layout about presenter.</param>
        /// <returns>A presenter instance that is injected with view access.</returns>
        E4E3E2AlarmsErrorsZoomInBoxPresenter CreateE4E3E2AlarmsErrorsAppControlPresenter(
            IE4E3E2AlarmsErrorsZoomInBoxView view, IE4E3E2AlarmsErrorsZoomInBoxLayoutParam e4E3E2AlarmsErrorsZoomInBoxLayoutParam);

        /// <summary>
        /// Creates a pattern single port alarms errors app control presenter. 
        /// </summary>
        /// <param name="view">Provides access to the user interface events</param>
        /// <returns>A presenter instance that is injected with view access.</returns>
        PatternSinglePortAlarmsErrorsPresenter CreatePatternSinglePortAlarmsErrorsAppControlPresenter(IPatternSinglePortAlarmsErrorsView view);
    }
}
