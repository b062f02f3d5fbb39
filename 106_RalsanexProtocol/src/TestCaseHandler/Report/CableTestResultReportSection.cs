/*
 * Builds the cable test results part of a report as a tree of report sections and tables, filled
 * from three page models: test statistics, expert mode and cable test. The constructor looks up
 * the page models, reads the length unit setting, refreshes the models and then appends the child
 * sections in a fixed order, so the order of calls there is the order the sections appear. Each
 * Add method creates one child ReportSection holding one ReportTable, writes a label or a value
 * into each cell and copies the matching page model display state onto the cell. Measured strings
 * pass through three helpers that replace values above a fixed limit with a ">limit" text, and a
 * comparison of length unit labels picks feet or meters for every length cell. The report file
 * type changes only the spacing of propagation delay values.
 */
using System;
using System.Text;

using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.TestCaseHandler.Presentation;
using LengthUnit = Ralsanex.Protocol.Design.Presentation.SuiConversion.LengthUnit;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    /// <summary>
    /// The instance itself is the parent section: each Add method attaches its own child section to
    /// it through the inherited AddComponent, and the inherited Title names the whole group.
    /// </summary>
    public class CableTestResultReportSection : ReportSection
    {
        /// <summary>
        /// Appended to most row labels. The propagation delay label in the worst results table is
        /// written without it.
        /// </summary>
        const string COLON = ":";
        /// <summary>
        /// Separator placed between label parts, such as between the Pins label and the pin colors
        /// or between a number and its unit. It is also the whole text of the spacer cells at the
        /// top of the delay and length tables.
        /// </summary>
        const string BLANK_SPACE_ONE = " ";
        /// <summary>
        /// Unit text appended to propagation delay values. Whether a space comes before it depends
        /// on the table and, in the propagation delay table, on the file type.
        /// </summary>
        const string NS_VALUE = "ns";
        /// <summary>
        /// Source of the start time and the test condition. The constructor refreshes it before any
        /// cell reads it.
        /// </summary>
        readonly TestStatisticsPageModel m_testStatisticsPageModel;
        /// <summary>
        /// Source of the expert mode on/off status and its overall pass/fail verdict.
        /// </summary>
        readonly ExpertMode.Presentation.ExpertModePageModel m_expertModePageModel;
        /// <summary>
        /// Source of all per-pair cable data: pin colors, wire map results, lengths, propagation
        /// delays, skew and the verdicts for each, plus the localized labels supplied by its
        /// StringLoader.
        /// </summary>
        readonly CableTest.Presentation.CableTestPageModel m_cableTestPageModel;

        /// <summary>
        /// Length unit read once from the CableTest_LengthUnit setting at construction, so a later
        /// change to the setting does not alter a section that is already built. The Add methods
        /// turn it into a localized label and compare that label with the feet label to choose the
        /// feet or the meter branch.
        /// </summary>
        readonly LengthUnit m_lengthUnit;
        /// <summary>
        /// Chooses the report file type. Only the propagation delay table formats its cells
        /// differently for the iCERT file type (ICERT); the other places that test it build the same item on
        /// both branches.
        /// </summary>
        readonly EReportFileType m_fileType;

        /// <summary>
        /// PageModelProvider and Services used below are inherited members set up by the base
        /// constructor call. Every section is built inside this constructor, so the object is
        /// complete when it returns and shows the page model data as it was at that moment.
        /// </summary>
        public CableTestResultReportSection(IPageModelProvider provider,ICommonServicesProvider servicesProvider,EReportFileType fileType)
            : base(provider,servicesProvider)
        {
            m_fileType = fileType;
            // Title of this parent section, taken from the design language resources. The child
            // sections below set no title of their own, except the wrapper in AddReportSection,
            // which sets an empty one.
            Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Statistics.TestResults");
            // Each page model is looked up by its type with instance number 1 and then cast to its
            // concrete type. The cast throws InvalidCastException if the provider returns an
            // object of another type.
            PageModelID testCableTestPageModelId = new PageModelID(typeof(CableTest.Presentation.CableTestPageModel), 1);
            m_cableTestPageModel = ((Ralsanex.Protocol.CableTest.Presentation.CableTestPageModel)PageModelProvider.GetPageModel(testCableTestPageModelId));

            PageModelID testStatisticsPageModelId = new PageModelID(typeof(TestStatisticsPageModel), 1);
            m_testStatisticsPageModel = ((TestStatisticsPageModel)PageModelProvider.GetPageModel(testStatisticsPageModelId));

            PageModelID expertModePageModelId = new PageModelID(typeof(ExpertMode.Presentation.ExpertModePageModel), 1);
            m_expertModePageModel = ((Ralsanex.Protocol.ExpertMode.Presentation.ExpertModePageModel)PageModelProvider.GetPageModel(expertModePageModelId));
            // The setting is stored as an int and cast to LengthUnit. The cast to SuiSetting<int>
            // throws if the setting is registered with another value type.
            m_lengthUnit = (LengthUnit)((SuiSetting<int>)Services.SettingManager.GetSuiSetting("CableTest_LengthUnit")).Value;

            //update results data(PageModels)
            m_testStatisticsPageModel.Update();
            // The three Update calls come before any Add method, so every Value and DisplayState
            // read below comes from the refreshed page models.
            m_expertModePageModel.Update();
            m_cableTestPageModel.Update();

            // The order of these calls is the order of the child sections in the report: start
            // time, test status, expert mode verdict, worst results, then the wire map,
            // propagation delay and length tables. Moving any of them above the Update calls would
            // fill cells from data that has not been refreshed.
            AddReportSectionTime();
            AddReportSectionTestStatus();
            AddReportSectionVerdict();
            AddReportSectionWorstResults();
            AddWireMapReportSection();
            AddPropDelayReportSection();
            AddLengthReportSection();
        }
        /// <summary>
        /// One row, two columns: the start time label followed by a colon, then the start time
        /// itself.
        /// </summary>
        void AddReportSectionTime()
        {
            ReportSection reportSection = new ReportSection(Services);
            // One row and two columns, the same shape as the status and verdict rows that follow.
            // Both boolean arguments are false in every table this class builds.
            ReportTable results = new ReportTable(Services, 1, 2,  false, false);
            results[0][0] = new ReportTableRowItem(m_testStatisticsPageModel.StartTime.Label + COLON);
            // Label cells get the fixed editable state, while value cells copy the page model's
            // display state. Most tables in this class follow the same pattern.
            results[0][0].State = EObjectState.ObjectStateEditable;
            // The HH:mm format gives a 24-hour time with no date and no seconds, for example 14:05
            // for five past two in the afternoon.
            results[0][1] = new ReportTableRowItem((m_testStatisticsPageModel.StartTimeTyped.Value.ToString("HH:mm")));
            // DisplayState is cast to the interop EObjectState by its underlying numeric value.
            results[0][1].State = (EObjectState)(m_testStatisticsPageModel.StartTimeTyped.DisplayState);
            reportSection.AddComponent(results);
            AddComponent(reportSection);
        }

        /// <summary>
        /// One row: the localized test status label with a colon, then the test condition text.
        /// </summary>
        void AddReportSectionTestStatus()
        {
            ReportSection reportSection = new ReportSection(Services);
            ReportTable results = new ReportTable(Services, 1, 2, false, false);
            results[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageTestCaseHandler.ID,"TestCaseHandler.TestSummary.TestStatus") + COLON);
            results[0][0].State = EObjectState.ObjectStateEditable;
            // The test condition text is written as the page model holds it, with no localization
            // or formatting applied here.
            results[0][1] = new ReportTableRowItem( m_testStatisticsPageModel.TestCondition.Value);
            results[0][1].State = (EObjectState)(m_testStatisticsPageModel.TestCondition.DisplayState);
            reportSection.AddComponent(results);
            AddComponent(reportSection);
        }
        /// <summary>
        /// One row showing the expert mode pass/fail verdict, or a localized "disabled" text when
        /// expert mode is switched off.
        /// </summary>
        void AddReportSectionVerdict()
        {
            ReportSection reportSection = new ReportSection(Services);
            ReportTable results = new ReportTable(Services, 1, 2, false, false);
            results[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict") + COLON);
            results[0][0].State = EObjectState.ObjectStateEditable;
            // When ExpertModeStatusTyped.Value is false, the cell is plain text and the verdict
            // value is never read. When it is true, the cell becomes a pass/fail item built from
            // ExpertModeVerdictTyped. In both cases the state set below comes from the status
            // element, not from the verdict element.
            results[0][1] = m_expertModePageModel.ExpertModeStatusTyped.Value == false ? new ReportTableRowItem(Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict.Disabled")) : new ReportTableRowPassFailItem(m_expertModePageModel.ExpertModeVerdictTyped.Value, Services.Globalization);
            results[0][1].State = (EObjectState)(m_expertModePageModel.ExpertModeStatusTyped.DisplayState);
            reportSection.AddComponent(results);
            AddComponent(reportSection);
        }
        /// <summary>
        /// Builds a 6 by 5 table. Row 0 holds the wire map title, row 1 the column headers, and
        /// rows 2 to 5 one line each for pairs 1 to 4 with pins, wire map result, fault distance
        /// and verdict. The fault distance column is filled from the pair length values, and only
        /// when the worst wire map result is an open, shorted wires or a short between pairs.
        /// </summary>
        protected void AddWireMapReportSection()
        {
            ReportSection reportSection = new ReportSection(Services);
            ReportTable results = new ReportTable(Services, 6, 5,  false, false);
            // Localized label of the configured unit. The switch below compares it as a string
            // with the feet label.
            string lengthUnit = m_cableTestPageModel.StringLoader.GetLengthUnitItem(m_lengthUnit);

            // Row 0 has only the title, in its first cell. The other cells of that row are not
            // written.
            results[0][0] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.Wiremap);
            results[0][0].State = EObjectState.ObjectStateEditable;

            results[1][0] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pair);
            results[1][0].State = EObjectState.ObjectStateEditable;
            results[1][1] = EReportFileType.ICERT == m_fileType ? new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins) : new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins);
            results[1][1].State = EObjectState.ObjectStateEditable;
            results[1][2] = new ReportTableRowItem(Services.Globalization.GetString(LanguageCableTest.ID, "CableTest.TestResult"));
            results[1][2].State = EObjectState.ObjectStateEditable;
            results[1][3] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.FaultDist);
            results[1][3].State = EObjectState.ObjectStateEditable;
            results[1][4] = new ReportTableRowItem(Services.Globalization.GetString(LanguageCableTest.ID, "CableTest.PassFailVerdict"));
            results[1][4].State = EObjectState.ObjectStateEditable;

            // GetPairID supplies the display label of each pair for column 0 of rows 2 to 5.
            results[2][0] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetPairID (EPairId.PairIdPair1));
            // The pin color value is split at single spaces, and only the first two parts are
            // used. A value with no space yields one part, and reading index 1 then throws
            // IndexOutOfRangeException. For a value "p q", the cell reads the Pins label, a space,
            // then "pq", with the two parts joined and no space between them.
            String[] pcPair1 = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair1).Value.Split(new Char[] { ' ' });
            results[2][1] =  EReportFileType.ICERT == m_fileType ? new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE_ONE + pcPair1[0] + pcPair1[1]) : new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE_ONE + pcPair1[0] + pcPair1[1]);
            results[2][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair1).DisplayState);
            // GetWireMapResult turns the pair's wire map enum value into display text. The state
            // on the next line comes from the same wire map element.
            results[2][2] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetWireMapResult(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair1).Value));
            results[2][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair1).DisplayState);

            results[3][0] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetPairID (EPairId.PairIdPair2));
            String[] pcPair2 = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair2).Value.Split(new Char[] { ' ' });
            results[3][1] = EReportFileType.ICERT == m_fileType ? new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE_ONE + pcPair2[0] + pcPair2[1]) : new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE_ONE + pcPair2[0] + pcPair2[1]);
            results[3][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair2).DisplayState);
            results[3][2] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetWireMapResult(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair2).Value));
            results[3][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair2).DisplayState);

            results[4][0] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetPairID (EPairId.PairIdPair3));
            String[] pcPair3 = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair3).Value.Split(new Char[] { ' ' });
            results[4][1] = EReportFileType.ICERT == m_fileType ? new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE_ONE + pcPair3[0] + pcPair3[1]) : new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE_ONE + pcPair3[0] + pcPair3[1]);
            results[4][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair3).DisplayState);
            results[4][2] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetWireMapResult(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair3).Value));
            results[4][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair3).DisplayState);

            results[5][0] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetPairID (EPairId.PairIdPair4));
            String[] pcPair4 = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair4).Value.Split(new Char[] { ' ' });
            results[5][1] = EReportFileType.ICERT == m_fileType ? new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE_ONE + pcPair4[0] + pcPair4[1]) : new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE_ONE + pcPair4[0] + pcPair4[1]);
            results[5][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair4).DisplayState);
            results[5][2] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetWireMapResult(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair4).Value));
            results[5][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair4).DisplayState);

            // WireMapTyped.Value names the pair to look up, and that pair's wire map value decides
            // whether fault distances are shown. For any result other than the three cases below,
            // this switch writes nothing into column 3 of rows 2 to 5.
            EWireMapResults worstWiremapResult = m_cableTestPageModel.GetPairWireMapModelElement(m_cableTestPageModel.WireMapTyped.Value).Value;
            switch (worstWiremapResult)
            {
                // Open: each pair's length is shown as its distance, passed through the feet or
                // meter cap and followed by a space and the bracketed unit label. With the feet
                // setting, a pair length of "25.3" gives "25.3" plus the bracketed feet label, and
                // "400" gives ">394" plus that label.
                case EWireMapResults.WireMapvalueOpen:
                    // Feet is chosen only when the configured unit's label equals the feet label.
                    // Every other unit falls to the meter branch.
                    if (m_cableTestPageModel.StringLoader.GetLengthUnitItem(LengthUnit.ThresholdUnitFeet) == lengthUnit)
                    {
                        results[2][3] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
                        results[3][3] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
                        results[4][3] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
                        results[5][3] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
                    }
                    else
                    {
                        results[2][3] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
                        results[3][3] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
                        results[4][3] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
                        results[5][3] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
                    }
                    break;
                // Shorted wires: the same four cells with the same formatting as the open case.
                case EWireMapResults.WireMapvalueShortWires:
                    if (m_cableTestPageModel.StringLoader.GetLengthUnitItem(LengthUnit.ThresholdUnitFeet) == lengthUnit)
                    {
                        results[2][3] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
                        results[3][3] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
                        results[4][3] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
                        results[5][3] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
                    }
                    else
                    {
                        results[2][3] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
                        results[3][3] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
                        results[4][3] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
                        results[5][3] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
                    }
                    break;
                // Short between pairs: the same formatting again. All four pairs get a distance,
                // not only the pairs involved in the short.
                case EWireMapResults.WireMapvalueShortBetweenPair:
                    if (m_cableTestPageModel.StringLoader.GetLengthUnitItem(LengthUnit.ThresholdUnitFeet) == lengthUnit)
                    {
                        results[2][3] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
                        results[3][3] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
                        results[4][3] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
                        results[5][3] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
                    }
                    else
                    {
                        results[2][3] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
                        results[3][3] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
                        results[4][3] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
                        results[5][3] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
                    }
                    break;
            }
            // These states come from each pair's length element, the same element that supplied
            // the distance values in the switch above.
            results[2][3].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).DisplayState);
            results[3][3].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).DisplayState);
            results[4][3].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).DisplayState);
            results[5][3].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).DisplayState);

            // Per-pair wire map verdicts, built as pass/fail items that take their texts from
            // Services.Globalization.
            results[2][4] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair1).Value, Services.Globalization);
            results[3][4] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair2).Value, Services.Globalization);
            results[4][4] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair3).Value, Services.Globalization);
            results[5][4] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair4).Value, Services.Globalization);

            // The verdict cell states come from the same verdict elements as the verdict values.
            results[2][4].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair1).DisplayState);
            results[3][4].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair2).DisplayState);
            results[4][4].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair3).DisplayState);
            results[5][4].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair4).DisplayState);

            // The table goes into its own child section, and that section is then appended to this
            // one.
            reportSection.AddComponent(results);
            AddComponent(reportSection);
        }
        /// <summary>
        /// Builds a 7 by 5 table for propagation delay. Row 0 is a spacer, row 1 the title, row 2
        /// the headers, and rows 3 to 6 cover pairs 1 to 4. Only columns 0 to 3 are written here.
        /// </summary>
        protected void AddPropDelayReportSection()
        {
            ReportSection reportSection = new ReportSection(Services);
            ReportTable results = new ReportTable(Services, 7, 5,  false, false);

            // Spacer row whose only text is a single space.
            results[0][0] = new ReportTableRowItem(BLANK_SPACE_ONE);
            results[0][0].State = EObjectState.ObjectStateEditable;

            results[1][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageCableTest.ID, "CableTest.PropDelay"));
            results[1][0].State = EObjectState.ObjectStateEditable;

            results[2][0] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pair);
            results[2][0].State = EObjectState.ObjectStateEditable;
            results[2][1] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins);
            results[2][1].State = EObjectState.ObjectStateEditable;
            results[2][2] = new ReportTableRowItem(Services.Globalization.GetString(LanguageCableTest.ID, "CableTest.Values"));
            results[2][2].State = EObjectState.ObjectStateEditable;
            // The verdict header here starts with a space, unlike the same header in the wire map
            // table.
            results[2][3] = new ReportTableRowItem(BLANK_SPACE_ONE + Services.Globalization.GetString(LanguageCableTest.ID, "CableTest.PassFailVerdict"));
            results[2][3].State = EObjectState.ObjectStateEditable;

            results[3][0] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetPairID (EPairId.PairIdPair1));
            String[] pcPair1 = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair1).Value.Split(new Char[] { ' ' });
            // Unlike the wire map and length tables, no space follows the Pins label here. Parts
            // "p q" therefore give the Pins label followed directly by "pq". The value still needs
            // at least one space, or indexing [1] throws.
            results[3][1] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins +  pcPair1[0] + pcPair1[1]);
            results[3][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair1).DisplayState);

            results[4][0] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetPairID (EPairId.PairIdPair2));
            String[] pcPair2 = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair2).Value.Split(new Char[] { ' ' });
            results[4][1] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins + pcPair2[0] + pcPair2[1]);
            results[4][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair2).DisplayState);

            results[5][0] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetPairID (EPairId.PairIdPair3));
            String[] pcPair3 = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair3).Value.Split(new Char[] { ' ' });
            results[5][1] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins + pcPair3[0] + pcPair3[1]);
            results[5][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair3).DisplayState);

            results[6][0] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetPairID (EPairId.PairIdPair4));
            String[] pcPair4 = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair4).Value.Split(new Char[] { ' ' });
            results[6][1] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins +  pcPair4[0] + pcPair4[1]);
            results[6][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair4).DisplayState);

            // For the iCERT file type (ICERT), delay values are written without a leading space. Other file
            // types prefix one space. In both cases the value is capped at 1000 and "ns" follows
            // directly.
            if (m_fileType == EReportFileType.ICERT)
            {
                // checkPropDelay returns the model's string unchanged up to 1000. So "512" becomes
                // "512ns" in this branch and " 512ns" in the other branch, while "1500" becomes
                // ">1000ns".
                results[3][2] = new ReportTableRowItem( checkPropDelay(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair1).Value) + NS_VALUE );
                results[4][2] = new ReportTableRowItem( checkPropDelay(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair2).Value) + NS_VALUE );
                results[5][2] = new ReportTableRowItem( checkPropDelay(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair3).Value) + NS_VALUE );
                results[6][2] = new ReportTableRowItem( checkPropDelay(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair4).Value) + NS_VALUE );

                results[3][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair1).DisplayState);
                results[4][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair2).DisplayState);
                results[5][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair3).DisplayState);
                results[6][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair4).DisplayState);
            }
            else
            {
                results[3][2] = new ReportTableRowItem( BLANK_SPACE_ONE + checkPropDelay(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair1).Value) + NS_VALUE);
                results[4][2] = new ReportTableRowItem( BLANK_SPACE_ONE + checkPropDelay(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair2).Value) + NS_VALUE);
                results[5][2] = new ReportTableRowItem( BLANK_SPACE_ONE + checkPropDelay(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair3).Value) + NS_VALUE);
                results[6][2] = new ReportTableRowItem( BLANK_SPACE_ONE + checkPropDelay(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair4).Value) + NS_VALUE);
            }
            // This block runs for every file type. The delay cell states come from each pair's
            // propagation delay element.
            results[3][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair1).DisplayState);
            results[4][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair2).DisplayState);
            results[5][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair3).DisplayState);
            results[6][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair4).DisplayState);

            if (m_fileType == EReportFileType.ICERT)
            {
                results[3][3] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair1).Value, Services.Globalization);
                results[4][3] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair2).Value, Services.Globalization);
                results[5][3] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair3).Value, Services.Globalization);
                results[6][3] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair4).Value, Services.Globalization);
            }
            else
            {
                results[3][3] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair1).Value, Services.Globalization);
                results[4][3] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair2).Value, Services.Globalization);
                results[5][3] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair3).Value, Services.Globalization);
                results[6][3] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair4).Value, Services.Globalization);
            }
            // The verdict cell states come from the per-pair propagation delay verdict elements,
            // the same elements that supplied the verdict values.
            results[3][3].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair1).DisplayState);
            results[4][3].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair2).DisplayState);
            results[5][3].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair3).DisplayState);
            results[6][3].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair4).DisplayState);

            reportSection.AddComponent(results);
            AddComponent(reportSection);
        }
        /// <summary>
        /// Builds a 7 by 4 table for cable length: a spacer row, the title, the headers, then pairs
        /// 1 to 4 with pins, length value and length verdict. Unlike the wire map table, lengths
        /// are shown whatever the wire map result is, and the unit text has no bracket.
        /// </summary>
        public void AddLengthReportSection()
        {
            ReportSection reportSection = new ReportSection(Services);
            ReportTable results = new ReportTable(Services, 7, 4,  false, false);
            // Localized label of the configured unit, compared with the feet label further down.
            string lengthUnit = m_cableTestPageModel.StringLoader.GetLengthUnitItem(m_lengthUnit);

            results[0][0] = new ReportTableRowItem(BLANK_SPACE_ONE);
            results[0][0].State = EObjectState.ObjectStateEditable;

            results[1][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageCableTest.ID, "CableTest.Length"));
            results[1][0].State = EObjectState.ObjectStateEditable;

            results[2][0] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pair);
            results[2][0].State = EObjectState.ObjectStateEditable;
            results[2][1] = EReportFileType.ICERT == m_fileType ? new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins) : new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins);
            results[2][1].State = EObjectState.ObjectStateEditable;
            results[2][2] = new ReportTableRowItem(Services.Globalization.GetString(LanguageCableTest.ID, "CableTest.LengthValues"));
            results[2][2].State = EObjectState.ObjectStateEditable;
            results[2][3] = new ReportTableRowItem(Services.Globalization.GetString(LanguageCableTest.ID, "CableTest.LengthPassFailVerdict"));
            results[2][3].State = EObjectState.ObjectStateEditable;

            results[3][0] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetPairID (EPairId.PairIdPair1));
            // Pins are formatted as in the wire map table: a space after the Pins label, then the
            // first two pin color parts joined. The value therefore needs at least one space.
            String[] pcPair1 = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair1).Value.Split(new Char[] { ' ' });
            results[3][1] = EReportFileType.ICERT == m_fileType ? new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE_ONE + pcPair1[0] + pcPair1[1]) : new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE_ONE + pcPair1[0] + pcPair1[1]);
            results[3][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair1).DisplayState);
            results[4][0] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetPairID (EPairId.PairIdPair2));
            String[] pcPair2 = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair2).Value.Split(new Char[] { ' ' });
            results[4][1] = EReportFileType.ICERT == m_fileType ? new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE_ONE + pcPair2[0] + pcPair2[1]) : new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE_ONE + pcPair2[0] + pcPair2[1]);
            results[4][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair2).DisplayState);
            results[5][0] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetPairID (EPairId.PairIdPair3));
            String[] pcPair3 = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair3).Value.Split(new Char[] { ' ' });
            results[5][1] = EReportFileType.ICERT == m_fileType ? new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE_ONE + pcPair3[0] + pcPair3[1]) : new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE_ONE + pcPair3[0] + pcPair3[1]);
            results[5][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair3).DisplayState);
            results[6][0] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetPairID (EPairId.PairIdPair4));
            String[] pcPair4 = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair4).Value.Split(new Char[] { ' ' });
            results[6][1] = EReportFileType.ICERT == m_fileType ? new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE_ONE + pcPair4[0] + pcPair4[1]) : new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE_ONE + pcPair4[0] + pcPair4[1]);
            results[6][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair4).DisplayState);

            // Feet or meters are chosen by the same label comparison used elsewhere. The feet
            // helper caps at 394 and the meter helper at 120. A length of "130" therefore shows as
            // "130" with the feet setting but as ">120" with the meter setting.
            if (m_cableTestPageModel.StringLoader.GetLengthUnitItem(LengthUnit.ThresholdUnitFeet) == lengthUnit)
            {
                results[3][2] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeet());
                results[4][2] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeet());
                results[5][2] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeet());
                results[6][2] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeet());
            }
            else
            {
                results[3][2] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeter());
                results[4][2] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeter());
                results[5][2] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeter());
                results[6][2] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeter());
            }

            // The length cell states copy each pair's length element display state.
            results[3][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).DisplayState);
            results[4][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).DisplayState);
            results[5][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).DisplayState);
            results[6][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).DisplayState);

            // Per-pair length verdicts, read from the length verdict elements and not from the
            // wire map verdicts.
            results[3][3] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair1).Value, Services.Globalization);
            results[4][3] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair2).Value, Services.Globalization);
            results[5][3] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair3).Value, Services.Globalization);
            results[6][3] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair4).Value, Services.Globalization);

            results[3][3].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair1).DisplayState);
            results[4][3].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair2).DisplayState);
            results[5][3].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair3).DisplayState);
            results[6][3].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair4).DisplayState);

            reportSection.AddComponent(results);
            AddComponent(reportSection);
        }

        /// <summary>
        /// Add additional Section for Report 
        /// </summary>
        protected virtual void AddReportSection()
        {
            // Lays out the same per-pair data transposed, with one column per pair and one row per
            // quantity, in a 14 by 4 table. Row 0 holds pair ids, rows 1 and 2 the pin colors, row
            // 5 wire map results, row 6 fault distances, row 7 wire map verdicts, row 9 delays,
            // row 10 delay verdicts, row 12 lengths and row 13 length verdicts. Rows 3, 8 and 11
            // only get a state, and row 4 is not written.
            ReportSection reportSection = new ReportSection(Services);
            ReportTable results = new ReportTable(Services, 14, 4, false, false);
            
            // Unit label used in the two feet/meter checks below.
            string lengthUnit = m_cableTestPageModel.StringLoader.GetLengthUnitItem(m_lengthUnit);
            results[0][0] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetPairID (EPairId.PairIdPair1));
            results[0][1] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetPairID (EPairId.PairIdPair2));
            results[0][2] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetPairID (EPairId.PairIdPair3));
            results[0][3] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetPairID (EPairId.PairIdPair4));
            // A whole row's state is set here for the pair id header. The same call marks the
            // spacer rows 3, 8 and 11.
            results[0].State = EObjectState.ObjectStateEditable;
            String[] pcPair1 = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair1).Value.Split(new Char[] { ' ' });
            String[] pcPair2 = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair2).Value.Split(new Char[] { ' ' });
            String[] pcPair3 = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair3).Value.Split(new Char[] { ' ' });
            String[] pcPair4 = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair4).Value.Split(new Char[] { ' ' });

            // Here the two pin color parts are split across rows 1 and 2 instead of being joined.
            // A value "p q" shows the Pins label followed by " p" in row 1 and "q" in row 2.
            results[1][0] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE_ONE + pcPair1[0]);
            results[1][0].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair1).DisplayState);
            results[1][1] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE_ONE + pcPair2[0]);
            results[1][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair2).DisplayState);
            results[1][2] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE_ONE + pcPair3[0]);
            results[1][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair3).DisplayState);
            results[1][3] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE_ONE + pcPair4[0]);
            results[1][3].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair4).DisplayState);
            results[2][0] = new ReportTableRowItem(pcPair1[1]);
            results[2][0].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair1).DisplayState);
            results[2][1] = new ReportTableRowItem(pcPair2[1]);
            results[2][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair2).DisplayState);
            results[2][2] = new ReportTableRowItem(pcPair3[1]);
            results[2][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair3).DisplayState);
            results[2][3] = new ReportTableRowItem(pcPair4[1]);
            results[2][3].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair4).DisplayState);
            results[3].State = EObjectState.ObjectStateEditable;
            // The wire map heading is a ReportLine added straight to this section. It is therefore
            // appended before the table, which is added only at the end of the method.
            ReportLine wiremapLine = new ReportLine(m_cableTestPageModel.StringLoader.Wiremap, string.Empty, Services) { State = EObjectState.ObjectStateEditable };
            AddComponent(wiremapLine);

            results[5][0] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetWireMapResult(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair1).Value));
            results[5][1] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetWireMapResult(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair2).Value));
            results[5][2] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetWireMapResult(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair3).Value));
            results[5][3] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetWireMapResult(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair4).Value));
            results[5][0].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair1).DisplayState);
            results[5][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair2).DisplayState);
            results[5][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair3).DisplayState);
            results[5][3].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair4).DisplayState);

            // Same worst-result test and the same three cases as in AddWireMapReportSection. For
            // any other result, this switch puts no values into row 6.
            EWireMapResults worstWiremapResult = m_cableTestPageModel.GetPairWireMapModelElement(m_cableTestPageModel.WireMapTyped.Value).Value;
            switch (worstWiremapResult)
            {
                case EWireMapResults.WireMapvalueOpen:
                    //in meters or feet
                    if (m_cableTestPageModel.StringLoader.GetLengthUnitItem(LengthUnit.ThresholdUnitFeet) == lengthUnit)
                    {
                        results[6][0] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
                        results[6][1] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
                        results[6][2] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
                        results[6][3] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
                    }
                    else
                    {
                        results[6][0] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
                        results[6][1] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
                        results[6][2] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
                        results[6][3] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
                    }
                    break;
                case EWireMapResults.WireMapvalueShortWires:
                    if (m_cableTestPageModel.StringLoader.GetLengthUnitItem(LengthUnit.ThresholdUnitFeet) == lengthUnit)
                    {
                        results[6][0] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
                        results[6][1] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
                        results[6][2] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
                        results[6][3] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
                    }
                    else
                    {
                        results[6][0] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
                        results[6][1] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
                        results[6][2] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
                        results[6][3] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
                    }
                    break;
                case EWireMapResults.WireMapvalueShortBetweenPair:
                    //in meters or feet
                    if (m_cableTestPageModel.StringLoader.GetLengthUnitItem(LengthUnit.ThresholdUnitFeet) == lengthUnit)
                    {
                        results[6][0] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
                        results[6][1] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
                        results[6][2] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
                        results[6][3] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
                    }
                    else
                    {
                        results[6][0] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
                        results[6][1] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
                        results[6][2] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
                        results[6][3] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
                    }
                    break;
            }
            results[6][0].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).DisplayState);
            results[6][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).DisplayState);
            results[6][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).DisplayState);
            results[6][3].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).DisplayState);

            results[7][0] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair1).Value, Services.Globalization);
            results[7][1] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair2).Value, Services.Globalization);
            results[7][2] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair3).Value, Services.Globalization);
            results[7][3] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair4).Value, Services.Globalization);
            results[7][0].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair1).DisplayState);
            results[7][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair2).DisplayState);
            results[7][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair3).DisplayState);
            results[7][3].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair4).DisplayState);
            results[8].State = EObjectState.ObjectStateEditable;

            // A space separates the delay from the unit here, so "512" reads "512 ns", unlike in
            // the propagation delay table. Values above 1000 still become ">1000".
            results[9][0] = new ReportTableRowItem(checkPropDelay(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair1).Value) + BLANK_SPACE_ONE + NS_VALUE);
            results[9][1] = new ReportTableRowItem(checkPropDelay(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair2).Value) + BLANK_SPACE_ONE + NS_VALUE);
            results[9][2] = new ReportTableRowItem(checkPropDelay(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair3).Value) + BLANK_SPACE_ONE + NS_VALUE);
            results[9][3] = new ReportTableRowItem(checkPropDelay(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair4).Value) + BLANK_SPACE_ONE + NS_VALUE);
            results[9][0].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair1).DisplayState);
            results[9][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair2).DisplayState);
            results[9][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair3).DisplayState);
            results[9][3].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair4).DisplayState);

                // Propagation delay verdicts for each pair, with states taken from the same
                // verdict elements just below.
                results[10][0] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair1).Value, Services.Globalization);
                results[10][1] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair2).Value, Services.Globalization);
                results[10][2] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair3).Value, Services.Globalization);
                results[10][3] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair4).Value, Services.Globalization);

            results[10][0].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair1).DisplayState);
            results[10][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair2).DisplayState);
            results[10][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair3).DisplayState);
            results[10][3].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair4).DisplayState);
            results[11].State = EObjectState.ObjectStateEditable;

            // Row 12 uses the unbracketed unit label, as the length table does, while the fault
            // distances in row 6 use the bracketed form.
            if (m_cableTestPageModel.StringLoader.GetLengthUnitItem(LengthUnit.ThresholdUnitFeet) == lengthUnit)
            {
                results[12][0] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeet());
                results[12][1] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeet());
                results[12][2] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeet());
                results[12][3] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).GetValue(LengthUnit.ThresholdUnitFeet)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringFeet());
            }
            else
            {
                results[12][0] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeter());
                results[12][1] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeter());
                results[12][2] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeter());
                results[12][3] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).GetValue(LengthUnit.ThresholdUnitMeter)) + BLANK_SPACE_ONE + m_cableTestPageModel.StringLoader.GetStringMeter());
            }

            results[12][0].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).DisplayState);
            results[12][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).DisplayState);
            results[12][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).DisplayState);
            results[12][3].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).DisplayState);

            // Length verdicts for each pair, in the last row of the table.
            results[13][0] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair1).Value, Services.Globalization);
            results[13][1] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair2).Value, Services.Globalization);
            results[13][2] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair3).Value, Services.Globalization);
            results[13][3] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair4).Value, Services.Globalization);
            results[13][0].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair1).DisplayState);
            results[13][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair2).DisplayState);
            results[13][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair3).DisplayState);
            results[13][3].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair4).DisplayState);
            reportSection.AddComponent(results);

            // The section holding the table is wrapped in one more section with an empty title
            // before it is appended. This adds one level of nesting compared with the other Add
            // methods.
            ReportSection tableSection = new ReportSection(Services);
            tableSection.Title = "";
            tableSection.AddComponent(reportSection);
            AddComponent(tableSection);
        }

        /// <summary>
        /// Builds a 5 by 3 summary with one row each for wire map, propagation delay, skew and
        /// length, each showing a label, a value and a verdict. Row 4 only gets a state. For wire
        /// map, delay and length, the page model's typed element names a pair, and that pair's
        /// value and verdict are shown.
        /// </summary>
        private void AddReportSectionWorstResults()
        {
            // Unit label compared with the feet label before the length row is built.
            string lengthUnit = m_cableTestPageModel.StringLoader.GetLengthUnitItem(m_lengthUnit);
            ReportSection reportSection = new ReportSection(Services);
            ReportTable results = new ReportTable(Services, 5, 3, false, false);
            results[0][0] = new ReportTableRowItem(m_cableTestPageModel.WireMapTyped.Label + COLON);
            // The wire map value and verdict both come from the pair named by WireMapTyped.Value.
            // Both cells take WireMapTyped's display state.
            results[0][1] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.GetWireMapResult(m_cableTestPageModel.GetPairWireMapModelElement(m_cableTestPageModel.WireMapTyped.Value).Value));
            results[0][2] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(m_cableTestPageModel.WireMapTyped.Value).Value, Services.Globalization);

            results[0].State = EObjectState.ObjectStateEditable;
            results[0][1].State = (EObjectState)(m_cableTestPageModel.WireMapTyped.DisplayState);
            results[0][2].State = (EObjectState)(m_cableTestPageModel.WireMapTyped.DisplayState);

            // Unlike the other rows, this label gets no colon and the delay value gets no ns unit.
            // The value is still capped at 1000 by checkPropDelay.
            results[1][0] = new ReportTableRowItem(m_cableTestPageModel.PropDelayTyped.Label);
            results[1][1] = new ReportTableRowItem(checkPropDelay(m_cableTestPageModel.GetPairPropagationDelayModelElement(m_cableTestPageModel.PropDelayTyped.Value).Value));
            results[1][2] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(m_cableTestPageModel.PropDelayTyped.Value).Value, Services.Globalization);

            results[1].State = EObjectState.ObjectStateEditable;
            results[1][1].State = (EObjectState)(m_cableTestPageModel.PropDelayTyped.DisplayState);
            results[1][2].State = (EObjectState)(m_cableTestPageModel.PropDelayTyped.DisplayState);

            results[2][0] = new ReportTableRowItem(m_cableTestPageModel.SkewDelayTyped.Label + COLON);
            // Convert.ToInt32 turns the skew value into a whole number before the limit test.
            Int32 skewDelayValue = Convert.ToInt32(m_cableTestPageModel.SkewDelayTyped.Value);
            // A skew above 120 is shown as "> " followed by the actual number, so 130 becomes ">
            // 130". A skew of 120 or less is shown as it is. Unlike the length and delay helpers,
            // the printed number is the measured value, not the limit.
            results[2][1] = skewDelayValue > 120 ? new ReportTableRowItem(">" + BLANK_SPACE_ONE + skewDelayValue) : new ReportTableRowItem(skewDelayValue.ToString());
            // The skew verdict is read from SkewDelayVedict rather than from a per-pair verdict
            // element, and its cell takes that element's display state.
            results[2][2] = new ReportTableRowPassFailItem(m_cableTestPageModel.SkewDelayVedict.Value, Services.Globalization);

            results[2][0].State = EObjectState.ObjectStateEditable;
            results[2][1].State = (EObjectState)(m_cableTestPageModel.SkewDelayTyped.DisplayState);
            results[2][2].State = (EObjectState)(m_cableTestPageModel.SkewDelayVedict.DisplayState);

            //in meters or feet
            if (m_cableTestPageModel.StringLoader.GetLengthUnitItem(LengthUnit.ThresholdUnitFeet) == lengthUnit)
            {
                // In this row the bracketed unit goes into the label, followed by the colon, and
                // the value cell holds only the capped number. With the feet setting, "400"
                // appears as ">394".
                results[3][0] = new ReportTableRowItem(m_cableTestPageModel.LengthTyped.Label + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket() + COLON);
                results[3][1] = new ReportTableRowItem(checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(m_cableTestPageModel.LengthTyped.Value).GetValue(LengthUnit.ThresholdUnitFeet)));
            }
            else
            {
                results[3][0] = new ReportTableRowItem(m_cableTestPageModel.LengthTyped.Label + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket() + COLON);
                results[3][1] = new ReportTableRowItem(checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(m_cableTestPageModel.LengthTyped.Value).GetValue(LengthUnit.ThresholdUnitMeter)));
            }

            // The verdict comes from the pair named by LengthTyped.Value, the same pair whose
            // length is shown.
            results[3][2] = new ReportTableRowPassFailItem(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(m_cableTestPageModel.LengthTyped.Value).Value, Services.Globalization);

            results[3][1].State = (EObjectState)(m_cableTestPageModel.LengthTyped.DisplayState);
            results[3][2].State = (EObjectState)(m_cableTestPageModel.LengthTyped.DisplayState);

            // Rows 3 and 4 get an editable state. Row 4 has no cells written.
            results[3].State = EObjectState.ObjectStateEditable;
            results[4].State = EObjectState.ObjectStateEditable;

            reportSection.AddComponent(results);
            AddComponent(reportSection);
        }
        private string checkPropDelay(string propDelay)
        {
            double propDelayValue = Convert.ToDouble(propDelay);
            if (propDelayValue > 1000)
            {
                propDelay = ">1000";
            }
            return propDelay;
        }
        /// <summary>
        /// Same pattern with a limit of 394, used for every feet value: "394" is kept and "394.1"
        /// becomes "&gt;394". Values at or below the limit keep their original text, so no rounding
        /// or reformatting happens here.
        /// </summary>
        private string checkLengthFeetValue(string length)
        {
            double lengthValue = Convert.ToDouble(length);
            if (lengthValue > 394)
            {
                length = ">394";
            }
            return length;
        }

        /// <summary>
        /// Same pattern with a limit of 120, used for every meter value. A string such as "120.0"
        /// is kept as it stands, while "120.5" becomes "&gt;120".
        /// </summary>
        private string checkLengthMeterValue(string length)
        {
            double lengthValue = Convert.ToDouble(length);
            if (lengthValue > 120)
            {
                length = ">120";
            }
            return length;
        }
    }
}
