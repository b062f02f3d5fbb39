/*
 * Drives report generation on a separate thread and defers report content to subclasses. The
 * Generate interface method resets status, creates a fresh CompactReportDocument and starts
 * Generate_Async. That method checks disk space and calls GenerateData, then either writes a PDF
 * through ReportFormatDataPdf or formats text into m_reportData. Next it sets the status flags and
 * raises ReportGenerationFinished. When PCA is enabled, it switches the culture to en-US and calls
 * GenerateDataExtractorData. For TXT output it first blocks until a caller sets IsSaveToFileDone.
 */
using System;
using System.IO;
using System.Xml;
using System.Timers;
using System.Threading;
using System.Globalization;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.ReportGeneration.UI;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Services.ReportFormats;
using Ralsanex.Protocol.Bert.DataExtractor;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Logger.DataExtractor;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.TestCaseHandler.Report;
using Ralsanex.Protocol.Wis.Report;
using Ralsanex.Protocol.TestCaseHandler.DataExtractor;
using Ralsanex.Protocol.Logger.Report;

namespace Ralsanex.Protocol.Design.Report
{
    public class ReportGenerator : IReportGenerator 
    {
 
        #region Constants
        /// <summary>
        /// Fixed space prefixes put in front of header values in the PDF output.
        /// </summary>
        private const string BLANK_SPACE     = "    ";
        private const string BLANK_SPACE_ONE = "         ";
        private const string BLANK_SPACE_ALL = "                    ";
        #endregion

        #region Private variables

        private readonly ReportHeaderInformation m_reportInformation;
        /// <summary>
        /// Set through IsSaveToFileDone and read by the worker thread to decide whether to wait.
        /// </summary>
        private bool m_isSaveToFileDone = false;
        #endregion


        #region Constructor/Destructor
        protected ReportGenerator(IPageModelProvider reportProvider, ICommonServicesProvider servicesProvider, 
            string reportShortName, string reportFullName)
        {
            Guard.ThrowIfParamNull(reportProvider, "reportProvider");
            Guard.ThrowIfParamNull(servicesProvider, "servicesProvider");

            ReportImagePath = string.Empty;
            FileStatus = true;

        	PageModelProvider = reportProvider;
			Services = servicesProvider;
			ReportShortName = reportShortName;
			ReportFullName = reportFullName;

            // Header information exposed through ReportInformation and prepended to text output in
            // Report.
            m_reportInformation = new ReportHeaderInformation(servicesProvider.Globalization);
        }
        #endregion

        #region IPageModelProvider properties
        public IPageModelProvider PageModelProvider { get; private set; }
        #endregion

        #region Public properties
        protected ICommonServicesProvider Services { get; set; }
		protected CompactReportDocument ReportDocument { get; private set; }
        public string ReportShortName { get; private set; }
        public string ReportFullName { get; private set; }
        public EReportFileType FileType { get; set; }
        #endregion

        #region Private methods

