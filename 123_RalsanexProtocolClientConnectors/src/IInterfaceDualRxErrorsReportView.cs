/*
 * Dual-port errors report view: P1 and P2 each have a BpvOrCv item, an Exz item and an error list,
 * unlike the alarms report view, where the two ports differ.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IInterfaceDualRxErrorsReportView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem P1BpvOrCvError { get; }
        IAlarmErrorAppendageViewItem P1ExzError { get; }
        IAlarmListViewViewItem P1InterfaceErrors { get; }
        IAlarmErrorAppendageViewItem P2BpvOrCvError { get; }
        IAlarmErrorAppendageViewItem P2ExzError { get; }
        IAlarmListViewViewItem P2InterfaceErrors { get; }
    }
}
