/*
 * Builds the cable test report in two forms. GenerateData adds the configuration, result and
 * system-information sections to the report document. GenerateDataExtractorData fills the shared
 * TestSummaryHelper instance from a new MDFExtracter and then saves it. The extractor field lives
 * only for one GenerateDataExtractorData call.
 */
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;

using TestCaseIdletest = Ralsanex.Protocol.TestCaseHandler.Report;
using TestCaseIdletestDataExtractor = Ralsanex.Protocol.TestCaseHandler.DataExtractor;

namespace Ralsanex.Protocol.CableTest.Report
{
    /// <summary>
    /// Cable Test report object
    /// </summary>
    public class CableTestReport : ReportGenerator
    {
        #region private members

        /// <summary>
        /// Set only inside GenerateDataExtractorData and cleared in its finally block, so it is
        /// null outside that call.
        /// </summary>
        private MDFExtracter m_mdfExtracter;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="reportProvider">Report Page Provider</param>
        /// <param name="servicesProvider">Common Services Provider</param>
        /// <param name="reportShortName">report short name</param>
        /// <param name="reportFullName">report full name</param>
        public CableTestReport(
            IPageModelProvider reportProvider,
            ICommonServicesProvider servicesProvider,
            string reportShortName,
            string reportFullName) : base(reportProvider, servicesProvider, reportShortName, reportFullName)
        {
        }

        #endregion Constructor

        #region Overridden Methods

        /// <summary>
        /// Child class will override this method to generate Data
        /// </summary>
        protected override void GenerateData()
        {
            ReportDocument.AddReportSection(
                new TestCaseIdletest.CableTestConfigurationReportSection(PageModelProvider, Services));
            // Only the result section is passed FileType.
            ReportDocument.AddReportSection(
                new TestCaseIdletest.CableTestResultReportSection(PageModelProvider, Services, FileType));
            ReportDocument.AddReportSection(
                new TestCaseIdletest.SystemInformationReportSection(PageModelProvider, Services));
        }

        /// <summary>
        /// Child class will override this method to generate Data Extractor Data.
        /// </summary>
		protected override void GenerateDataExtractorData()
        {
            try
            {
                m_mdfExtracter = new MDFExtracter("CABLE");
                // Points the shared helper at this extracter's document and lookups before the
                // section constructors below run.
                TestSummaryHelper.GetInstance().TestSummaryDoc = m_mdfExtracter.TestSummaryDoc;
                TestSummaryHelper.GetInstance().LookUpCollection = m_mdfExtracter.LookupCollection;
                // The section objects are not kept, so any data they add happens during their
                // construction, in this order.
                new TestCaseIdletest.CableTestConfigurationDataExtractorSection(PageModelProvider, Services);
                new TestCaseIdletest.CableTestResultDataExtractorSection(PageModelProvider, Services);
                new TestCaseIdletestDataExtractor.SystemInformationDataExtractorSection(PageModelProvider, Services);
                TestSummaryHelper.GetInstance().ReOrderParamGroupNodeIds();
                // When the free-space check returns false, a message box is shown and nothing is
                // saved; otherwise the summary is written.
                if (!TestSummaryHelper.GetInstance().SaveTestSummaryFreeSpaceStatus())
                {
                    DataExtractorMessage.ShowMessgeBox(Services);
                }
                else
                {
                    TestSummaryHelper.GetInstance().Save();
                }
                // Runs after either branch, but is skipped if any step above throws, because it
                // sits outside the finally block.
                TestSummaryHelper.GetInstance().ResetTestSummary();
            }
            finally
            {
                // Clears the extracter even when an exception escapes, so no reference outlives
                // the call.
                m_mdfExtracter = null;
            }
        }
        #endregion
    }
}
