/*
 * Builds the RFC 2544 part of the test summary from the current page-model settings, and does all
 * of this while the object is being constructed. The constructor fetches instance 1 of each RFC
 * 2544 page model and of the Ethernet port page model, refreshes them, and sets the expert
 * throughput unit from the scenario provider's rate unit. It then calls
 * AddConfigDataExtractorSection. That method writes nodes through the TestSummaryHelper singleton
 * for each test the overview page marks as enabled: throughput, back-to-back, frame loss and
 * latency. In a dual test that is not remote, each enabled block also writes a second,
 * remote-to-local set of nodes after cloning a group. GetThresholdInMbps turns a percent of line
 * rate into megabits per second.
 */
using System;
using Ralsanex.Protocol.A300.Ethernet;
using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Rfc.Presentation;
using PortPM = Ralsanex.Protocol.Port.Presentation;

namespace Ralsanex.Protocol.TestCaseHandler.DataExtractor
{
    /// <summary>
    /// Data extractor section whose only job is done in its constructor, so creating an instance is
    /// what fills the RFC 2544 summary nodes. It keeps no state between calls beyond the page-model
    /// references and one scratch string.
    /// </summary>
    public class Rfc2544TestTypeDataExtractorSection : DataExtractorSection
    {

        /// <summary>
        /// The page-model fields are filled once in the constructor, each fetched by a PageModelID
        /// of its type with instance 1. AddConfigDataExtractorSection reads them; nothing reassigns
        /// them afterwards.
        /// </summary>
        private Rfc2544ThroughputPageModel m_rfc2544ThroughputPageModel;
        private Rfc2544BackToBackPageModel m_rfc2544BackToBackPageModel;
        private Rfc2544FrameLossPageModel m_rfc2544FrameLossPageModel;
        private Rfc2544LatencyPageModel m_rfc2544LatencyPageModel;
        private ExpertModeRfc2544ThroughputPageModel m_expertModeRfc2544ThroughputPageModel;
        /// <summary>
        /// Its CurrentRateUnit picks the expert throughput unit in the constructor. It also picks
        /// whether throughput thresholds are read in percent and converted, or read directly in
        /// Mbps.
        /// </summary>
        private IRFC2544ScenarioUIElementsProvider m_rfc2544ScenarioUIElementsProvider;
        private PortPM.EthernetPortPageModel m_portPageModel;
        private ExpertModeRfc2544BackToBackPageModel m_expertModeRfc2544BackToBackPageModel;
        private ExpertModeRfc2544FrameLossPageModel m_expertModeRfc2544FrameLossPageModel;
        private Rfc2544OverviewPageModel m_rfc2544OverviewPageModel;
        private ExpertModeRfc2544LatencyPageModel m_expertModeRfc2544LatencyPageModel;
        /// <summary>
        /// Scratch holder shared by every node write in AddConfigDataExtractorSection. Each write
        /// reassigns it before use, so no value carries from one node to the next.
        /// </summary>
        private string m_nodeValue = string.Empty;

