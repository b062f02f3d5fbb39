/*
 * Composite view over the alarms and errors subviews; CurrentTestMode is write-only, as in
 * IInterfaceErrorsView, while IInterfaceAlarmsView has no such setter.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IInterfaceAlarmsErrorsView : IApplicationViewContent
    {
        IInterfaceAlarmsView InterfaceAlarmsView { get; }
        IInterfaceErrorsView InterfaceErrorsView { get; }

        InterfaceAlarmsErrorsCurrentTestMode CurrentTestMode { set; }
    }
}
