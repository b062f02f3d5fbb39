/*
 * Builds the test results section of a BERT report from several page models. The constructor looks
 * up seven page models, refreshes six of them and picks the rate unit from the bit threshold unit.
 * It then lays out three parts: a start-time and running-timer table added directly to this
 * section, an 11 by 3 table of verdicts, RX rate and bit-error counts, and a nested 6 by 2 table
 * of service disruption times. The row builders share running row counters, so their call order in
 * the constructor fixes each row's position and must fill exactly as many rows as the tables were
 * sized for.
 */
using System;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.TestCaseHandler.Presentation;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.Pattern.Presentation;
using Ralsanex.Protocol.Sdt.Presentation;
using Ralsanex.Protocol.Mac.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using BandwidthRateUnit = Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.A300.Ethernet;


namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    /// <summary>
    /// BertTestResultsReportSection Class inherits from ReportSection
    /// </summary>
   public sealed class BertTestResultsReportSection : ReportSection
    {
        #region  <constructor>

        /// <summary>
        ///  BertTestResultsReportSection constructor
        /// </summary>
        /// <param name="scenarioUIElementsProvider">scenarioUIElementsProvider item</param>
        /// <param name="provider">provider item</param>
        /// <param name="servicesProvider">servicesProvider item</param>
        /// <param name="reportType">reportType item</param>
        public BertTestResultsReportSection(IScenarioUIElementsProvider scenarioUIElementsProvider, IPageModelProvider provider, ICommonServicesProvider servicesProvider, EReportFileType reportType)
           : base(provider, servicesProvider)
        {
            Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Statistics.TestResults");
            this.m_reportType = reportType;
            // Each page model is fetched by its type with instance number 1 and cast to that type;
            // a provider result of another type would throw InvalidCastException at the cast.
            PageModelID statisticsPageModelID = new PageModelID(typeof(TestStatisticsPageModel), 1);
            m_testStatisticsPageModel = (TestStatisticsPageModel)PageModelProvider.GetPageModel(statisticsPageModelID);
            PageModelID expertModePageModelID = new PageModelID(typeof(ExpertModePageModel), 1);
            m_expertModePageModel = (ExpertModePageModel)PageModelProvider.GetPageModel(expertModePageModelID);
            PageModelID patternPageModelID = new PageModelID(typeof(PatternPageModel), 1);
            m_patternPageModel = (PatternPageModel)PageModelProvider.GetPageModel(patternPageModelID);
            PageModelID sdtStatisticsPageModelID = new PageModelID(typeof(SdtStatisticsPageModel), 1);
            m_sdtStatisticsPageModel = (SdtStatisticsPageModel)PageModelProvider.GetPageModel(sdtStatisticsPageModelID);
            PageModelID expertModeBertPageModelID = new PageModelID(typeof(ExpertModeBertPageModel), 1);
            m_expertModeBertPageModel = (ExpertModeBertPageModel)PageModelProvider.GetPageModel(expertModeBertPageModelID);
            PageModelID macPageModelID = new PageModelID(typeof(MacPageModel), 1);
            this.m_macPageModel = (MacPageModel)PageModelProvider.GetPageModel(macPageModelID);
            PageModelID trafficStreamPageModelID = new PageModelID(typeof(TrafficStreamPageModel), 1);
            m_trafficStreamPageModel = (TrafficStreamPageModel)PageModelProvider.GetPageModel(trafficStreamPageModelID);
            this.m_scenarioUIElementsProvider = scenarioUIElementsProvider;


            // Six models are refreshed before any row reads from them; the MAC model is read later
            // by SetMacControls without an Update call in this class.
            m_expertModeBertPageModel.Update();
            m_sdtStatisticsPageModel.Update();
            m_testStatisticsPageModel.Update();
            m_expertModePageModel.Update();
            m_patternPageModel.Update();
            m_trafficStreamPageModel.Update();

            // Container for the main table and, later, the nested SDT section; it is added to this
            // section only at the end of the constructor.
            m_bertTestReportSection = new ReportSection(Services);
            // 11 rows by 3 columns: the builders below fill rows 0 to 10 exactly (3 from the
            // global verdict, 2 from the BERT verdict, 4 from bit errors, 2 from the SDT verdict),
            // so adding a row means raising this count.
            m_reportTable = new ReportTable(Services, 11, 3, false, false);

            // Must run before the row builders: it sets the provider's CurrentRateUnit, which the
            // RX rate row reads both for its unit label and for the value format.
            LoadRateUnit();
            SetMacControls();
            

            // Added to this section directly and before the results section, so the time table
            // comes first among this section's components.
            AddReportSectionTime();
            // These calls share m_currentRowNumber and must keep this order;
            // AddReportSectionBitError begins by setting the state of the row that
            // AddReportSectionVerdict left current.
            AddReportSectionGlobalVerdict();

            AddReportSectionVerdict();
            AddReportSectionBitError();
            AddReportSectionSDTVerdict();


            m_bertTestReportSection.AddComponent(m_reportTable);


            // Creates m_bertSdtSection and m_sdtReportTable, so it has to run before the next two
            // lines use them.
            AddReportSectionServiceDisruptionTimes();

            //display BertSection and third table
            m_bertSdtSection.AddComponent(m_sdtReportTable);
            // The SDT section nests inside the results section after the main table, giving this
            // section, then time table, then results section holding main table and SDT section
            // holding SDT table.
            m_bertTestReportSection.AddComponent(m_bertSdtSection);



            AddComponent(m_bertTestReportSection);

        }
        #endregion

        #region  <methods>

        /// <summary>
        ///  AddReportSectionTime method to add the table for the start Time and Running Timer.
        /// </summary>
        private void AddReportSectionTime()
        {
            // Two rows of label and value; the label cells are set Editable while each value cell
            // takes its model field's DisplayState cast numerically to EObjectState.
            ReportSection reportSectionTestCaseTime = new ReportSection(Services);
            ReportTable table = new ReportTable(Services, 2, 3, false, false);
            table[0][0] = new ReportTableRowItem(m_testStatisticsPageModel.StartTime.Label + COLON);
            table[0][0].State = EObjectState.ObjectStateEditable;
            // The HH:mm format gives a 24-hour hour and minute, so a start at 14:05:37 prints as
            // 14:05; seconds and the date are dropped.
            table[0][1] = new ReportTableRowItem(m_testStatisticsPageModel.StartTimeTyped.Value.ToString("HH:mm"));
            table[0][1].State = (EObjectState)(m_testStatisticsPageModel.StartTimeTyped.DisplayState);
            table[1][0] = new ReportTableRowItem(m_testStatisticsPageModel.RunningTimer.Label + COLON);
            table[1][0].State = EObjectState.ObjectStateEditable;
            table[1][1] = new ReportTableRowItem(m_testStatisticsPageModel.RunningTimer.Value);
            table[1][1].State = (EObjectState)(m_testStatisticsPageModel.RunningTimer.DisplayState);
            reportSectionTestCaseTime.AddComponent(table);
            AddComponent(reportSectionTestCaseTime);
        }

        /// <summary>
        /// Returns the MAC utilization text in the provider's current rate unit. Percent passes the
        /// model's Utilization string through as it is; Mbps and Gbps convert UtilizationBpsTyped
        /// through SuiConversion with arguments 7 and 8 and format the resulting double with a
        /// DoubleFormatter(3, true). Any other unit returns null, and the RX rate row then builds
        /// its value cell from that null. The method only reads models and returns a string.
        /// </summary>
        private string SetMacControls()
        {

            DoubleFormatter numericFormatter = new DoubleFormatter(3, true);

            switch (m_scenarioUIElementsProvider.CurrentRateUnit)
            {
                case BandwidthRateUnit.Percent:
                        {
                        return m_macPageModel.Utilization.Value;
                        
                        }
            case BandwidthRateUnit.Mbps:
                    {
                        double mbps = SuiConversion.ConvertBitpsToBandwidthRateUnit(m_macPageModel.UtilizationBpsTyped.Value, 7);
                        string returnTemp=numericFormatter.GetString(mbps);
                        return returnTemp;
                    }
            case BandwidthRateUnit.Gbps:
                    {
                        double gbps = SuiConversion.ConvertBitpsToBandwidthRateUnit(m_macPageModel.UtilizationBpsTyped.Value, 8);
                        return numericFormatter.GetString(gbps);
                    }
                default:
                    {
                        return null;
                    }

            }

         }


        /// <summary>
        /// Maps the bit threshold unit of the BERT page model's pattern threshold injection to the
        /// provider's rate unit: Bps selects Mbps and Percent selects Percent. Any other threshold
        /// unit, or a null BERT model, leaves CurrentRateUnit as it was.
        /// </summary>
        private void LoadRateUnit()
        {
            if (m_expertModeBertPageModel == null)
            {
                return;
            }

            EThresholdUnit thresholdUnit = m_expertModeBertPageModel.InterfaceLoader.PatternThresholdInjectionInstance.GetThresholdUnit("Bit");

            switch (thresholdUnit)
            {
                case EThresholdUnit.ThresholdUnitBps:
                    {
                        // Writes to the injected provider rather than to a local field, so the
                        // chosen unit is visible to any other code that reads the same provider.
                        m_scenarioUIElementsProvider.CurrentRateUnit = BandwidthRateUnit.Mbps;
                        break;
                    }
                case EThresholdUnit.ThresholdUnitPercent:
                    {
                        m_scenarioUIElementsProvider.CurrentRateUnit = BandwidthRateUnit.Percent;
                        break;
                    }
            }

        }

        /// <summary>
        /// Fills the SDT table rows 0 to 5 through m_currentSdtRowNumber; the six create methods
        /// are the only writers of that table, so the order of calls here is the row order in the
        /// report.
        /// </summary>
        private void AddReportSectionServiceDisruptionTimes()

        { 
            
            m_bertSdtSection = new ReportSection(Services);
          
            // Six rows match the six create calls below; two columns hold label and value.
            m_sdtReportTable = new ReportTable(Services, 6, 2, false, false);
            // Service Disruption Time
            createReportSectionLongestServiceDisruption();
            createReportSectionShortestServiceDisruption();
            createReportSectionLastServiceDisruption();
            createReportSectionAverageServiceDisruption();
            createReportSectionTotalServiceDisruption();
            createReportSectionServiceDisruptionCount();
        }


        /// <summary>
        /// Adds the BERT title row, which has only a label cell, followed by the BERT pass/fail
        /// row.
        /// </summary>
        private void AddReportSectionVerdict()
        {

            m_currentRowNumber++;
            m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageSdt.ID,"Sdt.SdtBertTitle")+ COLON);
            m_reportTable[m_currentRowNumber][0].State = EObjectState.ObjectStateEditable;

            m_currentRowNumber++;
            m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageSdt.ID,"Sdt.SDTPage.BertPassFailVerdictReportLabel") + COLON);
            // With expert mode off the cell shows the localized Disabled text instead of a
            // verdict; otherwise a pass/fail item is built from the pattern model's
            // BitErrorVerdict.
            m_reportTable[m_currentRowNumber][1] = (m_expertModePageModel.ExpertModeStatusTyped.Value == false)? new ReportTableRowItem(Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict.Disabled")): new ReportTableRowPassFailItem(m_patternPageModel.BitErrorVerdict.Value, Services.Globalization);
            // State is set on the whole row here rather than per cell.
            m_reportTable[m_currentRowNumber].State = EObjectState.ObjectStateEditable;
        }

        /// <summary>
        /// Writes rows 0 to 2: test status, expert-mode verdict and RX rate.
        /// </summary>
        private void AddReportSectionGlobalVerdict()
        {

            m_currentRowNumber++;
            m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageTestCaseHandler.ID,"TestCaseHandler.TestSummary.TestStatus")+ COLON);
            m_reportTable[m_currentRowNumber][0].State = EObjectState.ObjectStateEditable;

            m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(m_testStatisticsPageModel.TestCondition.Value);
            m_reportTable[m_currentRowNumber][1].State = EObjectState.ObjectStateEditable;



            m_currentRowNumber++;
            m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict") + COLON);
            // Same Disabled fallback as the other verdict rows, but the verdict comes from the
            // expert-mode model's own ExpertModeVerdictTyped.
            m_reportTable[m_currentRowNumber][1] = (m_expertModePageModel.ExpertModeStatusTyped.Value == false)? new ReportTableRowItem(Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict.Disabled")): new ReportTableRowPassFailItem(m_expertModePageModel.ExpertModeVerdictTyped.Value, Services.Globalization);
            // This row's state follows the expert-mode status display state instead of being set
            // Editable.
            m_reportTable[m_currentRowNumber].State = (EObjectState)(m_expertModePageModel.ExpertModeStatusTyped.DisplayState);
            // Computed after LoadRateUnit has run, so the value and the unit label below both use
            // the same CurrentRateUnit.
            string utilization=SetMacControls();

            m_currentRowNumber++;
            string bandwidthRateUnit = m_trafficStreamPageModel.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit);
            // The label is the localized RX rate text, a space, the unit name in parentheses and a
            // colon; a unit item of Mbps, for instance, gives the RX text followed by " (Mbps):".
            m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageSdt.ID, "Sdt.RXRate")+BLANK_SPACE_ONE+ "(" +bandwidthRateUnit + ")" + COLON);
            m_reportTable[m_currentRowNumber][0].State=EObjectState.ObjectStateEditable;
            m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(utilization);
            m_reportTable[m_currentRowNumber][1].State=EObjectState.ObjectStateEditable;


        }


        private void AddReportSectionBitError()
        {
            // Marks the BERT pass/fail row, still current from AddReportSectionVerdict, as
            // Editable before the counter moves on.
            m_reportTable[m_currentRowNumber].State = EObjectState.ObjectStateEditable;

            Int64Formatter numericFormatter = new Int64Formatter();
            // Caps the displayed total at 999999: the Count string is parsed by Int64Formatter and
            // replaced by that literal when larger; a count of 1234567 prints as 999999, while 42
            // keeps the original Count text.
            string bitError = (numericFormatter.GetValue(m_patternPageModel.BitError.Count)>999999)?"999999":m_patternPageModel.BitError.Count;

            m_currentRowNumber++;
            m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(m_patternPageModel.BitError.CountLabel + COLON);
            m_reportTable[m_currentRowNumber][0].State = EObjectState.ObjectStateEditable;

            // Both report types write the same Count and Rate headers into columns 1 and 2 of this
            // row.
            if (m_reportType == EReportFileType.TXT)
            {
                m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageSdt.ID, "Sdt.SdtBertCount"));
                m_reportTable[m_currentRowNumber][1].State = EObjectState.ObjectStateEditable;
                m_reportTable[m_currentRowNumber][2] = new ReportTableRowItem(Services.Globalization.GetString(LanguageSdt.ID, "Sdt.SdtBertRate"));
                m_reportTable[m_currentRowNumber][2].State = EObjectState.ObjectStateEditable;
            }
            else
            {
                m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageSdt.ID, "Sdt.SdtBertCount"));
                m_reportTable[m_currentRowNumber][1].State = EObjectState.ObjectStateEditable;
                m_reportTable[m_currentRowNumber][2] = new ReportTableRowItem(Services.Globalization.GetString(LanguageSdt.ID, "Sdt.SdtBertRate"));
                m_reportTable[m_currentRowNumber][2].State = EObjectState.ObjectStateEditable;
            }

            // The total row uses the capped count text; its rate cell takes the model's Rate
            // string without any cap.
            m_currentRowNumber++;
            m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageSdt.ID, "Sdt.SdtBertCountTotal"));
            m_reportTable[m_currentRowNumber][0].State = EObjectState.ObjectStateEditable;
            m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(bitError);
            m_reportTable[m_currentRowNumber][1].State = (EObjectState)(m_patternPageModel.BitError.DisplayState);
            m_reportTable[m_currentRowNumber][1].State=EObjectState.ObjectStateEditable;
            m_reportTable[m_currentRowNumber][2] = new ReportTableRowItem(m_patternPageModel.BitError.Rate);
            m_reportTable[m_currentRowNumber][2].State = (EObjectState)(m_patternPageModel.BitError.DisplayState);
            m_reportTable[m_currentRowNumber][2].State=EObjectState.ObjectStateEditable;

            m_currentRowNumber++;
            // The two mismatch rows read the Mismatch0 and Mismatch1 counts and rates directly,
            // without the 999999 cap applied to the total.
            m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageSdt.ID, "Sdt.SdtBertCountMismatch"));
            m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(m_patternPageModel.Mismatch0.Count);
            m_reportTable[m_currentRowNumber][1].State = (EObjectState)(m_patternPageModel.Mismatch0.DisplayState);
            m_reportTable[m_currentRowNumber][1].State=EObjectState.ObjectStateEditable;;
            m_reportTable[m_currentRowNumber][2] = new ReportTableRowItem(m_patternPageModel.Mismatch0.Rate);
            m_reportTable[m_currentRowNumber][2].State = (EObjectState)(m_patternPageModel.Mismatch0.DisplayState);
            m_reportTable[m_currentRowNumber][2].State=EObjectState.ObjectStateEditable;;

            m_currentRowNumber++;
            m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageSdt.ID, "Sdt.SdtBertCountMismatch1"));
            m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(m_patternPageModel.Mismatch1.Count);
            m_reportTable[m_currentRowNumber][1].State = (EObjectState)(m_patternPageModel.Mismatch1.DisplayState);
            m_reportTable[m_currentRowNumber][1].State=EObjectState.ObjectStateEditable;
            m_reportTable[m_currentRowNumber][2] = new ReportTableRowItem(m_patternPageModel.Mismatch1.Rate);
            m_reportTable[m_currentRowNumber][2].State = (EObjectState)(m_patternPageModel.Mismatch1.DisplayState);
            m_reportTable[m_currentRowNumber][2].State = EObjectState.ObjectStateEditable;

        }

        /// <summary>
        /// Writes rows 9 and 10, the service disruption heading and its verdict; row 10 is the last
        /// row of the 11-row table.
        /// </summary>
        private void AddReportSectionSDTVerdict()
        {
            
            m_currentRowNumber++;
            m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageSdt.ID, "Sdt.SdtServiceDesruption") + COLON);
            m_reportTable[m_currentRowNumber][0].State = EObjectState.ObjectStateEditable;

            m_currentRowNumber++;
            m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageSdt.ID, "Sdt.SdtPassFailVerdict") + COLON);
            // The verdict comes from the SDT model's LongestTimeVerdict, with the same Disabled
            // text shown when expert mode is off.
            m_reportTable[m_currentRowNumber][1] = (m_expertModePageModel.ExpertModeStatusTyped.Value == false)? new ReportTableRowItem(Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict.Disabled")): new ReportTableRowPassFailItem(m_sdtStatisticsPageModel.LongestTimeVerdict.Value, Services.Globalization);
            m_reportTable[m_currentRowNumber].State = EObjectState.ObjectStateEditable;
        }

        private void createReportSectionLongestServiceDisruption()
        {
            m_currentSdtRowNumber++;
            m_sdtReportTable[m_currentSdtRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageSdt.ID, "Sdt.SDTPage.SdtLongestTimeReportLabel") + COLON);
            m_sdtReportTable[m_currentSdtRowNumber][1] = new ReportTableRowItem(ReturnMilliSeconds(Convert.ToDouble(m_sdtStatisticsPageModel.SdtLongestTime.Value)).ToString());
            m_sdtReportTable[m_currentSdtRowNumber].State = EObjectState.ObjectStateEditable;
        }

        private void createReportSectionShortestServiceDisruption()
        {
            m_currentSdtRowNumber++;
            m_sdtReportTable[m_currentSdtRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageSdt.ID, "Sdt.SDTPage.SdtShortestTimeReportLabel") + COLON);
            m_sdtReportTable[m_currentSdtRowNumber][1] = new ReportTableRowItem(ReturnMilliSeconds(Convert.ToDouble(m_sdtStatisticsPageModel.SdtShortestTime.Value)).ToString());
            m_sdtReportTable[m_currentSdtRowNumber].State = EObjectState.ObjectStateEditable;
        }
        
        private void createReportSectionLastServiceDisruption()
        {
            m_currentSdtRowNumber++;
            m_sdtReportTable[m_currentSdtRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageSdt.ID, "Sdt.SDTPage.SdtLastTimeReportLabel") + COLON);
            m_sdtReportTable[m_currentSdtRowNumber][1] = new ReportTableRowItem(ReturnMilliSeconds(Convert.ToDouble(m_sdtStatisticsPageModel.SdtLastTime.Value)).ToString());
            m_sdtReportTable[m_currentSdtRowNumber].State = EObjectState.ObjectStateEditable;
        }
        
        private void createReportSectionAverageServiceDisruption()
        {
            m_currentSdtRowNumber++;
            m_sdtReportTable[m_currentSdtRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageSdt.ID, "Sdt.SDTPage.SdtAverageTimeReportLabel") + COLON);
            m_sdtReportTable[m_currentSdtRowNumber][1] = new ReportTableRowItem(ReturnMilliSeconds(Convert.ToDouble(m_sdtStatisticsPageModel.SdtAverageTime.Value)).ToString());
            m_sdtReportTable[m_currentSdtRowNumber].State = EObjectState.ObjectStateEditable;

        }

        private void createReportSectionTotalServiceDisruption()
        {
            m_currentSdtRowNumber++;
            m_sdtReportTable[m_currentSdtRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageSdt.ID, "Sdt.SDTPage.SdtTotalTimeReportLabel") + COLON);
            // The total is divided by 1000 twice, once inside ReturnMilliSeconds and once here;
            // 2500000 prints as 2.5.
            m_sdtReportTable[m_currentSdtRowNumber][1] = new ReportTableRowItem((ReturnMilliSeconds(Convert.ToDouble(m_sdtStatisticsPageModel.SdtTotalTime.Value))/1000).ToString());
            m_sdtReportTable[m_currentSdtRowNumber].State = EObjectState.ObjectStateEditable;
        }

        private void createReportSectionServiceDisruptionCount()
        {
            m_currentSdtRowNumber++;
            m_sdtReportTable[m_currentSdtRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageSdt.ID, "Sdt.SDTPage.SdtCountLabel") + COLON);
            // The count goes through double and then Convert.ToUInt64, which rounds to the nearest
            // integer with ties to even and throws OverflowException for negative values or values
            // beyond UInt64; 7 prints as 7.
            m_sdtReportTable[m_currentSdtRowNumber][1] = new ReportTableRowItem(Convert.ToUInt64(Convert.ToDouble(m_sdtStatisticsPageModel.SdtCount.Value)).ToString());
            m_sdtReportTable[m_currentSdtRowNumber].State = EObjectState.ObjectStateEditable;
        }
        
        
        /// <summary>
        /// Plain division by 1000 with no rounding; 1500 returns 1.5 and 0 returns 0.
        /// </summary>
        private double ReturnMilliSeconds(double val)
        {
            return val/1000;
        }

        #endregion

        #region  <private members>
        private const string COLON = ":";
        private const string NEW_LINE = "";
        private const string BLANK_SPACE_ONE = " ";
        /// <summary>
        /// Starts at -1 so the first pre-increment in a row builder lands on row 0; after the
        /// constructor it stands at 10.
        /// </summary>
        private int m_currentRowNumber = -1;
        /// <summary>
        /// Same scheme for the SDT table; it ends at 5 after the six create methods.
        /// </summary>
        private int m_currentSdtRowNumber = -1;
        private readonly TestStatisticsPageModel m_testStatisticsPageModel;
        private readonly ExpertModePageModel m_expertModePageModel;
        private readonly ExpertModeBertPageModel m_expertModeBertPageModel;
        private readonly PatternPageModel m_patternPageModel;
        private readonly SdtStatisticsPageModel m_sdtStatisticsPageModel;
        private readonly ReportTable m_reportTable;
        private readonly ReportSection m_bertTestReportSection;
        /// <summary>
        /// Not readonly because it is assigned in AddReportSectionServiceDisruptionTimes rather
        /// than in the constructor body.
        /// </summary>
        private ReportTable m_sdtReportTable;
        /// <summary>
        /// Assigned in AddReportSectionServiceDisruptionTimes like the SDT table, and added to the
        /// results section after it.
        /// </summary>
        private ReportSection m_bertSdtSection;
        private readonly MacPageModel m_macPageModel;
        private readonly TrafficStreamPageModel m_trafficStreamPageModel;
        /// <summary>
        /// The provider whose CurrentRateUnit is written by LoadRateUnit and then read for the RX
        /// rate row and by SetMacControls.
        /// </summary>
        private readonly IScenarioUIElementsProvider m_scenarioUIElementsProvider;
        /// <summary>
        /// Consulted only by the TXT branch in AddReportSectionBitError.
        /// </summary>
        private readonly EReportFileType m_reportType;

        #endregion
        

    }

}
