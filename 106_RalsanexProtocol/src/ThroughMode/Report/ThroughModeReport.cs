/*
 * Assembles the through mode report and its data extractor output. GenerateData adds six report
 * sections in a fixed order, from test configuration through system information.
 * GenerateDataExtractorData instead fills a shared test summary held by the TestSummaryHelper
 * singleton. It creates each extractor section only for what its constructor does, then saves the
 * summary, or shows a message when the free space check returns false.
 */
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.ThroughMode.DataExtractor;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.TestCaseHandler.Report;
using Ralsanex.Protocol.TestCaseHandler.DataExtractor;


namespace Ralsanex.Protocol.ThroughMode.Report
{
    public class ThroughModeReport : ReportGenerator
    {
        /// <summary>
        /// The extractor lives only for the length of one GenerateDataExtractorData call, because
        /// the finally block clears it.
        /// </summary>
        MDFExtracter m_mdfExtracter;

        public ThroughModeReport(IPageModelProvider reportProvider, ICommonServicesProvider servicesProvider, string reportShortName, string reportFullName)
            : base(reportProvider, servicesProvider, reportShortName, reportFullName)
        {
        }

        protected override void GenerateData()
        {
            ReportDocument.AddReportSection(new ThroughmodeTestConfigurationReportSection(PageModelProvider, Services));
            ReportDocument.AddReportSection(new ThroughModeResultReportSection(PageModelProvider, Services));
            ReportDocument.AddReportSection(new ThroughModeAlarmReportSection(PageModelProvider, Services));
            ReportDocument.AddReportSection(new ThroughModeErrorReportSection(PageModelProvider, Services));
            ReportDocument.AddReportSection(new ThroughModeStatisticsReportSection(PageModelProvider, Services));
            ReportDocument.AddReportSection(new SystemInformationReportSection(PageModelProvider, Services));
        }

        /// <summary>
        /// Unlike GenerateData, nothing is added to a report document here; each section object is
        /// created and dropped at once.
        /// </summary>
        protected override void GenerateDataExtractorData()
        {
            try
            {
                m_mdfExtracter = new MDFExtracter("THROUGHMODE");
                TestSummaryHelper.GetInstance().TestSummaryDoc = m_mdfExtracter.TestSummaryDoc;
                TestSummaryHelper.GetInstance().LookUpCollection = m_mdfExtracter.LookupCollection;
                new ThroughmodeTestConfigurationDataExtractorSection(PageModelProvider, Services);
                TestSummaryHelper.GetInstance().ReOrderParamGroupNodeIds();
                new ThroughModeResultDataExtractorSection(PageModelProvider, Services);
                new ThroughModeAlarmDataExtractorSection(PageModelProvider, Services);
                new ThroughModeErrorDataExtractorSection(PageModelProvider, Services);
                new ThroughModeStatisticsDataExtractorSection(PageModelProvider, Services);
                new SystemInformationDataExtractorSection(PageModelProvider, Services);


                if (!TestSummaryHelper.GetInstance().SaveTestSummaryFreeSpaceStatus())
                {
                    DataExtractorMessage.ShowMessgeBox(Services);
                }
                else
                {
                    TestSummaryHelper.GetInstance().Save();
                }
                // This line is reached after either branch, so the summary is reset whether or not
                // it was saved; an exception thrown earlier skips it, and only the finally block
                // then runs.
                TestSummaryHelper.GetInstance().ResetTestSummary();
            }
            finally
            {
                m_mdfExtracter = null;
            }
        }
    }
}
