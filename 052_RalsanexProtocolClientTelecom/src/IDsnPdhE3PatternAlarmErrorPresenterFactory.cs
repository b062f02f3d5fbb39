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
    public interface IDsnPdhE3PatternAlarmErrorPresenterFactory : ITypedFactory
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
        /// Creates an e3 alarms and errors app control presenter. 
        /// </summary>
        /// <param name="view">Provides access to the user interface events</param>
        /// <returns>A presenter instance that is injected with view access.</returns>
        E3AlarmsErrorsPresenter CreateE3AlarmsErrorsAppControlPresenter(IE3AlarmsErrorsView view);

        /// <summary>
        /// Creates a pattern single port alarms errors app control presenter. 
        /// </summary>
        /// <param name="view">Provides access to the user interface events</param>
        /// <returns>A presenter instance that is injected with view access.</returns>
        PatternSinglePortAlarmsErrorsPresenter CreatePatternSinglePortAlarmsErrorsAppControlPresenter(IPatternSinglePortAlarmsErrorsView view);
    }
}
