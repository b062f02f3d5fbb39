/*
 * Collects RFC 2544 test results from the instrument's page models and writes them into the shared
 * test summary held by TestSummaryHelper. All the work runs in the constructor. It looks up eight
 * page models by type with ID 1 and refreshes each with Update. Then, for each of the throughput,
 * back-to-back, frame loss and latency tests that the overview page marks as run, it adds that
 * test's section. Each section writes header nodes such as layer, unit or mode, then loops over
 * the configured number of user frame sizes and writes one averaged result per frame size, or two
 * per frame size on a dual, non-remote run. Every value passes through GetValidValueFromMDF before
 * SetTestSummaryNode stores it with the result's display state.
 */
using System;
using System.IO;
using Ralsanex.Protocol.A300.Ethernet;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Rfc.Presentation;


namespace Ralsanex.Protocol.TestCaseHandler.DataExtractor
{
    /// <summary>
    /// Sealed section whose constructor does the whole extraction; apart from the constructor it
    /// declares only private members, so creating an instance is what triggers every summary write.
    /// </summary>
    public sealed class Rfc2544StatisticsDataExtractorSection : DataExtractorSection
    {
        /// <summary>
        /// Direction codes written as the decimal text "5" and "6" into each test's direction node
        /// on a dual, non-remote run; Flow 1 gets the plain call, Flow 2 the one with the trailing
        /// true.
        /// </summary>
        private const byte DirectionFlow1 = 5;
        private const byte DirectionFlow2 = 6;

        // Page Models
        private readonly Rfc2544OverviewPageModel m_overviewPageModel;
        private readonly Rfc2544BackToBackPageModel m_backToBackPageModel;
        private readonly Rfc2544FrameLossPageModel m_frameLossPageModel;
        private readonly Rfc2544LatencyPageModel m_latencyPageModel;
        private readonly Rfc2544ThroughputPageModel m_throughputPageModel;
        private readonly EthernetPortPageModel m_portPageModel;
        /// <summary>
        /// Supplies the selected RFC layer index for the throughput section; the back-to-back
        /// expert model supplies the layer for back-to-back and, through its StringLoader, the
        /// layer display text for both sections.
        /// </summary>
        private readonly ExpertModeRfc2544ThroughputPageModel m_expertModeThroughputPageModel;
        private readonly ExpertModeRfc2544BackToBackPageModel m_expertModeBackToBackPageModel;

        /// <summary>
        /// Not readonly: SetThroughputRateUnitToRfcUnit assigns it just before the throughput loop
        /// reads it, so it holds its default value until the throughput section runs.
        /// </summary>
        private RfcUnits m_rfcThroughputUnits;
        private readonly IRFC2544ScenarioUIElementsProvider m_rfc2544ScenarioUIElementsProvider;
        /// <summary>
        /// Captured once from the scenario provider in the constructor; throughput and back-to-back
        /// values are converted at this speed, so a later speed change does not reach this
        /// instance.
        /// </summary>
        private readonly PortSpeed m_speed;
        /// <summary>
        /// Holds an index into the frame loss page model's displayed-step items; only the frame
        /// loss section reads it.
        /// </summary>
        private readonly SuiSetting<int> m_displayedStepSetting;

