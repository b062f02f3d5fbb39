using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    /// <summary>
    /// View items for the pattern BERT alarms report: a pattern loss alarm and a list of BERT
    /// alarms.
    /// </summary>
    public interface IPatternBertAlarmsReportView: IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem PatternLossAlarm { get; }

        IAlarmListViewViewItem BertAlarms { get; } 
    }
}
