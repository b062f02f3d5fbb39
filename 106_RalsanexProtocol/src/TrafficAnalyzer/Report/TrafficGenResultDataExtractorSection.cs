/*
 * Builds the results part of a traffic generator test summary. All of the work runs in the
 * constructor. It fetches instance 1 of six page models, refreshes each one, and then writes the
 * sections in a fixed order: time and status, throughput, frame loss, out of sequence, jitter and
 * latency. Each section picks a pass/fail result, sometimes by a configured criterion or threshold
 * unit, then passes it through GetResult and GetValidValueFromMDF. It writes that result with
 * numeric values and their display states. Throughput is written per stream: the first stream
 * fills the existing nodes, and each later stream calls CloneGroup before writing its own values.
 */
#region

using System;
using System.Collections.ObjectModel;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.A300.Ethernet;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.TestCaseHandler.DataExtractor;
using Ralsanex.Protocol.TestCaseHandler.Presentation;
using Ralsanex.Protocol.TrafficAnalyzer.Presentation;

#endregion

namespace Ralsanex.Protocol.TrafficAnalyzer.Report
{
    public class TrafficGenResultDataExtractorSection : TestResultsDataExtractorSection
    {
        #region Private Members

        /// <summary>
        /// Used only by GetFormattedThroughputValue to turn throughput numbers into strings.
        /// </summary>
        private readonly DoubleFormatter m_doubleFormatter = new DoubleFormatter(3, true);
        private readonly ExpertModePageModel m_expertModePageModel;
        private readonly TrafficGenConfigPageModel m_trafficGenConfigPageModel;

        private readonly IScenarioUIElementsProvider m_scenarioUIElementsProvider;
        private readonly EthernetPortPageModel m_portPageModel;
        private readonly TestStatisticsPageModel m_testStatisticsPageModel;
        private readonly TrafficGenResultPageModel m_trafficGenResultPageModel;
        private readonly TrafficGenThroughputPageModel m_trafficGenThroughputPageModel;

        /// <summary>
        /// Shared scratch value passed between the GetValidValueFromMDF and SetTestSummaryNode
        /// calls of every section; each section assigns it before writing, except where a switch
        /// matches no case.
        /// </summary>
        private string m_strNodeValue = string.Empty;

        #endregion

        #region Constructors

        /// <summary>
        /// The page models must already hold final results when this object is built, because every
        /// node is written here and nothing is rewritten later. m_scenarioUIElementsProvider is
        /// assigned before the section calls because the throughput section reads it.
        /// </summary>
        public TrafficGenResultDataExtractorSection(IScenarioUIElementsProvider scenarioUIElementsProvider, IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            var trafficGenResultPageModelID = new PageModelID(typeof (TrafficGenResultPageModel), 1);
            m_trafficGenResultPageModel = (TrafficGenResultPageModel) PageModelProvider.GetPageModel(trafficGenResultPageModelID);

            var trafficGenThroughputPageModelID = new PageModelID(typeof (TrafficGenThroughputPageModel), 1);
            m_trafficGenThroughputPageModel = (TrafficGenThroughputPageModel) PageModelProvider.GetPageModel(trafficGenThroughputPageModelID);

            var testStatisticsPageModelID = new PageModelID(typeof (TestStatisticsPageModel), 1);
            m_testStatisticsPageModel = (TestStatisticsPageModel) PageModelProvider.GetPageModel(testStatisticsPageModelID);

            var expertModePageModelID = new PageModelID(typeof (ExpertModePageModel), 1);
            m_expertModePageModel = (ExpertModePageModel) PageModelProvider.GetPageModel(expertModePageModelID);

            var trafficGenConfigPageModelID = new PageModelID(typeof (TrafficGenConfigPageModel), 1);
            m_trafficGenConfigPageModel = (TrafficGenConfigPageModel) PageModelProvider.GetPageModel(trafficGenConfigPageModelID);

            var portPageModelID = new PageModelID(typeof (EthernetPortPageModel), 1);
            m_portPageModel = (EthernetPortPageModel) PageModelProvider.GetPageModel(portPageModelID);

            m_scenarioUIElementsProvider = scenarioUIElementsProvider;

            // Each model is refreshed before any AddReportSection call reads it.
            m_testStatisticsPageModel.Update();
            m_expertModePageModel.Update();
            m_trafficGenResultPageModel.Update();
            m_trafficGenThroughputPageModel.Update();
            m_trafficGenConfigPageModel.Update();
            m_portPageModel.Update();

            // The sections run in this order and reuse m_strNodeValue one after another.
            AddReportSectionTimeStatusVerdict();
            AddReportSectionThroughput();
            AddReportSectionFrameLoss();
            AddReportSectionOutOfSequence();
            AddReportSectionJitter();
            AddReportSectionLatency();
        }