        /// <summary>
        /// Fetches, refreshes, then extracts, in that order: the section methods read status flags,
        /// frame size counts and results that the Update calls refresh, so they have to come after
        /// them. Sections are added in the fixed order throughput, back-to-back, frame loss,
        /// latency, and a test whose overview status flag is false writes nothing.
        /// </summary>
        public Rfc2544StatisticsDataExtractorSection(IRFC2544ScenarioUIElementsProvider scenarioUIElementsProvider, IPageModelProvider provider, ICommonServicesProvider servicesProvider) : base(provider, servicesProvider)
        {
            // Gets PageModelProvider
            m_backToBackPageModel = (Rfc2544BackToBackPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544BackToBackPageModel), 1));
            m_frameLossPageModel = (Rfc2544FrameLossPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544FrameLossPageModel), 1));
            m_latencyPageModel = (Rfc2544LatencyPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544LatencyPageModel), 1));
            m_throughputPageModel = (Rfc2544ThroughputPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544ThroughputPageModel), 1));
            // The overview model supplies the four status flags, the dual and remote flags and the
            // frame size count used by every section.
            m_overviewPageModel = (Rfc2544OverviewPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544OverviewPageModel), 1));
            m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EthernetPortPageModel), 1));
            m_expertModeThroughputPageModel = (ExpertModeRfc2544ThroughputPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(ExpertModeRfc2544ThroughputPageModel), 1));
            m_expertModeBackToBackPageModel = (ExpertModeRfc2544BackToBackPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(ExpertModeRfc2544BackToBackPageModel), 1));

            m_rfc2544ScenarioUIElementsProvider = scenarioUIElementsProvider;
            // The cast assumes the setting registered under this name is a SuiSetting<int>; any
            // other setting type makes the cast throw InvalidCastException.
            m_displayedStepSetting = (SuiSetting<int>)Services.SettingManager.GetSuiSetting(@"Rfc2544FrameLoss_DisplayedStep");

            // Explicit cast of the provider's current speed to PortSpeed, keeping its numeric
            // value unchanged.
            m_speed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_rfc2544ScenarioUIElementsProvider.CurrentSpeed);
            // All eight models are refreshed before the status checks below read the overview
            // model.
            m_expertModeBackToBackPageModel.Update();
            m_expertModeThroughputPageModel.Update();
            m_backToBackPageModel.Update();
            m_frameLossPageModel.Update();
            m_latencyPageModel.Update();
            m_throughputPageModel.Update();
            m_overviewPageModel.Update();
            m_portPageModel.Update();
            // Each flag gates one section independently; with all four false the constructor
            // writes nothing to the summary.
            if (m_overviewPageModel.ThroughputStatusTyped.Value)
                AddDataExtractorSectionThroughputStatistic();

            if (m_overviewPageModel.BackToBackStatusTyped.Value)
                AddDataExtractorSectionBackToBackStatistic();

            if (m_overviewPageModel.FrameLossStatusTyped.Value)
                AddDataExtractorSectionFrameLossStatistic();

            if (m_overviewPageModel.LatencyStatusTyped.Value)
                AddDataExtractorSectionLatencyStatistic();

        }
        /// <summary>
        /// Always selects Bps; it must be called before the frame size loop so that GetValue
        /// receives a unit that has been set.
        /// </summary>
        private void SetThroughputRateUnitToRfcUnit()
        {
            m_rfcThroughputUnits = RfcUnits.Bps;

        }

        /// <summary>
        /// Writes the throughput layer and rate-unit header, then the averaged throughput per user
        /// frame size. Values are requested in m_rfcThroughputUnits (Bps) at m_speed and the
        /// selected layer, while the unit label in the header comes from the scenario's
        /// CurrentThroughputRateUnit.
        /// </summary>
        private void AddDataExtractorSectionThroughputStatistic()
        {
            // The same SelectedIndex is cast to two enums: Rfc2544Layer for the value conversion,
            // and the interop ERFC2544Layer, whose name keys the layer display text. With
            // SelectedIndex 1, both casts take the member with value 1.
            Rfc2544Layer layer = (Rfc2544Layer)m_expertModeThroughputPageModel.RFCLayer.SelectedIndex;
            SetThroughputRateUnitToRfcUnit();

            Ralsanex.Protocol.Instrument.Interop.ERFC2544Layer settingLayer = (Ralsanex.Protocol.Instrument.Interop.ERFC2544Layer)m_expertModeThroughputPageModel.RFCLayer.SelectedIndex;
            // GetRFCLayerItem looks the display text up by the enum member's name, as given by
            // ToString on settingLayer.
            string xmlNodeValueLayerSummary = TestSummaryHelper.GetInstance().GetValidValueFromMDF("throughputLayer", m_expertModeBackToBackPageModel.StringLoader.GetRFCLayerItem((settingLayer).ToString()));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputLayer", xmlNodeValueLayerSummary, true);

            // Unit label text, looked up by the name of the scenario's current throughput rate
            // unit and reused in the dual branch below.
            string rateUnit = m_backToBackPageModel.StringLoader.GetRfcUnitItem((m_rfc2544ScenarioUIElementsProvider.CurrentThroughputRateUnit).ToString());
            xmlNodeValueLayerSummary = TestSummaryHelper.GetInstance().GetValidValueFromMDF("", rateUnit);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("", xmlNodeValueLayerSummary, true);

            // Runs UserFrameSizeQuantity times; a quantity of 0 leaves only the header nodes
            // written. With a quantity of 3, frame size indexes 0, 1 and 2 write the frameSize1 to
            // frameSize3 nodes.
            for (int frameSizeNumber = 0; frameSizeNumber < m_overviewPageModel.UserFrameSizeQuantityTyped.Value; frameSizeNumber++)
            {
                // A dual, non-remote run writes two values per frame size; a remote or single-flow
                // run takes the else branch and writes one.
                if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
                {
                    string xmlNode = string.Empty;
                    // Done only at the first frame size, so the group is cloned and the per-test
                    // header nodes are written once per section.
                    if (frameSizeNumber == 0)
                    {
                        // CloneGroup runs on the frameSize1 node before any Flow 2 write in this
                        // or later iterations.
                        TestSummaryHelper.GetInstance().CloneGroup("frameSize1ThroughputBps", true, true);

                        // The direction pair uses XMLSectionType.VariableSection; the second call
                        // carries the trailing true that every Flow 2 write also carries.
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputDirection", DirectionFlow1.ToString(), XMLSectionType.VariableSection);
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputDirection", DirectionFlow2.ToString(), XMLSectionType.VariableSection, true);


                        // Layer and unit were already written before the loop; these calls repeat
                        // them with the additional true argument.
                        xmlNodeValueLayerSummary = TestSummaryHelper.GetInstance().GetValidValueFromMDF("throughputLayer", m_expertModeBackToBackPageModel.StringLoader.GetRFCLayerItem((settingLayer).ToString()));
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputLayer", xmlNodeValueLayerSummary, true, true);

                        xmlNodeValueLayerSummary = TestSummaryHelper.GetInstance().GetValidValueFromMDF("", rateUnit);
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("", xmlNodeValueLayerSummary, true, true);

                        // Status and duration are written only here, so a single-flow throughput
                        // summary gets neither.
                        xmlNodeValueLayerSummary = TestSummaryHelper.GetInstance().GetValidValueFromMDF("throughputStatus", m_throughputPageModel.TestState.Value);
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputStatus", xmlNodeValueLayerSummary, true, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_throughputPageModel.TestState.DisplayState));

                        // GetSecondsForDateString turns the elapsed time value into the duration
                        // text; its display state is passed along as an interop EObjectState.
                        xmlNodeValueLayerSummary = GetSecondsForDateString(m_throughputPageModel.ElapsedTime.Value);
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputDuration", xmlNodeValueLayerSummary, true, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_throughputPageModel.ElapsedTime.DisplayState));

                    }
                    // Maps the zero-based index to the one-based node name, so index 2 gives
                    // frameSize3ThroughputBps; indexes above 6 match no case, and xmlNode keeps
                    // the value it was initialized with.
                    switch (frameSizeNumber)
                    {
                        case 0:
                            xmlNode = "frameSize1ThroughputBps";
                            break;
                        case 1:
                            xmlNode = "frameSize2ThroughputBps";
                            break;
                        case 2:
                            xmlNode = "frameSize3ThroughputBps";
                            break;
                        case 3:
                            xmlNode = "frameSize4ThroughputBps";
                            break;
                        case 4:
                            xmlNode = "frameSize5ThroughputBps";
                            break;
                        case 5:
                            xmlNode = "frameSize6ThroughputBps";
                            break;
                        case 6:
                            xmlNode = "frameSize7ThroughputBps";
                            break;
                    }
                    //Flow 1
                    string xmlNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF(xmlNode, m_throughputPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)frameSizeNumber).GetValue(m_speed, m_rfcThroughputUnits, layer));
                    // Flow 1 uses the overload without a direction; the display state comes from a
                    // second GetAverageResultModelElement call for the same frame size.
                    TestSummaryHelper.GetInstance().SetTestSummaryNode(xmlNode, xmlNodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_throughputPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)frameSizeNumber).DisplayState));

                    //Flow 2
                    xmlNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF(xmlNode, m_throughputPageModel.GetAverageResultModelElement(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, (Rfc2544UserFrameSize)frameSizeNumber).GetValue(m_speed, m_rfcThroughputUnits, layer));
                    // Flow 2 is written under the same node name as Flow 1 and differs only by the
                    // extra true argument.
                    TestSummaryHelper.GetInstance().SetTestSummaryNode(xmlNode, xmlNodeValue, true, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_throughputPageModel.GetAverageResultModelElement(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, (Rfc2544UserFrameSize)frameSizeNumber).DisplayState));
                    

                }
                else
                {
                    // Single-flow path: the same name mapping and value as Flow 1 above, but with
                    // no cloned group and no direction, status or duration nodes.
                    string xmlNode = string.Empty;
                    switch (frameSizeNumber)
                    {
                        case 0:
                            xmlNode = "frameSize1ThroughputBps";
                            break;
                        case 1:
                            xmlNode = "frameSize2ThroughputBps";
                            break;
                        case 2:
                            xmlNode = "frameSize3ThroughputBps";
                            break;
                        case 3:
                            xmlNode = "frameSize4ThroughputBps";
                            break;
                        case 4:
                            xmlNode = "frameSize5ThroughputBps";
                            break;
                        case 5:
                            xmlNode = "frameSize6ThroughputBps";
                            break;
                        case 6:
                            xmlNode = "frameSize7ThroughputBps";
                            break;
                    }
                    string xmlNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF(xmlNode, m_throughputPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)frameSizeNumber).GetValue(m_speed, m_rfcThroughputUnits, layer));
                    TestSummaryHelper.GetInstance().SetTestSummaryNode(xmlNode, xmlNodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_throughputPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)frameSizeNumber).DisplayState));
               
                }
            }
        }
        /// <summary>
        /// Mirrors the throughput section for back-to-back results with three differences: the
        /// layer comes from the back-to-back expert model, the unit label comes from
        /// CurrentBackToBackRateUnit, and every value is requested as RfcUnits.FramesPerBurst
        /// rather than in m_rfcThroughputUnits.
        /// </summary>
        private void AddDataExtractorSectionBackToBackStatistic()
        {
            Rfc2544Layer layer = (Rfc2544Layer)m_expertModeBackToBackPageModel.RFCLayer.SelectedIndex;

            Ralsanex.Protocol.Instrument.Interop.ERFC2544Layer settingLayer = (Ralsanex.Protocol.Instrument.Interop.ERFC2544Layer)m_expertModeBackToBackPageModel.RFCLayer.SelectedIndex;
            string xmlNodeValueLayerSummary = TestSummaryHelper.GetInstance().GetValidValueFromMDF("backToBackLayer", m_expertModeBackToBackPageModel.StringLoader.GetRFCLayerItem((settingLayer).ToString()));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("backToBackLayer", xmlNodeValueLayerSummary, true);

            string rateUnit = m_backToBackPageModel.StringLoader.GetRfcUnitItem((m_rfc2544ScenarioUIElementsProvider.CurrentBackToBackRateUnit).ToString());
            xmlNodeValueLayerSummary = TestSummaryHelper.GetInstance().GetValidValueFromMDF("", rateUnit);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("", xmlNodeValueLayerSummary, true);

            // Same frame size loop as throughput: UserFrameSizeQuantity iterations, with indexes 0
            // to 6 mapped to the frameSize1 to frameSize7 node names.
            for (int frameSizeNumber = 0; frameSizeNumber < m_overviewPageModel.UserFrameSizeQuantityTyped.Value; frameSizeNumber++)
            {
                if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
                {
                    string xmlNode = string.Empty;
                    if (frameSizeNumber == 0)
                    {
                        // The clone is keyed on the frameSize1BackToBackFramesPerBurst node and
                        // happens once, at index 0, before the paired writes.
                        TestSummaryHelper.GetInstance().CloneGroup("frameSize1BackToBackFramesPerBurst", true, true);

                        TestSummaryHelper.GetInstance().SetTestSummaryNode("backToBackDirection", DirectionFlow1.ToString(), XMLSectionType.VariableSection);
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("backToBackDirection", DirectionFlow2.ToString(), XMLSectionType.VariableSection, true);

                        xmlNodeValueLayerSummary = TestSummaryHelper.GetInstance().GetValidValueFromMDF("backToBackLayer", m_expertModeBackToBackPageModel.StringLoader.GetRFCLayerItem((settingLayer).ToString()));
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("backToBackLayer", xmlNodeValueLayerSummary, true, true);
                       
                        xmlNodeValueLayerSummary = TestSummaryHelper.GetInstance().GetValidValueFromMDF("", rateUnit);
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("", xmlNodeValueLayerSummary, true, true);

                        // The status and duration keys are spelled backtoBackStatus and
                        // backtoBackDuration, unlike the backToBack prefix of the other keys; they
                        // are passed exactly as written.
                        xmlNodeValueLayerSummary = TestSummaryHelper.GetInstance().GetValidValueFromMDF("backtoBackStatus", m_backToBackPageModel.TestState.Value);
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("backtoBackStatus", xmlNodeValueLayerSummary, true, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_backToBackPageModel.TestState.DisplayState));

                        xmlNodeValueLayerSummary = GetSecondsForDateString(m_backToBackPageModel.ElapsedTime.Value);
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("backtoBackDuration", xmlNodeValueLayerSummary, true, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_backToBackPageModel.ElapsedTime.DisplayState));

                    }
                    // Same index-to-name mapping as the throughput switch, with the FramesPerBurst
                    // suffix, so index 4 gives frameSize5BackToBackFramesPerBurst.
                    switch (frameSizeNumber)
                    {
                        case 0:
                            xmlNode = "frameSize1BackToBackFramesPerBurst";
                            break;
                        case 1:
                            xmlNode = "frameSize2BackToBackFramesPerBurst";
                            break;
                        case 2:
                            xmlNode = "frameSize3BackToBackFramesPerBurst";
                            break;
                        case 3:
                            xmlNode = "frameSize4BackToBackFramesPerBurst";
                            break;
                        case 4:
                            xmlNode = "frameSize5BackToBackFramesPerBurst";
                            break;
                        case 5:
                            xmlNode = "frameSize6BackToBackFramesPerBurst";
                            break;
                        case 6:
                            xmlNode = "frameSize7BackToBackFramesPerBurst";
                            break;
                    }
                    //Flow 1
                    string xmlNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF(xmlNode, m_backToBackPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)frameSizeNumber).GetValue(m_speed, RfcUnits.FramesPerBurst, layer));
                    TestSummaryHelper.GetInstance().SetTestSummaryNode(xmlNode, xmlNodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_backToBackPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)frameSizeNumber).DisplayState));

                    //Flow 2
                    xmlNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF(xmlNode, m_backToBackPageModel.GetAverageResultModelElement(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, (Rfc2544UserFrameSize)frameSizeNumber).GetValue(m_speed, RfcUnits.FramesPerBurst, layer));
                    // Flow 2 value for the same frame size, written under the same node with the
                    // extra true argument.
                    TestSummaryHelper.GetInstance().SetTestSummaryNode(xmlNode, xmlNodeValue, true, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_backToBackPageModel.GetAverageResultModelElement(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, (Rfc2544UserFrameSize)frameSizeNumber).DisplayState));


                }
                else
                {
                    string xmlNode = string.Empty;
                    switch (frameSizeNumber)
                    {
                        case 0:
                            xmlNode = "frameSize1BackToBackFramesPerBurst";
                            break;
                        case 1:
                            xmlNode = "frameSize2BackToBackFramesPerBurst";
                            break;
                        case 2:
                            xmlNode = "frameSize3BackToBackFramesPerBurst";
                            break;
                        case 3:
                            xmlNode = "frameSize4BackToBackFramesPerBurst";
                            break;
                        case 4:
                            xmlNode = "frameSize5BackToBackFramesPerBurst";
                            break;
                        case 5:
                            xmlNode = "frameSize6BackToBackFramesPerBurst";
                            break;
                        case 6:
                            xmlNode = "frameSize7BackToBackFramesPerBurst";
                            break;
                    }
                    // Single-flow back-to-back writes one FramesPerBurst value per frame size and
                    // repeats no header nodes.
                    string xmlNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF(xmlNode, m_backToBackPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)frameSizeNumber).GetValue(m_speed, RfcUnits.FramesPerBurst, layer));
                    TestSummaryHelper.GetInstance().SetTestSummaryNode(xmlNode, xmlNodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_backToBackPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)frameSizeNumber).DisplayState));

                }
            }
        }
        /// <summary>
        /// Writes the displayed step and a unit label, then the average frame loss per frame size,
        /// with a second value per frame size on a dual, non-remote run. Values come from
        /// GetAverageValue(1) on the frame loss result element and are not converted by speed or
        /// layer.
        /// </summary>
        private void AddDataExtractorSectionFrameLossStatistic()
        {
            // The setting's value is used directly as an index into the displayed-step items, so
            // it must lie within that list.
            string frameLossDisplayStep = m_frameLossPageModel.GetDisplayedStep().Items[m_displayedStepSetting.Value];
            // The unit label is taken from the back-to-back rate unit, the same text the
            // back-to-back section writes.
            string rateUnit = m_backToBackPageModel.StringLoader.GetRfcUnitItem((m_rfc2544ScenarioUIElementsProvider.CurrentBackToBackRateUnit).ToString());

            string xmlNodeValueFrameLossSummary = TestSummaryHelper.GetInstance().GetValidValueFromMDF("frameLossDisplayStep", frameLossDisplayStep);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameLossDisplayStep", xmlNodeValueFrameLossSummary, true);

            xmlNodeValueFrameLossSummary = TestSummaryHelper.GetInstance().GetValidValueFromMDF("", rateUnit);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("", xmlNodeValueFrameLossSummary, true);

            for (int frameSizeNumber = 0; frameSizeNumber < m_overviewPageModel.UserFrameSizeQuantityTyped.Value; frameSizeNumber++)
            {
                if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
                {
                    string xmlNode = string.Empty;
                    if (frameSizeNumber == 0)
                    {
                        // Cloned once on the frameSize1FrameLossPercent node, as in the other dual
                        // sections.
                        TestSummaryHelper.GetInstance().CloneGroup("frameSize1FrameLossPercent", true, true);

                        TestSummaryHelper.GetInstance().SetTestSummaryNode("frameLossDirection", DirectionFlow1.ToString(), XMLSectionType.VariableSection);
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("frameLossDirection", DirectionFlow2.ToString(), XMLSectionType.VariableSection, true);

                        xmlNodeValueFrameLossSummary = TestSummaryHelper.GetInstance().GetValidValueFromMDF("frameLossDisplayStep", frameLossDisplayStep);
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("frameLossDisplayStep", xmlNodeValueFrameLossSummary, true, true);

                        xmlNodeValueFrameLossSummary = TestSummaryHelper.GetInstance().GetValidValueFromMDF("", rateUnit);
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("", xmlNodeValueFrameLossSummary, true, true);

                        // As in the other sections, frame loss status and duration are written
                        // only on the dual path.
                        xmlNodeValueFrameLossSummary = TestSummaryHelper.GetInstance().GetValidValueFromMDF("frameLossStatus", m_frameLossPageModel.TestState.Value);
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("frameLossStatus", xmlNodeValueFrameLossSummary, true, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_frameLossPageModel.TestState.DisplayState));

                        xmlNodeValueFrameLossSummary = GetSecondsForDateString(m_frameLossPageModel.ElapsedTime.Value);
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("frameLossDuration", xmlNodeValueFrameLossSummary, true, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_frameLossPageModel.ElapsedTime.DisplayState));

                    }
                    // Index-to-name mapping for frame loss, so index 6 gives
                    // frameSize7FrameLossPercent.
                    switch (frameSizeNumber)
                    {
                        case 0:
                            xmlNode = "frameSize1FrameLossPercent";
                            break;
                        case 1:
                            xmlNode = "frameSize2FrameLossPercent";
                            break;
                        case 2:
                            xmlNode = "frameSize3FrameLossPercent";
                            break;
                        case 3:
                            xmlNode = "frameSize4FrameLossPercent";
                            break;
                        case 4:
                            xmlNode = "frameSize5FrameLossPercent";
                            break;
                        case 5:
                            xmlNode = "frameSize6FrameLossPercent";
                            break;
                        case 6:
                            xmlNode = "frameSize7FrameLossPercent";
                            break;
                    }
                    //Flow 1 Frame Loss is always in percent
                    string xmlNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF(xmlNode, m_frameLossPageModel.GetRFC2544FrameLossResultModelElement((Rfc2544UserFrameSize)frameSizeNumber).GetAverageValue(1));
                    // The display state comes from a second lookup of the same frame loss element.
                    TestSummaryHelper.GetInstance().SetTestSummaryNode(xmlNode, xmlNodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_frameLossPageModel.GetRFC2544FrameLossResultModelElement((Rfc2544UserFrameSize)frameSizeNumber).DisplayState));

                    //Flow 2
                    xmlNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF(xmlNode, m_frameLossPageModel.GetRFC2544FrameLossResultModelElement(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, (Rfc2544UserFrameSize)frameSizeNumber).GetAverageValue(1));
                    // Unlike the Flow 2 writes of the throughput and back-to-back sections, this
                    // call passes false as its third argument.
                    TestSummaryHelper.GetInstance().SetTestSummaryNode(xmlNode, xmlNodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_frameLossPageModel.GetRFC2544FrameLossResultModelElement(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, (Rfc2544UserFrameSize)frameSizeNumber).DisplayState));


                }
                else
                {
                    // Single-flow frame loss writes only the undirected average, under the same
                    // node names.
                    string xmlNode = string.Empty;
                    switch (frameSizeNumber)
                    {
                        case 0:
                            xmlNode = "frameSize1FrameLossPercent";
                            break;
                        case 1:
                            xmlNode = "frameSize2FrameLossPercent";
                            break;
                        case 2:
                            xmlNode = "frameSize3FrameLossPercent";
                            break;
                        case 3:
                            xmlNode = "frameSize4FrameLossPercent";
                            break;
                        case 4:
                            xmlNode = "frameSize5FrameLossPercent";
                            break;
                        case 5:
                            xmlNode = "frameSize6FrameLossPercent";
                            break;
                        case 6:
                            xmlNode = "frameSize7FrameLossPercent";
                            break;
                    }
                    string xmlNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF(xmlNode, m_frameLossPageModel.GetRFC2544FrameLossResultModelElement((Rfc2544UserFrameSize)frameSizeNumber).GetAverageValue(1));
                    TestSummaryHelper.GetInstance().SetTestSummaryNode(xmlNode, xmlNodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_frameLossPageModel.GetRFC2544FrameLossResultModelElement((Rfc2544UserFrameSize)frameSizeNumber).DisplayState));
                }
            }
        }
        /// <summary>
        /// Writes the result unit and latency mode, then the average latency per frame size. Unlike
        /// the other three sections it has no dual-flow branch, so only the undirected result
        /// element is read.
        /// </summary>
        private void AddDataExtractorSectionLatencyStatistic()
        {
            // Both settings are read at call time and their int values are cast to the enums
            // without any range check.
            RfcLatencyResultsUnits resultUnits = (RfcLatencyResultsUnits)((SuiSetting<int>)Services.SettingManager.GetSuiSetting("Rfc2544Latency_ResultUnit")).Value;
            Rfc2544LatencyMode mode = (Rfc2544LatencyMode)((SuiSetting<int>)Services.SettingManager.GetSuiSetting("Rfc2544Latency_Mode")).Value;

            // The unit written here is the setting's enum value, passed straight to
            // GetValidValueFromMDF, while the values below are always requested in seconds
            // (RfcLatencyResultsUnits.s).
            string xmlNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("", resultUnits);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("", xmlNodeValue, true);



            // Three steps: the mode name becomes display text through the latency StringLoader,
            // GetLatencyMode turns that into the summary wording, and the result is validated.
            // Display text that GetLatencyMode does not know yields string.Empty.
            xmlNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("latencyMode", GetLatencyMode(m_latencyPageModel.StringLoader.GetModeItem((mode).ToString())));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("latencyMode", xmlNodeValue, true);

            for (int frameSizeNumber = 0; frameSizeNumber < m_overviewPageModel.UserFrameSizeQuantityTyped.Value; frameSizeNumber++)
            {
                string xmlNode = string.Empty;
                string xmlNodeStatus = string.Empty;
                // Each index yields two node names, a value node and a status node; index 0 gives
                // frameSize1LatencySeconds and frameSize1LatencyStatusSeconds. Indexes above 6
                // leave both at their initial values.
                switch (frameSizeNumber)
                {
                    case 0:
                        xmlNode = "frameSize1LatencySeconds";
                        xmlNodeStatus = "frameSize1LatencyStatusSeconds";
                        break;
                    case 1:
                        xmlNode = "frameSize2LatencySeconds";
                        xmlNodeStatus = "frameSize2LatencyStatusSeconds";
                        break;
                    case 2:
                        xmlNode = "frameSize3LatencySeconds";
                        xmlNodeStatus = "frameSize3LatencyStatusSeconds";
                        break;
                    case 3:
                        xmlNode = "frameSize4LatencySeconds";
                        xmlNodeStatus = "frameSize4LatencyStatusSeconds";
                        break;
                    case 4:
                        xmlNode = "frameSize5LatencySeconds";
                        xmlNodeStatus = "frameSize5LatencyStatusSeconds";
                        break;
                    case 5:
                        xmlNode = "frameSize6LatencySeconds";
                        xmlNodeStatus = "frameSize6LatencyStatusSeconds";
                        break;
                    case 6:
                        xmlNode = "frameSize7LatencySeconds";
                        xmlNodeStatus = "frameSize7LatencyStatusSeconds";
                        break;
                }
                // The value is requested for the configured mode in seconds; xmlNodeValue is
                // reused from the header writes above and overwritten on each iteration.
                xmlNodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF(xmlNode, m_latencyPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)frameSizeNumber).GetValue(mode, RfcLatencyResultsUnits.s));
                // The node is chosen by text content: a returned value containing '<' anywhere
                // goes to the status node, any other value to the value node, and both carry the
                // same display state.
                if (xmlNodeValue.IndexOf(@"<") > -1)
                {
                    TestSummaryHelper.GetInstance().SetTestSummaryNode(xmlNodeStatus, xmlNodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_latencyPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)frameSizeNumber).DisplayState));
                }
                else
                {
                    TestSummaryHelper.GetInstance().SetTestSummaryNode(xmlNode, xmlNodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_latencyPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)frameSizeNumber).DisplayState));
                }

            }
        }
        /// <summary>
        /// Translates the latency StringLoader's mode text into the summary wording. Matching is
        /// exact and case-sensitive, including the two spaces in the store-and-forward text, and
        /// any other input returns string.Empty.
        /// </summary>
        private string GetLatencyMode(string abbreviatedLatencyMode)
        {
            // Debug.WriteLine is compiled only into DEBUG builds; this trace logs the current time
            // and the input text.
            System.Diagnostics.Debug.WriteLine(string.Format(@"{0}- LatencyMode:{1}", DateTime.Now, abbreviatedLatencyMode));
            switch (abbreviatedLatencyMode)
            { 
                // With "Cut Thru" from GetModeItem, the latency section validates and writes
                // "cut-through" to latencyMode.
                case "Cut Thru":
                    return "cut-through";
                case "S. &  F.":
                    return "Store-and-forward";
                default :
                    return string.Empty;
            }
        }
    }
}
