/*
 * Two report generators, one for ping results and one for trace-route results, each override the
 * same two hooks of the base ReportGenerator. GenerateData adds report sections to ReportDocument
 * in a fixed order. GenerateDataExtractorData builds an MDFExtracter with a tag, hands its summary
 * document and lookup collection to the TestSummaryHelper singleton, and then constructs the
 * extractor sections. It then reorders node ids, saves or shows a message, and resets the helper.
 * The helper is seeded before any section is built and reset at the end of each run.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.TestCaseHandler.Report;

namespace Ralsanex.Protocol.Ping.Report
{
    public class PingReport : Ralsanex.Protocol.Design.Report.ReportGenerator
    {
        /// <summary>
        /// Set only while GenerateDataExtractorData runs, and cleared in its finally block.
        /// </summary>
        private Ralsanex.Protocol.Design.DataExtractor.MDFExtracter m_mdfExtracter = null;

        public PingReport(IPageModelProvider reportProvider, ICommonServicesProvider servicesProvider, string reportShortName, string reportFullName)
            : base(reportProvider, servicesProvider, reportShortName, reportFullName)
        {
        }

        /// <summary>
        /// Sections are added in the order configuration, results, optional statistics, then system
        /// information.
        /// </summary>
        protected override void GenerateData()
        {
            ReportDocument.AddReportSection(new PingTestConfigurationReportSection(PageModelProvider,
                Services, FileType));
            ReportDocument.AddReportSection(new PingTestResultsReportSection(PageModelProvider,
                Services, FileType));
            // The statistics section is added only for TXT output, so other file types get three
            // sections rather than four.
            if (FileType == Ralsanex.Protocol.Design.Report.EReportFileType.TXT)                                
			{
                ReportDocument.AddReportSection(new PingStatisticsReportSection(PageModelProvider,
                    Services, FileType));
			}                
            ReportDocument.AddReportSection(new SystemInformationReportSection(PageModelProvider,
                Services));
            
        }

        protected override void GenerateDataExtractorData()
        {
            try
            {
                m_mdfExtracter = new Ralsanex.Protocol.Design.DataExtractor.MDFExtracter("PING");

                // The helper is a shared singleton, so it is loaded with this extracter's document
                // and lookups before any extractor section is constructed.
                Design.DataExtractor.TestSummaryHelper.GetInstance().TestSummaryDoc = m_mdfExtracter.TestSummaryDoc;
                Design.DataExtractor.TestSummaryHelper.GetInstance().LookUpCollection = m_mdfExtracter.LookupCollection;

                // These objects are built and then dropped without a kept reference, so only their
                // construction has any effect here.
                new PingTestConfigurationDataExtractorSection(PageModelProvider, Services);
                new PingTestResultsDataExtractorSection(PageModelProvider, Services);
                new PingStatisticsDataExtractorSection(PageModelProvider, Services);
                new TestCaseHandler.DataExtractor.SystemInformationDataExtractorSection(PageModelProvider, Services);

                // This runs after every section has been constructed, and before the save check.
                Design.DataExtractor.TestSummaryHelper.GetInstance().ReOrderParamGroupNodeIds();
                // If the status check returns false, a message box is shown and Save is skipped;
                // in both cases the summary is reset afterwards.
                if (!Design.DataExtractor.TestSummaryHelper.GetInstance().SaveTestSummaryFreeSpaceStatus())
                {
                    Design.DataExtractor.DataExtractorMessage.ShowMessgeBox(Services);
                }
                else
                {
                    Design.DataExtractor.TestSummaryHelper.GetInstance().Save();
                }
                // This is not reached when an earlier call throws, because only the field is
                // cleared in finally.
                Design.DataExtractor.TestSummaryHelper.GetInstance().ResetTestSummary();
                
            }
            finally
            {
                // This runs on success and on exceptions alike, and any exception still propagates
                // to the caller.
                m_mdfExtracter = null;
            }
        }
    }

    public class TraceRouteReport : Ralsanex.Protocol.Design.Report.ReportGenerator
    {
        private Ralsanex.Protocol.Design.DataExtractor.MDFExtracter m_mdfExtracter = null;

        public TraceRouteReport(IPageModelProvider reportProvider, ICommonServicesProvider servicesProvider, string reportShortName, string reportFullName)
            : base(reportProvider, servicesProvider, reportShortName, reportFullName)
        {
        }

        /// <summary>
        /// Unlike the ping report, this report has no statistics section, and its results section
        /// is built without a file type.
        /// </summary>
        protected override void GenerateData()
        {
            ReportDocument.AddReportSection(new TraceRouteTestConfigurationReportSection(PageModelProvider,
                Services, FileType));
            ReportDocument.AddReportSection(new TraceRouteTestResultsReportSection(PageModelProvider,
                Services));
            ReportDocument.AddReportSection(new SystemInformationReportSection(PageModelProvider,
                Services));
        }

        protected override void GenerateDataExtractorData()
        {
            try
            {
                // This follows the same sequence as the ping extractor, but uses the "TRACE" tag
                // and constructs one fewer section.
                m_mdfExtracter = new Ralsanex.Protocol.Design.DataExtractor.MDFExtracter("TRACE");

                Design.DataExtractor.TestSummaryHelper.GetInstance().TestSummaryDoc = m_mdfExtracter.TestSummaryDoc;
                Design.DataExtractor.TestSummaryHelper.GetInstance().LookUpCollection = m_mdfExtracter.LookupCollection;

                new TraceRouteTestConfigurationDataExtractorSection(PageModelProvider, Services);
                new TraceRouteTestResultsDataExtractorSection(PageModelProvider, Services);
                new TestCaseHandler.DataExtractor.SystemInformationDataExtractorSection(PageModelProvider, Services);

                Design.DataExtractor.TestSummaryHelper.GetInstance().ReOrderParamGroupNodeIds();
                if (!Design.DataExtractor.TestSummaryHelper.GetInstance().SaveTestSummaryFreeSpaceStatus())
                {
                    Design.DataExtractor.DataExtractorMessage.ShowMessgeBox(Services);
                }
                else
                {
                    Design.DataExtractor.TestSummaryHelper.GetInstance().Save();
                }
                Design.DataExtractor.TestSummaryHelper.GetInstance().ResetTestSummary();
            }
            finally
            {
                // The field is cleared here even if extraction throws.
                m_mdfExtracter = null;
            }
        }
    }
}
