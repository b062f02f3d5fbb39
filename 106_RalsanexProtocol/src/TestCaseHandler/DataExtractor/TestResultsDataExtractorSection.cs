/*
 * Records in the test summary what kind of report file will be produced and where that file is
 * expected for sending. The type is taken from the extension of the configured report file name,
 * and the path is that name placed in the PCA directory.
 */
using System.IO;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using System;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.TestCaseHandler.DataExtractor
{
    /// <summary>
    /// This section grabs test result information
    /// </summary>
    public class TestResultsDataExtractorSection : Ralsanex.Protocol.Design.DataExtractor.DataExtractorSection
    {
        #region Fields
        private const string PDF_EXTENSION = ".pdf";
        private string m_productName;
        private string m_directoryPath;
        private SuiSetting<string> m_reportFileName;
        #endregion

        /// <summary>
        /// Creates a new <see cref="TestResultsDataExtractorSection"/> instance.
        /// </summary>
        public TestResultsDataExtractorSection(Design.Presentation.IPageModelProvider provider, Design.Presentation.ICommonServicesProvider servicesProvider)
            :base(provider, servicesProvider)
        {            
            AddDataExtractorSectionBlob();
        }

        protected void AddDataExtractorSectionBlob()
        {
            // The cast assumes the setting holds a string. A setting of any other type would throw
            // InvalidCastException.
            m_reportFileName = (SuiSetting<string>)Services.SettingManager.GetSuiSetting("ReportGenerator_ReportFileName");
            m_productName = Services.ApplicationInfo.ProductManifest.Name;
            // The local path is built from the user's Personal (Documents) folder and the product
            // name, for example Documents\Product\Reports.
            m_directoryPath = string.Format("{0}\\{1}\\Reports", Environment.GetFolderPath(Environment.SpecialFolder.Personal), m_productName); 
            var pcaDirectory = TestSummaryHelper.GetPcaDirectoryPath();

            // The local path is only used to read the file extension. It has the same extension as
            // the send path because both use the same file name.
            var localReportFilePath = Path.Combine(m_directoryPath, m_reportFileName.Value);
            var sendBlobFilePath = Path.Combine(pcaDirectory, m_reportFileName.Value);

            // ToLower makes the check case-insensitive, so "Report.PDF" counts as PDF. Any other
            // extension, or none at all, falls through to HTML.
            if (Path.GetExtension(localReportFilePath).ToLower() == PDF_EXTENSION)
            {
                TestSummaryHelper.GetInstance().SetTestSummaryNode("type", (int)Ralsanex.Protocol.Design.Report.EReportFileType.PDF);
            }
            else
            {
                TestSummaryHelper.GetInstance().SetTestSummaryNode("type", (int)Ralsanex.Protocol.Design.Report.EReportFileType.HTML);
            }

                // The recorded blob path is the PCA-directory copy and not the local Reports path.
                TestSummaryHelper.GetInstance().SetTestSummaryNode("blob-file-path", sendBlobFilePath);

        }
    }
}
