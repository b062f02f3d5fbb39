using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    /// <summary>
    /// Models for the global status indicator: test statistics, alarm summary and expert verdict.
    /// </summary>
    public interface IGlobalStatusIndicatorModelProvider : IModelProvider
    {
        /// <summary>
        /// Settable so the layout can record whether the full-page alarm indicator has been loaded.
        /// </summary>
        bool IsFullPageAlarmIndicatorLoaded { get; set; }

        /// <summary>
        /// Gets TestStatistic object that wraps RepeatCount and TotalTestTime attributes.
        /// </summary>
        ITestStatistic TestStatisticModel { get; }

        /// <summary>
        /// Gets AlarmSummary object that wraps RS/MS/LS counts for data alarms, sum status counts for data alarms.
        /// </summary>
        IAlarmSummary AlarmSummaryModel { get; }

        /// <summary>
        /// Gets Verdict object that wraps YesNo and Count (for attempted rePnseq) attributes.
        /// </summary>
        IExpertModeStatistic ExpertModeStatisticModel { get; }

        /// <summary>
        /// These flags tell callers whether the alarm model and the verdict model apply to the
        /// current scenario.
        /// </summary>
        bool IsAlarmSupported { get; }

        bool IsVerdictSupported { get; }
    }
}
