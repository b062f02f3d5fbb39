/*
 * Errors view with Bpv and Exz appendage items; the test mode is set from outside and cannot be
 * read back.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IInterfaceErrorsView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem BpvErrorViewItem { get; }
        IAlarmErrorAppendageViewItem ExzErrorViewItem { get; }
        InterfaceAlarmsErrorsCurrentTestMode CurrentTestMode { set; }
    }
}
