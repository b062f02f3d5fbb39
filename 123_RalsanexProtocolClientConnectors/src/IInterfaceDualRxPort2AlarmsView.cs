/*
 * Alarms view holding only Los and Frequency items; IInterfaceAlarmsView adds the Loc item on top.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IInterfaceDualRxPort2AlarmsView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem LosAlarmViewItem { get; }
        IAlarmErrorAppendageViewItem FrequencyAlarmViewItem { get; }
    }
}
