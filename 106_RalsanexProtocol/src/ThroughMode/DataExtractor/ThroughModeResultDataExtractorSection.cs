/*
 * Builds the test-summary entries for a through-mode result. The constructor fetches four page
 * models by type with instance number 1 and refreshes each with Update. It then writes the time,
 * status and throughput nodes through the shared TestSummaryHelper singleton, so the summary is
 * filled once the object exists. Throughput writes two cloned "throughputDirection" groups, port 1
 * to port 2 and then port 2 to port 1. Each holds a direction label and the average, minimum and
 * maximum utilization percentages, and both results are then linked to the port identifiers.
 */
using System;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.ThroughMode.Presentation;
using Ralsanex.Protocol.TestCaseHandler.DataExtractor;
using Ralsanex.Protocol.TestCaseHandler.Presentation;

namespace Ralsanex.Protocol.ThroughMode.DataExtractor
{
    public class ThroughModeResultDataExtractorSection : TestResultsDataExtractorSection
    {
        readonly MacPort1PageModel  m_macPort1PageModel;
        readonly MacPort2PageModel  m_macPort2PageModel;
        readonly EthernetPortPageModel m_portPageModel;
        readonly TestStatisticsPageModel m_testStatisticsPageModel;
        /// <summary>
        /// Scratch holder reused for every value written, so after construction it holds only the
        /// last value written.
        /// </summary>
        private string m_nodeValue = string.Empty;

        public ThroughModeResultDataExtractorSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider) : base(provider, servicesProvider)
        {
            var testStatisticsPageModelID = new PageModelID(typeof(TestStatisticsPageModel), 1);
            // The cast throws InvalidCastException if the provider returns another type; a null
            // result passes the cast and fails later at the Update calls.
            m_testStatisticsPageModel = (TestStatisticsPageModel) PageModelProvider.GetPageModel(testStatisticsPageModelID);
            var id1 = new PageModelID(typeof(MacPort1PageModel), 1);
            m_macPort1PageModel  = (MacPort1PageModel)PageModelProvider.GetPageModel(id1);
            var id2 = new PageModelID(typeof(MacPort2PageModel), 1);
            m_macPort2PageModel = (MacPort2PageModel) PageModelProvider.GetPageModel(id2);
            var portPageModelID = new PageModelID(typeof(EthernetPortPageModel), 1);
            m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(portPageModelID);
            // Each model is refreshed before any Add method reads it, so the summary reflects
            // current values rather than whatever the model last held.
            m_portPageModel.Update();
            m_testStatisticsPageModel.Update();
            m_macPort1PageModel.Update();
            m_macPort2PageModel.Update();

            // These run in this order from the constructor only; each writes straight into the
            // singleton, so constructing a second instance writes the nodes again.
            AddDataExtractorSectionTime();
            AddDataExtractorSectionTestStatus();
            AddDataExtractorSectionThroughput();
        }

