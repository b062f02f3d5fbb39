/*
 * Fills the ping results part of the test summary with one node group per ping attempt. The
 * constructor fetches and updates the ping page model, then walks its results table through the
 * shared TestSummaryHelper instance. Each value is passed through GetValidValueFromMDF under its
 * key, and the returned string is stored with SetTestSummaryNode under the same key.
 */
namespace Ralsanex.Protocol.TestCaseHandler.Report;

using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ping.Instrument;
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Protocol.TestCaseHandler.DataExtractor;

public class PingTestResultsDataExtractorSection : TestResultsDataExtractorSection
{
    /// <summary>
    /// Ping page model instance 1, fetched once in the constructor; the only source of the rows
    /// written.
    /// </summary>
    private readonly PingPageModel m_pingPageModel;

    /// <summary>
    /// Scratch holder for each value returned by GetValidValueFromMDF; after a non-empty run it
    /// keeps the last row's TTL value.
    /// </summary>
    private string m_nodeType = string.Empty;

    public PingTestResultsDataExtractorSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider) : base(provider, servicesProvider)
    {
        PageModelID pageModelID = new PageModelID(typeof(PingPageModel), 1);
        m_pingPageModel = (PingPageModel)PageModelProvider.GetPageModel(pageModelID);
        // The model is updated before its results table is read, and the virtual builder runs from
        // this constructor, so an override runs before any derived class's constructor body.
        m_pingPageModel.Update();
        AddReportSectionPingResults();
    }

    protected virtual void AddReportSectionPingResults()
    {
        System.Collections.ObjectModel.ReadOnlyCollection<PingRecord> rows = m_pingPageModel.ResultsTable.Rows;
        if (rows.Count > 0)
        {
            // Used only to single out the first row: with three rows, the first fills the existing
            // node group and rows two and three each get a cloned group.
            int attemptIndex = 1;
            foreach (PingRecord item in rows)
            {
                if (attemptIndex == 1)
                {
                    // AttemptNumber goes in as is; the other values are converted with ToString,
                    // and the state is first turned into display text by the string loader.
                    m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("number", item.AttemptNumber);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("number", m_nodeType);
                    m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("testStatus", m_pingPageModel.StringLoader.GetPingStateItem(item.AttemptState.ToString()));
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("testStatus", m_nodeType);
                    m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("repliedFrom", item.ReplierIp);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("repliedFrom", m_nodeType);
                    m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("bytes", item.DataByteCount.ToString());
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("bytes", m_nodeType);
                    m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("time", item.RoundTrip.ToString());
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("time", m_nodeType);
                    m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("TTL", item.Ttl.ToString());
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("TTL", m_nodeType);
                }
                else
                {
                    // The testStatus group is cloned before this row's values are set, and each
                    // set call then repeats the clone's two flags.
                    TestSummaryHelper.GetInstance().CloneGroup("testStatus", false, true);
                    m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("number", item.AttemptNumber);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("number", m_nodeType, false, true);
                    m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("testStatus", m_pingPageModel.StringLoader.GetPingStateItem(item.AttemptState.ToString()));
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("testStatus", m_nodeType, false, true);
                    m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("repliedFrom", item.ReplierIp);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("repliedFrom", m_nodeType, false, true);
                    m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("bytes", item.DataByteCount.ToString());
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("bytes", m_nodeType, false, true);
                    m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("time", item.RoundTrip.ToString());
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("time", m_nodeType, false, true);
                    m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("TTL", item.Ttl.ToString());
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("TTL", m_nodeType, false, true);
                }
                attemptIndex++;
            }
        }
    }
}
