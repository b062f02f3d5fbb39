/*
 * Declares the latency test view captions: test time, trials, maximum rate, a copy-from-throughput
 * option, progress and status headings, and mode. Lookups translate unit, status message, test
 * state, mode and data size unit strings.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public interface IRfc2544LatencyStringLoader : IStringLoader
    {
        string TestTime { get; }
        string NumberOfTrials { get; }
        string MaximumRate { get; }
        string MaximumRateAbbrev { get; }
        string CopyFromThroughputTest { get; }
        string ElapsedTime { get; }
        string TransmitRate { get; }
        string CurrentTrial { get; }
        string ResultsIn { get; }
        string Mode { get; }
        string StatusMessage { get; }
        string LatencyMaximumRateAbbrev { get; }
        string LatencyTestTime { get; }
        string GetRfcUnitItem(string rfcUnit);
        string GetStatusMessageItem(string statusMessage);
        string GetTestStateItem(string testState);
        string GetModeItem(string mode);
        string GetDataSizeUnitItem(string dataSizeUnit);

    }
}
