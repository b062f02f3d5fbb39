/*
 * Builds the standard online report for the files selected in the host's file window.
 * GenerateReport first screens out files whose measurements are all FIP 500, then takes the
 * section list and generator from GetFipReportGenerator, which also creates default report
 * settings the first time. It then shows the report dialog. On OK it stores the user's choices in
 * SessionSettings and sends a telemetry event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ProbePlug.Properties;

using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.ProbePlug.Classes
{
    internal static class StandardReport
    {
        internal static void GenerateReport()
        {
            List<ITestFile> selectedFiles = new List<ITestFile>();
            // A true result means the user was told the selection cannot be reported, or chose
            // Cancel. Either way nothing is generated.
            if (AreFip500FilesSelected(selectedFiles))
            {
                return;
            }

            var reportGenerator = GetFipReportGenerator(out var sections);

            // When any selected file is a job file, the dialog gets the whole selection plus the
            // selected measurements.
            if (ServiceRepository.FilesWindowServices.SelectedFiles.Any(file => file is BaseJobFile))
            {
                using var onlineFormWindow = new GenerateOnlineReport(SessionSettings.StandardReportSetting,
                    ServiceRepository.FilesWindowServices.SelectedFiles,
                    ServiceRepository.MainFormService, reportGenerator, sections,
                    ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
                onlineFormWindow.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);

                if (onlineFormWindow.DialogResult != DialogResult.OK)
                {
                    return;
                }

                // Keeps the user's choices, because GetFipReportGenerator only sets defaults while
                // this setting is null.
                SessionSettings.StandardReportSetting = onlineFormWindow.ReportSelection;
                OnlineReportTelemetryOperations();
            }
            else
            {
                // Counts files whose measurements are all FIP 500. If there is at least one, the
                // list filtered by AreFip500FilesSelected is passed instead of the full selection.
                var hasFip500Files = ServiceRepository.FilesWindowServices.SelectedFiles.Count(file =>
                    file.Measurements.All(m => m is Fip500Measurement)) > 0;

                using var onlineFormWindow = new GenerateOnlineReport(SessionSettings.StandardReportSetting,
                    hasFip500Files ? selectedFiles : ServiceRepository.FilesWindowServices.SelectedFiles,
                    ServiceRepository.MainFormService, reportGenerator, sections);
                onlineFormWindow.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);

                if (onlineFormWindow.DialogResult != DialogResult.OK)
                {
                    return;
                }

                SessionSettings.StandardReportSetting = onlineFormWindow.ReportSelection;
                OnlineReportTelemetryOperations();
            }
        }

        /// <summary>
        /// Returns true to stop report generation. It also fills selectedFiles with the selected
        /// files that have at least one measurement of another type.
        /// </summary>
        private static bool AreFip500FilesSelected(List<ITestFile> selectedFiles)
        {
            var overrideWithFip = false;

            // All on an empty sequence is true. So an empty selection, or a selection whose files
            // have no measurements, also shows this error and stops.
            if (ServiceRepository.FilesWindowServices.SelectedFiles.All(file =>
                    file.Measurements.All(m => m is Fip500Measurement)))
            {
                MessageBox.Show(ServiceRepository.GetService<IHaViewControllerServices>().MainForm,
                    Resources.Fip500ApplicationReportError, Application.ProductName, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return true;
            }

            foreach(ITestFile file in ServiceRepository.FilesWindowServices.SelectedFiles)
            {
                //IF ALL measurements of the file are Fip 500 measurements
                if (file.Measurements.All(m => m is Fip500Measurement))
                {
                    // Example: file A has only FIP 500 measurements and file B has a mix. A sets
                    // this flag and is skipped, so only B is added, and the user is asked whether
                    // to go on without A.
                    overrideWithFip = true;
                }
                else
                {
                    //ADD files to selected Files
                    selectedFiles.Add(file);
                }
            }

            if (!overrideWithFip)
            {
                return false;
            }

            using var dialogResult = new MessageDialog(SystemIcons.Question, Application.ProductName, Resources.Fip500InformationMessage,
                Resources.Cancel, new[] { Resources.OK, Resources.Cancel });
            dialogResult.ShowDialog(ServiceRepository.GetService<IHaViewControllerServices>().MainForm);

            // Cancel aborts. The other button returns false, and generation continues with only
            // the files added above.
            if (dialogResult.SelectedButtonText.Equals(Resources.Cancel))
            {
                return true;
            }

            return false;
        }

        private static void OnlineReportTelemetryOperations()
        {
            // The counts are derived from the measurements selected in the measurement window, not
            // from the files in the dialog.
            Utilities.GetMeasurementCounts(ServiceRepository.MeasurementWindowServices.SelectedMeasurements, out var measurementFilesAndMeasurementCounts);

            ServiceRepository.FastReporterHaService.GetService<ITelemetryClient>().TrackEventByMeasurement("Application / Online Report", measurementFilesAndMeasurementCounts, null, null);
        }

        internal static StandardReportGenerator GetFipReportGenerator(out Dictionary<string, bool> sections)
        {
            // Rebuilt on every call with all six sections switched on. It is passed out so the
            // dialog can list the sections.
            sections = new Dictionary<string, bool>
            {
                {Resources.GeneralInformation, true},
                {Resources.LocationInfo, true},
                {CommonResources.Identifiers, true},
                {CommonResources.TestParameter, true},
                {Resources.FIPResults, true},
                {Resources.PowerMeterResults,true}
            };

            // Defaults are set only once per session. Later calls keep the user's saved choices.
            if (SessionSettings.StandardReportSetting != null) //RETURN standard report generator
            {
                return new OnlineFipReport();
            }

            //ELSE SET REPORT SETTING DEFAULT VALUES
            SessionSettings.StandardReportSetting = new ReportDetails();

            List<string> reportTypes = new List<string> { "PDF", "MHTML" };

            // Sections are copied only when the new ReportDetails leaves them null. Because it is
            // a copy, later edits do not change the sections dictionary passed out.
            if (SessionSettings.StandardReportSetting.ReportSections == null)
            {
                SessionSettings.StandardReportSetting.ReportSections = new Dictionary<string, bool>(sections);
            }

            SessionSettings.StandardReportSetting.SupportedFileTypes = reportTypes;
            SessionSettings.StandardReportSetting.LocationSelection = SaveLocation.SourceLocation;

            // Both paths return the same generator type. Only the settings setup differs.
            return new OnlineFipReport();
        }
    }
}
