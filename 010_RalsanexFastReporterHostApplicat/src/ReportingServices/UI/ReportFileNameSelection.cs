/*
 * Lets the user choose output file names for a batch of report exports, one per file-name pattern,
 * and then runs those exports. A grid shows one row per pattern, with the pair's key pattern on
 * top. Its first column holds an identifier. The remaining columns show either each pattern's
 * measurement file names (the default mode) or, in custom mode, a single editable name column.
 * GenerateReport turns the grid into an identifier-to-name map and calls StartExport once per
 * pattern. StartExport handles overwrite and error prompts and hands the path to ExportReport,
 * which uses either the Excel template exporter or ReportGenerator. The CancelAll and
 * isReportCreated flags stop the remaining exports once the user cancels or an I/O or access error
 * occurs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FastReporter.BL.ReportingService;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.BusinessServices.UIController;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.LibraryLinks.Library;
using Ralsanex.FastReporter.ContractLayer.Providers.UIController;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.ReportingServices.Settings;
using Ralsanex.FastReporter.HostApplication.UIConroller;
using Ralsanex.FastReporter.Common;
using System.Linq;
using System.Threading;
using System.Globalization;

namespace Ralsanex.FastReporter.HostApplication.ReportingServices.UI
{
    internal sealed class ReportFileNameSelection : BaseForm
    {
        /// <summary>
        /// The key pattern first, then the pair's other patterns in order, so index k here matches
        /// grid row k.
        /// </summary>
        private readonly List<ReportFileNamePattern> total;
        /// <summary>
        /// Written by the Excel template validation in the constructor and passed unchanged to
        /// every Excel export.
        /// </summary>
        private readonly bool isNs;
        /// <summary>
        /// Extension taken from the configured report file name, dot included, and appended to
        /// every exported file name.
        /// </summary>
        private readonly string extension;
        private readonly char[] invalidFileChars;
        /// <summary>
        /// Set when an I/O or access error ends an export; GenerateReport then skips all remaining
        /// patterns.
        /// </summary>
        private bool isReportCreated;
        private readonly ReportSettings settings;
        private readonly FastReporterHaServices fastReporterHaServices =FastReporterHaServices.CreateInstance();
        /// <summary>
        /// True only when the template is Excel and validated without throwing; false for every
        /// other template type.
        /// </summary>
        private readonly bool isExcelOpen;
        /// <summary>
        /// Last file column clicked; starts at 1, the first file column, because column 0 holds
        /// identifiers.
        /// </summary>
        private int columnCellIndex = 1;
        /// <summary>
        /// Set after the single-pattern invalid-template message so it is shown only once per form.
        /// </summary>
        private bool isMessageShown = false;
        /// <summary>
        /// Button text chosen in the multi-pattern invalid-template dialog; once it equals OK to
        /// all, that dialog is no longer shown.
        /// </summary>
        private string errorMessage = string.Empty;
        /// <summary>
        /// Target folder, initialised from the settings; StartExport combines it with each chosen
        /// name.
        /// </summary>
        internal string ExportFilePath;
        private KeyValuePair<ReportFileNamePattern, List<ReportFileNamePattern>> patternSelectionPair;
        private IContainer components;
        private Button btn_OK;
        private Button btn_Cancel;
        private Button btn_CancelAll;
        private DataGridViewTextBoxColumn columnIndex;
        private DataGridViewTextBoxColumn ColumnReportname;
        private BaseGrid customGrid;
        /// <summary>
        /// Column 0 is the read-only Identifiers column from the designer; FillByMeasurement or
        /// FillCustom adds all columns after it.
        /// </summary>
        private FileNamePatternGridView patternGridView;
        private RadioButton rdbCustom;
        private RadioButton rdbFromMeasurement;
        private GroupBox groupBox1;
        private DataGridViewTextBoxColumn Identifiers;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportFileNameSelection"/> class.
        /// </summary>
        /// <param name="pair">The pair.</param>
        public ReportFileNameSelection(KeyValuePair<ReportFileNamePattern, List<ReportFileNamePattern>> pair)
        {
            this.InitializeComponent();
            this.invalidFileChars = System.IO.Path.GetInvalidFileNameChars();
            this.patternSelectionPair = pair;
            // Flattening the pair here keeps the export order the same as the row order built by
            // FillByMeasurement.
            this.total = new List<ReportFileNamePattern>() { pair.Key };
            this.total.AddRange(pair.Value);
            // The grid starts with only the Identifiers column and no rows, and AllowUserToAddRows
            // is false. So this call creates every row, and later loops over Rows see only data
            // rows.
            this.FillByMeasurement(true);
            // Captured before the Excel check switches the culture, so the finally block can
            // restore it.
            var originalCulture = Thread.CurrentThread.CurrentCulture;
            this.settings = this.fastReporterHaServices.GetService<ReportSettings>();
            if (this.settings.TemplateType == ExportReportType.Excel)
            {
                try
                {
                    // Changing current culture to English to avoid culture mismatch exception
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                    // A true result marks the template usable; isNs receives a flag that
                    // ExportReport later forwards to the Excel exporter.
                    this.isExcelOpen = ExportExcelReport.ValidateReportTemplate(this.settings.TemplateFilePath, out this.isNs);
                }
                catch (Exception)
                {
                    // Any failure while validating is treated as an unusable template; StartExport
                    // then shows the invalid-template message instead of exporting.
                    this.isExcelOpen = false;
                }
                finally
                {
                    // Restored whether validation succeeds or throws, so the rest of the UI thread
                    // keeps the user's culture.
                    Thread.CurrentThread.CurrentCulture = originalCulture;
                }
            }

            this.ExportFilePath = settings.ExportFilePath;
            // Includes the leading dot: a file name such as "Report.docx" gives ".docx", and a
            // name without an extension gives an empty string.
            this.extension = System.IO.Path.GetExtension(this.settings.FileName);
            DpiSettings dpiSettings = new DpiSettings();
            dpiSettings.GetControlSettings(this);
            dpiSettings.SetControlSettings(this);
        }

        /// <summary>
        /// Handles the Click event of the btn_OK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Patterns the grid view_ key down.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs" /> instance containing the event data.</param>
        private void patternGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Keyboard editing applies only in custom mode; measurement columns are read-only.
            if (!this.rdbCustom.Checked)
            {
                return;
            }

            // Delete clears the whole cell instead of editing its text, then rechecks only the
            // current column to decide whether OK stays enabled.
            if (e.KeyCode == Keys.Delete && this.patternGridView.CurrentCell.Selected)
            {
                this.patternGridView.CurrentCell.Value = null;
                e.Handled = true;
                this.btn_OK.Enabled = this.ValidateContent(this.patternGridView.CurrentCell.ColumnIndex);
                return;
            }

            if (e.Control && e.KeyCode == Keys.V)
            {
                // Outside the text-box editor, Ctrl+V replaces the cell's whole value with the
                // clipboard text rather than appending to it.
                this.patternGridView.Rows[this.patternGridView.CurrentCell.RowIndex].Cells[this.patternGridView.CurrentCell.ColumnIndex].Value = Clipboard.GetText();
                this.btn_OK.Enabled = this.ValidateContent(this.patternGridView.CurrentCell.ColumnIndex);
            }
        }

        /// <summary>
        /// Patterns the grid view_ cell mouse enter.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellEventArgs" /> instance containing the event data.</param>
        private void patternGridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // In measurement mode, hovering over the identifier column or the header row moves the
            // column selection back to the last chosen file column.
            if (rdbFromMeasurement.Checked)
            {
                if (e.ColumnIndex == 0)
                {
                    this.patternGridView.Columns[columnCellIndex].Selected = true;
                }

                if (e.RowIndex == -1)
                {
                    this.patternGridView.Columns[columnCellIndex].Selected = true;
                }
            }
        }

        /// <summary>
        /// Patterns the grid view_ cell click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellEventArgs" /> instance containing the event data.</param>
        private void patternGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.rdbFromMeasurement.Checked)
            {
                // Remembers the clicked file column for GenerateReport's fallback; a click on the
                // identifier column restores the selection to that column instead.
                if (e.ColumnIndex != 0)
                {
                    columnCellIndex = e.ColumnIndex;
                }
                else
                {
                    this.patternGridView.Columns[columnCellIndex].Selected = true;
                }
            }
            else
            {
                if (e.ColumnIndex != 0)
                {
                    columnCellIndex = e.ColumnIndex;
                }
                else
                {
                    // In custom mode a click on the identifier column moves selection to the
                    // editable column 1 of the same row. The header (RowIndex -1) maps to row 0.
                    if (e.RowIndex == -1)
                    {
                        this.patternGridView.Rows[0].Cells[1].Selected = true;
                    }
                    else
                    {
                        this.patternGridView.Rows[e.RowIndex].Cells[1].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Patterns the grid view_ cell mouse click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellMouseEventArgs" /> instance containing the event data.</param>
        private void patternGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A mouse click on the identifier column must not leave it selected in measurement
            // mode, so the remembered file column is reselected.
            if (rdbFromMeasurement.Checked && e.ColumnIndex == 0)
            {
                this.patternGridView.Columns[columnCellIndex].Selected = true;
            }
        }
        private void patternGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // After a double-click in measurement mode, the remembered file column is selected
            // again.
            if (this.rdbFromMeasurement.Checked)
            {
                this.patternGridView.Columns[columnCellIndex].Selected = true;
            }
        }

        /// <summary>
        /// Generates the report.
        /// </summary>
        internal void GenerateReport()
        {
            // Maps each pattern's identifier to the name chosen for it; both modes fill it, then
            // the second loop reads it per pattern.
            var to = new Dictionary<string, string>();
            int index = 0;
            if (this.rdbFromMeasurement.Checked)
            {
                // Uses the column that is selected, or, if none is, the column last clicked.
                index = this.patternGridView.SelectedColumns.Count > 0 ? this.patternGridView.SelectedColumns[0].Index : this.columnCellIndex;
                foreach (DataGridViewRow row in this.patternGridView.Rows)
                {
                    string name = row.Cells[index].Value.ToString();
                    // Looks up which file-name convention has this cell's name, searching every
                    // pattern, to find the identifier to key the map with.
                    foreach (ReportFileNamePattern pattern in this.total)
                    {
                        foreach (FileNameConvention convention in pattern.FileNames)
                        {
                            if (convention.Name == name)
                            {
                                string identifier = convention.Identifiers;
                                // When two conventions share an identifier, the first row that
                                // reaches it decides the name.
                                if (!to.ContainsKey(identifier))
                                {
                                    to.Add(identifier, row.Cells[index].Value.ToString());
                                }

                                // Ends only the search within this pattern; the outer loop keeps
                                // checking the remaining patterns.
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (DataGridViewRow row in this.patternGridView.Rows)
                {
                    // Rows with an empty identifier or an unset custom cell are left out. Two rows
                    // with the same identifier make Add throw ArgumentException.
                    if (row.Cells[0].Value.ToString() != string.Empty && row.Cells[1].Value != null)
                    {
                        to.Add(row.Cells[0].Value.ToString(), row.Cells[1].Value.ToString());
                    }
                }
            }

            // Cleared once before the whole batch, not once per pattern.
            ApplicationReport.FileReplaceResponseSet = false;
            foreach (ReportFileNamePattern pattern in this.total)
            {
                // An empty map, an earlier I/O or access error, or Cancel on an overwrite prompt
                // ends the batch. The loop keeps running but exports nothing more.
                if (to.Count > 0 && !this.isReportCreated && !this.CancelAll)
                {
                    if (this.rdbCustom.Checked)
                    {
                        // The row's identifier came from FileNames[0] in FillByMeasurement, so the
                        // lookup matches. A row skipped above makes the indexer throw
                        // KeyNotFoundException.
                        string name = to[pattern.FileNames[0].Identifiers];
                        _ = this.StartExport(pattern, name);
                    }
                    else
                    {
                        // Grid column j shows FileNames[j - 1], so choosing column 2 reads
                        // FileNames[1]. The extension is stripped because StartExport appends its
                        // own, so "run01.csv" becomes "run01".
                        string name = Path.GetFileNameWithoutExtension(to[pattern.FileNames[index - 1].Identifiers]);
                        _ = this.StartExport(pattern, name);
                    }
                }
            }
        }


        /// <summary>
        /// Gets the name of the next file.
        /// </summary>
        /// <param name="baseFileName">Name of the base file.</param>
        private static string GetNextFileName(string baseFileName)
        {
            // Returns the input when no such file exists. Otherwise it tries numbered names in the
            // same folder until one is free.
            var fileName = baseFileName;
            string fileBaseName = System.IO.Path.GetFileNameWithoutExtension(baseFileName);
            string fileExtension = System.IO.Path.GetExtension(baseFileName);
            var number = 1;

            while (System.IO.File.Exists(fileName))
            {
                // Because number is pre-incremented, the first candidate is " (2)". For
                // "out.docx", that gives "out (2).docx", then "out (3).docx", and so on.
                fileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(fileName), $"{fileBaseName} ({++number}){fileExtension}");
            }

            return fileName;
        }

        /// <summary>
        /// Starts the export.
        /// </summary>
        /// <param name="pattern">The pattern.</param>
        /// <param name="filenameToCreate">Name of the new file.</param>
        public string StartExport(ReportFileNamePattern pattern, string filenameToCreate)
        {
            var fileMeasurements = pattern.PatternMeasurements;
            // Path.Combine adds the folder separator and the extension is appended after it. For
            // example, "C:\Out" with "run01" and ".docx" gives "C:\Out\run01.docx".
            var exportFilePath = System.IO.Path.Combine(ExportFilePath, filenameToCreate) +  extension;
            var settings = this.fastReporterHaServices.GetService<ReportSettings>();
            ActivityBar activityBar = null;
            // The activity bar is created here only for non-Excel templates; ExportReport builds
            // its own progress bar for Excel.
            if (settings.TemplateType != ExportReportType.Excel)
            {
                activityBar =
                    new ActivityBar(Resources.ActivityBarMessage) { ShowDelay = 50 };
            }
            // When all sheets are merged into one, the overwrite check below is made against the
            // ".xlsx" name.
            if (this.settings.TemplateType == ExportReportType.Excel
                && this.fastReporterHaServices.GetService<ViewController>().GetExcelService().MergeAllSheetsInSingleSheet)
            {
                exportFilePath = System.IO.Path.Combine(ExportFilePath, filenameToCreate) + ".xlsx";
            }

            if (File.Exists(exportFilePath))
            {
                var replaceConfirmation =
                    ApplicationReport.ShowOverWriteMessage(
                                                    this.fastReporterHaServices.GetService<MainForm>(),
                                                    exportFilePath);
                // No skips just this pattern; Cancel also sets CancelAll, so GenerateReport stops
                // exporting the rest. Any other answer goes on to overwrite.
                if (replaceConfirmation == DialogResult.No)
                {
                    return string.Empty;
                }
                else if (replaceConfirmation == DialogResult.Cancel)
                {
                    this.CancelAll = true;
                    return string.Empty;
                }
            }
            if (this.settings.TemplateType == ExportReportType.Excel
                && this.fastReporterHaServices.GetService<ViewController>().GetExcelService().MergeAllSheetsInSingleSheet)
            {
                // After the overwrite check, the merged-sheet path is switched from ".xlsx" to
                // ".xls" before exporting.
                exportFilePath = exportFilePath.Replace(Path.GetExtension(exportFilePath), ".xls");
            }
            try
            {
                // A validated Excel template and any non-Excel template export directly, and only
                // these two paths return the written path.
                if (this.isExcelOpen)
                {
                    this.ExportReport(exportFilePath, fileMeasurements);
                    return exportFilePath;
                }

                if (settings.TemplateType != ExportReportType.Excel)
                {
                    this.ExportReport(exportFilePath, fileMeasurements);
                    return exportFilePath;
                }

                // What remains is an Excel template that failed validation: the user is told, and
                // nothing is exported for this pattern.
                if (!isMessageShown)
                {
                    if (this.total.Count > 1)
                    {
                        // With several patterns, a two-button dialog is shown for each file until
                        // the user picks OK to all, which silences it for the rest of the batch.
                        if (errorMessage != Resources.OKtoAll)
                        {
                            var messageDialog = new MessageDialog(SystemIcons.Error, Application.ProductName,
                                                                  Resources.Invalid_ExcelTemplate, Resources.OK,
                                                                  new[] { Resources.OK, Resources.OKtoAll });
                            messageDialog.ShowDialog(this.fastReporterHaServices.GetService<MainForm>());
                            errorMessage = messageDialog.SelectedButtonText;
                        }
                    }
                    else
                    {
                        // With a single pattern a plain message box is shown once, and
                        // isMessageShown blocks any repeat.
                        MessageBox.Show(Resources.Invalid_ExcelTemplate, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.isMessageShown = true;
                    }
                }
            }
            catch (IOException ex)
            {
                if (activityBar != null)
                {
                    activityBar.Close();
                }

                // With one pattern the error is shown in a message box and the method falls
                // through to return an empty string.
                if (this.total.Count == 1)
                {
                    MessageBox.Show(this.fastReporterHaServices.GetService<MainForm>(),
                                    ex.Message,
                                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.isReportCreated = true;
                }
                else
                {
                    // With several patterns the dialog's answer is not read; isReportCreated is
                    // set either way, which stops the remaining exports.
                    var messageDialog = new MessageDialog(SystemIcons.Information, Application.ProductName, ex.Message,
                                                          Resources.OK,
                                                          new[] { Resources.OKtoAll, Resources.Cancel });
                    messageDialog.ShowDialog(this.fastReporterHaServices.GetService<MainForm>());
                    this.isReportCreated = true;
                    return string.Empty;
                }
            }
            catch (UnauthorizedAccessException exception)
            {
                if (activityBar != null)
                {
                    activityBar.Close();
                }

                // Access errors show the same dialog regardless of pattern count and also stop the
                // batch.
                var messageDialog = new MessageDialog(SystemIcons.Information, Application.ProductName, exception.Message,
                                                      Resources.OK,
                                                      new[] { Resources.OKtoAll, Resources.Cancel });
                messageDialog.ShowDialog(this.fastReporterHaServices.GetService<MainForm>());
                this.isReportCreated = true;
            }
            catch (Exception ex)
            {
                // Any other failure is reported but leaves isReportCreated unset, so
                // GenerateReport goes on with the next pattern.
                if (activityBar != null)
                {
                    activityBar.Close();
                }

                MessageBox.Show(
                    this.fastReporterHaServices.GetService<MainForm>(),
                    ex.Message,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                // Runs after every return and catch; the bar may already have been closed in a
                // catch block before this Close and Dispose.
                if (activityBar != null)
                {
                    activityBar.Close();
                    activityBar.Dispose();
                }
            }
            // An empty string means nothing was exported for this pattern.
            return string.Empty;
        }

        /// <summary>
        /// Exports the report.
        /// </summary>
        /// <param name="exportFilePath">The export file path.</param>
        private void ExportReport(string exportFilePath, List<IMeasurement> fileMeasurements)
        {
            var settings = this.fastReporterHaServices.GetService<ReportSettings>();
            if (settings.TemplateType == ExportReportType.Excel)
            {
                // Lets pending UI messages run, such as the closed file-name dialog repainting,
                // before the Excel export starts.
                Application.DoEvents();
                var progress = new ActivityBar(Resources.ActivityBarMessage) { Owner = this.fastReporterHaServices.GetService<MainForm>() };

                // exportFilePath is passed by reference, but it is this method's own parameter, so
                // any change the exporter makes does not reach StartExport.
                ExportExcelReport.Export(settings.TemplateFilePath,
                                         ref exportFilePath,
                                         fileMeasurements,
                                         this.isNs,
                                         progress,
                                         ReportDataService.ShowReplaceFileMessage);
                return;
            }
            var reportGenerator = this.fastReporterHaServices.GetService<ReportGenerator>();
            // Emptied before every file, so tables recorded while generating one report do not
            // carry into the next.
            reportGenerator.PreviousTableList.Clear();
            reportGenerator.GenerateReport(settings.TemplateFilePath, fileMeasurements, exportFilePath);
        }

        /// <summary>
        /// Handles the Click event of the btn_Cancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Handles the CheckedChanged event of the rdbFromMeasurement control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void rdbFromMeasurement_CheckedChanged(object sender, EventArgs e)
        {
            // Fires for both the checked and the unchecked radio button, so each switch between
            // modes runs one of these two branches.
            if (this.rdbFromMeasurement.Checked)
            {
                this.patternGridView.SelectionMode = DataGridViewSelectionMode.FullColumnSelect;
                // Column 1 here is the custom column added by FillCustom; FillByMeasurement(false)
                // then re-adds the file columns and overwrites the existing rows in place.
                this.patternGridView.Columns.Remove(this.patternGridView.Columns[1]);
                this.FillByMeasurement(false);
                this.patternGridView.Columns[1].Selected = true;
                // Measurement names come from the data and are never blank, so OK is always
                // enabled in this mode.
                this.btn_OK.Enabled = true;
            }
            else
            {
                this.patternGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
                // Counts down so that removing a column does not shift the ones still to be
                // removed; column 0, the identifiers, is kept.
                for (var i = this.patternGridView.Columns.Count - 1; i > 0; i--)
                {
                    this.patternGridView.Columns.Remove(this.patternGridView.Columns[i]);
                }

                this.FillCustom();
                // Validates the column of the first selected cell, or column 1 when nothing is
                // selected.
                this.btn_OK.Enabled = this.ValidateContent((this.patternGridView.SelectedCells.Count > 0 ? this.patternGridView.SelectedCells[0].ColumnIndex : 1));
            }
        }

        /// <summary>
        /// Fills the by measurement.
        /// </summary>
        /// <param name="addRows">if set to <c>true</c> [add rows].</param>
        private void FillByMeasurement(bool addRows)
        {
            this.patternGridView.IsSelectEntireColumn = true;
            // Sets the number of file columns for every row, so each pattern in the pair must have
            // at least as many file names as the key pattern.
            var currentCount = this.patternSelectionPair.Key.FileNames.Count;

            int i = 1;
            foreach (FileNameConvention value in this.patternSelectionPair.Key.FileNames)
            {
                var column = new DataGridViewColumn(new DataGridViewTextBoxCell()) { ReadOnly = true };
                string direction = string.Empty;
                // "AB" and "BA" show as arrows and " Bidir" as " Bidir"; any other value leaves
                // the header without a direction.
                switch (value.Direction)
                {
                    case "AB": direction = " A->B";
                        break;
                    case "BA": direction = " B->A";
                        break;
                    case " Bidir": direction = " Bidir";
                        break;
                }
                // Each header reads File, then a 1-based number, then the measurement type and
                // direction in brackets; the same text is used as the column name.
                column.Name = column.HeaderText = Ralsanex.FastReporter.Common.Properties.Resources.File + i.ToString() + " (" + value.MeasurementType + direction + ")";
                column.Width = 102;
                this.patternGridView.Columns.Add(column);
                ++i;
            }

            object[] values;

            values = new object[currentCount + 1];
            // The row's identifier comes from the first file-name convention only, which is the
            // identifier GenerateReport looks up in custom mode.
            values[0] = this.patternSelectionPair.Key.FileNames[0].Identifiers;
            for (int j = 1; j <= currentCount; j++)
            {
                values[j] = this.patternSelectionPair.Key.FileNames[j - 1].Name;
            }

            if (addRows)
            {
                this.patternGridView.Rows.Add(values);
            }
            else
            {
                // When switching back from custom mode the rows already exist, so their values are
                // replaced rather than appended.
                this.patternGridView.Rows[0].SetValues(values);
            }

            for (var patternIndex = 0; patternIndex < this.patternSelectionPair.Value.Count; ++patternIndex)
            {
                foreach (FileNameConvention key in this.patternSelectionPair.Value[patternIndex].FileNames)
                {
                    values = new object[currentCount + 1];
                    values[0] = key.Identifiers;
                    for (int j = 1; j <= currentCount; j++)
                    {
                        values[j] = this.patternSelectionPair.Value[patternIndex].FileNames[j - 1].Name;
                    }
                    // Stops after the first convention, so only it supplies the identifier; a
                    // pattern with no file names keeps the previous row's values.
                    break;
                }

                if (addRows)
                {
                    this.patternGridView.Rows.Add(values);
                }
                else
                {
                    // Row 0 is the key pattern, so pattern k of the value list goes to row k + 1.
                    this.patternGridView.Rows[patternIndex + 1].SetValues(values);
                }
            }
        }

        /// <summary>
        /// Fills the custom.
        /// </summary>
        private void FillCustom()
        {
            this.patternGridView.IsSelectEntireColumn = false;
            var column = new DataGridViewColumn(new DataGridViewTextBoxCell()) { ReadOnly = false, HeaderText = Resources.CustomColumnHeaderText, Name = Resources.CustomColumnHeaderText };
            this.patternGridView.Columns.Add(column);
            foreach (DataGridViewRow row in this.patternGridView.Rows)
            {
                // Each custom name starts out as that row's identifier, so every row already
                // passes ValidateContent until the user clears one.
                row.Cells[1].Value = row.Cells[0].Value;
            }
        }

        /// <summary>
        /// Patterns the grid view_ editing control showing.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewEditingControlShowingEventArgs" /> instance containing the event data.</param>
        private void patternGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewTextBoxEditingControl textbox)
            {
                // The grid reuses its editing control, so the handlers are removed before being
                // added. This stops them stacking up each time a cell enters edit mode.
                textbox.KeyPress -= this.Control_KeyPress;
                textbox.KeyPress += this.Control_KeyPress;
                textbox.KeyDown -= this.textBox_KeyDown;
                textbox.KeyDown += this.textBox_KeyDown;
            }
        }

        /// <summary>
        /// Texts the box_ key down.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs" /> instance containing the event data.</param>
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Appends the clipboard text to the cell's stored value, not to text typed but not yet
            // committed in this edit, and moves the caret to the end.
            if (e.Control && e.KeyCode == Keys.V)
            {
                string pastedValue;
                if (this.patternGridView.Rows[this.patternGridView.CurrentCell.RowIndex].Cells[this.patternGridView.CurrentCell.ColumnIndex].Value != null)
                {
                    pastedValue = this.patternGridView.Rows[this.patternGridView.CurrentCell.RowIndex].Cells[this.patternGridView.CurrentCell.ColumnIndex].Value.ToString() + Clipboard.GetText();
                }
                else
                {
                    pastedValue = Clipboard.GetText();
                }
                ((TextBox)(sender)).Text = pastedValue;
                ((TextBox)(sender)).SelectionStart = pastedValue.Length;

                this.patternGridView.Rows[this.patternGridView.CurrentCell.RowIndex].Cells[this.patternGridView.CurrentCell.ColumnIndex].Value = pastedValue;
            }


            if (e.Control && e.KeyCode == Keys.C)
            {
                // With no selected text, Ctrl+C empties the clipboard instead of leaving the
                // previous content there.
                if (((TextBox)(sender)).SelectedText != string.Empty)
                {
                    string sels = ((TextBox)(sender)).SelectedText;
                    Clipboard.Clear();
                    Clipboard.SetText(sels);
                }
                else
                {
                    Clipboard.Clear();
                }
            }
        }

        /// <summary>
        /// Controls the_ key press.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs" /> instance containing the event data.</param>
        private void Control_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The invalid file-name characters include control characters such as backspace (8),
            // so backspace is exempted to keep deleting possible.
            if (this.invalidFileChars.Contains(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the Click event of the btn_CancelAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btn_CancelAll_Click(object sender, EventArgs e)
        {
            // CancelAll is also the form's CancelButton, so pressing Escape takes this path too,
            // and the caller can read the flag after the form closes.
            this.CancelAll = true;
            this.Close();
        }

        /// <summary>
        /// Handles the Shown event of the ReportFileNameSelection control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ReportFileNameSelection_Shown(object sender, EventArgs e)
        {
            // Preselects the first file column when the form opens; this check skips it if only
            // the identifier column exists.
            if (this.patternGridView.Columns.Count > 1)
            {
                this.patternGridView.Columns[1].Selected = true;
            }
        }

        /// <summary>
        /// Handles the CellEndEdit event of the patternGridView control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void patternGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // OK is enabled only while every row in the edited column holds non-blank text.
            this.btn_OK.Enabled = this.ValidateContent(e.ColumnIndex);
        }

        //Check all cells are contain text or not
        /// <summary>
        /// Validates the content.
        /// </summary>
        /// <param name="columnIndex">Index of the column.</param>
        private bool ValidateContent(int columnIndex)
        {
            // Returns false for an empty grid, and for any row whose cell is null or whitespace.
            // For example, "run01" and "  " give false, while "run01" and "run02" give true.
            var isPassed = false;
            foreach (DataGridViewRow row in this.patternGridView.Rows)
            {
                if (row.Cells[columnIndex].Value != null)
                {
                    if (string.IsNullOrEmpty(row.Cells[columnIndex].Value.ToString().Trim()))
                    {
                        isPassed = false;
                        break;
                    }
                    isPassed = true;
                }
                else
                {
                    isPassed = false;
                    break;
                }
            }
            return isPassed;
        }

        /// <summary>
        /// Gets a value indicating whether [cancel all].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [cancel all]; otherwise, <c>false</c>.
        /// </value>
        public bool CancelAll { get; private set; }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle columnIndexCellStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReportFileNameSelection));
            this.columnIndex = new DataGridViewTextBoxColumn();
            this.ColumnReportname = new DataGridViewTextBoxColumn();
            this.btn_OK = new Button();
            this.btn_Cancel = new Button();
            this.btn_CancelAll = new Button();
            this.groupBox1 = new GroupBox();
            this.rdbFromMeasurement = new RadioButton();
            this.rdbCustom = new RadioButton();
            this.patternGridView = new FileNamePatternGridView();
            this.Identifiers = new DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.patternGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // columnIndex
            // 
            columnIndexCellStyle.BackColor = Color.DarkGray;
            columnIndexCellStyle.ForeColor = Color.Black;
            this.columnIndex.DefaultCellStyle = columnIndexCellStyle;
            resources.ApplyResources(this.columnIndex, "columnIndex");
            this.columnIndex.Name = "columnIndex";
            this.columnIndex.ReadOnly = true;
            // 
            // ColumnReportname
            // 
            resources.ApplyResources(this.ColumnReportname, "ColumnReportname");
            this.ColumnReportname.Name = "ColumnReportname";
            // 
            // btn_OK
            // 
            this.btn_OK.AccessibleDescription = null;
            this.btn_OK.AccessibleName = null;
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.BackgroundImage = null;
            this.btn_OK.DialogResult = DialogResult.OK;
            this.btn_OK.Font = null;
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.AccessibleDescription = null;
            this.btn_Cancel.AccessibleName = null;
            resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
            this.btn_Cancel.BackgroundImage = null;
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            this.btn_Cancel.Font = null;
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
            // 
            // btn_CancelAll
            // 
            this.btn_CancelAll.AccessibleDescription = null;
            this.btn_CancelAll.AccessibleName = null;
            resources.ApplyResources(this.btn_CancelAll, "btn_CancelAll");
            this.btn_CancelAll.BackgroundImage = null;
            this.btn_CancelAll.DialogResult = DialogResult.Cancel;
            this.btn_CancelAll.Font = null;
            this.btn_CancelAll.Name = "btn_CancelAll";
            this.btn_CancelAll.UseVisualStyleBackColor = true;
            this.btn_CancelAll.Click += new EventHandler(this.btn_CancelAll_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.rdbFromMeasurement);
            this.groupBox1.Controls.Add(this.rdbCustom);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rdbFromMeasurement
            // 
            this.rdbFromMeasurement.AccessibleDescription = null;
            this.rdbFromMeasurement.AccessibleName = null;
            resources.ApplyResources(this.rdbFromMeasurement, "rdbFromMeasurement");
            this.rdbFromMeasurement.BackgroundImage = null;
            this.rdbFromMeasurement.Checked = true;
            this.rdbFromMeasurement.Font = null;
            this.rdbFromMeasurement.Name = "rdbFromMeasurement";
            this.rdbFromMeasurement.TabStop = true;
            this.rdbFromMeasurement.UseVisualStyleBackColor = true;
            this.rdbFromMeasurement.CheckedChanged += new EventHandler(this.rdbFromMeasurement_CheckedChanged);
            // 
            // rdbCustom
            // 
            this.rdbCustom.AccessibleDescription = null;
            this.rdbCustom.AccessibleName = null;
            resources.ApplyResources(this.rdbCustom, "rdbCustom");
            this.rdbCustom.BackgroundImage = null;
            this.rdbCustom.Font = null;
            this.rdbCustom.Name = "rdbCustom";
            this.rdbCustom.UseVisualStyleBackColor = true;
            // 
            // patternGridView
            // 
            this.patternGridView.AccessibleDescription = null;
            this.patternGridView.AccessibleName = null;
            this.patternGridView.AllowUserToAddRows = false;
            this.patternGridView.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.patternGridView, "patternGridView");
            this.patternGridView.BackgroundImage = null;
            this.patternGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            // Mono checks the columns' sort mode when SelectionMode is set, also inside BeginInit: the column is not
            // sortable before the grid takes it.
            this.Identifiers.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.patternGridView.Columns.AddRange(new DataGridViewColumn[] { this.Identifiers });
            this.patternGridView.Font = null;
            this.patternGridView.IsSelectEntireColumn = false;
            this.patternGridView.MultiSelect = false;
            this.patternGridView.Name = "patternGridView";
            this.patternGridView.RowHeadersVisible = false;
            this.patternGridView.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
            this.patternGridView.CellMouseClick += new DataGridViewCellMouseEventHandler(this.patternGridView_CellMouseClick);
            this.patternGridView.CellMouseEnter += new DataGridViewCellEventHandler(this.patternGridView_CellMouseEnter);
            this.patternGridView.CellEndEdit += new DataGridViewCellEventHandler(this.patternGridView_CellEndEdit);
            this.patternGridView.CellClick += new DataGridViewCellEventHandler(this.patternGridView_CellClick);
            this.patternGridView.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.patternGridView_CellMouseDoubleClick);
            this.patternGridView.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.patternGridView_EditingControlShowing);
            this.patternGridView.KeyDown += new KeyEventHandler(this.patternGridView_KeyDown);
            // 
            // Identifiers
            // 
            resources.ApplyResources(this.Identifiers, "Identifiers");
            this.Identifiers.Name = "Identifiers";
            this.Identifiers.ReadOnly = true;
            // 
            // ReportFileNameSelection
            // 
            this.AcceptButton = this.btn_OK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.btn_CancelAll;
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.patternGridView);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_CancelAll);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.Icon = null;
            this.Name = "ReportFileNameSelection";
            this.Shown += new EventHandler(this.ReportFileNameSelection_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.patternGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
