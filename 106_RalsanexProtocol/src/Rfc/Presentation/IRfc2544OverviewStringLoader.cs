/*
 * Declares the RFC 2544 overview captions. These include a status caption for each subtest
 * including the dual test, frame size settings, and pass/fail mode. They also include a
 * restore-defaults caption with its message, rate and frame count headings, and local-to-remote,
 * remote-to-local and round-trip captions.
 */
using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public interface IRfc2544OverviewStringLoader : IStringLoader
    {
        string ThroughputStatus { get; }
        string DualTestStatus { get; }
        string BackToBackStatus { get; }
        string FrameLossStatus { get; }
        string LatencyStatus { get; }
        string FrameSize { get; }
        string FrameSizeDistribution { get; }
        string PassFailModeAll { get; }
        string RestoreRfc2544Defaults { get; }
        string RestoreRfc2544DefaultsMessage { get; }
        string RateUnit { get; }
        string TransmitRate { get; }
        string NbOfFrames { get; }
        string LocalToRemote { get; }
        string RemoteToLocal { get; }
        string RoundTrip { get; }

        /// <summary>
        /// Lookups translate bandwidth unit, frame size distribution, test state, unit and data
        /// size unit values into display text.
        /// </summary>
        string GetBandwidthUnitItem(BandwidthRateUnit bandwidthRateUnit);
        string GetFrameSizeDistributionItem(string frameSizeDistribution);
        string GetTestStateItem(string testState);
        string GetRfcUnitItem(string rfcUnit);
        string GetDataSizeUnitItem(string dataSizeUnit);
        /// <summary>
        /// Takes the Rsc mode as a string, not as the ERscMode enum.
        /// </summary>
        string GetRscModeItem(string rscModeItem);

    }
}