        /// <summary>
        /// PageModelProvider, used below, comes from the base class, which receives provider and
        /// servicesProvider. The call order matters: fetch all models, then Update them, then set
        /// the unit, then extract. Extraction reads values that must already be refreshed.
        /// </summary>
        public Rfc2544TestTypeDataExtractorSection(IRFC2544ScenarioUIElementsProvider scenarioUIElementsProvider,IPageModelProvider provider,ICommonServicesProvider servicesProvider) : base(provider,servicesProvider)
        {

            this.m_rfc2544ScenarioUIElementsProvider = scenarioUIElementsProvider;
            //Update RFC PageModel START
            PageModelID id = new PageModelID(typeof(Rfc2544ThroughputPageModel), 1);
            // Each GetPageModel result is cast straight to the expected type. A model of another
            // type under the same ID would throw InvalidCastException here, before any summary
            // node is written.
            this.m_rfc2544ThroughputPageModel = (Rfc2544ThroughputPageModel)this.PageModelProvider.GetPageModel(id);
            id = new PageModelID(typeof(Rfc2544BackToBackPageModel), 1);
            this.m_rfc2544BackToBackPageModel = (Rfc2544BackToBackPageModel)this.PageModelProvider.GetPageModel(id);
            id = new PageModelID(typeof(Rfc2544FrameLossPageModel), 1);
            this.m_rfc2544FrameLossPageModel = (Rfc2544FrameLossPageModel)this.PageModelProvider.GetPageModel(id);
            id = new PageModelID(typeof(Rfc2544LatencyPageModel), 1);
            this.m_rfc2544LatencyPageModel = (Rfc2544LatencyPageModel)this.PageModelProvider.GetPageModel(id);
            id = new PageModelID(typeof(ExpertModeRfc2544ThroughputPageModel), 1);
            this.m_expertModeRfc2544ThroughputPageModel = (ExpertModeRfc2544ThroughputPageModel)this.PageModelProvider.GetPageModel(id);
            id = new PageModelID(typeof(PortPM.EthernetPortPageModel), 1);
            this.m_portPageModel = (PortPM.EthernetPortPageModel)this.PageModelProvider.GetPageModel(id);
            id = new PageModelID(typeof(ExpertModeRfc2544BackToBackPageModel), 1);
            this.m_expertModeRfc2544BackToBackPageModel = (ExpertModeRfc2544BackToBackPageModel)this.PageModelProvider.GetPageModel(id);
            id = new PageModelID(typeof(Rfc2544OverviewPageModel), 1);
            this.m_rfc2544OverviewPageModel = (Rfc2544OverviewPageModel)this.PageModelProvider.GetPageModel(id);
            id = new PageModelID(typeof(ExpertModeRfc2544FrameLossPageModel), 1);
            this.m_expertModeRfc2544FrameLossPageModel = (ExpertModeRfc2544FrameLossPageModel)this.PageModelProvider.GetPageModel(id);
            id = new PageModelID(typeof(ExpertModeRfc2544LatencyPageModel), 1);
            this.m_expertModeRfc2544LatencyPageModel = (ExpertModeRfc2544LatencyPageModel)this.PageModelProvider.GetPageModel(id);
            // Update is called on every fetched model, so the values read during extraction
            // reflect the current state. The overview model, whose status flags decide which
            // blocks run, is refreshed last.
            this.m_rfc2544BackToBackPageModel.Update();
            this.m_rfc2544FrameLossPageModel.Update();
            this.m_rfc2544LatencyPageModel.Update();
            this.m_rfc2544ThroughputPageModel.Update();
            this.m_portPageModel.Update();
            this.m_expertModeRfc2544ThroughputPageModel.Update();
            this.m_expertModeRfc2544BackToBackPageModel.Update();
            this.m_expertModeRfc2544FrameLossPageModel.Update();
            this.m_expertModeRfc2544LatencyPageModel.Update();
            this.m_rfc2544OverviewPageModel.Update();
            //Update RFC PageModel END

            if (scenarioUIElementsProvider != null)
            {
                // Maps the scenario's rate unit to the expert throughput unit. Percent maps to
                // percent and fps to fps. Any other unit, Mbps for example, falls to the default
                // and selects bps. When the provider is null this step is skipped and the unit
                // keeps whatever Update left.
                switch (scenarioUIElementsProvider.CurrentRateUnit)
                {
                    case BandwidthRateUnit.Percent:
                        m_expertModeRfc2544ThroughputPageModel.UnitTyped.Value = Design.Presentation.Ethernet.SuiConversionEthernet.Rfc2544ThroughputUnit.Rfc2544ThroughputUnitPercent;
                        break;
                    case BandwidthRateUnit.fps:
                        m_expertModeRfc2544ThroughputPageModel.UnitTyped.Value = Design.Presentation.Ethernet.SuiConversionEthernet.Rfc2544ThroughputUnit.Rfc2544ThroughputUnitFps;
                        break;
                    default:
                        m_expertModeRfc2544ThroughputPageModel.UnitTyped.Value = Design.Presentation.Ethernet.SuiConversionEthernet.Rfc2544ThroughputUnit.Rfc2544ThroughputUnitBps;
                        break;
                }
            }
            // Runs only after every model is refreshed and the throughput unit is set, so the
            // extracted summary matches those settings.
            AddConfigDataExtractorSection();
        }


