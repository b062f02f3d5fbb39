using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    /// <summary>
    /// Dual-receiver version of the pattern BERT alarms view, with its own pattern loss alarm and
    /// alarm list for port 1 and for port 2.
    /// </summary>
    public interface IPatternBertDualRxAlarmsReportView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem P1PatternLossAlarm { get; }

        IAlarmErrorAppendageViewItem P2PatternLossAlarm { get; }

        IAlarmListViewViewItem P1BertAlarms { get; }

        IAlarmListViewViewItem P2BertAlarms { get; }
    }
}
