/*
 * Builds the "Statistics" part of an RFC 2544 test report from the current page models. The
 * constructor fetches the page models and calls Update on each, then reads the overview status
 * flags. For each enabled test type (throughput, back-to-back, frame loss, latency) it calls an
 * Add method, which builds a titled subsection holding a table of per-frame-size average results
 * and appends it to one shared container section. Each table has a frame-size label column plus
 * one result column, or two result columns (one per flow direction) when the overview reports a
 * dual test that is not remote. The throughput unit field must be set by
 * SetThroughputRateUnitToRfcUnit before any throughput value is read.
 */
using System;
using System.Text;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.A300.Ethernet;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Rfc.Presentation;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    public sealed class Rfc2544StatisticsReportSection : ReportSection
    {
        #region Members
        /// <summary>
        /// Appended to each frame size label in the first column, so a frame size value of 64 is
        /// shown as "64:".
        /// </summary>
        private const string COLON_SEPERATOR = ":";
        private readonly Rfc2544OverviewPageModel m_overviewPageModel;
        private readonly Rfc2544BackToBackPageModel m_backToBackPageModel;
        private readonly Rfc2544FrameLossPageModel m_frameLossPageModel;
        private readonly Rfc2544LatencyPageModel m_latencyPageModel;
        private readonly Rfc2544ThroughputPageModel m_throughputPageModel;
        private readonly EthernetPortPageModel m_portPageModel;
        private readonly ExpertModeRfc2544ThroughputPageModel m_expertModeThroughputPageModel;
        private readonly ExpertModeRfc2544BackToBackPageModel m_expertModeBackToBackPageModel;
        /// <summary>
        /// Holds the throughput unit converted from the provider's BandwidthRateUnit. It is only
        /// assigned in SetThroughputRateUnitToRfcUnit, and throughput values are formatted with it.
        /// If no case matches, the previous value is kept, which is the enum default at first use.
        /// </summary>
        private RfcUnits m_rfcThroughputUnits;
        private readonly IRFC2544ScenarioUIElementsProvider m_rfc2544ScenarioUIElementsProvider;
        /// <summary>
        /// Port speed taken from the provider once, when the section is constructed. The throughput
        /// and back-to-back GetValue calls receive it, and a later speed change is not reflected in
        /// this report.
        /// </summary>
        private readonly PortSpeed speed;
        /// <summary>
        /// Container for every test-type subsection. The Add methods append to it, and the
        /// constructor then gives it a title and adds it to this section.
        /// </summary>
        private readonly ReportSection m_reportsectionStatistics;
        /// <summary>
        /// Index into the frame loss displayed-step items. Because of the as-cast it is null when
        /// the setting is not a SuiSetting&lt;int&gt;, and the frame loss method reads Value
        /// directly.
        /// </summary>
        private readonly SuiSetting<int> m_displayedStepSetting;
        #endregion

        #region Constructor
        /// <summary>
        /// All report content is built here, so the report reflects the page model values at
        /// construction time. Later model changes are not picked up.
        /// </summary>
        public Rfc2544StatisticsReportSection(IRFC2544ScenarioUIElementsProvider scenarioUIElementsProvider, IPageModelProvider provider, ICommonServicesProvider servicesProvider) : base(provider, servicesProvider)
        {
            // Each page model is looked up by type with instance 1. The direct casts throw
            // InvalidCastException if the provider returns an object of another type.
            m_backToBackPageModel = (Rfc2544BackToBackPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544BackToBackPageModel), 1));
            m_frameLossPageModel = (Rfc2544FrameLossPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544FrameLossPageModel), 1));
            m_latencyPageModel = (Rfc2544LatencyPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544LatencyPageModel), 1));
            m_throughputPageModel = (Rfc2544ThroughputPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544ThroughputPageModel), 1));
            m_overviewPageModel = (Rfc2544OverviewPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544OverviewPageModel), 1));
            m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EthernetPortPageModel), 1));
            m_expertModeThroughputPageModel = (ExpertModeRfc2544ThroughputPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(ExpertModeRfc2544ThroughputPageModel), 1));
            m_expertModeBackToBackPageModel = (ExpertModeRfc2544BackToBackPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(ExpertModeRfc2544BackToBackPageModel), 1));
            m_rfc2544ScenarioUIElementsProvider = scenarioUIElementsProvider;
            m_displayedStepSetting = Services.SettingManager.GetSuiSetting("Rfc2544FrameLoss_DisplayedStep") as SuiSetting<int>;
            // The provider's speed value is cast into the PortSpeed enum nested in
            // SuiConversionEthernet, so the two enums must share numbering.
            speed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_rfc2544ScenarioUIElementsProvider.CurrentSpeed);

            // Every model is refreshed before any status flag or result is read below. Without
            // this, the tables and the enable checks could use stale values.
            m_expertModeBackToBackPageModel.Update();
            m_expertModeThroughputPageModel.Update();
            m_backToBackPageModel.Update();
            m_frameLossPageModel.Update();
            m_latencyPageModel.Update();
            m_throughputPageModel.Update();
            m_overviewPageModel.Update();
            m_portPageModel.Update();

            // Created before the Add methods run, because each of them appends its subsection to
            // this field.
            m_reportsectionStatistics = new ReportSection(Services);

            // Subsections are added only for tests whose overview status is true, and always in
            // the order throughput, back-to-back, frame loss, latency. The report order follows
            // this order. If no status is set, the container holds only its title.
            if (m_overviewPageModel.ThroughputStatusTyped.Value)
            {
                AddReportSectionThroughputStatistic();
            }
            if (m_overviewPageModel.BackToBackStatusTyped.Value)
            {
                AddReportSectionBackToBackStatistic();
            }
            if (m_overviewPageModel.FrameLossStatusTyped.Value)
            {
                AddReportSectionFrameLossStatistic();
            }
            if (m_overviewPageModel.LatencyStatusTyped.Value)
            {
                AddReportSectionLatencyStatistic();
            }

            // Set after the subsections are added. The container is added to this section last, so
            // it appears as one titled block.
            m_reportsectionStatistics.Title = this.Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Statistics");
            AddComponent(m_reportsectionStatistics);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Maps the provider's current BandwidthRateUnit to the RfcUnits value of the same name
        /// (Percent, Mbps, Gbps, fps). Any other unit leaves m_rfcThroughputUnits unchanged.
        /// </summary>
        private void SetThroughputRateUnitToRfcUnit()
        {
            switch (m_rfc2544ScenarioUIElementsProvider.CurrentThroughputRateUnit)
            {
                case BandwidthRateUnit.Percent:
                    m_rfcThroughputUnits = RfcUnits.Percent;
                    break;
                case BandwidthRateUnit.Mbps:
                    m_rfcThroughputUnits = RfcUnits.Mbps;
                    break;
                case BandwidthRateUnit.Gbps:
                    m_rfcThroughputUnits = RfcUnits.Gbps;
                    break;
                case BandwidthRateUnit.fps:
                    m_rfcThroughputUnits = RfcUnits.fps;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the throughput subsection. The expert-mode page model's selected layer index is
        /// used twice: cast to Rfc2544Layer for the values and to ERFC2544Layer for the title text.
        /// Both enums must therefore be ordered the same way.
        /// </summary>
        private void AddReportSectionThroughputStatistic()
        {
            Rfc2544Layer rfcLayer = (Rfc2544Layer)m_expertModeThroughputPageModel.RFCLayer.SelectedIndex;
            // Looks up the unit label by the enum member's name for the section title. This label
            // follows CurrentThroughputRateUnit, not the converted field.
            string rateUnitString = m_throughputPageModel.StringLoader.GetRfcUnitItem(m_rfc2544ScenarioUIElementsProvider.CurrentThroughputRateUnit.ToString());
            // Must run before the row loop, because every GetValue call below reads
            // m_rfcThroughputUnits.
            SetThroughputRateUnitToRfcUnit();
            
            ReportSection reportsectionSummary = new ReportSection(Services);

            ReportTable reportTableSummary = new ReportTable(Services, 0, 0, false, false);

            // In a local dual test, a header row is added first: "." fills the frame-size column,
            // followed by the two direction labels, giving three cells. In every other case there
            // is no header row and rows have two cells.
            if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
            {
                ReportTableRow reportTableRowSummaryTestCase = new ReportTableRow(3, Services);

                reportTableRowSummaryTestCase[0] = new ReportTableRowItem(".");
                reportTableRowSummaryTestCase[1] = new ReportTableRowItem(this.Services.Globalization.GetString(LanguageRfc.ID, "Rfc.LocalToRemote"));
                reportTableRowSummaryTestCase[2] = new ReportTableRowItem(this.Services.Globalization.GetString(LanguageRfc.ID, "Rfc.RemoteToLocal"));
                reportTableRowSummaryTestCase.State = EObjectState.ObjectStateEditable;

                reportTableSummary.AddComponent(reportTableRowSummaryTestCase);
            }

            // One row per configured user frame size. The same index j is cast to both
            // Rfc2544FrameSize (for the label) and Rfc2544UserFrameSize (for the result). With a
            // quantity of 3 and a local dual test, the table gets 4 rows: the header plus j = 0,
            // 1, 2. With a quantity of 0, only the header row, or nothing, is added.
            for (int j = 0; j < m_overviewPageModel.UserFrameSizeQuantityTyped.Value; j++)
            {
                if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
                {
                    ReportTableRow reportTableRowSummaryTestCase = new ReportTableRow(3, Services);

                    reportTableRowSummaryTestCase[0] = new ReportTableRowItem(m_overviewPageModel.GetUserFrameSize((Rfc2544FrameSize)j).Value + COLON_SEPERATOR);
                    // Column 1 uses the result overload that takes no direction argument, and
                    // column 2 uses Flow2. Each cell copies the display state of its result
                    // element, while the row itself is marked editable.
                    reportTableRowSummaryTestCase[1] = new ReportTableRowItem(m_throughputPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)j).GetValue(speed, m_rfcThroughputUnits, rfcLayer));
                    reportTableRowSummaryTestCase[1].State = (EObjectState)(m_throughputPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)j).DisplayState);
                    reportTableRowSummaryTestCase[2] = new ReportTableRowItem(m_throughputPageModel.GetAverageResultModelElement(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, (Rfc2544UserFrameSize)j).GetValue(speed, m_rfcThroughputUnits, rfcLayer));
                    reportTableRowSummaryTestCase[2].State = (EObjectState)(m_throughputPageModel.GetAverageResultModelElement(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, (Rfc2544UserFrameSize)j).DisplayState);
                    reportTableRowSummaryTestCase.State = EObjectState.ObjectStateEditable;

                    reportTableSummary.AddComponent(reportTableRowSummaryTestCase);
                }
                else
                {
                    // Single-direction layout: the label plus the one average result from the
                    // overload without a direction argument.
                    ReportTableRow reportTableRowSummaryTestCase = new ReportTableRow(2, Services);

                    reportTableRowSummaryTestCase[0] = new ReportTableRowItem(m_overviewPageModel.GetUserFrameSize((Rfc2544FrameSize)j).Value + COLON_SEPERATOR);
                    reportTableRowSummaryTestCase[1] = new ReportTableRowItem(m_throughputPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)j).GetValue(speed, m_rfcThroughputUnits, rfcLayer));
                    reportTableRowSummaryTestCase[1].State = (EObjectState)(m_throughputPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)j).DisplayState);
                    reportTableRowSummaryTestCase.State = EObjectState.ObjectStateEditable;

                    reportTableSummary.AddComponent(reportTableRowSummaryTestCase);
                }
            }

            // Nesting is table inside a summary section, inside a titled layer section, inside the
            // statistics container.
            reportsectionSummary.AddComponent(reportTableSummary);

            ReportSection reportsectionLayer = new ReportSection(Services);
            ERFC2544Layer layer = (ERFC2544Layer)(m_expertModeThroughputPageModel.RFCLayer.SelectedIndex);
            string stringLayer = m_expertModeThroughputPageModel.StringLoader.GetRFCLayerItem(layer.ToString());

            // The title reads as the throughput test name followed by "(unit,layer-name
            // layer-word)", where the last word is the localized "Layer" string.
            reportsectionLayer.Title = this.Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeThroughput") +
                string.Format(" ({0},{1} {2})", rateUnitString, stringLayer, this.Services.Globalization.GetString(LanguageRfc.ID, "Rfc.Result.Layer"));
            reportsectionLayer.AddComponent(reportsectionSummary);
            m_reportsectionStatistics.AddComponent(reportsectionLayer);
        }

        /// <summary>
        /// Builds the back-to-back subsection with the same layout as throughput. The difference is
        /// that CurrentBackToBackRateUnit is passed straight to GetValue, without conversion
        /// through SetThroughputRateUnitToRfcUnit.
        /// </summary>
        private void AddReportSectionBackToBackStatistic()
        {
            Rfc2544Layer rfcLayer = (Rfc2544Layer)m_expertModeBackToBackPageModel.RFCLayer.SelectedIndex;
            // A fixed layer caption from the string loader, appended after the selected layer name
            // in the title.
            string stringLayer = m_expertModeBackToBackPageModel.StringLoader.Layer;
            string rateUnitString = m_backToBackPageModel.StringLoader.GetRfcUnitItem(m_rfc2544ScenarioUIElementsProvider.CurrentBackToBackRateUnit.ToString());
            ReportSection reportsectionSummary = new ReportSection(Services);
            ReportTable reportTableSummary = new ReportTable(Services, 0, 0, false, false);


            // Same header-row rule as throughput: a three-cell header only when the test is dual
            // and not remote.
            if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
            {
                ReportTableRow reportTableRowSummaryTestCase = new ReportTableRow(3, Services);

                reportTableRowSummaryTestCase[0] = new ReportTableRowItem(".");
                reportTableRowSummaryTestCase[1] = new ReportTableRowItem(this.Services.Globalization.GetString(LanguageRfc.ID, "Rfc.LocalToRemote"));
                reportTableRowSummaryTestCase[2] = new ReportTableRowItem(this.Services.Globalization.GetString(LanguageRfc.ID, "Rfc.RemoteToLocal"));
                reportTableRowSummaryTestCase.State = EObjectState.ObjectStateEditable;

                reportTableSummary.AddComponent(reportTableRowSummaryTestCase);
            }

            for (int j = 0; j < m_overviewPageModel.UserFrameSizeQuantityTyped.Value; j++)
            {
                if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
                {
                    ReportTableRow reportTableRowSummaryTestCase = new ReportTableRow(3, Services);

                    reportTableRowSummaryTestCase[0] = new ReportTableRowItem(m_overviewPageModel.GetUserFrameSize((Rfc2544FrameSize)j).Value + COLON_SEPERATOR);
                    // Column 1 is the result with no direction argument, and column 2 is Flow2.
                    // Both are formatted with the port speed, the back-to-back unit and the
                    // selected layer.
                    reportTableRowSummaryTestCase[1] = new ReportTableRowItem(m_backToBackPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)j).GetValue(speed, m_rfc2544ScenarioUIElementsProvider.CurrentBackToBackRateUnit, rfcLayer));
                    reportTableRowSummaryTestCase[1].State = (EObjectState)(m_backToBackPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)j).DisplayState);
                    reportTableRowSummaryTestCase[2] = new ReportTableRowItem(m_backToBackPageModel.GetAverageResultModelElement(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, (Rfc2544UserFrameSize)j).GetValue(speed, m_rfc2544ScenarioUIElementsProvider.CurrentBackToBackRateUnit, rfcLayer));
                    reportTableRowSummaryTestCase[2].State = (EObjectState)(m_backToBackPageModel.GetAverageResultModelElement(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, (Rfc2544UserFrameSize)j).DisplayState);
                    reportTableRowSummaryTestCase.State = EObjectState.ObjectStateEditable;

                    reportTableSummary.AddComponent(reportTableRowSummaryTestCase);
                }
                else
                {
                    ReportTableRow reportTableRowSummaryTestCase = new ReportTableRow(2, Services);

                    reportTableRowSummaryTestCase[0] = new ReportTableRowItem(m_overviewPageModel.GetUserFrameSize((Rfc2544FrameSize)j).Value + COLON_SEPERATOR);
                    reportTableRowSummaryTestCase[1] = new ReportTableRowItem(m_backToBackPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)j).GetValue(speed, m_rfc2544ScenarioUIElementsProvider.CurrentBackToBackRateUnit, rfcLayer));
                    reportTableRowSummaryTestCase[1].State = (EObjectState)(m_backToBackPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)j).DisplayState);
                    reportTableRowSummaryTestCase.State = EObjectState.ObjectStateEditable;

                    reportTableSummary.AddComponent(reportTableRowSummaryTestCase);
                }
            }

            reportsectionSummary.AddComponent(reportTableSummary);

            ReportSection reportsectionLayer = new ReportSection(Services);
            ERFC2544Layer layer = (ERFC2544Layer)(m_expertModeBackToBackPageModel.RFCLayer.SelectedIndex);

            // Produces "test name (unit,layer-name caption)". There is no space after the comma,
            // and the layer name and caption are joined with one space.
            reportsectionLayer.Title = String.Format("{0} ({1},{2})",
                this.Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeBackToBack"), rateUnitString, m_expertModeBackToBackPageModel
                .StringLoader.GetRFCLayerItem(layer.ToString()) + " " + stringLayer);
            reportsectionLayer.AddComponent(reportsectionSummary);
            m_reportsectionStatistics.AddComponent(reportsectionLayer);
        }

        /// <summary>
        /// Builds the frame loss subsection. Values are always shown as percent loss, whatever rate
        /// unit is selected elsewhere.
        /// </summary>
        private void AddReportSectionFrameLossStatistic()
        {
            ReportSection reportsectionSummary = new ReportSection(Services);

            ReportTable reportTableSummary = new ReportTable(Services, 0, 0, false, false);


            // Same header-row rule as the other tests: a three-cell header only for a dual test
            // that is not remote.
            if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
            {
                ReportTableRow reportTableRowSummaryTestCase = new ReportTableRow(3, Services);

                reportTableRowSummaryTestCase[0] = new ReportTableRowItem(".");
                reportTableRowSummaryTestCase[1] = new ReportTableRowItem(this.Services.Globalization.GetString(LanguageRfc.ID, "Rfc.LocalToRemote"));
                reportTableRowSummaryTestCase[2] = new ReportTableRowItem(this.Services.Globalization.GetString(LanguageRfc.ID, "Rfc.RemoteToLocal"));
                reportTableRowSummaryTestCase.State = EObjectState.ObjectStateEditable;

                reportTableSummary.AddComponent(reportTableRowSummaryTestCase);
            }

            for (int j = 0; j < m_overviewPageModel.UserFrameSizeQuantityTyped.Value; j++)
            {
                if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
                {
                    ReportTableRow reportTableRowSummaryTestCase = new ReportTableRow(3, Services);

                    reportTableRowSummaryTestCase[0] = new ReportTableRowItem(m_overviewPageModel.GetUserFrameSize((Rfc2544FrameSize)j).Value + COLON_SEPERATOR);
                    // GetAverageValue receives the PercentLoss member as an int, so the result is
                    // the average percent loss for this frame size.
                    reportTableRowSummaryTestCase[1] = new ReportTableRowItem(
                        m_frameLossPageModel.GetRFC2544FrameLossResultModelElement(
                        (Rfc2544UserFrameSize)j).GetAverageValue((int)RfcFrameLossResultsUnits.PercentLoss));
                    reportTableRowSummaryTestCase[1].State = (EObjectState)(m_frameLossPageModel.GetRFC2544FrameLossResultModelElement((Rfc2544UserFrameSize)j).DisplayState);
                    reportTableRowSummaryTestCase[2] = new ReportTableRowItem(
                        m_frameLossPageModel.GetRFC2544FrameLossResultModelElement(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2,
                        (Rfc2544UserFrameSize)j).GetAverageValue((int)RfcFrameLossResultsUnits.PercentLoss));
                    reportTableRowSummaryTestCase[2].State = (EObjectState)(m_frameLossPageModel.GetRFC2544FrameLossResultModelElement(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, (Rfc2544UserFrameSize)j).DisplayState);
                    reportTableRowSummaryTestCase.State = EObjectState.ObjectStateEditable;

                    reportTableSummary.AddComponent(reportTableRowSummaryTestCase);
                }
                else
                {
                    ReportTableRow reportTableRowSummaryTestCase = new ReportTableRow(2, Services);

                    reportTableRowSummaryTestCase[0] = new ReportTableRowItem(m_overviewPageModel.GetUserFrameSize((Rfc2544FrameSize)j).Value + COLON_SEPERATOR);
                    reportTableRowSummaryTestCase[1] = new ReportTableRowItem(
                        m_frameLossPageModel.GetRFC2544FrameLossResultModelElement(
                        (Rfc2544UserFrameSize)j).GetAverageValue((int)RfcFrameLossResultsUnits.PercentLoss));
                    reportTableRowSummaryTestCase[1].State = (EObjectState)(m_frameLossPageModel.GetRFC2544FrameLossResultModelElement((Rfc2544UserFrameSize)j).DisplayState);
                    reportTableRowSummaryTestCase.State = EObjectState.ObjectStateEditable;

                    reportTableSummary.AddComponent(reportTableRowSummaryTestCase);
                }
            }

            reportsectionSummary.AddComponent(reportTableSummary);

            ReportSection reportsectionLayer = new ReportSection(Services);
            // The unit label comes from the PercentLoss member's name, matching the values shown
            // in the table.
            string rateUnitString = m_frameLossPageModel.StringLoader.GetRfcUnitItem(RfcFrameLossResultsUnits.PercentLoss.ToString());
            // The displayed-step setting is used as an index into the step items. For example, a
            // value of 2 selects the third item. A value outside the list makes the indexer throw.
            string displayedStep = m_frameLossPageModel.GetDisplayedStep().Items[m_displayedStepSetting.Value];
            // Combines the step label with the bandwidth unit label for CurrentRateUnit, such as
            // "label (unit)".
            string displayedBandwith = string.Format("{0} ({1})", m_frameLossPageModel.GetDisplayedStep().Label, m_frameLossPageModel.StringLoader.GetBandwidthUnitItem(m_rfc2544ScenarioUIElementsProvider.CurrentRateUnit));

            // The title reads as the frame loss test name followed by "(percent label, step label
            // (unit) - selected step)".
            reportsectionLayer.Title = this.Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeFrameLoss")
                + string.Format(" ({0}, {1} - {2})", rateUnitString, displayedBandwith, displayedStep);

            reportsectionLayer.AddComponent(reportsectionSummary);
            m_reportsectionStatistics.AddComponent(reportsectionLayer);
        }


        /// <summary>
        /// Builds the latency subsection. Unlike the other tests, it never adds a direction header
        /// or a second result column, even for a dual test.
        /// </summary>
        private void AddReportSectionLatencyStatistic()
        {
            // The latency unit and mode are read from the settings the data extractor section reads, so
            // their numbering must match RfcLatencyResultsUnits and Rfc2544LatencyMode.
            RfcLatencyResultsUnits latencyResults = (RfcLatencyResultsUnits)((SuiSetting<int>)Services.SettingManager.GetSuiSetting("Rfc2544Latency_ResultUnit")).Value;
            // The stored integer is cast directly to Rfc2544LatencyMode. If the setting is missing
            // or not a SuiSetting<int>, the cast throws.
            Rfc2544LatencyMode latencyMode = (Rfc2544LatencyMode)((SuiSetting<int>)Services.SettingManager.GetSuiSetting("Rfc2544Latency_Mode")).Value;

            ReportSection reportsectionSummary = new ReportSection(Services);

            {
                ReportTable reportTableSummary = new ReportTable(Services, 0, 0, false, false);

                {
                    // One two-cell row per user frame size, with no header row. A quantity of 0
                    // leaves the table empty.
                    for (int j = 0; j < m_overviewPageModel.UserFrameSizeQuantityTyped.Value; j++)
                    {
                        ReportTableRow reportTableRowSummaryTestCase = new ReportTableRow(2, Services);

                        reportTableRowSummaryTestCase[0] = new ReportTableRowItem(m_overviewPageModel.GetUserFrameSize((Rfc2544FrameSize)j).Value + COLON_SEPERATOR);
                        // The average value is formatted according to the latency mode and result
                        // unit read from the settings above.
                        reportTableRowSummaryTestCase[1] = new ReportTableRowItem(
                            m_latencyPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)j).GetValue(latencyMode, latencyResults));
                        reportTableRowSummaryTestCase[1].State = (EObjectState)(m_latencyPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)j).DisplayState);
                        reportTableRowSummaryTestCase.State = EObjectState.ObjectStateEditable;

                        reportTableSummary.AddComponent(reportTableRowSummaryTestCase);
                    }
                }

                reportsectionSummary.AddComponent(reportTableSummary);
            }
            {
                ReportSection reportsectionLayer = new ReportSection(Services);
                {
                    // Unit and mode labels are looked up by the enum member names, so the title
                    // matches the values in the table.
                    string rateUnitString = m_latencyPageModel.StringLoader.GetRfcUnitItem(latencyResults.ToString());
                    {
                        string stringMode = m_latencyPageModel.StringLoader.GetModeItem(latencyMode.ToString());
                        {
                            // The title reads as the latency test name followed by "(unit, mode)".
                            // The subsection is then added to the shared statistics container,
                            // after any frame loss subsection.
                            reportsectionLayer.Title = this.Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeLatency")+ string.Format(" ({0}, {1})", rateUnitString, stringMode);
                            reportsectionLayer.AddComponent(reportsectionSummary);
                            m_reportsectionStatistics.AddComponent(reportsectionLayer);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
