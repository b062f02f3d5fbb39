/*
 * Opens the online report dialog for the files selected in the files window. On first use it
 * creates default report settings, and whatever the user accepts is kept in SessionSettings for
 * the next run. When any selected file is a job file, the selected measurements are passed to the
 * dialog too. Accepting the dialog also sends a telemetry event with the measurement counts.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.OltsPlug.Properties;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OltsPlug.Classes
{
    internal static class StandardReport
    {
        internal static void GenerateReport()
        {
            var standardReportGenerator = GetOltsReportGenerator(out var sections);
            var selectedFiles = ServiceRepository.FilesWindowServices.SelectedFiles;
            // Job files get the constructor overload that also takes the selected measurements;
            // any other selection uses the one without them.
            if (selectedFiles.Any(file => file is BaseJobFile))
            {
                using (var reportGenerator = new GenerateOnlineReport(
                           SessionSettings.StandardReportSetting,
                           ServiceRepository.FastReporterHaService
                               .GetService<IFileWindowServices>().SelectedFiles,
                           ServiceRepository.HaViewControllerService.MainForm,
                           standardReportGenerator,
                           sections, ServiceRepository.MeasurementWindowService.SelectedMeasurements))
                {
                    reportGenerator.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                    // Only an OK result replaces the stored settings and sends telemetry, so
                    // cancelling keeps the previous choices.
                    if (reportGenerator.DialogResult == DialogResult.OK)
                    {
                        SessionSettings.StandardReportSetting = reportGenerator.ReportSelection;
                        OnlineReportTelemetryOperations();
                    }
                }

                // Returning here keeps the second dialog from opening after the job-file one.
                return;
            }

            using (var reportGenerator = new GenerateOnlineReport(
                       SessionSettings.StandardReportSetting,
                       ServiceRepository.FastReporterHaService
                           .GetService<IFileWindowServices>().SelectedFiles,
                       ServiceRepository.HaViewControllerService.MainForm,
                       standardReportGenerator,
                       sections))
            {
                reportGenerator.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                if (reportGenerator.DialogResult == DialogResult.OK)
                {
                    SessionSettings.StandardReportSetting = reportGenerator.ReportSelection;
                    OnlineReportTelemetryOperations();
                }
            }
        }

        private static void OnlineReportTelemetryOperations()
        {
            // Counts the selected measurements so that the "Application / Online Report" event is
            // tracked with those counts.
            Utilities.GetMeasurementCounts(ServiceRepository.MeasurementWindowService.SelectedMeasurements, out var measurementCounts);
            ServiceRepository.FastReporterHaService.GetService<ITelemetryClient>().TrackEventByMeasurement(
                "Application / Online Report",
                measurementCounts);
        }

        /// <summary>
        /// Returns a new OnlineReport as the generator, and sections is always empty. The stored
        /// settings get defaults only while none exist, so accepted settings survive later calls.
        /// </summary>
        internal static StandardReportGenerator GetOltsReportGenerator(out Dictionary<string, bool> sections)
        {
            sections = new Dictionary<string, bool>();
            if (SessionSettings.StandardReportSetting == null)
            {
                SessionSettings.StandardReportSetting = new ReportDetails();
                var supportedType = new List<string>
                {
                    "PDF",
                    "XML",
                    "TXT",
                    "CSV"
                };

                if (SessionSettings.StandardReportSetting.ReportSections == null)
                {
                    // Copies the empty sections dictionary, so the stored settings do not share an
                    // instance with the one returned through sections.
                    SessionSettings.StandardReportSetting.ReportSections = new Dictionary<string, bool>(sections);
                }

                SessionSettings.StandardReportSetting.SupportedFileTypes = supportedType;
                // The defaults are PDF, XML, TXT and CSV output, saved to
                // SaveLocation.SourceLocation.
                SessionSettings.StandardReportSetting.LocationSelection = SaveLocation.SourceLocation;
            }

            return new OnlineReport();
        }
    }
}
