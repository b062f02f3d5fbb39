/*
 * Shared XML strings: a separator line for XML comments and XPath expressions over a test-summary
 * document.
 */
namespace Ralsanex.Report.Module.Common.Xml
{
    internal static class XmlConstants
    {
        /// <summary>
        /// Displays the section separation for xml files
        /// </summary>
        internal const string COMMENT_SEPARATION = "=======================================================================================";

        // XPATH
        internal const string SUMMARY_ROOT = "/test-summary";
        /// <summary>
        /// A boolean XPath that is true only when a globalStatus result's text is exactly True. If
        /// that result is missing, both this test and the fail test are false.
        /// </summary>
        internal const string SUMMARY_STATUS_TEST_PASS = "/test-summary/test-info/test-result/fixed-results/result[@name='globalStatus'] = 'True'";
        internal const string SUMMARY_STATUS_TEST_FAIL = "/test-summary/test-info/test-result/fixed-results/result[@name='globalStatus'] = 'False'";
    }
}
