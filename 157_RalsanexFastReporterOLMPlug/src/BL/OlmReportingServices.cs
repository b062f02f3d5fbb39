/*
 * Builds report data and starter PDF reports for OLM measurements, and checks the selection counts
 * against per-type limits. BuildReportDataBase keeps only OlmMeasurment items. It then either
 * fills FIP probe tables through a cached OlmFipTables bound to the caller's DataSet, or hands the
 * data to a new ReportDatabaseBuilder. GetStarterReport and SelectedCountExceedsLimit both work
 * from the shared selection held in OlmBaseFileProcessing.SelectedOlmMeasurements. The remaining
 * interface members have empty bodies.
 */
namespace Ralsanex.FastReporter.OlmPlug.BL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using Common.Properties;
    using Common.UI.Controls.Forms;
    using Common.UI.Controls.Services;
    using ContractLayer;
    using ContractLayer.Enums;
    using Contracts.Interfaces;
    using iOLM.Classes;
    using OLMPlug;
    using OLMPlug.Classes;
    using ProductManagement;
    using FastReporter.OLMPlug.OLMFIPTables;

    internal class OlmReportingServices : IReportingServices
    {
        /// <summary>
        /// Created on first use and reused while the same DataSet is passed in; a different
        /// DataSet gets a new instance.
        /// </summary>
        private OlmFipTables olmFipTables;

        /// <summary>
        /// The DataSet that olmFipTables was built for. It is compared by reference, not by
        /// content, so a different DataSet holding equal data still gets a new instance.
        /// </summary>
        private DataSet olmFipTablesDataSet;

        public DataTable[] BuildReportDataBase(List<IMeasurement> measurements)
        {
            return null;
        }

        public void UpdateFormulas(object reportDocument)
        {
        }

        public void BuildReportDataBase(List<IMeasurement> list, DataSet ds, List<string> tableList)
        {
            // Non-OLM items are dropped, and an empty result is still passed on to the table
            // builders.
            List<IMeasurement> selectedOlmMeasurements =
                list.OfType<OlmMeasurment>().Cast<IMeasurement>().ToList();
            // When OlmFileProcessing.IsHasTables reports FipTables tables in tableList, only the
            // FIP path runs and ReportDatabaseBuilder is skipped.
            if (OlmFileProcessing.IsHasTables(tableList, typeof(FipTables)))
            {
                if (olmFipTables == null || !ReferenceEquals(olmFipTablesDataSet, ds))
                {
                    olmFipTables = new OlmFipTables(ds);
                    olmFipTablesDataSet = ds;
                }
                olmFipTables.FillTables(tableList, selectedOlmMeasurements);
                return;
            }
            ReportDatabaseBuilder olmReportDatabaseBuilder = new ReportDatabaseBuilder();
            olmReportDatabaseBuilder.BuidDb(selectedOlmMeasurements, ds, tableList);
        }

        /// <summary>
        /// The result is decided in a fixed order. A selected iOLM config file is an error before
        /// any report is generated. After generation, several paths with MultiReportExist set are
        /// an error, and several paths otherwise return the last one as a multiple-PDF result. No
        /// path after a cancel is a cancel, one path is a single PDF, and anything else is an
        /// error. For example, three paths with MultiReportExist false give
        /// MultiplePdfReportGenerated with the third path.
        /// </summary>
        public StarterReportDetails GetStarterReport(ref List<ITestFile> testFiles,
            string reportPath)
        {
            StandardReportGenerator standardReportGenerator = StandardReport.GetOlmReportGenerator(out var reportSections);
            Form ownerForm = ServiceRepository.MainformService;
            List<ITestFile> selectedTestFiles =
                OlmBaseFileProcessing.SelectedOlmMeasurements.Select(
                    measurement => measurement.TestFile).ToList();

            if (selectedTestFiles.Any(testFile => testFile.FileType.Equals(Resources.MeasurementTypeIOLM_Config)))
            {
                return new StarterReportDetails(string.Empty, StarterReportType.ErrorOccured);
            }

            bool isMultipleReport = selectedTestFiles.Count > 1;

            List<string> reportSynthesizedList = ApplicationReport.GenerateApplicationReports(
                selectedTestFiles, standardReportGenerator, ownerForm,
                reportPath, isMultipleReport);
            if (reportSynthesizedList.Count > 1 && ApplicationReport.MultiReportExist)
            {
                return new StarterReportDetails(string.Empty, StarterReportType.ErrorOccured);
            }
            if (reportSynthesizedList.Count > 1)
            {
                return new StarterReportDetails(reportSynthesizedList.LastOrDefault(),
                    StarterReportType.MultiplePdfReportGenerated);
            }
            if (reportSynthesizedList.Count == 0 && ApplicationReport.BtnCancelSelected)
            {
                return new StarterReportDetails(string.Empty, StarterReportType.CancelOperation);
            }
            if (reportSynthesizedList.Count > 0)
            {
                return new StarterReportDetails(reportSynthesizedList[0], StarterReportType.PdfReportGenerated);
            }
            return new StarterReportDetails(string.Empty, StarterReportType.ErrorOccured);
        }

        /// <summary>
        /// Adds an entry for each of iOLM and iOLM BDR whose selected count is above its limit, and
        /// the value stored is the limit, not the count. Dictionary.Add throws if the caller's
        /// dictionary already holds that key.
        /// </summary>
        public void SelectedCountExceedsLimit(Dictionary<string, short> typeLimitData)
        {
            int olmCount = 0;
            int bdrCount = 0;

            OlmBaseFileProcessing.GetOrderedMeasurements();
            OlmBaseFileProcessing.SelectedOlmMeasurements.ForEach(
                measurement =>
                {
                    // File types other than these two exact strings, such as config files, are not
                    // counted.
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
            // A null FeatureController fails this pattern and gets the lower limits. For example,
            // a 64-bit run with 520 iOLM and 10 BDR files adds only ("iOLM", 500), while the same
            // selection otherwise adds ("iOLM", 70).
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
    }
}
