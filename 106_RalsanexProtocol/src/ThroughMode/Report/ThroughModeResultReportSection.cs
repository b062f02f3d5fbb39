/*
 * Builds the test results part of the through mode report from three sub-sections: start and
 * running time, test status, and a throughput table. The constructor fetches the statistics page
 * model, the Ethernet port page model and both MAC port page models, and refreshes them. It then
 * calls the three builders in order, and each builder wraps one table in a nested section added to
 * this one. The throughput builder reads utilization history from the MAC models either in percent
 * or in Bps scaled to Mbps. Every value cell takes the display state of the history it came from.
 */
using System;
using System.Linq;
using System.Text;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.ThroughMode.Presentation;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.TestCaseHandler.Presentation;
using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Instrument.Interop;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;


namespace Ralsanex.Protocol.ThroughMode.Report
{
    public class ThroughModeResultReportSection : ReportSection
    {
        readonly MacPort1PageModel m_macPort1PageModel;
        readonly MacPort2PageModel m_macPort2PageModel;
        readonly EthernetPortPageModel m_portPageModel;
        readonly TestStatisticsPageModel m_testStatisticsPageModel;
        /// <summary>
        /// Holds the ThroughMode_RateUnit setting; its value, cast to BandwidthRateUnit, only
        /// selects the unit text shown in the throughput header.
        /// </summary>
        private readonly SuiSetting<int> m_rateUnitCurrent;
        private const string COLON_SEPERATOR = ":";



        public ThroughModeResultReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {

            // The cast requires the setting manager to hold this setting as SuiSetting<int>; any
            // other type throws InvalidCastException here.
            m_rateUnitCurrent = (SuiSetting<int>)Services.SettingManager.GetSuiSetting("ThroughMode_RateUnit");

            Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Statistics.TestResults");

            // All page models use instance 1 and are cast to their concrete types.
            PageModelID testStatisticsPageModelId = new PageModelID(typeof(TestStatisticsPageModel), 1);
            m_testStatisticsPageModel = (TestStatisticsPageModel)PageModelProvider.GetPageModel(testStatisticsPageModelId);
            PageModelID macPort1PageModelId = new PageModelID(typeof(MacPort1PageModel), 1);
            m_macPort1PageModel = (MacPort1PageModel)PageModelProvider.GetPageModel(macPort1PageModelId);
            PageModelID macPort2PageModelId = new PageModelID(typeof(MacPort2PageModel), 1);
            m_macPort2PageModel = (MacPort2PageModel)PageModelProvider.GetPageModel(macPort2PageModelId);


            PageModelID portPageModelId = new PageModelID(typeof(EthernetPortPageModel), 1);

            m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(portPageModelId);

            // The MAC port 2 model is refreshed here too, as its utilization values are read in
            // the throughput table.
            m_portPageModel.Update();
            m_testStatisticsPageModel.Update();
            m_macPort1PageModel.Update();
            m_macPort2PageModel.Update();

            // Each builder adds its section as it runs, so this call order is the order in which
            // the sections are added.
            AddReportSectionTime();
            AddReportSectionTestStatus();
            AddReportSectionThroughput();
        }

        /// <summary>
        /// Fills two rows, start time and running time, each with a label cell and a value cell.
        /// </summary>
        private void AddReportSectionTime()
        {
            ReportSection reportSectionTime = new ReportSection(Services);
            ReportTable reportTableTime = new ReportTable(Services, 2, 3, false, false);
            reportTableTime[0][0] = new ReportTableRowItem(m_testStatisticsPageModel.StartTime.Label + ":");
            reportTableTime[0][0].State = EObjectState.ObjectStateReadOnly;
            // The start time is formatted as 24-hour hours and minutes, for example 14:05, with no
            // date or seconds.
            reportTableTime[0][1] = new ReportTableRowItem(m_testStatisticsPageModel.StartTimeTyped.Value.ToString("HH:mm"));
            reportTableTime[0][1].State = (EObjectState)(m_testStatisticsPageModel.StartTimeTyped.DisplayState);
            reportTableTime[1][0] = new ReportTableRowItem(m_testStatisticsPageModel.RunningTimer.Label + COLON_SEPERATOR);
            // Unlike the start time label, the running time label takes the timer's display state
            // instead of being read-only.
            reportTableTime[1][0].State = (EObjectState)(m_testStatisticsPageModel.RunningTimer.DisplayState);
            reportTableTime[1][1] = new ReportTableRowItem(m_testStatisticsPageModel.RunningTimer.Value);
            reportTableTime[1][1].State = (EObjectState)(m_testStatisticsPageModel.RunningTimer.DisplayState);

            reportSectionTime.AddComponent(reportTableTime);

            //save to root
            AddComponent(reportSectionTime);
        }

