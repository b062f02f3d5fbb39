/*
 * Builds the test-results part of a traffic-generator report as a tree of nested report sections
 * and tables. The data comes from page models that the constructor fetches from the page model
 * provider and updates once. The constructor then calls six builder methods in a fixed order. Each
 * one creates its own section, fills one or more tables with localized labels, values, pass/fail
 * items and cell states, and appends that section to this one. Only the throughput builder depends
 * on the selected rate unit: it picks a results table, sets the shared m_rfcUnit field that
 * GetFormattedThroughputValue reads, and sizes its table from the visible stream rows and the
 * multiple-streams capability.
 */
using System;
using System.Collections.ObjectModel;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.TestCaseHandler.Presentation;
using Ralsanex.Protocol.TrafficAnalyzer.Presentation;
using Ralsanex.Protocol.A300.Ethernet;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Product86x.Instrument.ProductManager;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.TrafficAnalyzer.Report
{
    /// <summary>
    /// Report section whose content is built and added only in the constructor; no member shown
    /// here rebuilds or refreshes the tables afterwards.
    /// </summary>
    public class TrafficGenResultReportSection : ReportSection
    {
        /// <summary>
        /// Appended to every label cell, so a label such as Start Time is written as Start Time:.
        /// </summary>
        private const string COLON_SEPRATOR = ":";

        /// <summary>
        /// One formatter shared by every throughput value in GetFormattedThroughputValue, in both
        /// the percent branch and the converted bits-per-second branch.
        /// </summary>
        readonly DoubleFormatter m_doubleFormatter = new DoubleFormatter(3, true);

        /// <summary>
        /// The page models below are resolved once in the constructor, and each must be non-null,
        /// because the constructor calls Update on every one of them right after the as casts.
        /// </summary>
        readonly TestStatisticsPageModel m_testStatisticsPageModel;
        readonly ExpertModePageModel m_expertModePageModel;
        readonly TrafficGenResultPageModel m_trafficGenResultPageModel;
        readonly TrafficGenThroughputPageModel m_trafficGenThroughputPageModel;
        readonly EthernetPortPageModel m_portPageModel;
        readonly TrafficGenConfigPageModel m_trafficGenConfigPageModel;

        /// <summary>
        /// Target unit for the bits-per-second conversion. Only the Mbps and Gbps branches of
        /// AddReportSectionThroughput write it, and GetFormattedThroughputValue reads it, so it
        /// must be set before any bits-per-second value is formatted. The percent branch leaves it
        /// unchanged and never reads it.
        /// </summary>
        SuiConversionEthernet.RfcUnits m_rfcUnit;

        /// <summary>
        /// Supplies CurrentRateUnit, which chooses the throughput results table, the formatting
        /// branch and the unit label shown in the throughput title.
        /// </summary>
        private readonly IScenarioUIElementsProvider m_scenarioUIElementsProvider;

        /// <summary>
        /// Output file type; the frame loss and out-of-sequence label cells compare it with TXT.
        /// </summary>
        private readonly EReportFileType m_fileType;

        public TrafficGenResultReportSection(IScenarioUIElementsProvider scenarioUIElementsProvider,
                                            IPageModelProvider provider,
                                            ICommonServicesProvider servicesProvider,
                                            EReportFileType fileType)
            : base(provider, servicesProvider)
        {
            // Title of the whole results section, taken from the localized string table; each
            // child section sets its own title.
            Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Statistics.TestResults");

            // Every page model is requested with instance number 1. The as cast yields null if the
            // provider returns an object of another type.
            PageModelID trafficGenResultPageModelID = new PageModelID(typeof(TrafficGenResultPageModel), 1);
            m_trafficGenResultPageModel = PageModelProvider.GetPageModel(trafficGenResultPageModelID) as TrafficGenResultPageModel;

            PageModelID trafficGenThroughputPageModelID = new PageModelID(typeof(TrafficGenThroughputPageModel), 1);
            m_trafficGenThroughputPageModel = PageModelProvider.GetPageModel(trafficGenThroughputPageModelID) as TrafficGenThroughputPageModel;

            PageModelID testStatisticsPageModelID = new PageModelID(typeof(TestStatisticsPageModel), 1);
            m_testStatisticsPageModel = PageModelProvider.GetPageModel(testStatisticsPageModelID) as TestStatisticsPageModel;

            PageModelID expertModePageModelID = new PageModelID(typeof(ExpertModePageModel), 1);
            m_expertModePageModel = PageModelProvider.GetPageModel(expertModePageModelID) as ExpertModePageModel;

            PageModelID trafficGenConfigPageModelID = new PageModelID(typeof(TrafficGenConfigPageModel), 1);
            m_trafficGenConfigPageModel = PageModelProvider.GetPageModel(trafficGenConfigPageModelID) as TrafficGenConfigPageModel;

            PageModelID portPageModelID = new PageModelID(typeof(EthernetPortPageModel), 1);
            m_portPageModel = PageModelProvider.GetPageModel(portPageModelID) as EthernetPortPageModel;
            m_fileType = fileType;

            m_scenarioUIElementsProvider = scenarioUIElementsProvider;

            // Each page model's Update runs before any builder reads from it, so whatever Update
            // changes is seen consistently by all six sections.
            m_testStatisticsPageModel.Update();
            m_expertModePageModel.Update();
            m_trafficGenResultPageModel.Update();
            m_trafficGenThroughputPageModel.Update();
            m_trafficGenConfigPageModel.Update();
            m_portPageModel.Update();

            // Each builder appends its section with AddComponent, so this call order is the order
            // of the sections under this one. AddReportSectionThroughput can return without adding
            // anything; the sections after it are still added.
            AddReportSectionTimeStatusVerdict();
            AddReportSectionThroughput();
            AddReportSectionFrameLoss();
            AddReportSectionOutOfSequence();
            AddReportSectionJitter();
            AddReportSectionLatency();
         }

        private void AddReportSectionTimeStatusVerdict()
        {
            // Table of four rows and two columns: start time, running time, test status and
            // expert-mode verdict, each row a label cell followed by a value cell.
            ReportSection reportSection = new ReportSection(Services);
            ReportTable table = new ReportTable(Services, 4, 2, false, false);
            table[0][0] = new ReportTableRowItem(m_testStatisticsPageModel.StartTime.Label + COLON_SEPRATOR);
            // The HH:mm format keeps only the 24-hour hour and minute, so a start at 14:05:37
            // prints as 14:05.
            table[0][1] = new ReportTableRowItem(m_testStatisticsPageModel.StartTimeTyped.Value.ToString("HH:mm"));
            // Cell states come from the page model's DisplayState through an enum cast. The cast
            // maps by underlying numeric value, so the two enums must keep matching values.
            table[0][1].State = (EObjectState)(m_testStatisticsPageModel.StartTimeTyped.DisplayState);

            table[1][0] = new ReportTableRowItem(m_testStatisticsPageModel.RunningTimer.Label + COLON_SEPRATOR);
            table[1][1] = new ReportTableRowItem(m_testStatisticsPageModel.RunningTimer.Value);
            table[1][1].State = (EObjectState)(m_testStatisticsPageModel.RunningTimer.DisplayState);

            // The row-level state of the running-time row is set after its cell state. Rows 0 and
            // 2 get no row-level state in this method.
            table[1].State = EObjectState.ObjectStateReadOnly;

            table[2][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageTestCaseHandler.ID, "TestCaseHandler.TestSummary.TestStatus") + COLON_SEPRATOR);
            table[2][1] = new ReportTableRowItem(m_testStatisticsPageModel.TestCondition.Value);
            table[2][1].State = (EObjectState)(m_testStatisticsPageModel.TestCondition.DisplayState);

            table[3][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict") + COLON_SEPRATOR);
            // When the expert mode status is true, the cell is a pass/fail item built from the
            // verdict value. When it is false, the cell is the localized disabled text. Row 3's
            // state comes from the status display state, not from the verdict.
            table[3][1] = m_expertModePageModel.ExpertModeStatusTyped.Value ? new ReportTableRowPassFailItem(m_expertModePageModel.ExpertModeVerdictTyped.Value, Services.Globalization) : new ReportTableRowItem(Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict.Disabled"));
            table[3].State = (EObjectState)(m_expertModePageModel.ExpertModeStatusTyped.DisplayState);

            reportSection.AddComponent(table);
            AddComponent(reportSection);
        }

        /// <summary>
        /// Get the formatted throughput value according to different bandwidth rate unit.
        /// </summary>
        /// <param name="rawvalue">The raw value.</param>
        /// <param name="rateUnit">The bandwiith rate unit.</param>
        /// <returns></returns>
        private String GetFormattedThroughputValue(Double rawvalue, SuiConversion.BandwidthRateUnit rateUnit)
        {
            // Any rate unit other than Percent, Mbps or Gbps falls to the default case and returns
            // this empty string.
            String ret = String.Empty;

            switch (rateUnit)
            {
                case SuiConversion.BandwidthRateUnit.Percent:
                    // Percent values are formatted as they are, with no conversion.
                    ret = m_doubleFormatter.GetString(rawvalue);
                    break;
                case SuiConversion.BandwidthRateUnit.Mbps:
                case SuiConversion.BandwidthRateUnit.Gbps:
                    // The raw value is converted from bits per second to m_rfcUnit, not to
                    // rateUnit. rateUnit only selects this branch, so the field must already match
                    // the selected unit, as AddReportSectionThroughput ensures before it calls
                    // here.
                    ret = m_doubleFormatter.GetString(SuiConversionEthernet.ConvertThroughputResultFromBpsToOtherUnit(rawvalue, m_rfcUnit));
                    break;
                default:
                    break;
            }

            return ret;
        }

        private void AddReportSectionThroughput()
        {
            // bandwidth unit item
            String bandwidthunit = m_trafficGenThroughputPageModel.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit);

            //Throughput ReportSection
            ReportSection throughputSection = new ReportSection(Services);
            // Outer throughput section. It receives the RX rate section only at the end of the
            // method, after the results table is built.
            throughputSection.Title = Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.Tab.Throughput");
            //RX Rate & verdict ReportSection
            ReportSection rxRateSection = new ReportSection(Services);
            // The title is the RX rate label followed by the unit label in parentheses, for
            // example RX Rate (Mbps) when the unit label is Mbps.
            rxRateSection.Title = String.Format("{0} ({1})", m_trafficGenThroughputPageModel.StringLoader.RXRate, bandwidthunit);
            ReportSection childReportSection = new ReportSection(Services);
            // One-row table for the throughput verdict. The variable is reused below for the
            // results table; that does not affect this table, which has already been added to
            // childReportSection by then.
            ReportTable rxRateRowTable = new ReportTable(Services, 1, 2, false, false);
            rxRateRowTable[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict") + COLON_SEPRATOR);
            rxRateRowTable[0][0].State = EObjectState.ObjectStateEditable;

            // Criteria index 0 shows the current main stream verdict and index 1 the average main
            // stream verdict. Any other index shows the disabled text, with no cell state set on
            // that cell.
            switch (m_trafficGenConfigPageModel.ThroughputCriteria.SelectedIndex)
            {
                case 0:
                    rxRateRowTable[0][1] = new ReportTableRowPassFailItem(m_trafficGenThroughputPageModel.CurrentMainStreamVerdictTyped.Value, Services.Globalization);
                    rxRateRowTable[0][1].State = (EObjectState)(m_trafficGenThroughputPageModel.CurrentMainStreamVerdictTyped.DisplayState);
                    rxRateRowTable[0].State = EObjectState.ObjectStateEditable;
                    break;

                case 1:
                    rxRateRowTable[0][1] = new ReportTableRowPassFailItem(m_trafficGenThroughputPageModel.AverageMainStreamVerdictTyped.Value, Services.Globalization);
                    rxRateRowTable[0][1].State = (EObjectState)(m_trafficGenThroughputPageModel.AverageMainStreamVerdictTyped.DisplayState);
                    rxRateRowTable[0].State = EObjectState.ObjectStateEditable;
                    break;
                default:
                    rxRateRowTable[0][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict.Disabled"));
                    rxRateRowTable[0].State = EObjectState.ObjectStateEditable;
                    break;

            }
            // The verdict table sits in its own child section, added first, so it comes before the
            // results section inside rxRateSection.
            childReportSection.AddComponent(rxRateRowTable);
            rxRateSection.AddComponent(childReportSection);

            // Throughput result section
            ReadOnlyCollection<TableRowDoubleModelelement> streamList = null;

            // Decides whether the results table gets one row per visible stream or a single main
            // stream row.
            bool isBkgSupported = IsTrafficGenBackgroundStreamSupported();

            ReportSection table = new ReportSection(Services);

            switch (m_scenarioUIElementsProvider.CurrentRateUnit)
            {
                case SuiConversion.BandwidthRateUnit.Percent:
                    // Percent reads its own results table and leaves m_rfcUnit untouched.
                    streamList = m_trafficGenThroughputPageModel.ResultsTablePercent.Rows;
                    break;

                case SuiConversion.BandwidthRateUnit.Mbps:
                    // Mbps and Gbps read the same bits-per-second table; only m_rfcUnit differs,
                    // and GetFormattedThroughputValue uses it to convert each value.
                    m_rfcUnit = SuiConversionEthernet.RfcUnits.Mbps;
                    streamList = m_trafficGenThroughputPageModel.ResultsTableBps.Rows;
                    break;

                case SuiConversion.BandwidthRateUnit.Gbps:
                    m_rfcUnit = SuiConversionEthernet.RfcUnits.Gbps;
                    streamList = m_trafficGenThroughputPageModel.ResultsTableBps.Rows;
                    break;

                default:
                    break;
            }

            // On a null or empty list the method returns before adding throughputSection. The
            // report then has no throughput section at all, not even the verdict table already
            // built above.
            if (streamList == null)
            {
                return;
            }
            if (streamList.Count <= 0)
            {
                return;
            }

            // Counts the rows whose DisplayState is Editable or ReadOnly, skipping every other
            // state. For example, rows in states Editable, ReadOnly and Pending give a count of 2.
            int correctNumberArray = 0;
            foreach (TableRowDoubleModelelement row in streamList)
            {
                // The DisplayState column is converted to Int64 and then cast to the enum, so it
                // must hold a value that Convert.ToInt64 accepts.
                DisplayState currentState = (DisplayState)Convert.ToInt64(row["DisplayState"]);
                if (currentState == DisplayState.Editable || currentState == DisplayState.ReadOnly)
                {
                    ++correctNumberArray;
                }
            }

            int numberRow;
            // With multiple streams, the table has a header row plus one row per counted stream.
            // Without them, it has a header row plus the main stream only. For example, 3 counted
            // rows give numberRow 4 in the first case, while the second case gives 2 whatever the
            // count.
            if (isBkgSupported)
            {
                numberRow = correctNumberArray + 1;
                rxRateRowTable = new ReportTable(Services, numberRow, 4, false, false);
            }
            else
            {
                numberRow = 2;
                rxRateRowTable = new ReportTable(Services, numberRow, 4, false, false);
            }

            // Row 0 is the column header (stream, average, minimum, maximum) and is marked
            // read-only.
            rxRateRowTable[0][0] = new ReportTableRowItem(String.Format("{0}", m_trafficGenThroughputPageModel.StringLoader.TitleStream));
            rxRateRowTable[0][1] = new ReportTableRowItem(String.Format("{0}", m_trafficGenThroughputPageModel.StringLoader.Average));
            rxRateRowTable[0][2] = new ReportTableRowItem(String.Format("{0}", m_trafficGenThroughputPageModel.StringLoader.Minimum));
            rxRateRowTable[0][3] = new ReportTableRowItem(String.Format("{0}", m_trafficGenThroughputPageModel.StringLoader.Maximum));
            rxRateRowTable[0].State = EObjectState.ObjectStateReadOnly;

            // Report row i shows list row i - 1, so the first numberRow - 1 rows of the list are
            // used in list order, whatever their own state; the count above only decides how many.
            for (int i = 1; i < numberRow; i++)
            {
                // Row 1 is labeled as the main stream. Every later row gets the localized stream
                // word, a space and its report row number, so row 3 ends in 3.
                if (i != 1)
                {
                    rxRateRowTable[i][0] = new ReportTableRowItem(String.Format("{0}", (Services.Globalization.GetString(LanguageStream.ID, "Stream.Stream") + " " + i)));
                }
                else
                {
                    rxRateRowTable[1][0] = new ReportTableRowItem(String.Format("{0}", Services.Globalization.GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Stream1Main")));
                }

                // The average, minimum and maximum cells are all formatted with the current rate
                // unit, so the m_rfcUnit set above applies to all three.
                rxRateRowTable[i][1] = new ReportTableRowItem(GetFormattedThroughputValue(streamList[i - 1]["Average"], m_scenarioUIElementsProvider.CurrentRateUnit));
                rxRateRowTable[i][2] = new ReportTableRowItem(GetFormattedThroughputValue(streamList[i - 1]["Minimum"], m_scenarioUIElementsProvider.CurrentRateUnit));
                rxRateRowTable[i][3] = new ReportTableRowItem(GetFormattedThroughputValue(streamList[i - 1]["Maximum"], m_scenarioUIElementsProvider.CurrentRateUnit));

                // A pending stream still shows its values, but its three value cells are marked
                // unapplicable; any other state marks them editable. The label cell gets no state
                // in either case.
                if (Convert.ToInt64(streamList[i - 1]["DisplayState"]) == (Int64)DisplayState.Pending)
                {
                    rxRateRowTable[i][1].State = EObjectState.ObjectStateUnapplicable;
                    rxRateRowTable[i][2].State = EObjectState.ObjectStateUnapplicable;
                    rxRateRowTable[i][3].State = EObjectState.ObjectStateUnapplicable;
                }
                else
                {
                    rxRateRowTable[i][1].State = EObjectState.ObjectStateEditable;
                    rxRateRowTable[i][2].State = EObjectState.ObjectStateEditable;
                    rxRateRowTable[i][3].State = EObjectState.ObjectStateEditable;
                }
            }

            // The final nesting is throughputSection containing rxRateSection, which holds the
            // verdict section followed by the results section.
            table.AddComponent(rxRateRowTable);
            rxRateSection.AddComponent(table);
            throughputSection.AddComponent(rxRateSection);
            AddComponent(throughputSection);
         }

        private void AddReportSectionFrameLoss()
        {
            // Frame loss section for the main stream: a verdict table, then a count section and a
            // rate section, each holding a one-row, two-column table.
            ReportSection frameLossStreamSection = new ReportSection(Services);
            ReportSection childReportSection = new ReportSection(Services);
            // The title is the frame loss label followed by the main stream label in parentheses,
            // with no space between them.
            frameLossStreamSection.Title = m_trafficGenResultPageModel.FrameLoss.Label + "(" + Services.Globalization.GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Stream1Main") + ")";
            ReportTable table = new ReportTable(Services, 1, 2, false, false);
            table[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict") + COLON_SEPRATOR);
            table[0][0].State = EObjectState.ObjectStateReadOnly;
            // The configured frame loss threshold unit chooses the verdict shown: the count
            // verdict, the rate verdict, or the disabled text for any other value.
            switch (m_trafficGenConfigPageModel.FrameLossThresholdUnitTyped.Value)
            {

                case TrafficGenThresholdUnit.ThresholdUnitCount://Count
                    table[0][1] = new ReportTableRowPassFailItem(m_trafficGenResultPageModel.CountFrameLossTyped.Value, Services.Globalization);
                    table[0][1].State = (EObjectState)(m_trafficGenResultPageModel.CountFrameLossTyped.DisplayState);
                    table[0].State = EObjectState.ObjectStateEditable;
                    break;

                case TrafficGenThresholdUnit.ThresholdUnitRate://Rate
                    table[0][1] = new ReportTableRowPassFailItem(m_trafficGenResultPageModel.RateFrameLossTyped.Value, Services.Globalization);
                    table[0][1].State = (EObjectState)(m_trafficGenResultPageModel.RateFrameLossTyped.DisplayState);
                    table[0].State = EObjectState.ObjectStateEditable;
                    break;

                default:
                    // The disabled-text cell gets no state of its own; only the row is marked
                    // editable.
                    table[0][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict.Disabled"));
                    table[0].State = EObjectState.ObjectStateEditable;
                    break;
            }
            childReportSection.AddComponent(table);
            frameLossStreamSection.AddComponent(childReportSection);

            ReportSection signalingCountSection = new ReportSection(Services);
            // table is reassigned only after the previous table has been added, so each
            // sub-section keeps its own table.
            table = new ReportTable(Services, 1, 2, false, false);
            table[0][0] = m_fileType == EReportFileType.TXT ? new ReportTableRowItem(m_trafficGenResultPageModel.StringLoader.Count + COLON_SEPRATOR) : new ReportTableRowItem(m_trafficGenResultPageModel.StringLoader.Count + COLON_SEPRATOR);
            table[0][1] = new ReportTableRowItem(m_trafficGenResultPageModel.FrameLoss.Count);
            // The count and rate cells both take their state from the FrameLoss display state.
            table[0][1].State = (EObjectState)(m_trafficGenResultPageModel.FrameLoss.DisplayState);
            table[0].State = EObjectState.ObjectStateEditable;

            signalingCountSection.AddComponent(table);
            frameLossStreamSection.AddComponent(signalingCountSection);

            ReportSection signalingRateSection = new ReportSection(Services);
            table = new ReportTable(Services, 1, 2, false, false);
            table[0][0] = (m_fileType == EReportFileType.TXT) ? new ReportTableRowItem(m_trafficGenResultPageModel.StringLoader.Rate + COLON_SEPRATOR) : new ReportTableRowItem(m_trafficGenResultPageModel.StringLoader.Rate + COLON_SEPRATOR);
            table[0][1] = new ReportTableRowItem(m_trafficGenResultPageModel.FrameLoss.Rate);
            table[0][1].State = (EObjectState)(m_trafficGenResultPageModel.FrameLoss.DisplayState);
            table[0].State = EObjectState.ObjectStateEditable;

            signalingRateSection.AddComponent(table);
            frameLossStreamSection.AddComponent(signalingRateSection);
            AddComponent(frameLossStreamSection);

        }

        private void AddReportSectionOutOfSequence()
        {
            // Same layout as the frame loss section, built from the out-of-sequence label,
            // verdicts and values.
            ReportSection outOfSquenceStreamSection = new ReportSection(Services);
            outOfSquenceStreamSection.Title = m_trafficGenResultPageModel.OutOfSequence.Label + "(" + Services.Globalization.GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Stream1Main") + ")";
            ReportSection childReportSection = new ReportSection(Services);
            ReportTable table = new ReportTable(Services, 1, 2, false, false);
            table[0][0] = m_fileType == EReportFileType.TXT ? new ReportTableRowItem(Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict") + COLON_SEPRATOR) : new ReportTableRowItem(Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict") + COLON_SEPRATOR);
            table[0][0].State = EObjectState.ObjectStateReadOnly;
            // Selection follows the out-of-sequence threshold unit, independently of the frame
            // loss threshold unit.
            switch (m_trafficGenConfigPageModel.OutOfSequenceThresholdUnitTyped.Value)
            {

                case TrafficGenThresholdUnit.ThresholdUnitCount://Count
                    table[0][1] = new ReportTableRowPassFailItem(m_trafficGenResultPageModel.CountOutOfSequenceTyped.Value, Services.Globalization);
                    table[0][1].State = (EObjectState)(m_trafficGenResultPageModel.CountOutOfSequenceTyped.DisplayState);
                    table[0].State = EObjectState.ObjectStateEditable;
                    break;

                case TrafficGenThresholdUnit.ThresholdUnitRate://Rate
                    table[0][1] = new ReportTableRowPassFailItem(m_trafficGenResultPageModel.RateOutOfSequenceTyped.Value, Services.Globalization);
                    table[0][1].State = (EObjectState)(m_trafficGenResultPageModel.RateOutOfSequenceTyped.DisplayState);
                    table[0].State = EObjectState.ObjectStateEditable;
                    break;

                default:
                    table[0][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict.Disabled"));
                    table[0].State = EObjectState.ObjectStateEditable;
                    break;
            }
            childReportSection.AddComponent(table);
            outOfSquenceStreamSection.AddComponent(childReportSection);

            ReportSection signalingCountSection = new ReportSection(Services);
            table = new ReportTable(Services, 1, 2, false, false);
            table[0][0] = new ReportTableRowItem(m_trafficGenResultPageModel.StringLoader.Count + COLON_SEPRATOR);
            table[0][1] = new ReportTableRowItem(m_trafficGenResultPageModel.OutOfSequence.Count);
            table[0][1].State = (EObjectState)(m_trafficGenResultPageModel.OutOfSequence.DisplayState);
            table[0].State = EObjectState.ObjectStateEditable;

            signalingCountSection.AddComponent(table);
            outOfSquenceStreamSection.AddComponent(signalingCountSection);

            ReportSection signalingRateSection = new ReportSection(Services);
            table = new ReportTable(Services, 1, 2, false, false);
            table[0][0] = new ReportTableRowItem(m_trafficGenResultPageModel.StringLoader.Rate + COLON_SEPRATOR);
            table[0][1] = new ReportTableRowItem(m_trafficGenResultPageModel.OutOfSequence.Rate);
            table[0][1].State = (EObjectState)(m_trafficGenResultPageModel.OutOfSequence.DisplayState);
            table[0].State = EObjectState.ObjectStateEditable;

            signalingRateSection.AddComponent(table);
            outOfSquenceStreamSection.AddComponent(signalingRateSection);
            AddComponent(outOfSquenceStreamSection);
        }

        private void AddReportSectionJitter()
        {
            // The jitter table has six rows: the verdict, a caption with the unit, then average,
            // estimate, minimum and maximum.
            ReportSection jitterSection = new ReportSection(Services);
            jitterSection.Title = Services.Globalization.GetString(LanguageStream.ID, "Stream.Jitter") + "(" + Services.Globalization.GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Stream1Main") + ")";
            ReportSection childReportSection = new ReportSection(Services);
            ReportTable table = new ReportTable(Services, 6, 2, false, false);
            table[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict") + COLON_SEPRATOR);
            // The verdict always comes from MaximumJitterTyped; no threshold-unit switch chooses
            // it, unlike the frame loss and out-of-sequence sections.
            table[0][1] = new ReportTableRowPassFailItem(m_trafficGenResultPageModel.MaximumJitterTyped.Value, Services.Globalization);
            table[0][1].State = (EObjectState)(m_trafficGenResultPageModel.MaximumJitterTyped.DisplayState);
            table[0].State = EObjectState.ObjectStateEditable;
            // Row 1 sets only its first cell, which holds the jitter caption with its unit.
            table[1][0] = new ReportTableRowItem(m_trafficGenResultPageModel.StringLoader.JitterWithUnit);
            table[1][0].State = EObjectState.ObjectStateEditable;
            table[2][0] = new ReportTableRowItem(m_trafficGenResultPageModel.AverageJitter.Label + COLON_SEPRATOR);
            table[2][0].State = EObjectState.ObjectStateReadOnly;
            // Each jitter value is converted to double and passed with 0.015 to
            // CompareToBelowMeasurementThreshold; the cell holds that method's result rather than
            // the raw value.
            table[2][1] = new ReportTableRowItem(SuiConversion.CompareToBelowMeasurementThreshold(Convert.ToDouble(m_trafficGenResultPageModel.AverageJitter.Value), 0.015));
            table[2][1].State = (EObjectState)(m_trafficGenResultPageModel.AverageJitter.DisplayState);
            table[2].State = EObjectState.ObjectStateEditable;
            table[3][0] = new ReportTableRowItem(m_trafficGenResultPageModel.EstimateJitter.Label + COLON_SEPRATOR);
            table[3][1] = new ReportTableRowItem(SuiConversion.CompareToBelowMeasurementThreshold(Convert.ToDouble(m_trafficGenResultPageModel.EstimateJitter.Value), 0.015));
            table[3][1].State = (EObjectState)(m_trafficGenResultPageModel.EstimateJitter.DisplayState);
            table[3].State = EObjectState.ObjectStateEditable;
            table[4][0] = new ReportTableRowItem(m_trafficGenResultPageModel.MinimumJitter.Label + COLON_SEPRATOR);
            table[4][1] = new ReportTableRowItem(SuiConversion.CompareToBelowMeasurementThreshold(Convert.ToDouble(m_trafficGenResultPageModel.MinimumJitter.Value), 0.015));
            table[4][1].State = (EObjectState)(m_trafficGenResultPageModel.MinimumJitter.DisplayState);
            table[4].State = EObjectState.ObjectStateEditable;
            table[5][0] = new ReportTableRowItem(m_trafficGenResultPageModel.MaximumJitter.Label + COLON_SEPRATOR);
            table[5][1] = new ReportTableRowItem(SuiConversion.CompareToBelowMeasurementThreshold(Convert.ToDouble(m_trafficGenResultPageModel.MaximumJitter.Value), 0.015));
            table[5][1].State = (EObjectState)(m_trafficGenResultPageModel.MaximumJitter.DisplayState);
            table[5].State = EObjectState.ObjectStateEditable;
            childReportSection.AddComponent(table);
            jitterSection.AddComponent(childReportSection);

            AddComponent(jitterSection);
        }

        private void AddReportSectionLatency()
        {
            // The latency table has five rows: the verdict, a caption with the unit, then average,
            // minimum and maximum.
            ReportSection latencySection = new ReportSection(Services);
            latencySection.Title = Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeLatency") + "(" + Services.Globalization.GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Stream1Main") + ")";
            ReportSection childReportSection = new ReportSection(Services);
            ReportTable table = new ReportTable(Services, 5, 2, false, false);
            table[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict") + COLON_SEPRATOR);
            // The verdict always comes from MaximumLatencyTyped, with no threshold-unit switch.
            table[0][1] = new ReportTableRowPassFailItem(m_trafficGenResultPageModel.MaximumLatencyTyped.Value, Services.Globalization);
            table[0][1].State = (EObjectState)(m_trafficGenResultPageModel.MaximumLatencyTyped.DisplayState);
            table[0].State = EObjectState.ObjectStateEditable;
            table[1][0] = new ReportTableRowItem(m_trafficGenResultPageModel.StringLoader.LatencyWithUnit);
            table[1][0].State = EObjectState.ObjectStateEditable;
            table[2][0] = new ReportTableRowItem(m_trafficGenResultPageModel.AverageJitter.Label + COLON_SEPRATOR);
            table[2][0].State = EObjectState.ObjectStateReadOnly;
            // All three values are read from LatencyTyped, choosing average, minimum or maximum
            // through RfcDisplayedResults. All three value cells share LatencyTyped's display
            // state.
            table[2][1] = new ReportTableRowItem(m_trafficGenResultPageModel.LatencyTyped.GetValue(SuiConversionEthernet.RfcDisplayedResults.Average));
            table[2][1].State = (EObjectState)(m_trafficGenResultPageModel.LatencyTyped.DisplayState);
            table[2][0].State = EObjectState.ObjectStateEditable;
            table[3][0] = new ReportTableRowItem(m_trafficGenResultPageModel.MinimumJitter.Label + COLON_SEPRATOR);
            table[3][1] = new ReportTableRowItem(m_trafficGenResultPageModel.LatencyTyped.GetValue(SuiConversionEthernet.RfcDisplayedResults.Minimum));
            table[3][1].State = (EObjectState)(m_trafficGenResultPageModel.LatencyTyped.DisplayState);
            table[3].State = EObjectState.ObjectStateEditable;
            table[4][0] = new ReportTableRowItem(m_trafficGenResultPageModel.MaximumJitter.Label + COLON_SEPRATOR);
            table[4][1] = new ReportTableRowItem(m_trafficGenResultPageModel.LatencyTyped.GetValue(SuiConversionEthernet.RfcDisplayedResults.Maximum));
            table[4][1].State = (EObjectState)(m_trafficGenResultPageModel.LatencyTyped.DisplayState);
            table[4].State = EObjectState.ObjectStateEditable;
            childReportSection.AddComponent(table);
            latencySection.AddComponent(childReportSection);

            AddComponent(latencySection);
        }

        /// <summary>
        /// Checks whether application supports frame analyzer background streams
        /// </summary>
        /// <returns>True if background streams is supported, false otherwise</returns>
        private Boolean IsTrafficGenBackgroundStreamSupported()
        {
            // The page model provider is cast directly to IProtocolModelProviderProvider, which
            // throws InvalidCastException if the provider does not implement it. The scenario
            // provider's module capabilities are then asked for the frame analyzer capabilities.
            ICompatibleAppScenarioPresentationModelProvider scenarioProvider = ((IProtocolModelProviderProvider)PageModelProvider).GetModelProvider<ICompatibleAppScenarioPresentationModelProvider>();
            Ralsanex.Protocol.Capability.FrameworkTypes.ICapabilityCatalog moduleCapabilities = scenarioProvider.ModuleCapabilities;
            IFrameAnalyzerCapabilities capabilities = moduleCapabilities.GetCapabilities<IFrameAnalyzerCapabilities>();
            // A null capability set is passed to Guard.ThrowIfParamNull before
            // MultipleStreamsEnabled is read; the method itself has no fallback that returns
            // false.
            Guard.ThrowIfParamNull(capabilities, "capabilities");
            return capabilities.MultipleStreamsEnabled;
        }
    }

}
