/*
 * Decides which report to start for the selected test files and fills report data sets.
 * GetStarterReport tests the first test file's type in a fixed order. OLTS application files go to
 * PDF generation, while PPM/Px and OPM files map to Excel templates picked by the measurement
 * window's selection type. Generic Loss and OLTS cases then fall back to fixed templates. For OPM,
 * when OPM measurements are selected, the template helper replaces the caller's test file list
 * with the files behind those measurements. Filling data sets is delegated to the builder and
 * Excel export classes.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls.Forms;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.OltsPlug.Classes;
using Ralsanex.FastReporter.OltsPlug.Classes.ExcelExport;
using Ralsanex.FastReporter.Olts;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.FastReporter.Olts.PPM1;
using IReportingServices = Ralsanex.FastReporter.Contracts.Interfaces.IReportingServices;
using Ralsanex.FastReporter.ContractLayer.Interfaces;

namespace Ralsanex.FastReporter.OltsPlug.BL
{
    internal sealed class ReportingServices : IExcelReportingServices, IReportingServices
    {
        /// <summary>
        /// Returns null for any input; the overload below fills a caller-supplied DataSet instead.
        /// </summary>
        public DataTable[] BuildReportDataBase(List<IMeasurement> measurements)
        {
            return null;
        }

        public void BuildReportDataBase(List<IMeasurement> measurements, DataSet ds, List<string> tableList)
        {
            ReportDataBaseBuilder dbBuilder = new ReportDataBaseBuilder();
            dbBuilder.BuildDb(measurements, ds, tableList);
        }

        public void BuildExportReportDataBase(List<IMeasurement> measurements, DataSet ds, string templateName)
        {
            var excelTemplate = ExcelTemplate.GetExcelReportObject(measurements, ds, templateName);
            // When no report object comes back, the data set is left unfilled.
            excelTemplate?.FillReportDataSet();
        }

        public void FillDataSetForDynamicReport(List<IMeasurement> list, DataSet ds)
        {
            var excelReport = new Classes.ExcelExport.ExcelReports(list, ds);
            excelReport.FillReportDataSet();
        }

        /// <summary>
        /// Requires a non-empty list, because testFiles[0] throws on an empty one. The list is
        /// passed by ref because the OPM branch can replace it.
        /// </summary>
        public StarterReportDetails GetStarterReport(ref List<ITestFile> testFiles, string reportPath)
        {
            // Order matters: a file that implements iOLTSFile is handled here even if it would
            // also match a later type check.
            bool isOltsFile = testFiles[0] is iOLTSFile;
            if (isOltsFile)
                return GenerateOltsApplicationReport(testFiles, reportPath);

            bool isPpm = testFiles[0] is BasePxFile || testFiles[0] is BasePpm1File;
            if (isPpm)
            {
                // The template path is relative and starts with a backslash, and it is empty when
                // the selection type is not Loss.
                var newReportFilePath = ((ISelectionService)ServiceRepository.MeasurementWindowService).SelectedType == Properties.Resource.Loss
                                         ? @"\English\OPM\OPM Loss Report.xls"
                                         : string.Empty;

                return new StarterReportDetails(newReportFilePath, StarterReportType.ExcelReportGeneration);
            }

            var isOpmFile = testFiles[0] is BaseOpmFile;
            if (isOpmFile)
            {
                string selectedTemplateFile;

                // Selected OPM measurements send the choice to the helper, which also overwrites
                // testFiles.
                if (OpmFileProcessing.SelectedOpmMeasurements.Count > 0)
                {
                    selectedTemplateFile = GetOpmUniDirBidirTemplate(out testFiles);
                }
                else
                {
                    selectedTemplateFile =
                        ((ISelectionService)ServiceRepository.MeasurementWindowService).SelectedType == "Loss MF" ? "\\English\\OLTS\\OLTS Loss MF Report.xls" : string.Empty;
                }

                return new StarterReportDetails(selectedTemplateFile, StarterReportType.ExcelReportGeneration);
            }

            // Reached only by files of none of the types checked above.
            bool isLoss = ((ISelectionService)ServiceRepository.MeasurementWindowService).SelectedType == "Loss";
            if (isLoss)
                return new StarterReportDetails("\\English\\OLTS\\Insertion Loss.xls", StarterReportType.ExcelReportGeneration);

            // Any file type other than exactly "OLTS" yields an empty path with ErrorOccured.
            var startReportDetails = testFiles[0].FileType == "OLTS"
                                         ? new StarterReportDetails("\\English\\OLTS\\FasTest.xls", StarterReportType.ExcelReportGeneration)
                                         : new StarterReportDetails(string.Empty, StarterReportType.ErrorOccured);
            return startReportDetails;
        }

        private static StarterReportDetails GenerateOltsApplicationReport(List<ITestFile> testFiles, string reportPath)
        {
            var reportGenerator = StandardReport.GetOltsReportGenerator(out var defaultSelection);
            var mainForm = ServiceRepository.HaViewControllerService.MainForm;
            // More than one test file sets the print flag.
            bool isPrintReport = testFiles.Count > 1 ? true : false;
            var files = ApplicationReport.GenerateApplicationReports(testFiles, reportGenerator, mainForm, reportPath, isPrintReport);
            var forms = files.Count;

            // The result depends on the number of generated files. One gives that file as a PDF,
            // and several give ExistingReports when MultiReportExist is set, otherwise the last
            // file as MultiplePdfReportGenerated. None gives CancelOperation or TemplateNotFound.
            if (forms == 1)
                return new StarterReportDetails(files[0], StarterReportType.PdfReportGenerated);
            else if (forms > 1)
            {
                if (ApplicationReport.MultiReportExist)
                    return new StarterReportDetails(string.Empty, StarterReportType.ExistingReports);
                else
                    return new StarterReportDetails(files.LastOrDefault(), StarterReportType.MultiplePdfReportGenerated);
            }
            else if (forms == 0)
            {
                if (ApplicationReport.BtnCancelSelected)
                    return new StarterReportDetails(string.Empty, StarterReportType.CancelOperation);
                else
                    return new StarterReportDetails(string.Empty, StarterReportType.TemplateNotFound);
            }
            // The branches above cover every non-negative count, so this line only gives the
            // method a return on all paths.
            return new StarterReportDetails(string.Empty, StarterReportType.TemplateNotFound);
        }
        #region OPM Unidirectional Bidirectional Report
        private static string GetOpmUniDirBidirTemplate(out List<ITestFile> testFiles)
        {
            var reportFilePath = ((ISelectionService)ServiceRepository.MeasurementWindowService).SelectedType == Common.Properties.Resources.Loss_MF
                                    ? @"\English\OLTS\OLTS Loss MF Report.xls"
                                    : string.Empty;

            // By default all measurements selected in the window are used, copied into a new list.
            List<IMeasurement> measurements = [.. ((IMeasurementSelectionService)ServiceRepository.MeasurementWindowService).SelectedMeasurements];
            testFiles = [];

            // Only with the Loss MF template is the virtual files flag set and the OPM
            // measurements used. If all are bidirectional the template also switches, and if all
            // are non-bidirectional it stays. A mix keeps the window selection.
            if (!reportFilePath.Equals(string.Empty))
            {
                ((IReportConfigurations)ServiceRepository.HaViewControllerService).IsVirtualFilesReport = true;

                if (OpmFileProcessing.SelectedOpmMeasurements.All(m => m is OpmLossBidirMeasurement))
                {
                    measurements = OpmFileProcessing.SelectedOpmMeasurements;
                    reportFilePath = @"\English\OLTS\OLTS Loss MF Bidirectional Report.xls";
                }
                else if (OpmFileProcessing.SelectedOpmMeasurements.All(m => m is not OpmLossBidirMeasurement))
                {
                    measurements = OpmFileProcessing.SelectedOpmMeasurements;
                }
            }

            // Removes duplicates by file name and keeps the first file object for each name. For
            // example, measurements from files A, A and B give testFiles [A, B].
            foreach (var measurement in measurements)
            {
                if (testFiles.All(t => t.FileName != measurement.TestFile.FileName))
                {
                    testFiles.Add(measurement.TestFile);
                }
            }

            // Empty when the selection type is not Loss MF, though testFiles is still filled.
            return reportFilePath;
        }
        #endregion
        public void ReportPostprocessing() { }

        public void ReportPreprocessing(List<IMeasurement> selectedMeasurements) { }

        /// <summary>
        /// Counts the selected measurements whose file type marks them as OLTS. An "OLTS" limit is
        /// added only when the count exceeds 2000 on 64-bit or 1000 otherwise, so 1500 on 32-bit
        /// adds ("OLTS", 1000) and on 64-bit adds nothing. Dictionary.Add throws if "OLTS" is
        /// already a key.
        /// </summary>
        public void SelectedCountExceedsLimit(Dictionary<string, short> typeLimitData)
        {
            var oltsCount = 0;
            ((IMeasurementSelectionService)ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>()).SelectedMeasurements.ForEach(measurement =>
                 {
                     // Exact string matches only, so a file typed "OPM" alone is not counted.
                     if (measurement.TestFile.FileType == "OLTS" || measurement.TestFile.FileType == "OLTS, OPM" || measurement.TestFile.FileType == "OLTS, PPM" ||
                         measurement.TestFile.FileType == "OLTS, OPM, PPM")
                         oltsCount++;
                 });

            if (ServiceRepository.FeatureController.IsFr64Bit)
            {
                if (oltsCount > 2000)
                    typeLimitData.Add("OLTS", 2000);
            }
            else
            {
                if (oltsCount > 1000)
                    typeLimitData.Add("OLTS", 1000);
            }
        }

        public void UpdateFormulas(object reportDocument)
        {
        }

        public void UpdateXmlDocumentForTextFileOutput(List<IMeasurement> list, System.Xml.XmlDocument xmlDocument)
        {
        }

    }
}
