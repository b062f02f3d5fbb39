/*
 * Declares the display strings for the EtherSam overview. These are fixed captions and column
 * headers, lookups that map a value code or a SuiConversion bandwidth unit to text, and one
 * property per global SAT test status. A view shows the current test state by reading the matching
 * SatGlobalStatus property, so a status with no property here gets no caption from this interface.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public interface IEtherSamOverviewStringLoader : IStringLoader
    {
        /// <summary>
        /// The properties ending in Header are column headings, kept apart from like-named status
        /// captions such as ThroughputStatus or FrameLossStatus.
        /// </summary>
        string ThroughputStatus { get; }
        string SecondsPerService { get; }
        string TestDuration { get; }
        string DualTestStatus { get; }
        string BackToBackStatus { get; }
        string FrameLossStatus { get; }
        string LatencyStatus { get; }
        string FrameSize { get; }
        string FrameSizeDistribution { get; }
        string PassFailModeAll { get; }
        string TransmitRate { get; }
        string NbOfFrames { get; }
        string LocalToRemote { get; }
        string RemoteToLocal { get; }
        string DirectionCoupling { get; }
        string DirectionHeader { get; }
        string FrameLossHeader { get; }
        string RTLHeader { get; }
        string ThroughputHeader { get; }
        string AvgThroughputHeader { get; } 
        string ServiceVerdictHeader { get; }
        string SLAVerdictHeader { get; }
        string MaxJitterHeader { get; }
        string RestoreEtherSamDefaults { get; }
        string RestoreEtherSamDefaultsMessage { get; }

        /// <summary>
        /// Apart from GetBandwidthUnitItem, every lookup here takes a string code, and the text for
        /// an unrecognised code is up to the implementation.
        /// </summary>
        string GetBandwidthUnitItem(SuiConversion.BandwidthRateUnit bandwidthRateUnit);

        string GetFrameSizeDistributionItem(string frameSizeDistribution);

        string GetTestStateItem(string testState);

        string GetRfcUnitItem(string rfcUnit);

        string GetDataSizeUnitItem(string dataSizeUnit);

        string GetRscModeItem(string rscModeItem);

        /// <summary>
        /// Several stages have both a SingleService and a MultiService caption, such as
        /// LatchingStatistics and Evaluating, so a caller picks by test mode. Each Aborted caption
        /// names a distinct stop cause.
        /// </summary>
        string SatGlobalStatusAbortedMacResolution { get; }

        string SatGlobalStatusStartingSatStateMachine { get; }

        string SatGlobalStatusFinishedHadNothingToDo { get; }

        string SatGlobalStatusAbortedLinkDown { get; }

        string SatGlobalStatusAbortedLossOfSignal { get; }

        string SatGlobalStatusAbortedStartIterationExpired { get; }

        string SatGlobalStatusWaitingIterationStartSingleService { get; }

        string SatGlobalStatusWaitingTrafficReceptionSingleService { get; }

        string SatGlobalStatusWaitingIterationEndSingleService { get; }

        string SatGlobalStatusConfiguringServiceSingleService { get; }

        string SatGlobalStatusCompleted { get; }

        string SatGlobalStatusConfiguringServicesMultiService { get; }

        string SatGlobalStatusAnalyzingServicesMultiService { get; }

        string SatGlobalStatusWaitingTrafficEndingMultiService { get; }

        string SatGlobalStatusEvaluatingServiceSingleService { get; }

        string SatGlobalStatusWaitingTransmissionMultiService { get; }

        string SatGlobalStatusAbortedConnectionLoss { get; }

        string SatGlobalStatusAbortedUserStopped { get; }

        string SatGlobalStatusLatchingStatisticsSingleService { get; }

        string SatGlobalStatusLatchingStatisticsMultiService { get; }

        string SatGlobalStatusEvaluatingServicesMultiService { get; }

        string SatGlobalStatusAbortedBecauseOfSynchronizationError { get; }

        string ServiceConfigurationTestName { get; }

        string ServicePerformanceTestName { get; }

        string ServiceNameColumnHeader { get; }

        string SatStep { get; }

        /// <summary>
        /// Pass and fail are separate properties rather than a lookup, so a caller branches on the
        /// verdict itself.
        /// </summary>
        string SatTestVerdictStatusPass { get; }

        string SatTestVerdictStatusFail { get; }

        string SubTestDisabled { get; }

        string NotMeasurable { get; }
    }
}