        /// <summary>
        /// Writes one block of summary nodes per enabled RFC 2544 test, each gated by its status
        /// flag on the overview model. Each node follows the same two steps: GetValidValueFromMDF
        /// with the node key and the raw value, then SetTestSummaryNode with the same key. Most
        /// nodes also pass the source field's DisplayState cast to EObjectState.
        /// </summary>
        private void AddConfigDataExtractorSection()
        {
            // The selected port speed is read once here for some reads. Other lines below cast
            // SpeedTyped.SelectedValue again on their own, which yields the same speed.
            Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed portSpeedVal = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_portPageModel.SpeedTyped.SelectedValue);
            if (m_rfc2544OverviewPageModel != null)
            {
                // The throughput block runs only when ThroughputStatus exists and is true. The
                // other blocks check their status Value without a null test.
                if (m_rfc2544OverviewPageModel != null && m_rfc2544OverviewPageModel.ThroughputStatus != null && m_rfc2544OverviewPageModel.ThroughputStatus.Value)
                {
                    m_nodeValue = string.Empty;
                    m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("throughputTestTimeSeconds", m_rfc2544ThroughputPageModel.TestTime.Value);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputTestTimeSeconds", m_nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_rfc2544ThroughputPageModel.TestTime.DisplayState));


                    m_nodeValue = string.Empty;
                    m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("throughputMaxRatePercent", m_rfc2544ThroughputPageModel.MaximumRate.GetValue(portSpeedVal, BandwidthRateUnit.Percent));
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputMaxRatePercent", m_nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_rfc2544ThroughputPageModel.MaximumRate.DisplayState));


                    m_nodeValue = string.Empty;
                    // The threshold node is always labelled in Mbps, so both branches must end in
                    // Mbps. In percent mode the value is read as a percent and scaled by line
                    // rate. For example, 25 at Speed1Gbps becomes 1000 * 25 / 100 = 250. Otherwise
                    // it is requested from the model in Mbps directly.
                    if (m_rfc2544ScenarioUIElementsProvider.CurrentRateUnit == BandwidthRateUnit.Percent)
                    {
                        m_nodeValue = m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverage.GetValue((global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_portPageModel.SpeedTyped.SelectedValue), BandwidthRateUnit.Percent);
                        m_nodeValue = GetThresholdInMbps(m_portPageModel.SpeedTyped.SelectedValue, Convert.ToDouble(m_nodeValue));
                    }
                    else
                    {
                        m_nodeValue = m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverage.GetValue((global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_portPageModel.SpeedTyped.SelectedValue), BandwidthRateUnit.Mbps);
                    }
                    m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("throughputThresholdMbps", m_nodeValue);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputThresholdMbps", m_nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverage.DisplayState));



                    // The second direction is written only for a dual test where
                    // RemoteTestStatusTyped is false. A remote dual test writes just the first set
                    // above.
                    if (m_rfc2544OverviewPageModel.DualTestStatusTyped.Value)
                    {
                        if (!m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
                        {
                            // The direction node goes into the parameter section. Unlike the value
                            // nodes, it carries no display state.
                            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("throughputDirection", "Local to remote");
                            TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputDirection", m_nodeValue, XMLSectionType.ParameterSection);


                            // The group is cloned after the local-to-remote nodes are written and
                            // before the remote-to-local ones. Every write after the clone uses an
                            // overload with an extra true argument.
                            TestSummaryHelper.GetInstance().CloneGroup("throughputTestTimeSeconds", true, true);
                            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("throughputTestTimeSeconds", m_rfc2544ThroughputPageModel.TestTime.Value);
                            TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputTestTimeSeconds", m_nodeValue, true, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_rfc2544ThroughputPageModel.TestTime.DisplayState));


                            // Same key as the first direction node, but written with the trailing
                            // true, so the second direction gets its own "Remote to local" entry.
                            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("throughputDirection", "Remote to local");
                            TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputDirection", m_nodeValue, XMLSectionType.ParameterSection, true);


                            m_nodeValue = string.Empty;
                            // The second direction reads the Flow2 variants of maximum rate and
                            // threshold, while the first direction reads the base fields.
                            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("throughputMaxRatePercent", m_rfc2544ThroughputPageModel.MaximumRateFlow2.GetValue(portSpeedVal, BandwidthRateUnit.Percent));
                            TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputMaxRatePercent", m_nodeValue, true, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_rfc2544ThroughputPageModel.MaximumRateFlow2.DisplayState));


                            m_nodeValue = string.Empty;
                            // Same unit rule as the first direction: percent values are converted
                            // with GetThresholdInMbps, anything else is requested in Mbps.
                            if (m_rfc2544ScenarioUIElementsProvider.CurrentRateUnit == BandwidthRateUnit.Percent)
                            {
                                m_nodeValue = m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverageFlow2.GetValue((global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_portPageModel.SpeedTyped.SelectedValue), BandwidthRateUnit.Percent);
                                m_nodeValue = GetThresholdInMbps(m_portPageModel.SpeedTyped.SelectedValue, Convert.ToDouble(m_nodeValue));
                            }
                            else
                            {
                                m_nodeValue = m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverageFlow2.GetValue((global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_portPageModel.SpeedTyped.SelectedValue), BandwidthRateUnit.Mbps);
                            }
                            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("throughputThresholdMbps", m_nodeValue);
                            TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputThresholdMbps", m_nodeValue, true, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverageFlow2.DisplayState));
                        }
                    }
                }

                if (m_rfc2544OverviewPageModel != null)
                {
                    // Back-to-back writes the maximum burst duration and a threshold. Its
                    // threshold is always read in percent and converted to Mbps, whatever the
                    // scenario's rate unit, unlike the throughput block.
                    if (m_rfc2544OverviewPageModel.BackToBackStatus.Value)
                    {
                        m_nodeValue = string.Empty;
                        m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("backToBackMaxBurstDurationMs", m_rfc2544BackToBackPageModel.MaxBurstDuration.Value);
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("backToBackMaxBurstDurationMs", m_nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_rfc2544BackToBackPageModel.MaxBurstDuration.DisplayState));

                        m_nodeValue = m_expertModeRfc2544BackToBackPageModel.GlobalThresholdAverage.GetValue((global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_portPageModel.SpeedTyped.SelectedValue), BandwidthRateUnit.Percent);
                        // With a speed outside the switch in GetThresholdInMbps, the percent comes
                        // back unchanged, so the Mbps node would hold the raw percent.
                        m_nodeValue = GetThresholdInMbps(m_portPageModel.SpeedTyped.SelectedValue, Convert.ToDouble(m_nodeValue));

                        m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("backToBackThresholdMbps", m_nodeValue);
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("backToBackThresholdMbps", m_nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_expertModeRfc2544BackToBackPageModel.GlobalThresholdAverage.DisplayState));


                        // One combined condition here replaces the nested ifs used in the other
                        // blocks. It gives the same result: dual test and not remote.
                        if (m_rfc2544OverviewPageModel.DualTestStatusTyped.Value && !m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
                        {
                            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("backToBackDirection", "Local to remote");
                            TestSummaryHelper.GetInstance().SetTestSummaryNode("backToBackDirection", m_nodeValue, XMLSectionType.ParameterSection);

                            // The cloned group is keyed "backToBackTestTimeSeconds", while the
                            // nodes this block writes are the burst duration and threshold.
                            TestSummaryHelper.GetInstance().CloneGroup("backToBackTestTimeSeconds", true, true);

                            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("backToBackDirection", "Remote to local");
                            TestSummaryHelper.GetInstance().SetTestSummaryNode("backToBackDirection", m_nodeValue, XMLSectionType.ParameterSection, true);


                            // The second direction reuses the same MaxBurstDuration value as the
                            // first. Only the threshold switches to its Remote variant.
                            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("backToBackMaxBurstDurationMs", m_rfc2544BackToBackPageModel.MaxBurstDuration.Value);
                            TestSummaryHelper.GetInstance().SetTestSummaryNode("backToBackMaxBurstDurationMs", m_nodeValue, true, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_rfc2544BackToBackPageModel.MaxBurstDuration.DisplayState));



                            // GlobalThresholdAverageRemote goes through the same percent-to-Mbps
                            // conversion as the local threshold.
                            m_nodeValue = m_expertModeRfc2544BackToBackPageModel.GlobalThresholdAverageRemote.GetValue((global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_portPageModel.SpeedTyped.SelectedValue), BandwidthRateUnit.Percent);
                            m_nodeValue = GetThresholdInMbps(m_portPageModel.SpeedTyped.SelectedValue, Convert.ToDouble(m_nodeValue));
                            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("backToBackThresholdMbps", m_nodeValue);
                            TestSummaryHelper.GetInstance().SetTestSummaryNode("backToBackThresholdMbps", m_nodeValue, true, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_expertModeRfc2544BackToBackPageModel.GlobalThresholdAverageRemote.DisplayState));
                        }
                    }
                    // Frame loss writes test time, maximum rate in percent, and a threshold taken
                    // from GlobalThresholdAverage.Value. That threshold has no unit conversion,
                    // matching its "Percent" key.
                    if (m_rfc2544OverviewPageModel.FrameLossStatus.Value)
                    {
                        m_nodeValue = string.Empty;
                        m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameLossTestTimeSeconds", m_rfc2544FrameLossPageModel.TestTime.Value);
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("frameLossTestTimeSeconds", m_nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_rfc2544FrameLossPageModel.TestTime.DisplayState));

