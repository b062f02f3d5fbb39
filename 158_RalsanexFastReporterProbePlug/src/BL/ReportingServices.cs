/*
 * Fills report data sets from selected measurements, enforces measurement and fiber count limits,
 * picks or generates a starter report, and manages temporary FIP500 report images.
 * ReportPreprocessing validates the fiber count before extracting an image set per FIP500
 * measurement, and ReportPostprocessing afterwards deletes the temporary image folders. The report
 * builders are cached together with the DataSet they were made for.
 */
namespace Ralsanex.FastReporter.ProbePlug.BL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;
    using Classes;
    using Classes.ExcelExport;
    using Classes.Report_Classes;
    using Classes.ReportClasses;
    using Com.Dorlerex.Models.Core;
    using Common.UI.Controls.Forms;
    using Common.UI.Controls.Services;
    using ContractLayer;
    using ContractLayer.Enums;
    using Contracts.Interfaces;
    using Probe.FIP500;
    using ProbePlug.Classes.FIP500;
    using ProductManagement;
    using Properties;

    internal sealed class ReportingServices : IExcelReportingServices, IReportingServices
    {
        /// <summary>
        /// Cached report builders and the DataSet they were created from. All three are replaced
        /// together when a different DataSet arrives.
        /// </summary>
        private Classes.ReportClasses.BulidReportData reportData;
        private Classes.Report_Classes.BuildDuplicatedMeasurementReport duplicateMeasurementReport;
        private DataSet reportDataSet;

        private IFastReporterServicesProvider FastReporterHaServiceProvider
        {
            get;
        }

        public DataTable[] BuildReportDataBase(List<IMeasurement> measurements)
        {
            return null;
        }

        public void BuildReportDataBase(List<IMeasurement> list, DataSet ds, List<string> tableList)
        {
            // The report builders are created from the passed DataSet and reused on later
            // calls only while the same DataSet is passed.
            if (this.reportData == null || this.reportDataSet != ds)
            {
                this.reportData = new Classes.ReportClasses.BulidReportData(ds);
            }

            this.reportData.FillTables(tableList, list);

            // reportDataSet is updated only here, after both comparisons, so a new DataSet causes
            // both builders to be rebuilt before it is recorded.
            if (this.duplicateMeasurementReport == null || this.reportDataSet != ds)
            {
                this.duplicateMeasurementReport = new BuildDuplicatedMeasurementReport(ds);
                this.reportDataSet = ds;
            }

            this.duplicateMeasurementReport.FillTables(tableList, list);
        }

        public void UpdateFormulas(object reportDocument)
        {
        }

        public void BuildExportReportDataBase(List<IMeasurement> list, DataSet ds, string templateName)
        {
        }

        public void FillDataSetForDynamicReport(List<IMeasurement> list, DataSet ds)
        {
            ExcelReports excelReports = new ExcelReports(list, ds);
            excelReports.FillReportDataSet();
        }

        public void UpdateXmlDocumentForTextFileOutput(List<IMeasurement> list, XmlDocument xmlDocument)
        {
        }

        /// <summary>
        /// Modifies the multi selection of report limits to match a product's counting scheme
        /// </summary>
        /// <param name="typeLimitData">Report limits per file type.</param>
        public void SelectedCountExceedsLimit(Dictionary<string, short> typeLimitData)
        {
            // Counts selected measurements whose test file type is "FIP" or "MF FIP".
            var probeCount = 0;
            ServiceRepository.MeasurementWindowServices.SelectedMeasurements.ForEach(measurement =>
            {
                if (measurement.TestFile.FileType == "FIP" || measurement.TestFile.FileType == "MF FIP")
                {
                    probeCount++;
                }
            });

            var featureController = this.FastReporterHaServiceProvider.GetService<FeatureController>();
            // The limit is 1000 in 64-bit mode, and 100 otherwise, including when no feature
            // controller is found. For example, 150 selected adds "FIP" with 100 in 32-bit mode
            // and nothing in 64-bit mode. Dictionary.Add throws if "FIP" is already present.
            if (featureController != null && featureController.IsFr64Bit)
            {
                if (probeCount > 1000)
                {
                    typeLimitData.Add("FIP", 1000);
                }
            }
            else if (probeCount > 100)
            {
                typeLimitData.Add("FIP", 100);
            }
        }

        public StarterReportDetails GetStarterReport(ref List<ITestFile> testFiles, string reportPath)
        {
            var standardReport = StandardReport.GetFipReportGenerator(out _);
            var mainForm = ServiceRepository.MainFormService;
            var generateMultiple = testFiles.Count > 1;

            // FIP500 files skip PDF generation and get a fixed Excel template. Only the first
            // file's type is checked.
            if (testFiles.Count > 0 && (testFiles[0] is Fip500TestFile || testFiles[0] is Fip500LocalJobFile))
            {
                return new StarterReportDetails("\\English\\FIP\\FIP-500 Multi Fiber.xls", StarterReportType.ExcelReportGeneration);
            }

            var filePath = ApplicationReport.GenerateApplicationReports(testFiles, standardReport, mainForm, reportPath, generateMultiple);

            StarterReportDetails starterReportDetails;
            // The flags on ApplicationReport are read after generation, so they reflect that run.
            // Several paths with MultiReportExist mean existing reports; otherwise the last path
            // is returned. An empty result is a cancel only if the cancel button was chosen, and
            // an error otherwise.
            switch (filePath.Count)
            {
                case 1:
                    starterReportDetails = new StarterReportDetails(filePath[0], StarterReportType.PdfReportGenerated);
                    break;
                case > 1 when ApplicationReport.MultiReportExist:
                    starterReportDetails = new StarterReportDetails(string.Empty, StarterReportType.ExistingReports);
                    break;
                case > 1:
                    starterReportDetails = new StarterReportDetails(filePath.LastOrDefault(), StarterReportType.MultiplePdfReportGenerated);
                    break;
                case 0 when ApplicationReport.BtnCancelSelected:
                    starterReportDetails = new StarterReportDetails(string.Empty, StarterReportType.CancelOperation);
                    break;
                default:
                    starterReportDetails = new StarterReportDetails(string.Empty, StarterReportType.ErrorOccured);
                    break;
            }

            return starterReportDetails;
        }

        /// <summary>
        /// Performs report pre processing validation.
        /// </summary>
        /// <param name="selectedMeasurements">List of selected measures.</param>
        public void ReportPreprocessing(List<IMeasurement> selectedMeasurements)
        {
            // Validation throws before any extraction, so no images are extracted when the fiber
            // limit is exceeded.
            var selectedFip500Measurements = selectedMeasurements.Where(m => m is Fip500Measurement).ToList();

            // Report pre processing validation, to restrict fiber count.
            ValidateMaxFibersLimit(selectedFip500Measurements);

            // Each measurement gets its own counter value, starting at 1, for its temporary image
            // folder.
            var tempFolderCounter = 1;
            foreach (var measurement in selectedFip500Measurements)
            {
                FipFileOperations.ExtractImagesForReport(measurement, tempFolderCounter);
                tempFolderCounter++;
            }
        }

        // Note : This method updates the message. It is not a duplicate of the same written in SelectedCountExceedsLimit method.
        // This method is used for the regular report generation and SelectedCountExceedsLimit method is used for multi-selection report msg prompt.
        /// <summary>
        /// Validate and restrict maximum fiber limit.
        /// </summary>
        /// <param name="selectedFip500Measurements">Selected Fip500 measurements.</param>
        private static void ValidateMaxFibersLimit(IEnumerable<IMeasurement> selectedFip500Measurements)
        {
            // Only measurements whose reader object is an OpticalMeasurement holding a
            // FipMeasurement add to the fiber total.
            var totalFibersCount = 0;
            foreach (var selectedTest in selectedFip500Measurements)
            {
                if (selectedTest.MeasurementReaderObject is OpticalMeasurement fipMeasurement && fipMeasurement.Measurement is Com.Dorlerex.Models.Fip.FipMeasurement measurement)
                {
                    totalFibersCount += measurement.Fibers.Length;
                }
            }

            var message = Resources.Message_ErrorForReportGeneratinLimit;
            int limit;

            // The limit is 5000 in 64-bit mode and 1500 otherwise, when the message gets the
            // 32-bit explanation appended. The limit is passed as the first format argument. A
            // total equal to the limit passes; for example, 1600 fibers throw only in 32-bit mode.
            if (ServiceRepository.FeatureController.IsFr64Bit)
            {
                limit = 5000;
                message += ".";
            }
            else
            {
                limit = 1500;
                message = message + " " + Resources.Message_ReportGenerationInfoFor32Bit;
            }

            if (totalFibersCount > limit)
            {
                throw new ArgumentException(string.Format(message, limit));
            }
        }

        /// <summary>
        /// Performs report post processing validation.
        /// </summary>
        public void ReportPostprocessing()
        {
            try
            {
                // Cleanup the temporary images
                var directories = System.IO.Directory.GetDirectories(System.IO.Path.Combine(System.IO.Path.GetTempPath(), Application.ProductName, "FIP500\\Images"));
                foreach (string dir in directories)
                {
                    System.IO.Directory.Delete(dir, true);
                }
            }
            catch
            {
                // Ignore any errors, as we only want to cleanup
            }
        }
    }
}