        /// <summary>
        /// Fills a single label and value row for the test status; the second row of the table gets
        /// no cells, only a read-only state.
        /// </summary>
        private void AddReportSectionTestStatus()
        {
            ReportSection reportSectionTestStatus = new ReportSection(Services);
            ReportTable reportTableTime = new ReportTable(Services, 2, 2, false, false);
            reportTableTime[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageTestCaseHandler.ID, "TestCaseHandler.TestSummary.TestStatus") + COLON_SEPERATOR);
            reportTableTime[0][0].State = EObjectState.ObjectStateReadOnly;
            reportTableTime[0][1] = new ReportTableRowItem(m_testStatisticsPageModel.TestCondition.Value);
            reportTableTime[0][1].State = (EObjectState)(m_testStatisticsPageModel.TestCondition.DisplayState);
            reportTableTime[1].State = EObjectState.ObjectStateReadOnly;

            reportSectionTestStatus.AddComponent(reportTableTime);

            //save to root
            AddComponent(reportSectionTestStatus);
        }

        /// <summary>
        /// Fills a five-row table: a title row, a header row naming the two directions, and rows
        /// for average, minimum and maximum, with port 1 in column 1 and port 2 in column 2.
        /// </summary>
        private void AddReportSectionThroughput()
        {
            // The values start at zero, so if the unit is neither Percent nor Mbps, the port 1
            // cells show 0.
            double avg = 0;
            double min = 0;
            double max = 0;
            // The header unit text comes from the rate unit setting, while the branches below pick
            // the data source from the port 1 interface loader's unit.
            String rateUnit = m_macPort1PageModel.StringLoader.GetBandwidthUnitItem((BandwidthRateUnit)m_rateUnitCurrent.Value);
            ReportSection reportSectionThroughPut = new ReportSection(Services);
            ReportTable reportTableTime = new ReportTable(Services, 5, 3, false, false);
            reportTableTime[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.Tab.Throughput"));
            reportTableTime[0].State = EObjectState.ObjectStateReadOnly;
            reportTableTime[1][0] = new ReportTableRowItem(m_macPort1PageModel.StringLoader.RxRate + " (" + rateUnit + ")" + COLON_SEPERATOR);
            reportTableTime[1][1] = new ReportTableRowItem(m_macPort1PageModel.StringLoader.ReportP1ToP2);
            reportTableTime[1][2] = new ReportTableRowItem(m_macPort2PageModel.StringLoader.ReportP2ToP1);
            reportTableTime[1].State = EObjectState.ObjectStateReadOnly;
            reportTableTime[2][0] = new ReportTableRowItem(m_macPort1PageModel.StringLoader.Average + COLON_SEPERATOR);
            reportTableTime[2].State = EObjectState.ObjectStateReadOnly;
            reportTableTime[3][0] = new ReportTableRowItem(m_macPort1PageModel.StringLoader.Minimum + COLON_SEPERATOR);
            reportTableTime[3].State = EObjectState.ObjectStateReadOnly;
            reportTableTime[4][0] = new ReportTableRowItem(m_macPort1PageModel.StringLoader.Maximum + COLON_SEPERATOR);
            reportTableTime[4].State = EObjectState.ObjectStateReadOnly;

            //port 1
            DisplayState displayState = m_macPort1PageModel.UtilizationDataHistoryInPercent.DisplayState;
            // displayState starts as the percent history's state, so the port 1 cells have a state
            // even when neither branch runs; in the percent case, values are shown unscaled.
            if (m_macPort1PageModel.InterfaceLoader.BandWidthRateUnit == BandwidthRateUnit.Percent)
            {
                avg = Convert.ToDouble(m_macPort1PageModel.UtilizationDataHistoryInPercent.GetValue(UtilizationDisplayedResults.Average));
                min = Convert.ToDouble(m_macPort1PageModel.UtilizationDataHistoryInPercent.GetValue(UtilizationDisplayedResults.Minimum));
                max = Convert.ToDouble(m_macPort1PageModel.UtilizationDataHistoryInPercent.GetValue(UtilizationDisplayedResults.Maximum));
                displayState = m_macPort1PageModel.UtilizationDataHistoryInPercent.DisplayState;
            }
            else if (m_macPort1PageModel.InterfaceLoader.BandWidthRateUnit == BandwidthRateUnit.Mbps)
            {
                avg = Convert.ToDouble(m_macPort1PageModel.UtilizationDataHistoryInBps.GetValue(UtilizationDisplayedResults.Average));
                min = Convert.ToDouble(m_macPort1PageModel.UtilizationDataHistoryInBps.GetValue(UtilizationDisplayedResults.Minimum));
                max = Convert.ToDouble(m_macPort1PageModel.UtilizationDataHistoryInBps.GetValue(UtilizationDisplayedResults.Maximum));
                // The Bps history is divided by 1,000,000 to match the Mbps unit, so 125,000,000
                // becomes 125.
                avg /= 1000000;
                min /= 1000000;
                max /= 1000000; 
                displayState = m_macPort1PageModel.UtilizationDataHistoryInBps.DisplayState;
            }
            // Convert.ToString formats with the current culture and no fixed precision, so a value
            // such as 12.3456 prints in full and may use a comma as the decimal mark.
            reportTableTime[2][1] = new ReportTableRowItem(Convert.ToString(avg));
            reportTableTime[2][1].State = (EObjectState)(displayState);

            reportTableTime[3][1] = new ReportTableRowItem(Convert.ToString(min));
            reportTableTime[3][1].State = (EObjectState)(displayState);

            reportTableTime[4][1] = new ReportTableRowItem(Convert.ToString(max));
            reportTableTime[4][1].State = (EObjectState)(displayState);


            //port 2
            if (m_macPort1PageModel.InterfaceLoader.BandWidthRateUnit == BandwidthRateUnit.Percent)
            {
                // Port 2 reads its own MAC model's histories, but the branch is chosen from port
                // 1's unit, so both columns use the same unit.
                avg = Convert.ToDouble(m_macPort2PageModel.UtilizationDataHistoryInPercent.GetValue(UtilizationDisplayedResults.Average));
                min = Convert.ToDouble(m_macPort2PageModel.UtilizationDataHistoryInPercent.GetValue(UtilizationDisplayedResults.Minimum));
                max = Convert.ToDouble(m_macPort2PageModel.UtilizationDataHistoryInPercent.GetValue(UtilizationDisplayedResults.Maximum));
                displayState = m_macPort2PageModel.UtilizationDataHistoryInPercent.DisplayState;

            }
            else if (m_macPort1PageModel.InterfaceLoader.BandWidthRateUnit == BandwidthRateUnit.Mbps)
            {
                avg = Convert.ToDouble(m_macPort2PageModel.UtilizationDataHistoryInBps.GetValue(UtilizationDisplayedResults.Average));
                min = Convert.ToDouble(m_macPort2PageModel.UtilizationDataHistoryInBps.GetValue(UtilizationDisplayedResults.Minimum));
                max = Convert.ToDouble(m_macPort2PageModel.UtilizationDataHistoryInBps.GetValue(UtilizationDisplayedResults.Maximum));
                avg /= 1000000;
                min /= 1000000;
                max /= 1000000;
                displayState = m_macPort2PageModel.UtilizationDataHistoryInBps.DisplayState;
            }
            reportTableTime[2][2] = new ReportTableRowItem(Convert.ToString(avg));
            reportTableTime[2][2].State = (EObjectState)(displayState);

            reportTableTime[3][2] = new ReportTableRowItem(Convert.ToString(min));
            reportTableTime[3][2].State = (EObjectState)(displayState);

            reportTableTime[4][2] = new ReportTableRowItem(Convert.ToString(max));
            reportTableTime[4][2].State = (EObjectState)(displayState);


            // As in the other builders, the table goes into its own section, and that section is
            // then added here.
            reportSectionThroughPut.AddComponent(reportTableTime);
            //save to root
            AddComponent(reportSectionThroughPut);
        }
    }
}
