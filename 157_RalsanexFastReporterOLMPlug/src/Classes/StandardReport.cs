/*
 * Runs the online standard report for the current selection. It obtains an OnlineOlmReport
 * generator, and when no session report setting exists it first seeds one with default sections,
 * PDF output and the source location. Selected job files take priority and are passed to the
 * GenerateOnlineReport dialog with the selected measurements. Otherwise the selected OLM
 * measurements' test files are used, unless one is a config measurement. After an OK result the
 * chosen selection replaces the session setting and a telemetry event is sent.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Forms;
using Ralsanex.FastReporter.iOLM.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.iOLM.Properties;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    /// <summary>
    /// Standard Report
    /// </summary>
    internal static class StandardReport
    {
        /// <summary>
        /// Returns early after the job-file branch, so the measurement branch runs only when no
        /// selected file is a BaseJobFile.
        /// </summary>
        internal static void GenerateReport()
        {
            Dictionary<string, bool> sections;
            var reportGenerator = GetOlmReportGenerator(out sections);

            if (ServiceRepository.FilesWindowServices.SelectedFiles.Any(file => file is BaseJobFile))
            {
                using (var reportGenerationDialog = new GenerateOnlineReport(SessionSettings.StandardReportSetting, ServiceRepository.FilesWindowServices.SelectedFiles, ServiceRepository.MainformService, reportGenerator, sections, ServiceRepository.MeasurementWindowServices.SelectedMeasurements))
                {
                    reportGenerationDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                    if (reportGenerationDialog.DialogResult == DialogResult.OK)
                    {
                        SessionSettings.StandardReportSetting = reportGenerationDialog.ReportSelection;
                        OnlineReportTelemetryOperations();
                    }
                }

                return;
            }

            // Config measurements have no report here, so the user is warned and nothing is shown.
            if (OlmBaseFileProcessing.SelectedOlmMeasurements.Any(measurement => measurement.MeasurementType.Equals(Resources.MeasurementTypeIOLM_Config)))
            {
                MessageBox.Show(Resources.Message_ApplicationReportForConfigFiles, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using (var reportGenerationDialog = new GenerateOnlineReport(SessionSettings.StandardReportSetting, OlmBaseFileProcessing.SelectedOlmMeasurements.Select(measurement => measurement.TestFile).ToList(), ServiceRepository.MainformService, reportGenerator, sections))
            {
                reportGenerationDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                // Cancel leaves the session setting unchanged and sends no telemetry.
                if (reportGenerationDialog.DialogResult != DialogResult.OK)
                {
                    return;
                }

                SessionSettings.StandardReportSetting = reportGenerationDialog.ReportSelection;
                OnlineReportTelemetryOperations();
            }
        }

        /// <summary>
        /// Sends measurement counts taken from the measurement window's selection, not from the
        /// list passed to the dialog.
        /// </summary>
        private static void OnlineReportTelemetryOperations()
        {
            var option = new Dictionary<string, double>();
            Utilities.GetMeasurementCounts(ServiceRepository.MeasurementWindowServices.SelectedMeasurements, out option);
            ServiceRepository.FastReporterHaService.GetService<ITelemetryClient>().TrackEventByMeasurement("Application / Online Report", option, null, null);
        }

        /// <summary>
        /// The sections out value always holds the same defaults, with only Diagnostic on, whatever
        /// the saved settings contain.
        /// </summary>
        internal static StandardReportGenerator GetOlmReportGenerator(out Dictionary<string, bool> sections)
        {
            sections = new Dictionary<string, bool>
            {
                {Resources.OTDRGraph, false},
                {Resources.FiberSection, false},
                {Resources.Diagnostic, true},
                {Resources.CumulativeLoss, false},
            };

            // An existing setting is kept as is, so its sections are not re-seeded here.
            if (SessionSettings.StandardReportSetting == null)
            {
                SessionSettings.StandardReportSetting = new ReportDetails();
                var supportedFileTypes = new List<string>
                {
                    "PDF"
                };
                // Seeds sections only if the new ReportDetails has none, copying the defaults so
                // later edits do not change the sections dictionary returned to the caller.
                if (SessionSettings.StandardReportSetting.ReportSections == null)
                {
                    SessionSettings.StandardReportSetting.ReportSections = new Dictionary<string, bool>(sections);
                }

                SessionSettings.StandardReportSetting.SupportedFileTypes = supportedFileTypes;
                SessionSettings.StandardReportSetting.LocationSelection = SaveLocation.SourceLocation;
            }

            // A new generator is returned on every call, so its artifact state is never shared
            // between reports.
            return new OnlineOlmReport();
        }
    }
}
