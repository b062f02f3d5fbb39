/*
 * Imports and exports the edited unbalanced splitter definitions of the first selected measurement
 * as CSV. On import, the file picked in an open dialog is read line by line, and each row after
 * the header is parsed into a new collection named after the file. That collection is validated as
 * a whole, and only then is it attached to the measurement, the splitter field reset and the
 * summary and thresholds pages refreshed. On export, the current collection is handed to the
 * configuration service, which writes it. Parse, validation and exception failures end in an error
 * box built from the returned message.
 */
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.OLMPlug.UI;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Resources = Ralsanex.FastReporter.iOLM.Properties.Resources;
using FrResources = Ralsanex.FastReporter.Common.Properties.Resources;
using System.Text.RegularExpressions;
using Ralsanex.FastReporter.ContractLayer;
using System.Collections.Generic;

using Ralsanex.Catalog.Olm;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Olm;


namespace Ralsanex.FastReporter.OLMPlug {
    internal static class EditableUnbalancedSplitter {

        /// <summary>
        /// Shows the open dialog owned by the main form and reports the outcome. The test file is
        /// flagged as modified only after a successful import, so a cancelled or failed import
        /// leaves that flag untouched. It reads element 0 of the selected measurements, so at least
        /// one must be selected.
        /// </summary>
        internal static void ImportEditableUnbalancedSplitterCsv() {
            using (OpenFileDialog openFileDialog = new OpenFileDialog()) {
                openFileDialog.Title = Resources.Title_ImportCsv;
                openFileDialog.Multiselect = false;
                openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                openFileDialog.Filter = "CSV (*.csv)|*.csv";
                // Receives the error text from the import or from the I/O handler; on success it
                // is never shown.
                string selection = string.Empty;
                try {
                    DialogResult result = openFileDialog.ShowDialog(ServiceRepository.FastReporterHaService.GetService<MainForm>());
                    // Cancelling or closing the dialog returns silently with no message.
                    if (result != DialogResult.OK) { return; }
                    if (ImportEditedUnbalancedSplitterCollection(ServiceRepository.MeasurementWindowServices.SelectedMeasurements[0],
                                                                 Path.GetFullPath(openFileDialog.FileName),
                                                                 out selection)) {
                        MessageBox.Show(ServiceRepository.FastReporterHaService.GetService<MainForm>(),
                                        FrResources.ImportCsv,
                                        Application.ProductName,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                        ((ITestFile)(ServiceRepository.MeasurementWindowServices.SelectedMeasurements[0].TestFile)).IsModified = true;
                    }
                    else {
                        MessageBox.Show(ServiceRepository.FastReporterHaService.GetService<MainForm>(),
                                        selection,
                                        Application.ProductName,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    }
                } catch (Exception ex) {
                    // Any exception thrown by the import is turned into a user message for the
                    // chosen path by the shared I/O handler.
                    IoOperations.HandleIoException(ex, openFileDialog.FileName, out selection);
                    MessageBox.Show(ServiceRepository.FastReporterHaService.GetService<MainForm>(),
                                    selection,
                                    Application.ProductName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Returns true only when every data row parses and the full collection validates;
        /// otherwise message carries the failure text. The measurement is changed only at the very
        /// end, so a rejected file never leaves it half updated.
        /// </summary>
        private static bool ImportEditedUnbalancedSplitterCollection(IMeasurement selectedMeasurement, string targetFilePath, out string message) {

            // Only a reader object that is an OlmMeasurement can take the splitters; anything else
            // fails with the invalid-file text.
            OlmMeasurement olmMeasurement = selectedMeasurement.MeasurementReaderObject as OlmMeasurement;

            if (olmMeasurement == null) {
                message = FrResources.InvalidFile;
                return false;
            }

            bool bIsSuccess = true;
            message = string.Empty;
            // The collection takes the file name without extension, so importing a file named
            // Site1.csv gives the collection name Site1.
            EditedUnbalancedSplitterCollection importedEditedUnbalancedSplitters = new EditedUnbalancedSplitterCollection { CollectionName = Path.GetFileNameWithoutExtension(targetFilePath) };

            OlmTestConfigurationService configurationHelper = new OlmTestConfigurationService();
            try {
                using (StreamReader fileReader = new StreamReader(targetFilePath)) {
                    // The first line is read and discarded as the header row; a file with only a
                    // header gives an empty collection, which still goes on to validation.
                    fileReader.ReadLine();
                    // The loop stops after the first row that fails to parse: with a header and
                    // three rows where the second is bad, the third is never read and message
                    // keeps the parser's text for row two.
                    while (!fileReader.EndOfStream & bIsSuccess) {
                        string dataLine = fileReader.ReadLine();
                        // message is overwritten on every row, so after a clean read it holds
                        // whatever the last successful parse left there.
                        EditedUnbalancedSplitter editedUnbalancedSplitter = configurationHelper.ParseEditedUnbalancedSplitter(dataLine, out message);
                        if (editedUnbalancedSplitter != null) {
                            importedEditedUnbalancedSplitters.Add(editedUnbalancedSplitter);
                        } else {
                            bIsSuccess = false;
                        }
                    }
                    fileReader.Close();
                }
            } catch (Exception ex) {
                // A read or parse exception is reported through its own message instead of being
                // rethrown to the caller.
                bIsSuccess = false;
                message = ex.Message;
            }

            if (!bIsSuccess) {
                return false;
            }

            // Validation looks at the collection as a whole, after every row has parsed, and lists
            // its problems in errorMessages.
            bIsSuccess &= configurationHelper.ValidateEditedUnbalancedSplitterDefinition(importedEditedUnbalancedSplitters, out List<string> errorMessages);

            if (bIsSuccess) {
                UpdateMeasurementOnImport(selectedMeasurement, olmMeasurement, importedEditedUnbalancedSplitters);
            } else {
                // Only the first validation message is returned; an empty list yields an empty
                // message even though the import failed.
                message = errorMessages.Count > 0 ? errorMessages.First() : string.Empty;
            }

            return bIsSuccess;
        }

        /// <summary>
        /// Applies an accepted collection. The measurement's topology is cleared and the new
        /// definitions replace its edited splitters, while the wrapper's unbalanced splitter data
        /// is reset. The splitter-type field is then set back to the standard type before the open
        /// pages are redrawn.
        /// </summary>
        private static void UpdateMeasurementOnImport(IMeasurement selectedMeasurement, OlmMeasurement olmMeasurement, EditedUnbalancedSplitterCollection editedUnbalancedSplitters) {

            olmMeasurement.Topology = null;
            olmMeasurement.EditedUnbalancedSplitters = editedUnbalancedSplitters;
            ((OlmMeasurment)selectedMeasurement).UnbalancedSplitters = null;

            // The field is named SplitterType and carries the standard splitter type text as both
            // of its values; UpdateMeasurements applies it to the selected measurement.
            Field field = new Field("SplitterType", FrResources.StandardSplitterType, FrResources.StandardSplitterType);
            ((OlmMeasurment)selectedMeasurement).UpdateMeasurements(field);

            // Each page is refreshed only when the result window returns one; the null-conditional
            // call skips a missing page.
            OlmSummaryTabPage measurementTabPage = (OlmSummaryTabPage)ServiceRepository.GetService<IResultWindowServices>().GetTabPage(FrResources.Summary);
            measurementTabPage?.UpdateTabPage(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);

            Classes.UI.Pages.ThresholdsTabPage thresholdsTabPage = (Classes.UI.Pages.ThresholdsTabPage)(ServiceRepository.GetService<IResultWindowServices>().GetTabPage("OLM ThresholdTabPage"));
            thresholdsTabPage?.UpdateTabPage(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
        }

        /// <summary>
        /// Writes the first selected measurement's edited splitter collection to the file chosen in
        /// a save dialog. The dialog is shown outside the try block, so only the export and its
        /// follow-up steps lead to the error box.
        /// </summary>
        internal static void ExportEditableUnbalancedSplitterCsv() {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog()) {
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            saveFileDialog.Filter = "CSV (*.csv)|*.csv";
            saveFileDialog.Title = Resources.Title_ExportCsv;
            string selection = string.Empty;

            DialogResult result = saveFileDialog.ShowDialog(ServiceRepository.FastReporterHaService.GetService<MainForm>());
            if (result != DialogResult.OK) { return; }
            try {
                IMeasurement selectedMeasurement = ServiceRepository.MeasurementWindowServices.SelectedMeasurements[0];
                OlmTestConfigurationService configReader = new OlmTestConfigurationService();
                OlmMeasurement olmMeasurement = selectedMeasurement.MeasurementReaderObject as OlmMeasurement;

                // A measurement whose reader is not an OlmMeasurement ends the export without any
                // message.
                if (olmMeasurement == null) { return; }

                // The configuration service writes the file; when it returns false, it puts its
                // error text in selection.
                bool isValid = configReader.ExportEditedUnbalancedSplitterCollection(olmMeasurement.EditedUnbalancedSplitters, saveFileDialog.FileName, out selection);
                if (isValid) {
                    // The saved file is opened with Process.Start only when its name matches the
                    // letters-and-digits pattern. A name that does not match returns here, before
                    // the test file is marked modified.
                    if (!string.IsNullOrEmpty(saveFileDialog.FileName)) {
                        Regex regex = new Regex(@"^[a-zA-Z0-9]+$");
                        if (!regex.IsMatch(saveFileDialog.FileName)) {
                            return;
                        }
                        System.Diagnostics.Process.Start(saveFileDialog.FileName);
                    }
                    ((ITestFile)(ServiceRepository.MeasurementWindowServices.SelectedMeasurements[0].TestFile)).IsModified = true;
                }
                else {
                    MessageBox.Show(ServiceRepository.FastReporterHaService.GetService<MainForm>(),
                                    selection,
                                    Application.ProductName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            } catch (Exception ex) {
                // The same shared handler as the import turns the exception into the text shown
                // for the chosen path.
                IoOperations.HandleIoException(ex, saveFileDialog.FileName, out selection);
                MessageBox.Show(ServiceRepository.FastReporterHaService.GetService<MainForm>(),
                                selection,
                                Application.ProductName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            }
        }
    }
}
