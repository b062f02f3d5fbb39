/*
 * Fills the trace route results part of the test summary with one node group per attempt row. The
 * constructor fetches and updates trace route page model instance 1 and walks its results table;
 * per row it stores attempt number, state text, replier address and round-trip time. Each value
 * goes through GetValidValueFromMDF under the same key it is then stored under with
 * SetTestSummaryNode.
 */
namespace Ralsanex.Protocol.TestCaseHandler.Report;

using System.Collections.ObjectModel;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ping.Instrument;
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Protocol.TestCaseHandler.DataExtractor;

public class TraceRouteTestResultsDataExtractorSection : TestResultsDataExtractorSection
{
    private readonly TraceRoutePageModel m_traceRoutePageModel;

    /// <summary>
    /// Scratch holder reused for every value; after a non-empty run it holds the last row's
    /// round-trip time.
    /// </summary>
    private string m_nodeType = string.Empty;

    public TraceRouteTestResultsDataExtractorSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider) : base(provider, servicesProvider)
    {
        PageModelID pageModelID = new PageModelID(typeof(TraceRoutePageModel), 1);
        m_traceRoutePageModel = (TraceRoutePageModel)PageModelProvider.GetPageModel(pageModelID);
        m_traceRoutePageModel.Update();
        AddReportSectionTraceRouteResults();
    }

    protected virtual void AddReportSectionTraceRouteResults()
    {
        ReadOnlyCollection<TraceRouteRecord> rows = m_traceRoutePageModel.ResultsTable.Rows;
        // An empty table returns at once, so no result node is written or cloned.
        if (rows.Count <= 0)
        {
            return;
        }

        // The index only separates the first row, which fills the existing group, from later rows;
        // with two rows one clone is made.
        int attemptIndex = 1;
        foreach (TraceRouteRecord item in rows)
        {
            if (attemptIndex == 1)
            {
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("Number", item.AttemptNumber.ToString());
                TestSummaryHelper.GetInstance().SetTestSummaryNode("Number", m_nodeType);
                // The attempt state's name is mapped to display text by the string loader before
                // it is passed through GetValidValueFromMDF.
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("testStatus", m_traceRoutePageModel.StringLoader.GetTraceRouteStateItem(item.AttemptState.ToString()));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("testStatus", m_nodeType);
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("repliedFrom", item.ReplierIp);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("repliedFrom", m_nodeType);
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("timeMs", item.RoundTrip.ToString());
                TestSummaryHelper.GetInstance().SetTestSummaryNode("timeMs", m_nodeType);
            }
            else
            {
                // The testStatus group is cloned before this row's values are set, and each set
                // call then repeats the clone's two flags.
                TestSummaryHelper.GetInstance().CloneGroup("testStatus", false, true);
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("Number", item.AttemptNumber.ToString());
                TestSummaryHelper.GetInstance().SetTestSummaryNode("Number", m_nodeType, false, true);
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("testStatus", m_traceRoutePageModel.StringLoader.GetTraceRouteStateItem(item.AttemptState.ToString()));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("testStatus", m_nodeType, false, true);
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("repliedFrom", item.ReplierIp);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("repliedFrom", m_nodeType, false, true);
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("timeMs", item.RoundTrip.ToString());
                TestSummaryHelper.GetInstance().SetTestSummaryNode("timeMs", m_nodeType, false, true);
            }
            attemptIndex++;
        }
    }
}