                        m_nodeValue = string.Empty;
                        m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameLossMaxRatePercent", m_rfc2544FrameLossPageModel.MaximumRate.GetValue((global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_portPageModel.SpeedTyped.SelectedValue), BandwidthRateUnit.Percent));
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("frameLossMaxRatePercent", m_nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_rfc2544FrameLossPageModel.MaximumRate.DisplayState));
                        m_nodeValue = string.Empty;
                        m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameLossThresholdPercent", m_expertModeRfc2544FrameLossPageModel.GlobalThresholdAverage.Value);
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("frameLossThresholdPercent", m_nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_expertModeRfc2544FrameLossPageModel.GlobalThresholdAverage.DisplayState));


                        if (m_rfc2544OverviewPageModel.DualTestStatusTyped.Value)
                        {
                            // The second direction uses MaximumRateRemote and
                            // GlobalThresholdAverageRemote, but keeps the shared TestTime value.
                            if (!m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
                            {
                                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameLossDirection", "Local to remote");
                                TestSummaryHelper.GetInstance().SetTestSummaryNode("frameLossDirection", m_nodeValue, XMLSectionType.ParameterSection);


                                // The test-time group is cloned between the two directions, the
                                // same order used by the throughput block.
                                TestSummaryHelper.GetInstance().CloneGroup("frameLossTestTimeSeconds", true, true);

                                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameLossTestTimeSeconds", m_rfc2544FrameLossPageModel.TestTime.Value);
                                TestSummaryHelper.GetInstance().SetTestSummaryNode("frameLossTestTimeSeconds", m_nodeValue, true, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_rfc2544FrameLossPageModel.TestTime.DisplayState));


                                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameLossDirection", "Remote to local");
                                TestSummaryHelper.GetInstance().SetTestSummaryNode("frameLossDirection", m_nodeValue, XMLSectionType.ParameterSection, true);


                                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameLossMaxRatePercent", m_rfc2544FrameLossPageModel.MaximumRateRemote.GetValue((global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_portPageModel.SpeedTyped.SelectedValue), BandwidthRateUnit.Percent));
                                TestSummaryHelper.GetInstance().SetTestSummaryNode("frameLossMaxRatePercent", m_nodeValue, true, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_rfc2544FrameLossPageModel.MaximumRateRemote.DisplayState));

                                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameLossThresholdPercent", m_expertModeRfc2544FrameLossPageModel.GlobalThresholdAverageRemote.Value);
                                TestSummaryHelper.GetInstance().SetTestSummaryNode("frameLossThresholdPercent", m_nodeValue, true, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_expertModeRfc2544FrameLossPageModel.GlobalThresholdAverageRemote.DisplayState));
                            }
                        }
                    }
                    // Latency reads its maximum rate from MaximumRateGlobal in percent. Its
                    // threshold is requested in the ms unit of RfcLatencyResultsUnits rather than
                    // a bandwidth unit.
                    if (m_rfc2544OverviewPageModel.LatencyStatus.Value)
                    {
                        m_nodeValue = string.Empty;
                        m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("latencyTestTimeSeconds", m_rfc2544LatencyPageModel.TestTime.Value);
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("latencyTestTimeSeconds", m_nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_rfc2544LatencyPageModel.TestTime.DisplayState));

                        m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("latencyMaxRatePercent", m_rfc2544LatencyPageModel.MaximumRateGlobal.GetValue((global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_portPageModel.SpeedTyped.SelectedValue), BandwidthRateUnit.Percent));
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("latencyMaxRatePercent", m_nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_rfc2544LatencyPageModel.MaximumRateGlobal.DisplayState));
                        m_nodeValue = string.Empty;
                        m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("latencyThresholdMs", m_expertModeRfc2544LatencyPageModel.GlobalThresholdAverage.GetValue((global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_portPageModel.SpeedTyped.SelectedValue), Design.Presentation.Ethernet.SuiConversionEthernet.RfcLatencyResultsUnits.ms));
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("latencyThresholdMs", m_nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_expertModeRfc2544LatencyPageModel.GlobalThresholdAverage.DisplayState));


                        if (m_rfc2544OverviewPageModel.DualTestStatusTyped.Value)
                        {
                            // The remote-to-local pass writes test time, direction and
                            // MaximumRateRemote, then removes the threshold node rather than
                            // writing a second one.
                            if (!m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
                            {
                                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("latencyDirection", "Local to remote");
                                TestSummaryHelper.GetInstance().SetTestSummaryNode("latencyDirection", m_nodeValue, XMLSectionType.ParameterSection);


                                TestSummaryHelper.GetInstance().CloneGroup("latencyTestTimeSeconds", true, true);
                                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("latencyTestTimeSeconds", m_rfc2544LatencyPageModel.TestTime.Value);
                                TestSummaryHelper.GetInstance().SetTestSummaryNode("latencyTestTimeSeconds", m_nodeValue, true, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_rfc2544LatencyPageModel.TestTime.DisplayState));
                                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("latencyDirection", "Remote to local");
                                TestSummaryHelper.GetInstance().SetTestSummaryNode("latencyDirection", m_nodeValue, XMLSectionType.ParameterSection, true);

                                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("latencyMaxRatePercent", m_rfc2544LatencyPageModel.MaximumRateRemote.GetValue((global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_portPageModel.SpeedTyped.SelectedValue), BandwidthRateUnit.Percent));
                                TestSummaryHelper.GetInstance().SetTestSummaryNode("latencyMaxRatePercent", m_nodeValue, true, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_rfc2544LatencyPageModel.MaximumRateRemote.DisplayState));

                                // RemoveNode is passed true, the same flag the second-direction
                                // writes use. It runs after the clone and the second-direction
                                // writes, so it acts on the state those calls left.
                                TestSummaryHelper.GetInstance().RemoveNode("latencyThresholdMs", true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scales a percent of line rate to Mbps using the nominal rate of the selected speed: 10,
        /// 100, 1000 or 10000 Mbps. For example, 12.5 at Speed10Gbps gives 10000 * 12.5 / 100 =
        /// 1250. SpeedAuto uses the 1000 Mbps factor.
        /// </summary>
        private string GetThresholdInMbps(Ralsanex.Protocol.Instrument.Interop.ESpeed speedVal, double percentVal)
        {
            double threshold;

            // Each case multiplies before dividing by 100. Because percentVal is a double, the
            // arithmetic is floating point and a fractional percent is kept.
            switch (speedVal)
            {
                case Ralsanex.Protocol.Instrument.Interop.ESpeed.Speed100Mbps:
                    threshold = (100 * percentVal) / 100;
                    break;
                case Ralsanex.Protocol.Instrument.Interop.ESpeed.Speed10Gbps:
                    threshold = (10000 * percentVal) / 100;
                    break;
                case Ralsanex.Protocol.Instrument.Interop.ESpeed.Speed10Mbps:
                    threshold = (10 * percentVal) / 100;
                    break;
                case Ralsanex.Protocol.Instrument.Interop.ESpeed.Speed1Gbps:
                    threshold = (1000 * percentVal) / 100;
                    break;
                case Ralsanex.Protocol.Instrument.Interop.ESpeed.SpeedAuto:
                    threshold = (1000 * percentVal) / 100;
                    break;
                default:
                    // Any speed not listed returns the input unchanged, so the result is then the
                    // percent itself, not Mbps.
                    threshold = percentVal;
                    break;

            }

            // ToString with no format uses the current culture. The decimal separator therefore
            // follows the machine setting, which matters if the string is parsed again.
            return threshold.ToString();

        }
    }
}
