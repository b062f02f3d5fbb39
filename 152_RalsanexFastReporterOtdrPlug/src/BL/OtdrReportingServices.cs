/*
 * Picks the starter report for the current OTDR selection, writes configured precision and
 * pulse-unit values into Crystal Reports formula fields, fills report data sets and text-file XML,
 * and reports selections that exceed count limits. Most entry points first call
 * CreateBidirectionalMeasurements.SetSelectedMeasurements to refresh the shared selection that
 * OtdrBaseFileProcessing and EventGrid then read. GetStarterReport does not refresh it and uses
 * whatever selection is already current. One OtdrProperties instance supplies the formula values,
 * and one lazily created ProbeOtdrTables is reused across data builds.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using CrystalDecisions.CrystalReports.Engine;
using Ralsanex.FastReporter.Common.UI.Controls.Forms;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.Classes.ReportsClasses;
using Ralsanex.FastReporter.OtdrPlug.Supporting_Classes;

namespace Ralsanex.FastReporter.OtdrPlug.BL
{
    internal sealed class OtdrReportingServices : IReportingServices
    {
        /// <summary>
        /// Source of the precision and pulse-baseline settings copied into formula text by
        /// SetFormulaForReportDocument.
        /// </summary>
        private readonly OtdrProperties otdrProperties = OtdrProperties.CreateInstance();
        /// <summary>
        /// Created on the first BuildReportDataBase call and kept, so it stays bound to the DataSet
        /// passed in that first call.
        /// </summary>
        private ProbeOtdrTables probeOtdrReportData = null;

        /// <summary>
        /// The caller's testFiles list is replaced through ref with the shared selection's files.
        /// The checks run in order: all BDR, then all AXS, then all OTDR, and any mix ends in
        /// ErrorOccured. All() is true on an empty sequence, so an empty selection takes the
        /// bidirectional branch.
        /// </summary>
        public StarterReportDetails GetStarterReport(ref List<ITestFile> testFiles, string reportPath)
        {
            testFiles = OtdrBaseFileProcessing.SelectedMeasurements.Select(measurement => measurement.TestFile).ToList();
            if (testFiles.All(testFile => testFile.FileType == "BDR"))
            {
                // Only the bidirectional Excel path turns on the virtual-files flag.
                Ralsanex.FastReporter.OtdrPlug.ServiceRepository.HaViewControllerService.IsVirtualFilesReport = true;
                return new StarterReportDetails(@"\English\OTDR\OTDR Bidirectional.xls", StarterReportType.ExcelReportGeneration);
            }
            if (testFiles.All(testFile => testFile is AxsTestFile))
                return new StarterReportDetails(@"\English\OTDR\OTDR (TRCx)\OTDR (TRCx).xls", StarterReportType.ExcelReportGeneration);
            if (testFiles.All(testFile => testFile.FileType == "OTDR"))
                return GenerateOtdrApplicationReport(reportPath, testFiles);
            return new StarterReportDetails(string.Empty, StarterReportType.ErrorOccured);
        }

        private static StarterReportDetails GenerateOtdrApplicationReport(string reportPath, List<ITestFile> otdrTestFiles)
        {
            // The second output of the generator lookup is not needed here and is discarded.
            StandardReportGenerator standardReportGenrator = StandardReport.GetOtdrReportGenerator(out _);
            Form mainForm = ServiceRepository.MainFormService;

            bool isMultiMeasurement = otdrTestFiles.Count > 1;
            // Application thresholds are applied only around report generation and then reverted.
            // The revert uses the measurement window's selection, not otdrTestFiles.
            OtdrThresholdOperations.ApplyApplicationThresholds();
            var fullReportsList = ApplicationReport.GenerateApplicationReports(otdrTestFiles, standardReportGenrator, mainForm, reportPath, isMultiMeasurement);
            OtdrThresholdOperations.RevertApplicationThresholds(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);

            // Mapping of the results: three reports with MultiReportExist set give ExistingReports
            // with an empty path. Three reports without it give MultiplePdfReportGenerated with
            // the last path. One report gives PdfReportGenerated with that path.
            if (fullReportsList.Count > 1 && ApplicationReport.MultiReportExist)
            {
                return new StarterReportDetails(string.Empty,
                    StarterReportType.ExistingReports);
            }
            if (fullReportsList.Count > 1)
            {
                return new StarterReportDetails(fullReportsList.LastOrDefault(),
                    StarterReportType.MultiplePdfReportGenerated);
            }
            // Zero reports give CancelOperation whether or not cancel was pressed, through this
            // branch or through the final fallback.
            if (fullReportsList.Count == 0 && ApplicationReport.BtnCancelSelected)
            {
                return new StarterReportDetails(string.Empty, StarterReportType.CancelOperation);
            }
            return fullReportsList.Count > 0
                ? new StarterReportDetails(fullReportsList[0], StarterReportType.PdfReportGenerated)
                : new StarterReportDetails(string.Empty, StarterReportType.CancelOperation);
        }

        /// <summary>
        /// Subreports hold their own formula collections, so each one needs the same pass as the
        /// main document.
        /// </summary>
        public void UpdateFormulas(object reportDocument1)
        {
            var document = reportDocument1 as ReportDocument;
            SetFormulaForReportDocument(document);
            foreach (ReportDocument subReport in document.Subreports)
            {
                SetFormulaForReportDocument(subReport);
            }
        }
        /// <summary>
        /// Formulas are matched by their full names, including braces and the @ prefix. Names not
        /// listed below keep their text.
        /// </summary>
        private void SetFormulaForReportDocument(ReportDocument reportDocument)
        {
            FormulaFieldDefinitions formulaFields = reportDocument.DataDefinition.FormulaFields;
            if (formulaFields == null || formulaFields.Count <= 0)
                return;

            for (int index = 0; index < reportDocument.DataDefinition.FormulaFields.Count; ++index)
            {
                switch (reportDocument.DataDefinition.FormulaFields[index].FormulaName)
                {
                    case "{@LengthPre}":
                        reportDocument.DataDefinition.FormulaFields[index].Text =
                          otdrProperties.DistanceAndLengthPrecisionValue.ToString();
                        break;
                    case "{@PulseUnit}":
                        // A baseline of 0 writes the quoted literal ns, and 1 writes m. The quotes
                        // make Crystal treat the value as a string. Any other value leaves the
                        // existing formula text as it is.
                        switch (otdrProperties.PulseBaseLine)
                        {
                            case 0:
                                reportDocument.DataDefinition.FormulaFields[index].Text = "\"ns\"";
                                break;
                            case 1:
                                reportDocument.DataDefinition.FormulaFields[index].Text = "\"m\"";
                                break;
                            default:
                                reportDocument.DataDefinition.FormulaFields[index].Text =
                                  reportDocument.DataDefinition.FormulaFields[index].Text;
                                break;
                        }

                        break;
                    case "{@AttenuationPre}":
                        reportDocument.DataDefinition.FormulaFields[index].Text =
                          otdrProperties.AttenuationPrecisionValue.ToString();
                        break;
                    case "{@LossPre}":
                        reportDocument.DataDefinition.FormulaFields[index].Text =
                          otdrProperties.LossPrecisionValue.ToString();
                        break;
                    case "{@OrlPre}":
                        reportDocument.DataDefinition.FormulaFields[index].Text =
                          otdrProperties.OrlPrecisionValue.ToString();
                        break;
                    case "{@ReflectionPre}":
                        reportDocument.DataDefinition.FormulaFields[index].Text =
                          otdrProperties.ReflectancePrecisionValue.ToString();
                        break;
                    // Maximum reflection uses the same reflectance precision as ordinary
                    // reflection.
                    case "{@MaxReflectionPre}":
                        reportDocument.DataDefinition.FormulaFields[index].Text =
                          otdrProperties.ReflectancePrecisionValue.ToString();
                        break;
                }
            }
        }
        /// <summary>
        /// The selection is rebuilt from the given list before the text-file data writes into
        /// xmlDocument, since that data reads the shared selection.
        /// </summary>
        public void UpdateXmlDocumentForTextFileOutput(
          List<IMeasurement> list,
          XmlDocument xmlDocument)
        {
            CreateBidirectionalMeasurements.SetSelectedMeasurements(list, false, false);
            new OtdrTextFileData().UpdateXmlDocument(xmlDocument);
        }

        /// <summary>
        /// This overload builds nothing and returns null. Table filling is done by the DataSet
        /// overload below.
        /// </summary>
        public DataTable[] BuildReportDataBase(
          List<IMeasurement> measurements) => null;

        public void BuildReportDataBase(
          List<IMeasurement> list,
          DataSet ds,
          List<string> tableList)
        {
            // The selection is refreshed from the measurement window, not from the list parameter.
            CreateBidirectionalMeasurements.SetSelectedMeasurements(ServiceRepository.MeasurementWindowServices.SelectedMeasurements, false, false);
            // The event grid is rebound to list when it has no source yet, or when the selected
            // type is not purely OTDR or BDR. Otherwise it keeps its current source.
            if (EventGrid.CreateInstance().DataSource == null ||
                !OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(ServiceRepository.MeasurementWindowServices.SelectedType))
            {
                EventGrid.CreateInstance().SetDataSource(list);
            }

            // The builder fills ds first, and the probe tables then fill the named tables in that
            // same DataSet.
            new ReportDataBaseBuilder().BuildDb(list, ds, tableList);
            probeOtdrReportData ??= new ProbeOtdrTables(ds);
            probeOtdrReportData.FillTables(tableList, list);
        }
        /// <summary>
        /// Single-direction measurements (AB or BA) count as OTDR, and AB_BA or Bidir count as BDR.
        /// Other directions are ignored. Because Dictionary.Add throws on a duplicate key,
        /// typeLimitData must not already hold "OTDR" or "BDR" keys that get added. For example,
        /// 450 OTDR and 200 BDR on the lower limits add only "OTDR" with 400.
        /// </summary>
        public void SelectedCountExceedsLimit(Dictionary<string, short> typeLimitData)
        {
            int otdrCount = 0;
            int bdrCount = 0;
            CreateBidirectionalMeasurements.SetSelectedMeasurements(ServiceRepository.MeasurementWindowServices.SelectedMeasurements, false, false);
            OtdrBaseFileProcessing.SelectedMeasurements.ForEach(measurement =>
            {
                if (measurement.Direction == MeasurementDirection.AB || measurement.Direction == MeasurementDirection.BA)
                    otdrCount++;
                else if (measurement.Direction == MeasurementDirection.AB_BA || measurement.Direction == MeasurementDirection.Bidir)
                    bdrCount++;
            });
            // A missing feature controller falls through to the lower 400/250 limits.
            if (ServiceRepository.FeatureController != null && ServiceRepository.FeatureController.IsFr64Bit)
            {
                if (otdrCount > 1000)
                {
                    typeLimitData.Add("OTDR", 1000);
                }
                if (bdrCount > 800)
                {
                    typeLimitData.Add("BDR", 800);
                }
            }
            else
            {
                if (otdrCount > 400)
                {
                    typeLimitData.Add("OTDR", 400);
                }
                if (bdrCount > 250)
                {
                    typeLimitData.Add("BDR", 250);
                }
            }
        }
    }
}
