/*
 * Builds the test-results part of an RFC 2544 report out of page models taken from a page-model
 * provider. The constructor fetches each model by its type and index 1, calls Update on all of
 * them except the test-configuration model, and then appends subsections in a fixed order: start
 * time, duration, per-test status, pass/fail verdict and, unless the report is a TXT file, a
 * nested statistics section. The duration, status and verdict builders read the overview model's
 * per-test flags for throughput, back-to-back, frame loss and latency, so only enabled tests get
 * rows. Cell values come from the per-test or expert-mode models, and cell display states are cast
 * from each field's DisplayState to EObjectState.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Rfc.Presentation;
using Ralsanex.Protocol.TestCaseHandler.Presentation;
using Ralsanex.Protocol.A300.Ethernet;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    /// <summary>
    /// A report section whose content is fixed entirely during construction; nothing is added after
    /// the constructor returns.
    /// </summary>
    public class Rfc2544TestResultsReportSection : ReportSection
    {
        /// <summary>
        /// Appended to every label and section title produced here, so each title ends in a colon.
        /// </summary>
        private const string COLON_SEPERATOR = ":";

        #region Member declarations
        /// <summary>
        /// Source of the start time shown in the first subsection.
        /// </summary>
        private readonly TestStatisticsPageModel m_testStatisticsPageModel;
        /// <summary>
        /// Used only for the label of its Duration field, which becomes the title of the duration
        /// subsection.
        /// </summary>
        private readonly TestConfigurationPageModel m_testConfigurationPageModel;
        /// <summary>
        /// Holds the throughput, back-to-back, frame loss and latency verdicts that feed the
        /// pass/fail cells.
        /// </summary>
        private readonly ExpertModeRfc2544PageModel m_expertModeRfc2544PageModel;
        private readonly Rfc2544BackToBackPageModel m_backToBackPageModel;
        private readonly Rfc2544FrameLossPageModel m_frameLossPageModel;
        private readonly Rfc2544LatencyPageModel m_latencyPageModel;
        private readonly Rfc2544ThroughputPageModel m_throughputPageModel;
        /// <summary>
        /// Its status flags decide which tests appear in every per-test table, and its dual and
        /// remote flags choose the verdict table layout.
        /// </summary>
        private readonly Rfc2544OverviewPageModel m_overviewPageModel;
        private readonly ExpertModeRfc2544BackToBackPageModel m_expertModeRfc2544BackToBackPageModel;
        private readonly ExpertModeRfc2544ThroughputPageModel m_expertModeRfc2544ThroughputPageModel;
        private readonly ExpertModeRfc2544FrameLossPageModel m_expertModeRfc2544FrameLossPageModel;
        /// <summary>
        /// Compared against TXT in the constructor to decide whether the statistics section is
        /// added.
        /// </summary>
        private readonly EReportFileType m_fileType;
        /// <summary>
        /// Kept only to be handed to the nested statistics section.
        /// </summary>
        private readonly IRFC2544ScenarioUIElementsProvider m_rfc2544ScenarioUIElementsProvider;
        #endregion

        #region Constructor
        /// <summary>
        /// Order matters here: every field the builders read must be assigned, and its model
        /// updated, before the Add... calls run. The builders are virtual and are called from this
        /// constructor, so by C# rules an override in a derived class runs before that derived
        /// class's own constructor body and cannot rely on its fields yet.
        /// </summary>
        public Rfc2544TestResultsReportSection(IRFC2544ScenarioUIElementsProvider scenarioUIElementsProvider, IPageModelProvider provider, ICommonServicesProvider servicesProvider, EReportFileType fileType)
            : base(provider, servicesProvider)
        {
            // The section heading is a localized string looked up by resource key, not a literal.
            Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Statistics.TestResults");

            // Test Case
            PageModelID testStatisticsPageModelID = new PageModelID(typeof(TestStatisticsPageModel), 1);
            // The provider's result is cast directly. A model of another type throws
            // InvalidCastException here, and a null result passes the cast but fails later at the
            // first member access.
            m_testStatisticsPageModel = (TestStatisticsPageModel)PageModelProvider.GetPageModel(testStatisticsPageModelID);

            PageModelID testConfigurationPageModelID = new PageModelID(typeof(TestConfigurationPageModel), 1);
            m_testConfigurationPageModel = (TestConfigurationPageModel)PageModelProvider.GetPageModel(testConfigurationPageModelID);

            PageModelID expertModeRfc2544PageModelID = new PageModelID(typeof(ExpertModeRfc2544PageModel), 1);
            m_expertModeRfc2544PageModel = (ExpertModeRfc2544PageModel)PageModelProvider.GetPageModel(expertModeRfc2544PageModelID);

            // RFC
            PageModelID backToBackPageModelID = new PageModelID(typeof(Rfc2544BackToBackPageModel), 1);
            m_backToBackPageModel = (Rfc2544BackToBackPageModel)PageModelProvider.GetPageModel(backToBackPageModelID);

            PageModelID frameLossPageModelID = new PageModelID(typeof(Rfc2544FrameLossPageModel), 1);
            m_frameLossPageModel = (Rfc2544FrameLossPageModel)PageModelProvider.GetPageModel(frameLossPageModelID);

            PageModelID latencyPageModelID = new PageModelID(typeof(Rfc2544LatencyPageModel), 1);
            m_latencyPageModel = (Rfc2544LatencyPageModel)PageModelProvider.GetPageModel(latencyPageModelID);

            PageModelID throughputPageModelID = new PageModelID(typeof(Rfc2544ThroughputPageModel), 1);
            m_throughputPageModel = (Rfc2544ThroughputPageModel)PageModelProvider.GetPageModel(throughputPageModelID);

            PageModelID overviewPageModelID = new PageModelID(typeof(Rfc2544OverviewPageModel), 1);
            m_overviewPageModel = (Rfc2544OverviewPageModel)PageModelProvider.GetPageModel(overviewPageModelID);

            // Expert Mode
            PageModelID expertModeRfc2544ThroughputPageModelID = new PageModelID(typeof(ExpertModeRfc2544ThroughputPageModel), 1);
            m_expertModeRfc2544ThroughputPageModel = (ExpertModeRfc2544ThroughputPageModel)PageModelProvider.GetPageModel(expertModeRfc2544ThroughputPageModelID);

            PageModelID expertModeRfc2544BackToBackPageModelID = new PageModelID(typeof(ExpertModeRfc2544BackToBackPageModel), 1);
            m_expertModeRfc2544BackToBackPageModel = (ExpertModeRfc2544BackToBackPageModel)PageModelProvider.GetPageModel(expertModeRfc2544BackToBackPageModelID);

            PageModelID expertModeRfc2544FrameLossPageModelID = new PageModelID(typeof(ExpertModeRfc2544FrameLossPageModel), 1);
            m_expertModeRfc2544FrameLossPageModel = (ExpertModeRfc2544FrameLossPageModel)PageModelProvider.GetPageModel(expertModeRfc2544FrameLossPageModelID);
            
            // Must be assigned before AddStatisticsReportSection runs at the end of the
            // constructor; otherwise the statistics section would receive null.
            m_rfc2544ScenarioUIElementsProvider = scenarioUIElementsProvider;

			// Every model a builder reads is updated here, before any builder runs. The
			// test-configuration model, which supplies only a label, is the one not updated.
			m_testStatisticsPageModel.Update(); 
			m_expertModeRfc2544PageModel.Update();
			m_backToBackPageModel.Update();
			m_frameLossPageModel.Update();
			m_latencyPageModel.Update();
			m_throughputPageModel.Update();
			m_overviewPageModel.Update();
			m_expertModeRfc2544ThroughputPageModel.Update();
            m_expertModeRfc2544BackToBackPageModel.Update();
            m_expertModeRfc2544FrameLossPageModel.Update();

            // Assigned before the TXT check below reads it.
            m_fileType = fileType;

            // The call order is the order the subsections appear in the report: time, duration,
            // status, verdict.
            AddReportSectionRfc2544Time();
            AddReportSectionDuration();
            AddReportSectionStatus();
            AddReportSectionVerdict();

            // Statistics are not shown for TXT report files
            if (m_fileType != EReportFileType.TXT)
            {
                // This nested section is the only content that a TXT report leaves out.
                AddStatisticsReportSection(); 
            }
            
        }
        #endregion

        #region Report Sections
        /// <summary>
        /// Adds an untitled one-row table: the start-time label with a colon in the first cell and
        /// the time in the second. The row's state follows the display state of the typed
        /// start-time field.
        /// </summary>
        protected virtual void AddReportSectionRfc2544Time()
        {
            // Inner wrapper section. Unlike the later builders, it is added directly to this
            // section with no titled outer section around it.
            ReportSection section = new ReportSection(Services);

            // Created with one row of two cells up front, so cells can be assigned by index as
            // table[row][cell].
            ReportTable table = new ReportTable(Services, 1, 2, false, false);
            table[0][0] = new ReportTableRowItem(m_testStatisticsPageModel.StartTime.Label + COLON_SEPERATOR);
            table[0].State = (EObjectState)(m_testStatisticsPageModel.StartTimeTyped.DisplayState);
            // The custom format "HH:mm" gives a 24-hour clock with no seconds or date; a start at
            // 2:05 PM prints as "14:05".
            table[0][1] = new ReportTableRowItem(m_testStatisticsPageModel.StartTimeTyped.Value.ToString("HH:mm"));
            table[0].State = (EObjectState)(m_testStatisticsPageModel.StartTimeTyped.DisplayState);

            section.AddComponent(table);
            AddComponent(section);
        }

        /// <summary>
        /// Lists each enabled test with its TestState text under a localized test-status title. If
        /// no overview flag is set, the table stays empty but the titled section is still added.
        /// </summary>
        protected virtual void AddReportSectionStatus()
        {
            ReportSection section = new ReportSection(Services);

            // Starts with no rows; a two-cell row is appended for each enabled test, in the fixed
            // order throughput, back-to-back, frame loss, latency.
            ReportTable statusTable = new ReportTable(Services, 0, 0, false, false);
            
            // Each of the four blocks follows the same pattern: the localized test name, then that
            // test's state, with the state cell taking the model's display state.
            if (m_overviewPageModel.ThroughputStatusTyped.Value)
            {
                ReportTableRow statusRow = new ReportTableRow(2, Services);
                statusRow[0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeThroughput"));
                statusRow[1] = new ReportTableRowItem(m_throughputPageModel.TestState.Value);
                statusRow[1].State = (EObjectState)(m_throughputPageModel.TestState.DisplayState);
                // The row itself is always marked editable, while the value cell's state comes
                // from the model.
                statusRow.State = EObjectState.ObjectStateEditable;
                statusTable.AddComponent(statusRow);
            }

            if (m_overviewPageModel.BackToBackStatusTyped.Value)
            {
                ReportTableRow statusRow = new ReportTableRow(2, Services);
                statusRow[0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeBackToBack"));
                statusRow[1] = new ReportTableRowItem(m_backToBackPageModel.TestState.Value);
                statusRow[1].State = (EObjectState)(m_backToBackPageModel.TestState.DisplayState);
                statusRow.State = EObjectState.ObjectStateEditable;
                statusTable.AddComponent(statusRow);
            }

            if (m_overviewPageModel.FrameLossStatusTyped.Value)
            {
                ReportTableRow statusRow = new ReportTableRow(2, Services);
                statusRow[0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeFrameLoss"));
                statusRow[1] = new ReportTableRowItem(m_frameLossPageModel.TestState.Value);
                statusRow[1].State = (EObjectState)(m_frameLossPageModel.TestState.DisplayState);
                statusRow.State = EObjectState.ObjectStateEditable;
                statusTable.AddComponent(statusRow);
            }

            if (m_overviewPageModel.LatencyStatusTyped.Value)
            {
                ReportTableRow statusRow = new ReportTableRow(2, Services);
                statusRow[0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeLatency"));
                statusRow[1] = new ReportTableRowItem(m_latencyPageModel.TestState.Value);
                statusRow[1].State = (EObjectState)(m_latencyPageModel.TestState.DisplayState);
                statusRow.State = EObjectState.ObjectStateEditable;
                statusTable.AddComponent(statusRow);
            }

            section.AddComponent(statusTable);

            // Outer section that carries the title and wraps the inner section holding the table.
            // The other titled subsections use the same two-level nesting.
            ReportSection reportSection = new ReportSection(Services);
            reportSection.Title = Services.Globalization.GetString(LanguageTestCaseHandler.ID, "TestCaseHandler.TestSummary.TestStatus") + COLON_SEPERATOR;
            reportSection.AddComponent(section);
            AddComponent(reportSection);
        }

        /// <summary>
        /// Builds the pass/fail table. Its layout depends on two overview flags: a dual test that
        /// is not remote gets three columns, with a header row of direction labels, and every other
        /// combination gets two columns with no header.
        /// </summary>
        protected virtual void AddReportSectionVerdict()
        {
            ReportSection section = new ReportSection(Services);

            ReportTable verdictTable;

            // Example: dual true and remote false gives the three-column header. Dual true and
            // remote true, or dual false with either remote value, falls to the else branch.
            if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
            {
                verdictTable = new ReportTable(Services, 1, 3, false, false); // Create table with one header row
                // The blank first header cell sits above the test-name column, so the two
                // direction labels line up with the verdict cells.
                verdictTable[0][0] = new ReportTableRowItem(""); // Fill in headers
                verdictTable[0][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageRfc.ID, "Rfc.LocalToRemote"));
                verdictTable[0][1].State = EObjectState.ObjectStateEditable;
                verdictTable[0][2] = new ReportTableRowItem(Services.Globalization.GetString(LanguageRfc.ID, "Rfc.RemoteToLocal"));
                verdictTable[0][2].State = EObjectState.ObjectStateEditable;
            }
            else
            {
                // The two-column case starts empty because its rows are appended below, with no
                // header.
                verdictTable = new ReportTable(Services, 0, 0, false, false);
            }

            // The inner branch below repeats the same dual and not-remote test, so each row's cell
            // count matches the header chosen above.
            if (m_overviewPageModel.ThroughputStatusTyped.Value)
            {
                ReportTableRow verdictRow;

                if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
                {
                    // Three cells: the test name, then the local-to-remote and remote-to-local
                    // columns, both filled from the expert-mode throughput verdict field.
                    verdictRow = new ReportTableRow(3, Services);
                    verdictRow[0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeThroughput"));
                    // The pass/fail item takes the verdict value together with the globalization
                    // service, so the item itself turns the verdict into report text.
                    verdictRow[1] = new ReportTableRowPassFailItem(m_expertModeRfc2544PageModel.ThroughputVerdictTyped.Value, Services.Globalization);
                    verdictRow[2] = new ReportTableRowPassFailItem(m_expertModeRfc2544PageModel.ThroughputVerdictTyped.Value, Services.Globalization);
                    verdictRow[1].State = (EObjectState)(m_expertModeRfc2544PageModel.ThroughputVerdictTyped.DisplayState);
                    verdictRow[2].State = (EObjectState)(m_expertModeRfc2544PageModel.ThroughputVerdictTyped.DisplayState);
                    verdictRow.State = EObjectState.ObjectStateEditable;
                }
                else
                {
                    // Without the direction header, one verdict cell follows the test name.
                    verdictRow = new ReportTableRow(2, Services);
                    verdictRow[0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeThroughput"));
                    verdictRow[1] = new ReportTableRowPassFailItem(m_expertModeRfc2544PageModel.ThroughputVerdictTyped.Value, Services.Globalization);
                    verdictRow[1].State = (EObjectState)(m_expertModeRfc2544PageModel.ThroughputVerdictTyped.DisplayState);
                    verdictRow.State = EObjectState.ObjectStateEditable;
                }

                verdictTable.AddComponent(verdictRow);    

            }

            // Same layout choice as throughput, using the back-to-back status flag and verdict.
            if (m_overviewPageModel.BackToBackStatusTyped.Value)
            {
                ReportTableRow verdictRow;

                if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
                {
                    verdictRow = new ReportTableRow(3, Services);
                    verdictRow[0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeBackToBack"));
                    verdictRow[1] = new ReportTableRowPassFailItem(m_expertModeRfc2544PageModel.BackToBackVerdictTyped.Value, Services.Globalization);
                    verdictRow[2] = new ReportTableRowPassFailItem(m_expertModeRfc2544PageModel.BackToBackVerdictTyped.Value, Services.Globalization);
                    verdictRow[1].State = (EObjectState)(m_expertModeRfc2544PageModel.BackToBackVerdictTyped.DisplayState);
                    verdictRow[2].State = (EObjectState)(m_expertModeRfc2544PageModel.BackToBackVerdictTyped.DisplayState);
                    verdictRow.State = EObjectState.ObjectStateEditable;
                }
                else
                {
                    verdictRow = new ReportTableRow(2, Services);
                    verdictRow[0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeBackToBack"));

                    verdictRow[1] = new ReportTableRowPassFailItem(m_expertModeRfc2544PageModel.BackToBackVerdictTyped.Value, Services.Globalization);
                    verdictRow[1].State = (EObjectState)(m_expertModeRfc2544PageModel.BackToBackVerdictTyped.DisplayState);
                    verdictRow.State = EObjectState.ObjectStateEditable;
                }

                verdictTable.AddComponent(verdictRow);

            }

            // Same layout choice again, using the frame-loss status flag and verdict.
            if (m_overviewPageModel.FrameLossStatusTyped.Value)
            {
                ReportTableRow verdictRow;

                if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
                {
                    verdictRow = new ReportTableRow(3, Services);
                    verdictRow[0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeFrameLoss"));
                    verdictRow[1] = new ReportTableRowPassFailItem(m_expertModeRfc2544PageModel.FrameLossVerdictTyped.Value, Services.Globalization);
                    verdictRow[2] = new ReportTableRowPassFailItem(m_expertModeRfc2544PageModel.FrameLossVerdictTyped.Value, Services.Globalization);

                    verdictRow[1].State = (EObjectState)(m_expertModeRfc2544PageModel.FrameLossVerdictTyped.DisplayState);
                    verdictRow[2].State = (EObjectState)(m_expertModeRfc2544PageModel.FrameLossVerdictTyped.DisplayState);
                    verdictRow.State = EObjectState.ObjectStateEditable;
                }
                else
                {
                    verdictRow = new ReportTableRow(2, Services);
                    verdictRow[0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeFrameLoss"));
                    verdictRow[1] = new ReportTableRowPassFailItem(m_expertModeRfc2544PageModel.FrameLossVerdictTyped.Value, Services.Globalization);
                    verdictRow[1].State = (EObjectState)(m_expertModeRfc2544PageModel.FrameLossVerdictTyped.DisplayState);
                    verdictRow.State = EObjectState.ObjectStateEditable;
                }

                verdictTable.AddComponent(verdictRow);

            }

            // Latency is laid out differently from the other three tests in the dual, not-remote
            // case.
            if (m_overviewPageModel.LatencyStatusTyped.Value)
            {
                ReportTableRow verdictRow;

                if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
                {
                    // Here two rows are appended instead of one: a one-cell row with the
                    // round-trip label from the ping resources, then a two-cell row with the
                    // latency name and a single verdict.
                    verdictRow = new ReportTableRow(1, Services);
                    verdictRow[0] = new ReportTableRowItem(Services.Globalization.GetString(LanguagePing.ID, "Ping.Statistics.RoundTrip"));
                    ReportTableRow verdictRow2 = new ReportTableRow(2, Services);
                    verdictRow2[0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeLatency"));
                    verdictRow2[1] = new ReportTableRowPassFailItem(m_expertModeRfc2544PageModel.LatencyVerdictTyped.Value, Services.Globalization);
                    verdictRow2[1].State = (EObjectState)(m_expertModeRfc2544PageModel.LatencyVerdictTyped.DisplayState);
                    // Rows are added in this order, so the round-trip label row comes just above
                    // the latency verdict row.
                    verdictTable.AddComponent(verdictRow);
                    verdictTable.AddComponent(verdictRow2);
                    verdictRow.State = EObjectState.ObjectStateEditable;
                }
                else
                {
                    // Outside the dual case latency gets one two-cell row, like the other tests.
                    verdictRow = new ReportTableRow(2, Services);
                    verdictRow[0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeLatency"));
                    verdictRow[1] = new ReportTableRowPassFailItem(m_expertModeRfc2544PageModel.LatencyVerdictTyped.Value, Services.Globalization);
                    verdictRow[1].State = (EObjectState)(m_expertModeRfc2544PageModel.LatencyVerdictTyped.DisplayState);
                    verdictTable.AddComponent(verdictRow);
                    verdictRow.State = EObjectState.ObjectStateEditable;
                }

                
            }

            // The table is added only after all rows are built. If no test flag is set, it holds
            // either nothing or just the header row.
            section.AddComponent(verdictTable);

            ReportSection reportSection = new ReportSection(Services);
            // The title comes from the expert-mode pass/fail verdict resource, followed by the
            // colon separator.
            reportSection.Title = Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict") + COLON_SEPERATOR;
            reportSection.AddComponent(section);
            AddComponent(reportSection);
        }

        /// <summary>
        /// Lists each enabled test's elapsed time, in the same fixed test order as the status
        /// table. Each value cell carries its model's display state.
        /// </summary>
        protected virtual void AddReportSectionDuration()
        {
            ReportSection section = new ReportSection(Services);

            // Starts empty and grows by one two-cell row per enabled test, from zero up to four
            // rows.
            ReportTable elapsedTimeTable = new ReportTable(Services, 0, 0, false, false);

            // The elapsed time is read from the matching per-test page model, not from the
            // overview model that supplies the flag.
            if (m_overviewPageModel.ThroughputStatusTyped.Value)
            {
                ReportTableRow elapsedTimeRow = new ReportTableRow(2, Services);
                elapsedTimeRow[0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeThroughput"));
                elapsedTimeRow[1] = new ReportTableRowItem(m_throughputPageModel.ElapsedTime.Value);
                elapsedTimeRow[1].State = (EObjectState)(m_throughputPageModel.ElapsedTime.DisplayState);
                elapsedTimeRow.State = EObjectState.ObjectStateEditable;
                elapsedTimeTable.AddComponent(elapsedTimeRow);
            }

            if (m_overviewPageModel.BackToBackStatusTyped.Value)
            {
                ReportTableRow elapsedTimeRow = new ReportTableRow(2, Services);
                elapsedTimeRow[0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeBackToBack"));
                elapsedTimeRow[1] = new ReportTableRowItem(m_backToBackPageModel.ElapsedTime.Value);
                elapsedTimeRow[1].State = (EObjectState)(m_backToBackPageModel.ElapsedTime.DisplayState);
                elapsedTimeRow.State = EObjectState.ObjectStateEditable;
                elapsedTimeTable.AddComponent(elapsedTimeRow);
            }

            if (m_overviewPageModel.FrameLossStatusTyped.Value)
            {
                ReportTableRow elapsedTimeRow = new ReportTableRow(2, Services);
                elapsedTimeRow[0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeFrameLoss"));
                elapsedTimeRow[1] = new ReportTableRowItem(m_frameLossPageModel.ElapsedTime.Value);
                elapsedTimeRow[1].State = (EObjectState)(m_frameLossPageModel.ElapsedTime.DisplayState);
                elapsedTimeRow.State = EObjectState.ObjectStateEditable;
                elapsedTimeTable.AddComponent(elapsedTimeRow);
            }

            if (m_overviewPageModel.LatencyStatusTyped.Value)
            {
                ReportTableRow elapsedTimeRow = new ReportTableRow(2, Services);
                elapsedTimeRow[0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeLatency"));
                elapsedTimeRow[1] = new ReportTableRowItem(m_latencyPageModel.ElapsedTime.Value);
                elapsedTimeRow[1].State = (EObjectState)(m_latencyPageModel.ElapsedTime.DisplayState);
                elapsedTimeRow.State = EObjectState.ObjectStateEditable;
                elapsedTimeTable.AddComponent(elapsedTimeRow);
            }

            section.AddComponent(elapsedTimeTable);

            ReportSection reportSection = new ReportSection(Services);
            // The title reuses the configuration model's Duration label, so it matches the wording
            // of that field.
            reportSection.Title = m_testConfigurationPageModel.Duration.Label + COLON_SEPERATOR;
            reportSection.AddComponent(section);
            AddComponent(reportSection);
        }

        /// <summary>
        /// Not virtual, unlike the other builders. The constructor calls it only when the file type
        /// is not TXT.
        /// </summary>
        protected void AddStatisticsReportSection()
        {
            // The nested section receives the stored scenario UI-elements provider, along with
            // this section's page-model provider and services.
            AddComponent(new Rfc2544StatisticsReportSection(m_rfc2544ScenarioUIElementsProvider, PageModelProvider, Services));
        }
        #endregion
    }
}