        /// <summary>
        /// Writes the start time, the duration (converted from the running timer by
        /// GetSecondsForDateString), the test status and the overall verdict.
        /// </summary>
        private void AddReportSectionTimeStatusVerdict()
        {
            TestSummaryHelper.GetInstance().SetTestSummaryNode("startTime", m_testStatisticsPageModel.StartTimeTyped.Value);
            m_strNodeValue = GetSecondsForDateString(m_testStatisticsPageModel.RunningTimer.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("durationSeconds", m_strNodeValue);
            m_strNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("testStatus", m_testStatisticsPageModel.TestCondition.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("testStatus", m_strNodeValue);

            // When expert mode is off, the verdict node holds the localized Disabled text instead
            // of a computed verdict.
            m_strNodeValue = m_expertModePageModel.ExpertModeStatusTyped.Value
                                 ? TestSummaryHelper.GetInstance().GetValidValueFromMDF("passFailVerdict", m_expertModePageModel.ExpertModeVerdictTyped.Value)
                                 : TestSummaryHelper.GetInstance().GetValidValueFromMDF("passFailVerdict", GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict.Disabled"));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("passFailVerdict", m_strNodeValue);
        }

        /// <summary>
        /// Returns an empty string for any rateUnit other than Percent. For Percent, the raw value
        /// is formatted unchanged when the current rate unit is also Percent. Otherwise the raw
        /// value is divided by one hundredth of the current line speed in bits per second. For
        /// example, at 100 Mbps the divisor is 1,000,000, so 50,000,000 becomes 50. Speeds not
        /// listed keep the undivided value.
        /// </summary>
        private string GetFormattedThroughputValue(double rawvalue, SuiConversion.BandwidthRateUnit rateUnit)
        {
            string formattedValue = string.Empty;
            switch (rateUnit)
            {
                case SuiConversion.BandwidthRateUnit.Percent:
                    // Default result, kept when the current unit is Percent or the speed matches
                    // no case below.
                    formattedValue = m_doubleFormatter.GetString(rawvalue);
                    if (m_scenarioUIElementsProvider.CurrentRateUnit != SuiConversion.BandwidthRateUnit.Percent)
                    {
                        switch (m_scenarioUIElementsProvider.CurrentSpeed)
                        {
                            case ESpeed.Speed100Mbps:
                                formattedValue = m_doubleFormatter.GetString(rawvalue / 1000000);
                                break;
                            case ESpeed.Speed10Mbps:
                                formattedValue = m_doubleFormatter.GetString(rawvalue / 100000);
                                break;
                            case ESpeed.Speed1Gbps:
                                formattedValue = m_doubleFormatter.GetString(rawvalue / 10000000);
                                break;
                            case ESpeed.Speed10Gbps:
                            case ESpeed.Speed10GbpsWan:
                                // Both 10 Gbps variants share the divisor 100,000,000.
                                formattedValue = m_doubleFormatter.GetString(rawvalue / 100000000);
                                break;
                        }
                    }

                    break;
            }

            return formattedValue;
        }

        private void AddReportSectionThroughput()
        {
            // Index 0 takes the best-performance verdict and index 1 the average one. For any
            // other index, the node gets whatever m_strNodeValue still holds from the verdict
            // section.
            switch (m_trafficGenConfigPageModel.ThroughputCriteria.SelectedIndex)
            {
                case 0: //Best performance
                    m_strNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamThroughputPassFailVerdict", GetResult(m_trafficGenThroughputPageModel.CurrentMainStreamVerdictTyped.Value));
                    break;
                case 1: //Average performance
                    m_strNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamThroughputPassFailVerdict", GetResult(m_trafficGenThroughputPageModel.AverageMainStreamVerdictTyped.Value));
                    break;
            }

            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamThroughputPassFailVerdict", m_strNodeValue, true);

            ReadOnlyCollection<TableRowDoubleModelelement> throughputRows = null;
            var isBackgroundSupported = IsTrafficGenBackgroundStreamSupported();
            // Mbps and Gbps both read the bps table. Any other unit leaves throughputRows null, so
            // only the verdict node above gets written.
            switch (m_scenarioUIElementsProvider.CurrentRateUnit)
            {
                case SuiConversion.BandwidthRateUnit.Percent:
                    throughputRows = m_trafficGenThroughputPageModel.ResultsTablePercent.Rows;
                    break;
                case SuiConversion.BandwidthRateUnit.Mbps:
                    throughputRows = m_trafficGenThroughputPageModel.ResultsTableBps.Rows;
                    break;
                case SuiConversion.BandwidthRateUnit.Gbps:
                    throughputRows = m_trafficGenThroughputPageModel.ResultsTableBps.Rows;
                    break;
            }

            // A null or empty table ends the section after the verdict node.
            if (throughputRows == null)
                return;

            if (throughputRows.Count <= 0)
                return;

            //We may have "n" streams, but all we want is the displayed ones
            var columnIndex = 0;
            // Counts the rows whose DisplayState is Editable. The stored value is converted to
            // long and then cast to DisplayState.
            foreach (var col in throughputRows)
            {
                var data = (DisplayState) Convert.ToInt64(col["DisplayState"]);
                if (data == DisplayState.Editable || data == DisplayState.Editable)
                    ++columnIndex;
            }

            // With background streams supported, the count plus one makes the loop below run once
            // per Editable row; for example, 3 Editable rows give columnIndex 4 and streams 1 to
            // 3. Without support, columnIndex is 2, so only stream 1 is reported.
            if (isBackgroundSupported)
                ++columnIndex;
            else
                columnIndex = 2;

            // Rows are read by position, as streamCounter - 1, and not by which rows were counted
            // as Editable.
            for (var streamCounter = 1; streamCounter < columnIndex; streamCounter++)
            {
                //MDF bug where we have to set node value for nodes added to the MDF after the first instance occurs.
                if (streamCounter == 1)
                {
                    // The first stream writes straight into the existing nodes, using the
                    // three-argument SetTestSummaryNode form.
                    m_strNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("throughputStreamId", streamCounter);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputStreamId", m_strNodeValue, true);

                    // An Unapplicable row removes its three rate nodes instead of writing them.
                    if (Convert.ToInt64(throughputRows[streamCounter - 1]["DisplayState"]) == (long) DisplayState.Unapplicable)
                    {
                        TestSummaryHelper.GetInstance().RemoveNode("throughputAverageRXRatePercent");
                        TestSummaryHelper.GetInstance().RemoveNode("throughputMinimumRXRatePercent");
                        TestSummaryHelper.GetInstance().RemoveNode("throughputMaximumRXRatePercent");
                    }
                    else
                    {
                        // Every call passes Percent, so the speed-based division in
                        // GetFormattedThroughputValue applies whenever the current rate unit is
                        // not Percent.
                        m_strNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("throughputAverageRXRatePercent",
                                                                                              GetFormattedThroughputValue(throughputRows[streamCounter - 1]["Average"], SuiConversion.BandwidthRateUnit.Percent));
                        // Only the average node carries a display state, and it is taken from the
                        // average main stream verdict, not from the row.
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputAverageRXRatePercent", m_strNodeValue, true,
                                                                           (EObjectState)(m_trafficGenThroughputPageModel.AverageMainStreamVerdictTyped.DisplayState));

                        m_strNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("throughputMinimumRXRatePercent",
                                                                                              GetFormattedThroughputValue(throughputRows[streamCounter - 1]["Minimum"], SuiConversion.BandwidthRateUnit.Percent));
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputMinimumRXRatePercent", m_strNodeValue, true);

                        m_strNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("throughputMaximumRXRatePercent",
                                                                                              GetFormattedThroughputValue(throughputRows[streamCounter - 1]["Maximum"], SuiConversion.BandwidthRateUnit.Percent));
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputMaximumRXRatePercent", m_strNodeValue, true);
                    }
                }
                else
                {
                    // For streams 2 onward, CloneGroup runs before any of that stream's nodes are
                    // set. The set and remove calls then use the forms with an extra true
                    // argument, unlike the first stream.
                    TestSummaryHelper.GetInstance().CloneGroup("throughputAverageRXRatePercent", false, true);
                    m_strNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("throughputStreamId", streamCounter);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputStreamId", m_strNodeValue, false, true);

                    // Same Unapplicable check as for the first stream, applied to this stream's
                    // row.
                    if (Convert.ToInt64(throughputRows[streamCounter - 1]["DisplayState"]) == (long) DisplayState.Unapplicable)
                    {
                        TestSummaryHelper.GetInstance().RemoveNode("throughputAverageRXRatePercent", true);
                        TestSummaryHelper.GetInstance().RemoveNode("throughputMinimumRXRatePercent", true);
                        TestSummaryHelper.GetInstance().RemoveNode("throughputMaximumRXRatePercent", true);
                    }
                    else
                    {
                        m_strNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("throughputAverageRXRatePercent",
                                                                                              GetFormattedThroughputValue(throughputRows[streamCounter - 1]["Average"], SuiConversion.BandwidthRateUnit.Percent));
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputAverageRXRatePercent", m_strNodeValue, false, true);

                        m_strNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("throughputMinimumRXRatePercent",
                                                                                              GetFormattedThroughputValue(throughputRows[streamCounter - 1]["Minimum"], SuiConversion.BandwidthRateUnit.Percent));
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputMinimumRXRatePercent", m_strNodeValue, false, true);

                        m_strNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("throughputMaximumRXRatePercent",
                                                                                              GetFormattedThroughputValue(throughputRows[streamCounter - 1]["Maximum"], SuiConversion.BandwidthRateUnit.Percent));
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputMaximumRXRatePercent", m_strNodeValue, false, true);
                    }
                }
            }
        }

        private void AddReportSectionFrameLoss()
        {
            // The threshold unit picks the count-based or the rate-based verdict. Any other unit
            // leaves m_strNodeValue as the throughput section left it.
            switch (m_trafficGenConfigPageModel.FrameLossThresholdUnitTyped.Value)
            {
                case TrafficGenThresholdUnit.ThresholdUnitCount:
                    m_strNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamFrameLossPassFailVerdict", GetResult(m_trafficGenResultPageModel.CountFrameLossTyped.Value));
                    break;
                case TrafficGenThresholdUnit.ThresholdUnitRate:
                    m_strNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamFrameLossPassFailVerdict", GetResult(m_trafficGenResultPageModel.RateFrameLossTyped.Value));
                    break;
            }

            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamFrameLossPassFailVerdict", m_strNodeValue, true);

            // The count and rate values both take the display state of the FrameLoss result.
            m_strNodeValue = GetValidNumericValue(m_trafficGenResultPageModel.FrameLoss.Count);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("framelossCount", m_strNodeValue, true, (EObjectState)(m_trafficGenResultPageModel.FrameLoss.DisplayState));

            m_strNodeValue = GetValidNumericValue(m_trafficGenResultPageModel.FrameLoss.Rate);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("framelossRate", m_strNodeValue, true, (EObjectState)(m_trafficGenResultPageModel.FrameLoss.DisplayState));
        }

        private void AddReportSectionOutOfSequence()
        {
            // Same pattern as frame loss: the configured threshold unit picks the count-based or
            // the rate-based out-of-sequence verdict.
            switch (m_trafficGenConfigPageModel.OutOfSequenceThresholdUnitTyped.Value)
            {
                case TrafficGenThresholdUnit.ThresholdUnitCount:
                    m_strNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamOutOfSequencePassFailVerdict", GetResult(m_trafficGenResultPageModel.CountOutOfSequenceTyped.Value));
                    break;
                case TrafficGenThresholdUnit.ThresholdUnitRate:
                    m_strNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamOutOfSequencePassFailVerdict", GetResult(m_trafficGenResultPageModel.RateOutOfSequenceTyped.Value));
                    break;
            }

            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamOutOfSequencePassFailVerdict", m_strNodeValue, true);

            // The count and rate values both use the OutOfSequence display state.
            m_strNodeValue = GetValidNumericValue(m_trafficGenResultPageModel.OutOfSequence.Count);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("outOfSequenceCount", m_strNodeValue, true, (EObjectState)(m_trafficGenResultPageModel.OutOfSequence.DisplayState));

            m_strNodeValue = GetValidNumericValue(m_trafficGenResultPageModel.OutOfSequence.Rate);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("outOfSequenceRate", m_strNodeValue, true, (EObjectState)(m_trafficGenResultPageModel.OutOfSequence.DisplayState));
        }

        private void AddReportSectionJitter()
        {
            // The jitter verdict always comes from the maximum jitter result; no configured unit
            // or criterion is involved.
            m_strNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamJitterPassFailVerdict", GetResult(m_trafficGenResultPageModel.MaximumJitterTyped.Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamJitterPassFailVerdict", m_strNodeValue, true, (EObjectState)(m_trafficGenResultPageModel.MaximumJitterTyped.DisplayState));

            // Average, estimate, minimum and maximum jitter are each written with their own
            // display state.
            m_strNodeValue = GetValidNumericValue(m_trafficGenResultPageModel.AverageJitter.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("jitterAverageMs", m_strNodeValue, true, (EObjectState)(m_trafficGenResultPageModel.AverageJitter.DisplayState));

            m_strNodeValue = GetValidNumericValue(m_trafficGenResultPageModel.EstimateJitter.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("jitterEstimateMs", m_strNodeValue, true, (EObjectState)(m_trafficGenResultPageModel.EstimateJitter.DisplayState));

            m_strNodeValue = GetValidNumericValue(m_trafficGenResultPageModel.MinimumJitter.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("jitterMinimumMs", m_strNodeValue, true, (EObjectState)(m_trafficGenResultPageModel.MinimumJitter.DisplayState));

            m_strNodeValue = GetValidNumericValue(m_trafficGenResultPageModel.MaximumJitter.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("jitterMaximumMs", m_strNodeValue, true, (EObjectState)(m_trafficGenResultPageModel.MaximumJitter.DisplayState));
        }

        private void AddReportSectionLatency()
        {
            // The latency verdict comes from the maximum latency result, like jitter.
            m_strNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("streamLatencyPassFailVerdict", GetResult(m_trafficGenResultPageModel.MaximumLatencyTyped.Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("streamLatencyPassFailVerdict", m_strNodeValue, true, (EObjectState)(m_trafficGenResultPageModel.MaximumLatencyTyped.DisplayState));

            // All three latency values are read from one result through its GetValue selector and
            // share its display state.
            m_strNodeValue = GetValidNumericValue(m_trafficGenResultPageModel.LatencyTyped.GetValue(SuiConversionEthernet.RfcDisplayedResults.Average));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("latencyAverageMs", m_strNodeValue, true, (EObjectState)(m_trafficGenResultPageModel.LatencyTyped.DisplayState));

            m_strNodeValue = GetValidNumericValue(m_trafficGenResultPageModel.LatencyTyped.GetValue(SuiConversionEthernet.RfcDisplayedResults.Minimum));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("latencyMinimumMs", m_strNodeValue, true, (EObjectState)(m_trafficGenResultPageModel.LatencyTyped.DisplayState));

            m_strNodeValue = GetValidNumericValue(m_trafficGenResultPageModel.LatencyTyped.GetValue(SuiConversionEthernet.RfcDisplayedResults.Maximum));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("latencyMaximumMs", m_strNodeValue, true, (EObjectState)(m_trafficGenResultPageModel.LatencyTyped.DisplayState));
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException if PageModelProvider does not implement
        /// IProtocolModelProviderProvider. The capabilities are checked by Guard.ThrowIfParamNull
        /// before MultipleStreamsEnabled is returned.
        /// </summary>
        private bool IsTrafficGenBackgroundStreamSupported()
        {
            var ifc = ((IProtocolModelProviderProvider) PageModelProvider).GetModelProvider<ICompatibleAppScenarioPresentationModelProvider>();
            var cap = ifc.ModuleCapabilities.GetCapabilities<Product86x.Instrument.ProductManager.IFrameAnalyzerCapabilities>();
            Guard.ThrowIfParamNull(cap, "capabilities");
            return cap.MultipleStreamsEnabled;
        }

        #endregion
    }
}
