/*
 * Report view for interface alarms: appendage items for the Los, Frequency and Loc alarms, plus an
 * alarm list item.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
	public interface IInterfaceAlarmsReportView : IApplicationViewContent
	{
		IAlarmErrorAppendageViewItem LosAlarm { get; }
		IAlarmErrorAppendageViewItem FrequencyAlarm { get; }
		IAlarmErrorAppendageViewItem LocAlarm { get; }
		IAlarmListViewViewItem InterfaceAlarms { get; }
	}

}
