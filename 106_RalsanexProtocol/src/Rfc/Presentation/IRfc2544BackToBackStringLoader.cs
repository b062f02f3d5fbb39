/*
 * Declares the captions of the back-to-back test view. These cover burst duration and trial
 * settings, live progress such as elapsed time, transmit rate and current trial, frame counters,
 * and result headings.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public interface IRfc2544BackToBackStringLoader : IStringLoader
    {
        string MaxBurstDuration { get; }
        string MaxBurst { get; }
        string Accuracy { get; }
        string NumberOfTrials { get; }
        string MaximumRateAbbrev { get; }
        string StatusMessage { get; }
        string ElapsedTime { get; }
        string TransmitRate { get; }
        string CurrentTrial { get; }
        string TransmittedFrames { get; }
        string ReceivedFrames { get; }
        string LostFrames { get; }
        string ResultsIn { get; }
        string BackToBackMaxBurstDuration { get; }
        string Layer { get; }

        /// <summary>
        /// Each lookup here maps a raw string (unit, status message, test state, data size unit or
        /// layer) to its display text.
        /// </summary>
        string GetRfcUnitItem(string rfcUnit);
        string GetStatusMessageItem(string statusMessage);
        string GetTestStateItem(string testState);
        string GetDataSizeUnitItem(string dataSizeUnit);
        string GetRfcLayerItem(string rfcLayer);
    }
}
