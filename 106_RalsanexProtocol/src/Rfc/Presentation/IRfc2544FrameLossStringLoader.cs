/*
 * Declares the captions of the frame loss test view: test time and maximum rate settings, live
 * progress, frame counters, status, step and percent headings. Lookups translate unit, bandwidth
 * unit, status message, test state and data size unit values.
 */
using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public interface IRfc2544FrameLossStringLoader : IStringLoader
    {
        string TestTime { get; }
        string MaximumRate { get; }
        string MaximumRateAbbrev { get; }
        string ElapsedTime { get; }
        string TransmitRate { get; }
        string TransmittedFrames { get; }
        string ReceivedFrames { get; }
        string LostFrames { get; }
        string ResultsIn { get; }
        string StatusMessage { get; }
        string CurrentStep { get; }
        string DisplayedStep { get; }
        string UnitPercent { get; }
        string FrameLossTestTime { get; }
        string FrameLossMaxRate { get; }

        string GetRfcUnitItem(string rfcUnit);
        string GetBandwidthUnitItem(BandwidthRateUnit bandwidthRateUnit);
        /// <summary>
        /// Builds a caption from a frame size and the rate it was tested at; it is the only lookup
        /// here that takes numbers instead of a key string.
        /// </summary>
        string GetFrameSizeAtTestedRate(int frameSize, double testedRate);
        string GetStatusMessageItem(string statusMessage);
        string GetTestStateItem(string testState);
        string GetDataSizeUnitItem(string dataSizeUnit);
    }
}