		private void Generate_Async()
		{
            // The page model provider must also implement this interface; the Guard failure is
            // raised on the worker thread, not to Generate's caller.
            var modelProvider = PageModelProvider as ICompatibleAppScenarioPresentationModelProvider;
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            
            var validDiskSpace = new ReportFormatDataPdf(Services, modelProvider.ModuleCapabilities, modelProvider.ProductManifest);
            var productName = Services.ApplicationInfo.ProductManifest.Name;
            // An empty USBPath gives Personal\<product>\Reports\Images, for example
            // Documents\X\Reports\Images for product X; otherwise USBPath is used as is.
            var reportPath = string.IsNullOrEmpty(USBPath)
                ? String.Format(@"{0}\{1}\Reports\Images",
                             Environment.GetFolderPath(Environment.SpecialFolder.Personal), productName)
                : USBPath;
            bool availableFreespace = validDiskSpace.CheckAvailableSpace(validDiskSpace.GetOutFileName(ReportNameText, reportPath));
            // Without space, GenerateData never runs and all three status flags are cleared.
            if (availableFreespace)
            {
                TestSummaryHelper.GetInstance().ReportType = ReportFullName;
                var dateTime = DateTime.Now;
                // The same timestamp is stored for the summary and printed as ReportDate below.
                TestSummaryHelper.GetInstance().ReportDatetime = dateTime;
                GenerateData();
                var reportFolder = new DirectoryInfo(reportPath);

                // The folder is created only after GenerateData, before the logo lookup and the
                // PDF save.
                if (!reportFolder.Exists)
                {
                    reportFolder.Create();
                }
                if (FileType == EReportFileType.PDF)
                {
                    var reportLogo = (SuiSetting<string>)Services.SettingManager.GetSuiSetting("ReportGenerator_LogoType");
                    var logoEnabledSetting = (SuiSetting<bool>)Services.SettingManager.GetSuiSetting("ReportGenerator_ReportLogoEnable");
                    // Both settings are expected to exist, since their Value is read directly; the
                    // logo is used only when enabled and present under reportPath.
                    if (logoEnabledSetting.Value)
                    {
                        var logoPath = string.Format(@"{0}{1}{2}", reportPath, Path.DirectorySeparatorChar, reportLogo.Value);
                        if (File.Exists(logoPath))
                        {
                            ReportDocument.Logo = logoPath;
                        }
                    }

                    ReportDocument.JobID = BLANK_SPACE_ALL + m_reportInformation.JobID;
                    ReportDocument.CircuitID = "                 " + m_reportInformation.CircuitID;
                    ReportDocument.ContractorName = BLANK_SPACE + m_reportInformation.ContractorName;
                    ReportDocument.CustomerName = "     " + m_reportInformation.CustomerName;
                    ReportDocument.OperatorName = "      " + m_reportInformation.OperatorName;
                    ReportDocument.Comment = "                " + m_reportInformation.Comment;
                    ReportDocument.Header = BLANK_SPACE + m_reportInformation.ReportHeader;
                    ReportDocument.Title = BLANK_SPACE_ONE + m_reportInformation.ReportTitle;
                    ReportDocument.ReportDate = BLANK_SPACE_ONE + dateTime;
                    ReportDocument.ReportName = BLANK_SPACE_ALL + ReportFullName;
                    ReportDocument.ReportFileName = m_reportInformation.ReportFileName;
                    
                    var unFormattedReport = ReportDocument.GenerateUnFormattedCompactReport();
                    var document = new XmlDocument();
                    document.LoadXml(unFormattedReport.InnerXml);
                    // The save is given USBPath rather than reportPath, and its result drives all
                    // three status flags.
                    var status = validDiskSpace.TransformAndSave(document, ReportNameText, USBPath);
                    FileReportCloseStatus = status;
                    IsGenerate = status;
                    FileStatus = status;
                }
                else
                {
                    // For text output no file is written here; the formatted text is kept for the
                    // Report property.
                    var textFileFormatter = new ReportFormatterCompactText();
                    if (ReportDocument != null)
                    {
                        var unFormattedReport = ReportDocument.GenerateUnFormattedCompactReport();
                        m_reportData = textFileFormatter.Transform(unFormattedReport.InnerXml);
                    }
                    // FileReportCloseStatus is not set on this path, so TXT extraction below
                    // depends on the value callers gave it.
                    FileStatus = true;
                    IsGenerate = true;
                }
            }
            else
            {
                FileReportCloseStatus = false;
                IsGenerate = false;
                FileStatus = false;
            }
            // Raised on the worker thread in every outcome, including lack of space, after the
            // flags are final and before extraction.
            if (ReportGenerationFinishedInternal != null)
                ReportGenerationFinishedInternal(this, new EventArgs());

            if (!ReportManagerHelper.IsPCAEnabledAndValidModule(modelProvider.ModuleCapabilities))
                return;
            // If Globalization does not implement ITranslatorManager, no extraction happens at
            // all.
            var pcaLanguageChange = Services.Globalization as ITranslatorManager;
			if (pcaLanguageChange != null)
			{
                var previousCulture = pcaLanguageChange.CurrentCultureInfo;
                try
                {
                    // The summary is always exported in English, and the finally block restores
                    // the previous culture even when extraction throws.
                    pcaLanguageChange.CurrentCultureInfo = CultureInfo.GetCultureInfo("en-US");
                    if(FileType == EReportFileType.TXT)
                    {
                        // For TXT the extraction waits until the caller reports that it saved the
                        // text file.
                        WaitForTxtSaveReporttoFile();
                    }
                    GenerateDataExtractor_Async();
                }
                finally
                {
                    pcaLanguageChange.CurrentCultureInfo = previousCulture;
                }
			}
		}

