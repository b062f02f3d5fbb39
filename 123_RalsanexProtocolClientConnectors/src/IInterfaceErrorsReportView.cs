/*
 * Errors report view with BpvOrCv and Exz items, an error list, and a write-only CurrentTestMode
 * setter.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
	public interface IInterfaceErrorsReportView : IApplicationViewContent
	{
		IAlarmErrorAppendageViewItem BpvOrCvError { get; }
		IAlarmErrorAppendageViewItem ExzError { get; }
		InterfaceAlarmsErrorsCurrentTestMode CurrentTestMode { set; }
		IAlarmListViewViewItem InterfaceErrors { get; }
	}

}
