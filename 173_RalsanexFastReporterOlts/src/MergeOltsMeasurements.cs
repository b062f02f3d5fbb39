/*
 * Merges several measurements into one optical file that the user picks in a save dialog.
 * GetSaveFileDialog takes the default name and folder from the first measurement.
 * MergeOpmMeasurements sets a filter for the type, shows the dialog and passes the chosen path to
 * SaveOpmOpticalFile. SaveOpmOpticalFile collects the Measure objects into one OpticalData and
 * writes them with a SerializeLightFactory. An optional callback wraps that write, so the caller
 * can act just before and after it.
 */
using Ralsanex.Kernos.Optical;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Oltsx;
using Ralsanex.Umm;
using Ralsanex.Umm.Factory.Loader;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Olts
{
    public class MergeOltsMeasurements
    {
        /// <summary>
        /// Asks for a target file and saves every measurement into one file. Returns false if the
        /// dialog is cancelled or the type is neither "OPM" nor "OLTS". A plug-in that holds values otherwise than
        /// its file does hands them back around the save (saveOpticalData).
        /// </summary>
        public static bool MergeOpmMeasurements(List<IMeasurement> measurements, string measureType, IFileWindowServices filesWindowServices, Action<OpticalData, Action> saveOpticalData = null)
        {
            // The dialog's name and folder are read from measurements[0], so the list must hold at
            // least one item or this call throws.
            var saveFileDialog = GetSaveFileDialog(measurements, measureType, filesWindowServices);
            // For a type other than "OPM" or "OLTS" no filter is set and the dialog still opens,
            // but the method returns false whatever the user picks.
            if (measureType == "OPM")
            {
                saveFileDialog.Filter = Properties.Resource.OPMFilesFilter;
            }
            else if (measureType == "OLTS")
            {
                saveFileDialog.Filter = Properties.Resource.OLTSFilesFilter;
            }
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (measureType == "OPM")
                {
                    return SaveOpmOpticalFile(measurements, saveFileDialog, saveOpticalData);
                }
                else if (measureType == "OLTS")
                {
                    // Both types take the same save path, so the file content does not depend on
                    // the type; only the dialog filter differs.
                    return SaveOpmOpticalFile(measurements, saveFileDialog, saveOpticalData);
                }
            }
            return false;
        }

        private static bool SaveOpmOpticalFile(List<IMeasurement> measurements, SaveFileDialog saveFileDialog, Action<OpticalData, Action> saveOpticalData)
        {
            OpticalData mergedOpticalData = new OpticalData();
            // Entries whose reader object is not a Measure are skipped without notice; if none
            // qualify, an OpticalData with no measures is still written.
            foreach (IMeasurement measurement in measurements)
            {
                Measure measure = measurement.MeasurementReaderObject as Measure;
                if (measure != null)
                {
                    mergedOpticalData.Measures.Add(measure);
                }
            }
            IOpticalFileFactory serializeLightFactory = new SerializeLightFactory();
            serializeLightFactory.SetFilePath(saveFileDialog.FileName);
            bool saved = false;
            (saveOpticalData ?? ((data, save) => save()))(mergedOpticalData, () => saved = serializeLightFactory.SaveOpticalFile(mergedOpticalData));
            return saved;
        }

        public static SaveFileDialog GetSaveFileDialog(List<IMeasurement> measurements, string measureType, IFileWindowServices filesWindowServices)
        {
            var saveFileDialog = new SaveFileDialog { OverwritePrompt = true, DefaultExt = "oltsx" };
            // A single selected JOB file names the output after that test file. Any other
            // selection uses the first identifier field's display value, and falls back to
            // "Unnamed" when that is null or empty.
            if (filesWindowServices.SelectedFiles.Count == 1 && filesWindowServices.SelectedType == "JOB")
            {
                saveFileDialog.FileName = Path.GetFileNameWithoutExtension(measurements[0].TestFile.FileName);
            }
            else
            {
                // Fields[0] is indexed directly, so the Identifiers group must hold at least one
                // field; the ?. only covers a null entry at that position.
                var fileName = measurements[0].MeasurementData[FastReporter.Common.Properties.Resources.Identification]
                                  .GroupsList[FastReporter.Common.Properties.Resources.Identifiers].Fields[0]?.DisplayValue;

                if (string.IsNullOrEmpty(fileName))
                {
                    fileName = "Unnamed";
                }
                saveFileDialog.FileName = fileName;
            }
            // The starting folder is always the first measurement's directory, whichever naming
            // branch ran.
            saveFileDialog.InitialDirectory = Path.GetDirectoryName(measurements[0].TestFile.FileName);

            return saveFileDialog;
        }
    }
}
