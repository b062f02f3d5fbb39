/*
 * Supplies report data for PMD measurements. It builds report tables with ReportDataBaseBuilder
 * and fills Excel export datasets through a template-chosen report object or ExcelReports. It also
 * checks how many PMD-type measurements are selected against a build-dependent limit, and picks a
 * starter report from the type of the first open test file. Several interface members have empty
 * bodies or return null, so calls to them change nothing.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.Model_View_Controller;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.PMDPlug.Properties;
using System.Data;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.FastReporter.PMDPlug.Classes;
using Ralsanex.FastReporter.PMDPlug.Classes.ExcelExport;
using Ralsanex.FastReporter.CdPmd;

namespace Ralsanex.FastReporter.PMDPlug.BL
{
    /// <summary>
    /// This class contains service methods
    /// for report plugin.
    /// </summary>
    internal sealed class ReportingServices : IExcelReportingServices, IReportingServices
    {
 
        public DataTable[] BuildReportDataBase(List<IMeasurement> measurements)
        {
            return null;
        }

        /// <summary>
        /// The caller's DataSet is filled in place; tableList is passed to the builder unchanged.
        /// </summary>
        public void BuildReportDataBase(List<IMeasurement> measurements, DataSet ds, List<string> tableList)
        {
            ReportDataBaseBuilder dBBuilder = new ReportDataBaseBuilder();
            dBBuilder.BuildDb(measurements, ds, tableList);
        }



        public void UpdateFormulas(object reportDocument)
        {
        }

        public void BuildExportReportDataBase(List<IMeasurement> measurementList, DataSet reportDataSet, string templateName)
        {
            // The template name selects the export object; when none is returned, the dataset is
            // left as it was.
            IExcelReportExport excelReport =  ExcelTemplate.GetExcelReportObject(measurementList, reportDataSet, templateName);
    
            if(excelReport!= null)
                excelReport.FillReportDataSet();

        }



        public void FillDataSetForDynamicReport(List<IMeasurement> list, DataSet ds)
        {
            // Dynamic reports always use ExcelReports, whatever the template.
            ExcelReports excelReports = new ExcelReports(list, ds);
            excelReports.FillReportDataSet();
        }



        public void UpdateXmlDocumentForTextFileOutput(List<IMeasurement> list, XmlDocument xmlDocument)
        {
        }

        #region ReportSelectionLimit
        /// <summary>
        /// Counts selected measurements whose test file type is exactly "PMD" or "CDPMD"; all other
        /// types are ignored. A "PMD" entry with the limit is added only when the count is above
        /// it, so typeLimitData must not already hold a "PMD" key, because Dictionary.Add would
        /// throw.
        /// </summary>
        public void SelectedCountExceedsLimit(Dictionary<string, short> typeLimitData)
        {
            int pmdCount = 0;
            ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements.ForEach(
                measurement =>
                {
                    switch (measurement.TestFile.FileType)
                    {
                        case "PMD":
                        case "CDPMD":
                            {
                                pmdCount++;
                                break;
                            }
                        default:
                            break;
                    }
                });

            // If no FeatureController service is registered, the lower, non-64-bit limit applies.
            var featureController = ServiceRepository.FastReporterHaService.GetService<FeatureController>();
            if (featureController != null && featureController.IsFr64Bit)
            {
                // Example: with 1001 selected on a 64-bit build, ("PMD", 1000) is added; with
                // exactly 1000, nothing is added.
                if (pmdCount > PmdConstants.PMD_SUPPORTED_COUNT_64_BIT)
                    typeLimitData.Add("PMD", PmdConstants.PMD_SUPPORTED_COUNT_64_BIT);
            }
            else
            {
                if (pmdCount > PmdConstants.PMD_SUPPORTED_COUNT)
                    typeLimitData.Add("PMD", PmdConstants.PMD_SUPPORTED_COUNT);
            }
        }

        #endregion

        /// <summary>
        /// Provides detail about starter report for testfiles  
        /// </summary>
        /// <param name="testFile">List of testfiles opened by user</param>
        /// <param name="reportPath1">path for standard fiber report </param>
        /// <returns>StarterReportDetails containing filepath,starter report type</returns>
        public StarterReportDetails GetStarterReport(ref List<ITestFile> testFile, string reportPath1)
        {
            StarterReportDetails starterReportDetails;
            // Only the first test file decides the report, so the list must hold at least one
            // entry or indexing throws.
            var activeTestFile = testFile[0];
            // PMD, SEDA and SEDA-X test files all get the combined CD + PMD report; any other type
            // gets TemplateNotFound with an empty path. reportPath1 is not used.
            if (activeTestFile is PmdFile || activeTestFile is SedaFile || activeTestFile is global::Ralsanex.FastReporter.CdPmd.BaseSedaXFile)
            {
                starterReportDetails = GetStarterReportDetailsForCdPmdFiles();
            }
            else
            {
                starterReportDetails = GetStarterReportDetailsForTemplateNotFound();
            }
            return starterReportDetails;
        }

        private static StarterReportDetails GetStarterReportDetailsForTemplateNotFound()
        {
            return new StarterReportDetails("", StarterReportType.TemplateNotFound);
        }

        private static StarterReportDetails GetStarterReportDetailsForCdPmdFiles()
        {
            return new StarterReportDetails(@"\English\Combined Report\CD + PMD.xls",StarterReportType.KnownReportFromSystem);
        }

        public void ReportPreprocessing(List<IMeasurement> selectedMeasurements)
        {
            
        }

        public void ReportPostprocessing()
        {
        }
    }
}
