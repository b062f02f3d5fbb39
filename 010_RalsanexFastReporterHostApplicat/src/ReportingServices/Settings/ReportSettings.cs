/*
 * Holds the options for one report run: the template to use, the export location, the file name
 * and Crystal Reports export format, and the printer options kept in a separate internal class.
 * The constructor creates the printer block, so callers can set printer fields on a new instance
 * without a null check.
 */
using CrystalDecisions.Shared;
using System.Drawing.Printing;

namespace Ralsanex.FastReporter.HostApplication.ReportingServices.Settings
{
    public class ReportSettings
    {

        #region Constructor
        public ReportSettings()
        {
            // Inside this namespace, the name resolves to the internal PrinterSettings class
            // below, not to System.Drawing.Printing.PrinterSettings.
            PrinterSettings = new PrinterSettings();
        }
        #endregion

        #region Public Types
        public enum EnmExportFormatType
        {
            Excel = 1,
            Pdf,
            Html,
            Xml
        }
        #endregion


        #region public properties
        public Ralsanex.FastReporter.ContractLayer.Enums.ExportReportType TemplateType { get; set; }
        public string TemplateFilePath { get; set; } = string.Empty;
        public string ExportFilePath { get; set; } = string.Empty;
        public string FileName { get; set; } = string.Empty;
        /// <summary>
        /// Typed with the Crystal Reports ExportFormatType, not the nested EnmExportFormatType.
        /// </summary>
        public ExportFormatType ExportFileType { get; set; }
        internal PrinterSettings PrinterSettings { get; set; }
        #endregion
    }

    internal class PrinterSettings
    {
        #region public properties
        public bool IsCollateApply { get; set; }
        public bool IsColorApply { get; set; }
        public int NumberOfCopies { get; set; }
        public string PrinterName { get; set; }
        public PageSettings PageSett { get; set; }
        /// <summary>
        /// Written with the full namespace because the bare name resolves to the enclosing class.
        /// </summary>
        public System.Drawing.Printing.PrinterSettings PrinterSett { get; set; }
        public bool PrintToFile { get; set; }
        #endregion
    }
}
