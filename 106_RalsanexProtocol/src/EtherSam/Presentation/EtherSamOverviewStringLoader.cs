using System;
using System.Text;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
namespace Ralsanex.Protocol.EtherSam.Presentation
{
    /// <summary>
    /// Class used to retreive all strings concerning Ethersam report.
    /// </summary>
    public class EtherSamOverviewStringLoader : StringLoader, IEtherSamOverviewStringLoader
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="globalizationServices">Global service allowing to construct the string loader</param>
        public EtherSamOverviewStringLoader(IGlobalizationServices globalizationServices)
            : base(globalizationServices)
        {
        }

        #region IEtherSamOverviewStringLoader Members
        /// <summary>
        /// This method returns the localized Throughput status text.
        /// </summary>
        public string ThroughputStatus
        {
            get
            {
                // The text comes from the Rfc language resources rather than EtherSam, so it
                // matches the labels used by the Rfc test screens.
                return this.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeThroughput");
            }
        }
        /// <summary>
        /// This method returns the localized seconds per service text.
        /// </summary>
        public string SecondsPerService
        {
            get
            {
                // Read from the EtherSam resources; the key spells "perService" in lowercase and
                // has to match that resource entry exactly.
                return this.GetString(LanguageEtherSam.ID, "EtherSam.SecondsperService");
            }
        }
        /// <summary>
        /// This method returns the localized test duration text.
        /// </summary>
        public string TestDuration
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.TestDuration");
            }
        }
        /// <summary>
        /// Gets the back to back test tupe string, localized
        /// </summary>
        public string BackToBackStatus
        {
            get
            {
                // Shares the Rfc test type key, so renaming it in the resources also changes the
                // Rfc screens.
                return this.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeBackToBack");
            }
        }
        /// <summary>
        /// This method returns the localized Frame loss test text.
        /// </summary>
        public string FrameLossStatus
        {
            get
            {
                // Shares the Rfc test type key with the Rfc application.
                return this.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeFrameLoss");
            }
        }
        /// <summary>
        /// This method returns the localized Latency test text.
        /// </summary>
        public string LatencyStatus
        {
            get
            {
                // Shares the Rfc test type key with the Rfc application.
                return this.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeLatency");
            }
        }
        /// <summary>
        /// This method returns the localized Frame lenght text.
        /// </summary>
        public string FrameSize
        {
            get
            {
                // Combines two resources from different language sets, with the byte unit placed
                // in parentheses after the label, for example "Frame Size (Bytes)".
                return String.Format("{0} ({1})", this.GetString(LanguageRfc.ID, "Rfc.Config.FrameSize"), this.GetString(LanguageDesign.ID, "Design.Common.Bytes"));
            }
        }
        /// <summary>
        /// This method returns the localized Frame Size Distribution text.
        /// </summary>
        public string FrameSizeDistribution
        {
            get
            {
                // Uses the Rfc configuration key, so the wording stays the same in both
                // applications.
                return this.GetString(LanguageRfc.ID, "Rfc.Config.FrameSizeDistribution");
            }
        }
        /// <summary>
        /// This method returns the localized Pass-fail test mode, for all tests text.
        /// </summary>
        public string PassFailModeAll
        {
            get
            {
                // Uses the single Rfc pass/fail mode key; this label covers all tests together.
                return this.GetString(LanguageRfc.ID, "Rfc.Config.PassFailMode");
            }
        }
        /// <summary>
        /// This method returns the localized Transmit Rate text.
        /// </summary>
        public string TransmitRate
        {
            get
            {
                return this.GetString(LanguageRfc.ID, "Rfc.Common.TransmitRate");
            }
        }
        /// <summary>
        /// This method returns the localized Nb Of Frames text.
        /// </summary>
        public string NbOfFrames
        {
            get
            {
                // The key lives under the Rfc unit group, not under the Design units.
                return this.GetString(LanguageRfc.ID, "Rfc.Config.Unit.NbOfFrames");
            }
        }
        /// <summary>
        /// Gets the back 'Restore EtherSAM default' string, localized
        /// </summary>
        public string RestoreEtherSamDefaults
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.RestoreEtherSAMDefaults");
            }
        }
        /// <summary>
        /// Gets the back 'Restore EtherSAM default' message, localized
        /// </summary>
        public string RestoreEtherSamDefaultsMessage
        {
            get
            {
                // This is the message body that goes with the RestoreEtherSamDefaults caption read
                // from the same resource set.
                return this.GetString(LanguageEtherSam.ID, "EtherSam.RestoreEtherSAMDefaults.Message");
            }
        }
        /// <summary>
        /// Get the unit provided in parameter, reverved on elements displayed on screen
        /// </summary>
        /// <param name="bandwidthRateUnit">Unit to retrieve from resources</param>
        public string GetBandwidthUnitItem(SuiConversion.BandwidthRateUnit bandwidthRateUnit)
        {
            // The key is built from the enum member name, so renaming a BandwidthRateUnit member
            // also requires a matching "Design.Unit." resource entry.
            return this.GetString(LanguageDesign.ID,
                                    string.Format("Design.Unit.{0}", bandwidthRateUnit.ToString()));
        }

        /// <summary>
        /// Get the Frame size distrituion item, for the name provided in parameter
        /// </summary>
        /// <param name="frameSizeDistribution">Name of the  frame size distribution to retrieve</param>
        public string GetFrameSizeDistributionItem(string frameSizeDistribution)
        {
            // The key is built from the caller's text exactly as given, so that text must match a
            // resource suffix character for character, including case.
            return this.GetString(LanguageRfc.ID,
                                    string.Format("Rfc.Config.Distribution.{0}", frameSizeDistribution));
        }
        /// <summary>
        /// Get the test state item, for the name provided in parameter
        /// </summary>
        /// <param name="testState">Name of the  state to retrieve</param>
        public string GetTestStateItem(string testState)
        {
            // The key is built from the caller's state name under "Rfc.TestType.", which is the
            // same prefix the fixed test type properties above use.
            return this.GetString(LanguageRfc.ID,
                                    string.Format("Rfc.TestType.{0}", testState));
        }
        /// <summary>
        /// Get the unit provided in parameter, reverved on elements displayed on screen
        /// </summary>
        /// <param name="rfcUnit">Unit to retrieve from resources</param>
        public string GetRfcUnitItem(string rfcUnit)
        {
            // Shares the "Design.Unit." prefix with the bandwidth and data size lookups, so all
            // three read from one pool of unit names.
            return this.GetString(LanguageDesign.ID,
                                    string.Format("Design.Unit.{0}", rfcUnit));
        }
        /// <summary>
        /// Get the unit item corresponding to the provided parameter
        /// </summary>
        /// <param name="dataSizeUnit">Data size unit to get, as a string</param>
        public string GetDataSizeUnitItem(string dataSizeUnit)
        {
            // Uses the same key pattern as GetRfcUnitItem; only the kind of value the caller
            // passes in differs.
            return this.GetString(LanguageDesign.ID,
                                    string.Format("Design.Unit.{0}", dataSizeUnit));
        }
        /// <summary>
        /// This method returns the localized Dual test status text.
        /// </summary>
        public string DualTestStatus
        {
            get
            {
                return this.GetString(LanguageRfc.ID, "Rfc.BiDirectionalDualTest");
            }
        }
        /// <summary>
        /// This method returns the localized Local to Remote text.
        /// </summary>
        public string LocalToRemote
        {
            get
            {
                return this.GetString(LanguageRfc.ID, "Rfc.LocalToRemote");
            }
        }
        /// <summary>
        /// This method returns the localized Remote to Local text.
        /// </summary>
        public string RemoteToLocal
        {
            get
            {
                return this.GetString(LanguageRfc.ID, "Rfc.RemoteToLocal");
            }
        }

        /// <summary>
        /// This method returns the localized direction coupling text.
        /// </summary>
        public string DirectionCoupling
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.DirectionCoupling");
            }
        }

        /// <summary>
        /// This method returns the localized Direction header text.
        /// </summary>
        public string DirectionHeader
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.DirectionHeader");
            }
        }

        /// <summary>
        /// This method returns the localized Frame Loss header text.
        /// </summary>
        public string FrameLossHeader
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.FrameLossHeader");
            }
        }

        /// <summary>
        /// This method returns the localized RTL header text.
        /// </summary>
        public string RTLHeader
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.RTLHeader");
            }
        }

        /// <summary>
        /// This method returns the localized Througput header text.
        /// </summary>
        public string ThroughputHeader
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.ThroughputHeader");
            }
        }

        /// <summary>
        /// This method returns the localized Average througput header text.
        /// </summary>
        public string AvgThroughputHeader
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.AvgThroughputHeader");
            }
        }

        /// <summary>
        /// This method returns the localized service verdict header text.
        /// </summary>
        public string ServiceVerdictHeader
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.ServiceVerdictHeader");
            }
        }

        /// <summary>
        /// This method returns the localized SLA verdict header text.
        /// </summary>
        public string SLAVerdictHeader
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.SLAVerdictHeader");
            }
        }
        /// <summary>
        /// This method returns the localized Max jitter header text.
        /// </summary>
        public string MaxJitterHeader
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.MaxJitterHeader");
            }
        }

        /// <summary>
        /// Gets RSC mode item string from resources
        /// </summary>
        /// <param name="rscModeItem">EtherSAM segmentation mode to get the string from</param>
        public string GetRscModeItem(string rscModeItem)
        {
            // The mode name is appended directly after "Rfc.ERscMode.", so an empty name produces
            // a key that ends in a dot.
            return this.GetString(LanguageRfc.ID, "Rfc.ERscMode." + rscModeItem);
        }

        /// <summary>
        /// This method returns the localized Sat Global status Abort MAC text.
        /// </summary>
        public string SatGlobalStatusAbortedMacResolution
        {
            get
            {
                // This global status reuses the text of the unresolved addresses message rather
                // than a status-specific key.
                return this.GetString(LanguageEtherSam.ID, "EtherSam.Unresolvedaddresses");
            }
        }
        /// <summary>
        /// This method returns the localized Sat Global status starting  text.
        /// </summary>
        public string SatGlobalStatusStartingSatStateMachine
        {
            get
            {
                // Several states read the same "Running" key, so changing that resource changes
                // every one of them.
                return this.GetString(LanguageEtherSam.ID, "EtherSam.Running");
            }
        }
        /// <summary>
        /// This method returns the localized Sat Global status finished had nothing to do  text.
        /// </summary>
        public string SatGlobalStatusFinishedHadNothingToDo
        {
            get
            {
                // The "nothing to do" state is shown to the user as the no test enabled message.
                return this.GetString(LanguageEtherSam.ID, "EtherSam.NoTestEnabled");
            }
        }
        /// <summary>
        /// This method returns the localized Sat Global status Abort link down  text.
        /// </summary>
        public string SatGlobalStatusAbortedLinkDown
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.LinkdownAlarm");
            }
        }
        /// <summary>
        /// This method returns the localized Sat Global status abort loss of signal  text.
        /// </summary>
        public string SatGlobalStatusAbortedLossOfSignal
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.LOSAlarm");
            }
        }
        /// <summary>
        /// This method returns the localized Sat Global status abort start iteration expired  text.
        /// </summary>
        public string SatGlobalStatusAbortedStartIterationExpired
        {
            get
            {
                // An expired start iteration is reported as a timeout during execution.
                return this.GetString(LanguageEtherSam.ID, "EtherSam.Timeoutduringexecution");
            }
        }
        /// <summary>
        /// This method returns the localized Sat Global status waiting iteration start single service  text.
        /// </summary>
        public string SatGlobalStatusWaitingIterationStartSingleService
        {
            get
            {
                // Waiting states are not distinguished for the user; they all read the shared
                // "Running" key.
                return GetString(LanguageEtherSam.ID, "EtherSam.Running");
            }
        }
        /// <summary>
        /// This method returns the localized Sat Global status waiting traffic reception single service  text.
        /// </summary>
        public string SatGlobalStatusWaitingTrafficReceptionSingleService
        {
            get
            {
                return GetString(LanguageEtherSam.ID, "EtherSam.Running");
            }
        }
        /// <summary>
        /// This method returns the localized Sat Global status waiting iteration end single service  text.
        /// </summary>
        public string SatGlobalStatusWaitingIterationEndSingleService
        {
            get
            {
                return GetString(LanguageEtherSam.ID, "EtherSam.Running");
            }
        }
        /// <summary>
        /// This method returns the localized Sat Global status configuring service single service  text.
        /// </summary>
        public string SatGlobalStatusConfiguringServiceSingleService
        {
            get
            {
                // Configuring, evaluating and latching states all read the shared "DataTransfer"
                // key.
                return GetString(LanguageEtherSam.ID, "EtherSam.DataTransfer");
            }
        }
        /// <summary>
        /// This method returns the localized Sat Global status completed  text.
        /// </summary>
        public string SatGlobalStatusCompleted
        {
            get
            {
                return GetString(LanguageEtherSam.ID, "EtherSam.Completed");
            }
        }
        /// <summary>
        /// This method returns the localized Sat Global status configuring services multi services  text.
        /// </summary>
        public string SatGlobalStatusConfiguringServicesMultiService
        {
            get
            {
                return GetString(LanguageEtherSam.ID, "EtherSam.DataTransfer");
            }
        }
        /// <summary>
        /// This method returns the localized Sat Global status analyzing services multi services text.
        /// </summary>
        public string SatGlobalStatusAnalyzingServicesMultiService
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.Running");
            }
        }
        /// <summary>
        /// This method returns the localized Sat Global status waiting traffic ending multi service  text.
        /// </summary>
        public string SatGlobalStatusWaitingTrafficEndingMultiService
        {
            get
            {
                return GetString(LanguageEtherSam.ID, "EtherSam.Running");
            }
        }
        /// <summary>
        /// This method returns the localized Sat Global status evaluating service single service  text.
        /// </summary>
        public string SatGlobalStatusEvaluatingServiceSingleService
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.DataTransfer");
            }
        }
        /// <summary>
        /// This method returns the localized Sat Global status waiting transmission multi service  text.
        /// </summary>
        public string SatGlobalStatusWaitingTransmissionMultiService
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.Running");
            }
        }
        /// <summary>
        /// This method returns the localized Sat Global status abord connection loss  text.
        /// </summary>
        public string SatGlobalStatusAbortedConnectionLoss
        {
            get
            {
                // A connection loss is shown as the connection failed message.
                return this.GetString(LanguageEtherSam.ID, "EtherSam.DTSconnectionfailed");
            }
        }
        /// <summary>
        /// This method returns the localized Sat Global status aborted user stopped  text.
        /// </summary>
        public string SatGlobalStatusAbortedUserStopped
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.Stopped");
            }
        }
        /// <summary>
        /// This method returns the localized Sat Global status latching statistics  single service text.
        /// </summary>
        public string SatGlobalStatusLatchingStatisticsSingleService
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.DataTransfer");
            }
        }
        /// <summary>
        /// This method returns the localized Sat Global status latching statistics Multi service  text.
        /// </summary>
        public string SatGlobalStatusLatchingStatisticsMultiService
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.DataTransfer");
            }
        }
        /// <summary>
        /// This method returns the localized Sat Global status evaluating services, multi services  text.
        /// </summary>
        public string SatGlobalStatusEvaluatingServicesMultiService
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.DataTransfer");
            }
        }
        /// <summary>
        /// This method returns the localized Sat Global status invalid configuration  text.
        /// </summary>
        public string SatGlobalStatusAbortedBecauseOfSynchronizationError
        {
            get
            {
                // This property is named for a synchronization error but reads the invalid
                // configuration text.
                return this.GetString(LanguageEtherSam.ID, "EtherSam.InvalidConfiguration");
            }
        }
        /// <summary>
        /// This method returns the localized Service Configuration test name text.
        /// </summary>
        public string ServiceConfigurationTestName
        {
            get
            {
                // The Service Configuration test name reads the "NetworkConfig" key.
                return this.GetString(LanguageEtherSam.ID, "EtherSam.NetworkConfig");
            }
        }

        /// <summary>
        /// This method returns the localized Service Performance test name text.
        /// </summary>
        public string ServicePerformanceTestName
        {
            get
            {
                // The Service Performance test name reads the "Services" key.
                return this.GetString(LanguageEtherSam.ID, "EtherSam.Services");
            }
        }
        /// <summary>
        /// This method returns the localized Service name column header text.
        /// </summary>
        public string ServiceNameColumnHeader
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.ServiceNameColumnHeader");
            }
        }
        /// <summary>
        /// This method returns the localized Sat step text.
        /// </summary>
        public string SatStep
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.SatStep");
            }
        }
        /// <summary>
        /// Gets SAT Test verdict status string from resources, pass
        /// </summary>
        public string SatTestVerdictStatusPass
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.Pass");
            }
        }
        /// <summary>
        /// Gets SAT Test verdict status string from resources, fail
        /// </summary>
        public string SatTestVerdictStatusFail
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.Fail");
            }
        }
        /// <summary>
        /// Gets the subtests 'disabled' string, localized
        /// </summary>
        public string SubTestDisabled
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.SubtestDisabled");
            }
        }
        /// <summary>
        /// Gets the 'not measurable' string, localized
        /// </summary>
        public string NotMeasurable
        {
            get
            {
                return this.GetString(LanguageEtherSam.ID, "EtherSam.Status.NotMeasurable");
            }
        }
        #endregion
    }
}