        /// <summary>
        /// The caller must set IsSaveToFileDone after saving, or this thread blocks forever; a Set
        /// that came earlier is kept by the AutoResetEvent.
        /// </summary>
        private void WaitForTxtSaveReporttoFile()
        {
            if (!m_isSaveToFileDone)
                m_reportSaveTofileDone.WaitOne();
        }

		protected virtual void GenerateData()
		{
		}

        private void GenerateDataExtractor_Async()
        {
            // Extraction requires a successful close for TXT or a successful save for PDF.
            if (FileType == EReportFileType.TXT && !FileReportCloseStatus)
                return;

            if (FileType == EReportFileType.PDF && !FileStatus)
                return;

            GenerateDataExtractorData();
            
        }

        protected virtual void GenerateDataExtractorData()
		{
		}
        #endregion

        #region IReportGenerator member methods
        public bool IsGenerate
        {
            get;
            private set;
        }

        /// <summary>
        /// Assigning any value, even false, signals the waiting worker thread.
        /// </summary>
        public bool IsSaveToFileDone
        {
            get { return m_isSaveToFileDone; }
            set
            {
                m_isSaveToFileDone = value;
                m_reportSaveTofileDone.Set();
            }
        }

        /// <summary>
        /// Private backing event for the explicitly implemented ReportGenerationFinished.
        /// </summary>
        event EventHandler ReportGenerationFinishedInternal;
        event EventHandler IReportGenerator.ReportGenerationFinished
        {
            add { ReportGenerationFinishedInternal += value; }
            remove { ReportGenerationFinishedInternal -= value; }
        }



        /// <summary>
        /// Resets the flags and creates a fresh document per run; the event is cleared of any earlier
        /// signal, and the thread is not a background thread, so it keeps the process alive until
        /// it ends.
        /// </summary>
        void IReportGenerator.Generate()
        {
            // Reset before the thread starts so the worker never sees flags or a signal left from
            // a previous run.
            IsGenerate = false;
            m_isSaveToFileDone = false;
            m_reportSaveTofileDone.Reset();
			ReportDocument = new CompactReportDocument(Services);
            Thread info = new Thread(Generate_Async);
            info.Start();
        }
        IReportInformation IReportGenerator.ReportInformation
        {
            get { return m_reportInformation; }
        }
		string IReportGenerator.Report
        {
            // For PDF reports m_reportData is null, and the string concatenation yields the header
            // only.
            get { return m_reportInformation.GenerateHeaderInformation(ReportFullName) + m_reportData; }
        }

        public string ReportNameText {
            get;
            set;
        }

        public string ReportImagePath {
            get;
            set;
        }

        public string USBPath {
            get;
            set;
        }

        public bool FileStatus {
            get;
            set;
        }

        public bool FileReportCloseStatus {
            get;
            set;
        }

        public bool ReportDirectoryAvailableFreeSpace {
            get;
            set;
        }

        public string USBDrive {
            get;
            set;
        }

        private readonly AutoResetEvent m_reportSaveTofileDone = new AutoResetEvent(false);
		private string m_reportData;
        #endregion
    }
}
