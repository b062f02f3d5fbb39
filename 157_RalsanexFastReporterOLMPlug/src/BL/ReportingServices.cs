/*
 * Implements the Excel-oriented reporting service for OLM measurements.
 * FillDataSetForDynamicReport hands the measurements and the DataSet to ExcelReports, which fills
 * the report data set. GetStarterReport and SelectedCountExceedsLimit follow the same logic as in
 * OlmReportingServices and read the shared selection in
 * OlmBaseFileProcessing.SelectedOlmMeasurements. The other interface members have empty bodies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls.Forms;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.OLMPlug.Classes.ExcelExport;
using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.OLMPlug.BL
{
    internal sealed class ReportingServices : IExcelReportingServices
    {
        #region Interface Implementations

        public void BuildExportReportDataBase(List<IMeasurement> list, DataSet ds, string templateName)
        {
        }

        public void FillDataSetForDynamicReport(List<IMeasurement> list, DataSet ds)
        {
            // The list is passed unfiltered, unlike OlmReportingServices.BuildReportDataBase,
            // which keeps only OlmMeasurment items.
            ExcelReports excelReports = new ExcelReports(list, ds);
            excelReports.FillReportDataSet();
        }

        public StarterReportDetails GetStarterReport(ref List<ITestFile> testFiles, string reportPath)
        {
            StandardReportGenerator standardReportGenerator = StandardReport.GetOlmReportGenerator(out Dictionary<string, bool> reportSections);
            Form ownerForm = ServiceRepository.MainformService;

            var selectedTestFiles = OlmBaseFileProcessing.SelectedOlmMeasurements.Select(measurement => measurement.TestFile).ToList();

            // A selected iOLM config file ends the call with ErrorOccured before any report is
            // generated.
            if (selectedTestFiles.Any(testFile => testFile.FileType.Equals(Resources.MeasurementTypeIOLM_Config)))
            {
                return new StarterReportDetails(string.Empty, StarterReportType.ErrorOccured);
            }
            bool isMultipleReport = selectedTestFiles.Count > 1;

            var reportSynthesizedList = ApplicationReport.GenerateApplicationReports(
                selectedTestFiles, standardReportGenerator, ownerForm,
                reportPath, isMultipleReport);
            // Outcome order after generation: several paths with MultiReportExist set are an
            // error, and several paths otherwise return the last one. No path after a cancel is a
            // cancel, one path is returned as a single PDF, and no path without a cancel is an
            // error.
            if (reportSynthesizedList.Count > 1 && ApplicationReport.MultiReportExist)
            {
                return new StarterReportDetails(string.Empty,
                    StarterReportType.ErrorOccured);
            }
            if (reportSynthesizedList.Count > 1)
            {
                return new StarterReportDetails(reportSynthesizedList.LastOrDefault(),
                    StarterReportType.MultiplePdfReportGenerated);
            }
            if (reportSynthesizedList.Count == 0 && ApplicationReport.BtnCancelSelected)
            {
                return new StarterReportDetails(string.Empty,
                    StarterReportType.CancelOperation);
            }
            if (reportSynthesizedList.Count > 0)
            {
                return new StarterReportDetails(reportSynthesizedList[0],
                    StarterReportType.PdfReportGenerated);
            }
            return new StarterReportDetails(string.Empty,
                StarterReportType.ErrorOccured);
        }

        public void ReportPreprocessing(List<IMeasurement> selectedMeasurements)
        {
        }

        public void ReportPostprocessing()
        {
        }

        /// <summary>
        /// Each type over its limit gets an entry whose value is the limit. Dictionary.Add throws
        /// if the caller's dictionary already holds that key.
        /// </summary>
        public void SelectedCountExceedsLimit(Dictionary<string, short> typeLimitData)
        {
            int olmCount = 0;
            int bdrCount = 0;

            OlmBaseFileProcessing.GetOrderedMeasurements();

            OlmBaseFileProcessing.SelectedOlmMeasurements.ForEach(
                measurement =>
                {
                    switch (measurement.TestFile.FileType)
                    {
                        case "iOLM":
                            olmCount++;
                            break;
                        case "iOLM BDR":
                            bdrCount++;
                            break;
                    }
                });
            FeatureController featureController = ServiceRepository.FeatureController;
            // A null FeatureController takes the 70/70 branch. For example, a 64-bit run with 450
            // BDR files adds ("iOLM BDR", 400), while otherwise 71 iOLM files add ("iOLM", 70).
            if (featureController is { IsFr64Bit: true })
            {
                if (olmCount > 500)
                    typeLimitData.Add("iOLM", 500);
                if (bdrCount > 400)
                    typeLimitData.Add("iOLM BDR", 400);
            }
            else
            {
                if (olmCount > 70)
                    typeLimitData.Add("iOLM", 70);
                if (bdrCount > 70)
                    typeLimitData.Add("iOLM BDR", 70);
            }
        }

        public void UpdateXmlDocumentForTextFileOutput(List<IMeasurement> list,
            System.Xml.XmlDocument xmlDocument)
        {
        }

        #endregion
    }
}
