/*
 * Exports job measurements through the plugin that handles their measurement type.
 * GetSaveFileExportDialog builds a Save As dialog from a measurement's job details.
 * ExportJobMeasurement then stores the chosen folder in the application settings and passes the
 * file to the plugin; that stored folder becomes the dialog's starting folder next time.
 * ExportJobMeasurements groups a batch by test file and has each matching plugin save each file
 * once with the given save options.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.PlugOperations;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication.FileSaveAsOperation
{
    internal static class FileSaveOperations
    {
        internal static void ExportJobMeasurement(IMeasurement measurement, string fileName)
        {
            // Only job files are exported: the file type must be "JOB" in any letter case, or the
            // test file a BaseLocalJobFile, and job details must be present. Otherwise nothing is
            // saved and the folder setting is left unchanged.
            if ((!measurement.TestFile.FileType.Equals("JOB", System.StringComparison.InvariantCultureIgnoreCase) && !(measurement.TestFile is BaseLocalJobFile))
                || measurement.JobFileDetails == null)
                return;

            Settings.Default.TestFlow_ExportJobFilePath = Path.GetDirectoryName(fileName);
            string measurementType = measurement.MeasurementType;

            // Plugins are looked up by measurement type, and "iOLM BDR" (exact, case-sensitive
            // match) is served by the plugin registered for "iOLM".
            if (measurement.MeasurementType.Equals("iOLM BDR"))
                measurementType = "iOLM";

            IUiPlugService plugin = FastReporterHaServices.CreateInstance().GetService<PluginManager>().
                GetPlugBySupportedMeasurementType(measurementType);

            if (plugin != null) {
                plugin.SaveFileServices.SaveJobFileAs(measurement, Settings.Default.TestFlow_ExportJobFilePath, fileName);
            }

        }

        /// <summary>
        /// Joins the entries with "|" in list order, the separator Windows Forms file filters use;
        /// for example ["Job|*.job", "All|*.*"] gives "Job|*.job|All|*.*". A null or empty list
        /// yields an empty string.
        /// </summary>
        internal static string GetFilterString(List<string> supportedExtensions)
        {
            string filterString = string.Empty;
            if (supportedExtensions != null && supportedExtensions.Count > 0) {
                foreach (string extension in supportedExtensions) {
                    if (string.IsNullOrEmpty(filterString))
                        filterString = extension;
                    else
                        filterString = filterString + "|" + extension;
                }
            }
            return filterString;
        }

        internal static SaveFileDialog GetSaveFileExportDialog(IMeasurement measurement)
        {
            string filter = GetFilterString(measurement.JobFileDetails.SaveAsSupportedExtensions);
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            if (!string.IsNullOrEmpty(filter))
                saveFileDialog.Filter = filter;

            // With AddExtension off, the dialog does not append DefaultExt to a name typed without
            // an extension.
            saveFileDialog.AddExtension = false;
            string extenstion = GetFileExtension(measurement);
            saveFileDialog.DefaultExt = extenstion;
            saveFileDialog.Title = Ralsanex.FastReporter.Common.Properties.Resources.SaveAs;
            saveFileDialog.InitialDirectory = Settings.Default.TestFlow_ExportJobFilePath;
            // The suggested name is the test identifier name. The dialog is only configured here,
            // and showing it is left to the caller.
            saveFileDialog.FileName = measurement.JobFileDetails.TestIdentifierName;

            return saveFileDialog;
        }

        private static string GetFileExtension(IMeasurement measurement)
        {
            // Maps the job file's extension to the one offered for saving: "a.json" gives
            // ".oltsx", while "a.json.gz" yields ".gz" from Path.GetExtension, which is mapped to
            // ".json.gz". Any other extension, including an empty one, is returned unchanged.
            string defaultExtension = Path.GetExtension(measurement.JobFileDetails.FilePath);
            if (defaultExtension == ".json") {
                return ".oltsx";
            }
            if (defaultExtension.Equals(".gz")) {
                return ".json.gz";
            }

            return defaultExtension;
        }

        internal static void ExportJobMeasurements(List<IMeasurement> measurements, SaveOptions saveOptions)
        {
            // Maps each test file to the distinct plugins that must save it, so a file shared by
            // several measurements of one type is saved once per plugin rather than once per
            // measurement.
            Dictionary<ITestFile, List<IUiPlugService>> dictPlugin = new Dictionary<ITestFile, List<IUiPlugService>>();
            foreach (var measurement in measurements) {
                if (measurement.TestFile.FileType.Equals("JOB", System.StringComparison.InvariantCultureIgnoreCase) || (measurement.TestFile is BaseLocalJobFile)) {
                    string measurementType = measurement.MeasurementType;

                    if (measurement.MeasurementType.Equals("iOLM BDR"))
                        measurementType = "iOLM";

                    IUiPlugService plugin = FastReporterHaServices.CreateInstance().GetService<PluginManager>().
                        GetPlugBySupportedMeasurementType(measurementType);

                    if (plugin != null) {
                        if (!dictPlugin.ContainsKey(measurement.TestFile))
                            dictPlugin.Add(measurement.TestFile, new List<IUiPlugService>() { plugin });
                        else if (!dictPlugin[measurement.TestFile].Contains(plugin))
                            dictPlugin[measurement.TestFile].Add(plugin);
                    }

                }
            }

            foreach (var job in dictPlugin) {
                foreach (var plugin in job.Value) {
                    plugin.SaveFileServices.SaveJobFileAs(job.Key, saveOptions);
                }
            }
        }

    }
}
