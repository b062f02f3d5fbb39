/*
 * Opens the standard online report dialog for the selected files and keeps the user's report
 * choices in the session settings. GenerateReport first gets the report generator and the default
 * sections from GetOtdrReportGenerator, which also creates the session settings on first use. It
 * then shows the dialog, and on OK stores the chosen settings and sends a telemetry event with
 * measurement counts. Selections with a job file also pass the selected measurements. Other
 * selections apply the application thresholds around the dialog and revert them afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Ralsanex.FastReporter.Common.UI.Controls.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ReportsClasses
{
    internal static class StandardReport
    {
        internal static void GenerateReport()
        {
            Dictionary<string, bool> reportSections;
            StandardReportGenerator reportGenerator = GetOtdrReportGenerator(out reportSections);

            // If any selected file is a job file, the dialog also receives the selected
            // measurements and the thresholds are left untouched.
            if (ServiceRepository.FilesWindowServices.SelectedFiles.Any(file => file is BaseJobFile))
            {
                using (GenerateOnlineReport reports = new GenerateOnlineReport(SessionSettings.StandardReportSetting, ServiceRepository.FilesWindowServices.SelectedFiles, ServiceRepository.MainFormService, reportGenerator, reportSections, ServiceRepository.MeasurementWindowServices.SelectedMeasurements))
                {
                    reports.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);

                    if (reports.DialogResult == DialogResult.OK)
                    {
                        SessionSettings.StandardReportSetting = reports.ReportSelection;
                        OnlineReportTelemetryOperations();
                    }
                }
            }
            else
            {
                using (GenerateOnlineReport reports = new GenerateOnlineReport(SessionSettings.StandardReportSetting, ServiceRepository.FilesWindowServices.SelectedFiles, ServiceRepository.MainFormService, reportGenerator, reportSections))
                {
                    // Thresholds are applied before the dialog and reverted after it whatever its
                    // result, so they are in force only while the dialog is open.
                    OtdrThresholdOperations.ApplyApplicationThresholds();
                    reports.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);

                    if (reports.DialogResult == DialogResult.OK)
                    {
                        SessionSettings.StandardReportSetting = reports.ReportSelection;
                        OnlineReportTelemetryOperations();
                    }
                    OtdrThresholdOperations.RevertApplicationThresholds(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
                }
            }
        }


        /// <summary>
        /// Counts the selected measurements into properties and sends them with the online report
        /// event.
        /// </summary>
        private static void OnlineReportTelemetryOperations()
        {
            Dictionary<string, double> properties;

            Common.Utilities.GetMeasurementCounts(ServiceRepository.MeasurementWindowServices.SelectedMeasurements, out properties);

            ServiceRepository.FastReporterHaService.GetService<ITelemetryClient>().TrackEventByMeasurement("Application / Online Report", properties, null, null);
        }

        internal static StandardReportGenerator GetOtdrReportGenerator(out Dictionary<string, bool> sections)
        {
            // Every section starts enabled; the dictionary is built fresh on each call and handed
            // back through the out parameter.
            sections = new Dictionary<string, bool>()
            {
                {Otdr.Properties.Resource.GlobalPF,true},
                {Otdr.Properties.Resource.GeneralInformation,true},
                {Common.Properties.Resources.Locations,true},
                {Otdr.Properties.Resource.Results,true},
                {Otdr.Properties.Resource.Graph,true},
                {Otdr.Properties.Resource.MarkersTabText,true},
                {Otdr.Properties.Resource.OtdrEventTable,true},
                {Otdr.Properties.Resource.MacrobendTable,true},
                {Otdr.Properties.Resource.PFThresholds,true},
                {Otdr.Properties.Resource.TestParameter,true},
                {Otdr.Properties.Resource.TestSettings,true}
            };

            // Session settings are created only the first time; later calls keep the user's saved
            // choices.
            if (SessionSettings.StandardReportSetting == null)
            {
                SessionSettings.StandardReportSetting = new ReportDetails();
                List<string> supportedFileFormats = new List<string>() { "PDF", "XML" };
                if (SessionSettings.StandardReportSetting.ReportSections == null)
                {
                    // The sections are copied, so later changes to the saved settings do not touch
                    // the dictionary returned through sections.
                    SessionSettings.StandardReportSetting.ReportSections = new Dictionary<string, bool>(sections);
                }

                SessionSettings.StandardReportSetting.SupportedFileTypes = supportedFileFormats;
                SessionSettings.StandardReportSetting.LocationSelection = SaveLocation.SourceLocation;
            }

            // A new generator object is returned on every call.
            return new OnlineOtdrReport();
        }
    }
}
