/*
 * Implements the plug-in's reporting hooks for power meter measurements. It hands data set filling
 * to ReportDataBaseBuilder, to an exporter chosen by ExcelTemplate or to ExcelReports, reports
 * which measurement types exceed a selection limit, and picks a starter report template from the
 * first test file. Selection state comes from ServiceRepository and OpmFileProcessing rather than
 * from arguments. Formula updates, text output and pre and post processing do nothing.
 */
namespace Ralsanex.FastReporter.PPMPlug350.BL
{
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Xml;
    using Ralsanex.FastReporter.Common;
    using Ralsanex.FastReporter.Common.UI;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.FastReporter.Contracts.Interfaces;
    using Ralsanex.FastReporter.Olts.BaseFile;
    using Ralsanex.FastReporter.Olts.OPM;
    using Ralsanex.FastReporter.PPMPlug350.Classes;
    using Ralsanex.FastReporter.PPMPlug350.Classes.ExcelExport;
    using Ralsanex.FastReporter.PPMPlug350.Properties;
    using Ralsanex.Olts.BaseFile;
    using Ralsanex.Optical;

    internal sealed class PpmReportingServices : IExcelReportingServices, IReportingServices
    {
        #region IReportingServices implementation
        public DataTable[] BuildReportDataBase(List<IMeasurement> measurements)
        {
            // Returns null for every input; table building happens in the DataSet overload.
            return default(DataTable[]);
        }

        public void BuildReportDataBase(List<IMeasurement> measurements, DataSet ds, List<string> tableList)
        {
            var reportDataBaseBuilder = new ReportDataBaseBuilder();
            reportDataBaseBuilder.BuildDb(measurements, ds, tableList);
        }

        public void UpdateFormulas(object reportDocument)
        {
        }

        public void BuildExportReportDataBase(List<IMeasurement> measurementList, DataSet reportDataSet, string templateName)
        {
            IExcelReportExport template =
                Classes.ExcelExport.ExcelTemplate.GetExcelReportObject(measurementList, reportDataSet, templateName);

            // GetExcelReportObject may return null for this template name, and then the data set
            // is left unfilled.
            if (template != null)
            {
                template.FillReportDataSet();
            }
        }

        public void FillDataSetForDynamicReport(List<IMeasurement> list, DataSet ds)
        {
            var excelReport = new ExcelReports(list, ds);
            excelReport.FillReportDataSet();
        }

        public void UpdateXmlDocumentForTextFileOutput(List<IMeasurement> list, XmlDocument xmlDocument)
        {
        }

        /// <summary>
        /// A type is added to the dictionary only when its count is strictly above the limit, and
        /// the limit is what gets stored. For example, 2500 selected PPM measurements on a 64-bit
        /// build add "PPM" mapped to 2000, while exactly 2000 adds nothing. Dictionary.Add throws
        /// if the caller passes a dictionary that already holds that key.
        /// </summary>
        public void SelectedCountExceedsLimit(Dictionary<string, short> typeLimitData)
        {
            var ppmPowerMeterCount = 0;
            var opmPowerMeterCount = 0;
            ServiceRepository.MeasurementWindowService.SelectedMeasurements.ForEach(measurement =>
            {
                // An "OPMPPM" file can feed either counter, so each measurement's own
                // MeasurementType decides which counter it goes to.
                if (measurement.TestFile.FileType == "OPMPPM" || measurement.TestFile.FileType == "OPM")
                {
                    if (measurement.MeasurementType == "OPM")
                    {
                        opmPowerMeterCount++;
                    }
                }
                if (measurement.TestFile.FileType == "OPMPPM" || measurement.TestFile.FileType == "PPM")
                {
                    if (measurement.MeasurementType == "PPM")
                        ppmPowerMeterCount++;
                }
            });
            if (ServiceRepository.FeatureController.IsFr64Bit)
            {
                if (ppmPowerMeterCount > 2000)
                    typeLimitData.Add("PPM", 2000);
                if (opmPowerMeterCount > 2000)
                    typeLimitData.Add("OPM", 2000);
            }
            else
            {
                if (ppmPowerMeterCount > 1000)
                    typeLimitData.Add("PPM", 1000);
                if (opmPowerMeterCount > 1000)
                    typeLimitData.Add("OPM", 1000);
            }
        }

        public StarterReportDetails GetStarterReport(ref List<ITestFile> testFiles, string reportPath1)
        {
            // Only the first file decides the template, so an empty list throws here.
            var testFile = testFiles[0];
            // The checks run in order and the first one that matches returns.
            if (testFile is Olts.OPM.BasePxFile || testFile is Olts.PPM1.BasePpm1File)
            {
                string powerReport = ServiceRepository.MeasurementWindowService.SelectedType == Resource.Power ?
                    "\\English\\OPM\\OPM Power Report.xls" : string.Empty;
                return new StarterReportDetails(powerReport, StarterReportType.KnownReportFromSystem);
            }
            if (testFile is BaseOpmFile)
            {
                // When OPM measurements are selected, the caller's list is replaced through ref
                // with their test files, keeping one file per FileName in first-seen order. For
                // example, measurements from files A, A and B give [A, B].
                if (OpmFileProcessing.SelectedOpmMeasurements.Count > 0)
                {
                    testFiles = new List<ITestFile>();
                    foreach (var measurement in OpmFileProcessing.SelectedOpmMeasurements)
                    {
                        if (testFiles.All(t => t.FileName != measurement.TestFile.FileName))
                        {
                            testFiles.Add(measurement.TestFile);
                        }
                    }
                }
                string powerMfReport = ServiceRepository.MeasurementWindowService.SelectedType == "Power MF" ?
                    "\\English\\OPM\\OPM Power MF Report.xls" : string.Empty;
                return new StarterReportDetails(powerMfReport, StarterReportType.KnownReportFromSystem);
            }
            {
                // This is the fallback for other file classes: an "OPM" file type gets the optical
                // power meter template, and anything else gets an empty path with the Default
                // type.
                var reportType = testFiles[0].FileType == "OPM" ?
                    new StarterReportDetails("\\English\\OPM\\Optical Power Meter.xls", StarterReportType.KnownReportFromSystem) :
                    new StarterReportDetails(string.Empty, StarterReportType.Default);
                return reportType;
            }
        }

        public void ReportPreprocessing(List<IMeasurement> selectedMeasurements)
        {
            
        }

        public void ReportPostprocessing()
        {
            
        }
        #endregion
    }
}
