/*
 * Lane alarms/errors view: two label texts, plus appendage items for the Los, Frequency and Loc
 * alarms, the same three as the single-port alarms report.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface ILanesAlarmsErrorsView : IApplicationViewContent
    {
        ITextViewItem AlarmsLbl { get; }
        ITextViewItem AlarmsSecondsLbl { get; }
        IAlarmErrorAppendageViewItem LosAlm { get; }
        IAlarmErrorAppendageViewItem FrequencyAlm { get; }
        IAlarmErrorAppendageViewItem LocAlm { get; }
    }
}
