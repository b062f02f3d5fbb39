/*
 * Adds to IStringLoader the labels a throughput test reads, such as test time, rates, frame counts
 * and trial progress. It also declares five lookups, each mapping one string key to display text:
 * unit, status message, test state, data size unit or layer.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public interface IRfc2544ThroughputStringLoader : IStringLoader
    {
        string TestTime { get; }
        string Accuracy { get; }
        string NumberOfValidation { get; }
        string MaximumRate { get; }
        string MaximumRateAbbrev { get; }
        string TransmitRate { get; }
        string TransmittedFrames { get; }
        string ReceivedFrames { get; }
        string LostFrames { get; }
        string CurrentTrial { get; }
        string CurrentValidation { get; }
        string StatusMessage { get; }
        string ElapsedTime { get; }
        string ResultsIn { get; }
        string Layer { get; }
        /// <summary>
        /// ThroughputTestTime and ThroughputMaximumRateAbbrev are separate members from TestTime
        /// and MaximumRateAbbrev, so each can return its own text.
        /// </summary>
        string ThroughputTestTime { get; }
        string ThroughputMaximumRateAbbrev { get; }

        string GetRfcUnitItem(string rfcUnit);
        string GetStatusMessageItem(string statusMessage);
        string GetTestStateItem(string testState);
        string GetDataSizeUnitItem(string dataSizeUnit);
        string GetRfcLayerItem(string rfcLayer);
    }
}
