/*
 * Writes OLTS reports to files through OltsxReportGenerator: a whole test file in the requested
 * format, or a single measurement as PDF. Any failure code is turned into a CustomException. The
 * overloads meant to return report bytes build nothing: one returns an empty dictionary and the
 * others return null. GetReportFormat maps the requested report type to a generator format, and
 * GetException maps the generator's result code to a message.
 */
namespace Ralsanex.FastReporter.OltsPlug.Classes
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Ralsanex.FastReporter.Common.UI.Controls;
    using Ralsanex.FastReporter.Common.UI.Controls.Forms;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.OltsPlug.Properties;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Oltsx;
    using Ralsanex.Oltsx.Utility;
    using Ralsanex.Report.Module.Oltsx;
    using Resources = Ralsanex.FastReporter.OltsPlug.Properties.Resource;

    internal class OnlineReport : StandardReportGenerator
    {
        /// <summary>
        /// Generate Report
        /// </summary>
        /// <param name="measurement">Measurement.</param>
        /// <param name="pdfFileName">Pdf File name.</param>
        /// <returns>Dictionary object.</returns>
        public override Dictionary<string, byte[]> GenerateReport(IMeasurement measurement, string pdfFileName)
        {
            var bytes = new Dictionary<string, byte[]>();
            return bytes;
        }

        /// <summary>
        /// Generate Report
        /// </summary>
        /// <param name="testFile">testFile.</param>
        /// <param name="filePath">filePath.</param>
        /// <param name="reportType">Report Type.</param>
        public override void GenerateReport(ITestFile testFile, string filePath, ReportType reportType)
        {
            ReportFormat reportFormat = GetReportFormat(reportType);
            // The reader object reaches the generator only if it is OltsData; otherwise the
            // as-cast passes null.
            var opSingaForReport = testFile.DataReaderObject as OltsData;
            // The generator gets only the file name, without its folder, and a display power unit
            // derived from the selected reference unit.
            FileErrorCode result = new OltsxReportGenerator(opSingaForReport, ServiceRepository.ApplicationSetting.DistanceUnit, OltsFileProcessing.GetSelectedDisplayPowerUnit(OltsFileProcessing.GetReferenceUnit()), reportFormat, Path.GetFileName(testFile.FileName), null, null, 0).GenerateReports(filePath);
            GetException(filePath, result);
        }

        /// <summary>
        /// Returns silently on NoError. NoData gets its own message, and every other code is turned
        /// into a message by AsString.
        /// </summary>
        private static void GetException(string filePath, FileErrorCode errorCode)
        {
            if (errorCode != FileErrorCode.NoError)
            {
                if (errorCode == FileErrorCode.NoData)
                {
                    throw new CustomException(Resources.NoDataErrorForPM);
                }

                throw new CustomException(errorCode.AsString(filePath));
            }
        }

        /// <summary>
        /// Any type other than Pdf, Xml, Txt or Csv falls back to PDF.
        /// </summary>
        private static ReportFormat GetReportFormat(StandardReportGenerator.ReportType reportType)
        {
            ReportFormat reportFormat;
            switch (reportType)
            {
                case StandardReportGenerator.ReportType.Pdf:
                    reportFormat = ReportFormat.PDF;
                    break;
                case StandardReportGenerator.ReportType.Xml:
                    reportFormat = ReportFormat.XML;
                    break;
                case StandardReportGenerator.ReportType.Txt:
                    reportFormat = ReportFormat.TXT;
                    break;
                case StandardReportGenerator.ReportType.Csv:
                    reportFormat = ReportFormat.CSV;
                    break;
                default:
                    reportFormat = ReportFormat.PDF;
                    break;
            }

            return reportFormat;
        }

        public override Dictionary<string, byte[]> GenerateReport(ITestFile testFile)
        {
            return null;
        }

        public override Dictionary<string, byte[]> GenerateReport(IMeasurement oltsMeasurement)
        {
            return null;
        }

        public override void GenerateReport(IMeasurement measurement, string filePath, ReportType type)
        {
            // This overload produces PDF whatever type is passed.
            ReportFormat reportFormat = GetReportFormat(StandardReportGenerator.ReportType.Pdf);
            var testFile = measurement.JobFileDetails;
            if (testFile != null && measurement is OltsxMeasurement)
            {
                OltsData lmSingaForReport = new OltsData();
                // The measurement's job file reader object is wrapped in a new OltsData that holds
                // only that measure.
                OltsMeasurement data = testFile.DataReaderObject as OltsMeasurement;
                lmSingaForReport.Measures.Add(data);
                string folderPath = Path.GetDirectoryName(filePath);
                // Path.GetDirectoryName returns null for a root path; in that case no report is
                // written and no error is raised.
                if (folderPath != null)
                {
                    // The report is named after the test identifier and keeps the requested folder
                    // and extension: "out\r.pdf" with identifier T1 becomes "out\T1.pdf".
                    string pathName = Path.Combine(folderPath, testFile.TestIdentifierName) + Path.GetExtension(filePath);
                    FileErrorCode result = new OltsxReportGenerator(lmSingaForReport, ServiceRepository.ApplicationSetting.DistanceUnit, OltsFileProcessing.GetSelectedDisplayPowerUnit(OltsFileProcessing.GetReferenceUnit()), reportFormat, testFile.TestIdentifierName, null, null, 0).GenerateReports(pathName);
                    GetException(filePath, result);
                }
            }
        }
    }
}