        void AddDataExtractorSectionTime()
        {
            TestSummaryHelper.GetInstance().SetTestSummaryNode("startTime", m_testStatisticsPageModel.StartTimeTyped.Value);
            // RunningTimer holds a date-style string; it is converted to a number of seconds and
            // stored under "durationSeconds".
            var startTime = DataExtractorSection.GetSecondsForDateString(m_testStatisticsPageModel.RunningTimer.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("durationSeconds", startTime);
        }

        void AddDataExtractorSectionTestStatus()
        {
            // The raw test condition is passed through the MDF lookup for "testStatus" so that the
            // stored node holds a value valid for that node.
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("testStatus",m_testStatisticsPageModel.TestCondition.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("testStatus", m_nodeValue);
        }

        void AddDataExtractorSectionThroughput()
        {
            // A fresh copy of the group is cloned before writing, so this direction's nodes go
            // into their own group; the second direction repeats the clone below.
            TestSummaryHelper.GetInstance().CloneGroup("throughputDirection", false, true);
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("throughputDirection", m_macPort1PageModel.StringLoader.ReportP1ToP2);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputDirection", m_nodeValue, false, true);

            var average = Convert.ToDouble(
                    m_macPort1PageModel.UtilizationDataHistoryInPercent.GetValue(
                        SuiConversionEthernet.UtilizationDisplayedResults.Average));
            var minimum = Convert.ToDouble(
                m_macPort1PageModel.UtilizationDataHistoryInPercent.GetValue(
                    SuiConversionEthernet.UtilizationDisplayedResults.Minimum));
            var maximum = Convert.ToDouble(
                m_macPort1PageModel.UtilizationDataHistoryInPercent.GetValue(
                    SuiConversionEthernet.UtilizationDisplayedResults.Maximum));

            // The display state is cast to EObjectState by its underlying number, so both enums
            // must use the same numbering for the state to carry over.
            DisplayState displayMode = m_macPort1PageModel.UtilizationDataHistoryInPercent.DisplayState;
            // Each double is turned back into a string and passed through GetValidNumericValue
            // before storing, so the node receives the validated text.
            m_nodeValue = DataExtractorSection.GetValidNumericValue(Convert.ToString(average));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("avgRXRatePercent", m_nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(displayMode));
            
            m_nodeValue = DataExtractorSection.GetValidNumericValue(Convert.ToString(minimum));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("minRXRatePercent", m_nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(displayMode));
            
            m_nodeValue = DataExtractorSection.GetValidNumericValue(Convert.ToString(maximum));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("maxRXRatePercent", m_nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(displayMode));


            // The same locals are reused for port 2; the port 1 values are already written, so
            // overwriting them is harmless.
            average = Convert.ToDouble(
                m_macPort2PageModel.UtilizationDataHistoryInPercent.GetValue(
                    SuiConversionEthernet.UtilizationDisplayedResults.Average));
            minimum = Convert.ToDouble(
                m_macPort2PageModel.UtilizationDataHistoryInPercent.GetValue(
                    SuiConversionEthernet.UtilizationDisplayedResults.Minimum));
            maximum = Convert.ToDouble(
                m_macPort2PageModel.UtilizationDataHistoryInPercent.GetValue(
                    SuiConversionEthernet.UtilizationDisplayedResults.Maximum));

            displayMode = m_macPort2PageModel.UtilizationDataHistoryInPercent.DisplayState;

            // Second clone, for the port 2 to port 1 direction, filled with the port 2 label and
            // values below.
            TestSummaryHelper.GetInstance().CloneGroup("throughputDirection", false, true);
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("throughputDirection", m_macPort2PageModel.StringLoader.ReportP2ToP1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputDirection", m_nodeValue, false, true);

            m_nodeValue = DataExtractorSection.GetValidNumericValue(Convert.ToString(average));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("avgRXRatePercent", m_nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(displayMode));

            m_nodeValue = DataExtractorSection.GetValidNumericValue(Convert.ToString(minimum));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("minRXRatePercent", m_nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(displayMode));

            m_nodeValue = DataExtractorSection.GetValidNumericValue(Convert.ToString(maximum));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("maxRXRatePercent", m_nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(displayMode));

            // Called once, after both directions have been written.
            TestSummaryHelper.GetInstance().RemoveGroup("throughputDirection");

            // PortId.Items must hold at least two entries; index 0 is linked to the port 1 to port
            // 2 result and index 1 to the other direction, otherwise the next line throws.
            TestSummaryHelper.GetInstance().LinkResultsToParamGroup("throughputDirection", m_macPort1PageModel.StringLoader.ReportP1ToP2, "portId", m_portPageModel.PortId.Items[0]);
            TestSummaryHelper.GetInstance().LinkResultsToParamGroup("throughputDirection", m_macPort1PageModel.StringLoader.ReportP2ToP1, "portId", m_portPageModel.PortId.Items[1]);
        }
    }
}
