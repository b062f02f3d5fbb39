/*
 * Holds string constants: short names for the test kinds, and element names used in the test
 * summary XML, grouped as common names, test-information names and blob-result names.
 */
using System.Windows.Forms;

namespace Ralsanex.Protocol.Design.DataExtractor
{
    public class DataExtractorInformation
    {
        /// <summary>
        /// Test-kind names; casing is not uniform (TrafficGen, Ethersam), so a case-sensitive
        /// comparison must match the text exactly.
        /// </summary>
        public const string BERT = "BERT";
        public const string RFC = "RFC";
        public const string TRAFFIC_GEN = "TrafficGen";
        public const string CABLE = "CABLE";
        public const string THROUGHMODE = "THROUGHMODE";
        public const string PING = "PING";
        public const string TRACE = "TRACE";
        public const string ETHERSAM = "Ethersam";

        #region common name
        public const string m_testName = "test-name";
        public const string m_majorNumber = "major-number";
        public const string m_minorNumber = "minor-number";
        public const string m_moduleSerialNumber = "module-serial-number";
        public const string m_fileName = "file-name";
        public const string m_timeStamp = "timestamp";
        #endregion

        #region Test info group
        public const string m_jobID = "job-id";
        public const string m_contractorName = "contractor-name";
        public const string m_operatorID = "operator-id";
        public const string m_comment = "comment";
        public const string m_customerName = "customer-name";
        public const string m_circuitID = "circuit-id";
        public const string m_reportheader = "report-header";
        public const string m_reporttitle = "report-title";
        public const string m_reportinformation = "user-information";
        public const string m_reportfilename = "report-filename";
        /// <summary>
        /// Same text as m_blobFileType, so the two cannot be told apart by value.
        /// </summary>
        public const string m_reporttype = "type";
        #endregion

        /// <summary>
        /// These two match steps of the path TestSummaryHelper builds for blob results,
        /// //test-result/variable-results-blob/result-blob/.
        /// </summary>
        public const string m_blobSection = "variable-results-blob";
        public const string m_blobResult = "result-blob";
        public const string m_blobFileType = "type";
        public const string m_blobFilePath = "blob-file-path";
    }


}
