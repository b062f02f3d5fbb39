/*
 * Extends the port-2 alarms view with the Loc alarm item, which that view lacks.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IInterfaceAlarmsView : IInterfaceDualRxPort2AlarmsView
    {
        IAlarmErrorAppendageViewItem LocAlarmViewItem { get; }
    }
}
