using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls.Forms;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.Common.UI.Controls.Services
{
    /// <summary>
    /// ApplicationReport class. This class contains method to
    /// generate the application reports.
    /// </summary>
    public class ApplicationReport
    {
        /// <summary>
        /// The file replce response set
        /// </summary>
        public static bool FileReplaceResponseSet;

        /// <summary>
        /// The save exception response set
        /// </summary>
        public static bool SaveExceptionResponseSet;

        /// <summary>
        /// The file replace response
        /// </summary>
        private static DialogResult fileReplaceResponse;

        /// <summary>
        /// Check whether multiple reports exist
        /// </summary>
        public static bool MultiReportExist;

        /// <summary>
        /// The button cancel selected
        /// </summary>
        public static bool BtnCancelSelected;

        /// <summary>
        /// Generates the application reports.
        /// </summary>
        /// <param name="testFiles">List of test files</param>
        /// <param name="reportGenerator">Standard reportGenerator used to generate the reports</param>
        /// <param name="mainForm">Main form</param>
        /// <param name="filePath">The file path on which the reports to be generated</param>
        /// <param name="multipleFiles">true/false</param>
        /// <returns>List of generated reports</returns>
        public static List<string> GenerateApplicationReports(List<ITestFile> testFiles, StandardReportGenerator reportGenerator,
                                                              Form mainForm, string filePath, bool multipleFiles = false)
        {
            List<string> generatedReports = new List<string>();
            // Progress runs from 0 to the number of test files. The form is owned by the main form
            // so it stays on top of it while modal.
            ActivityBar activityBard = new ActivityBar(Resources.ReportGeneration, 0, testFiles.Count, mainForm) { Owner = mainForm };
            activityBard.ProgressBarStyle = Ralsanex.FastReporter.Contracts.BaseProgressBarStyle.BlockProgressBar;
            // The whole batch runs in the Shown handler, on the UI thread, once the modal bar is
            // visible. ShowDialog below returns only after the finally block closes the bar.
            activityBard.Shown += (sender, args) =>
                {
                    try
                    {
                        int item = 0;
                        // A missing output folder produces no reports. The finally block still
                        // closes the bar, so the caller gets an empty list.
                        if (!Directory.Exists(filePath)) return;
                        // The "to all" answers are cleared per batch so a Yes to All or OK to All
                        // from an earlier batch does not apply here.
                        FileReplaceResponseSet = false;
                        SaveExceptionResponseSet = false;
                        foreach (var testFile in testFiles)
                        {
                            // The PDF takes the test file's base name in the output folder, e.g.
                            // "C:\Out" and "trace1.sor" give "C:\Out\trace1.pdf". Test files
                            // sharing a base name map to the same PDF.
                            string pdfFileName = Path.Combine(filePath, Path.GetFileNameWithoutExtension(testFile.FileName) + ".pdf");
                            // Defaults to Yes, so a PDF that does not exist yet is generated
                            // without a prompt.
                            DialogResult dialogResult = DialogResult.Yes;

                            if (File.Exists(pdfFileName))
                            {
                                if (multipleFiles)
                                {
                                    dialogResult = ShowOverWriteMessage(mainForm, pdfFileName);
                                }
                                else
                                {
                                    string message = string.Format(CultureInfo.CurrentCulture, Resources.FileAlreadyExists, pdfFileName);
                                    // The single-file prompt defaults to No, so pressing Enter
                                    // keeps the existing PDF.
                                    dialogResult = MessageBox.Show(mainForm, message, Application.ProductName, MessageBoxButtons.YesNo,
                                                                   MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                                }
                            }

                            // Cancel can come only from the multi-file dialog. It stops the
                            // remaining files, and reports already generated stay in the list.
                            if (dialogResult == DialogResult.Cancel) break;

                            if (dialogResult == DialogResult.Yes)
                            {
                                var result = GetApplicationReport(testFile, reportGenerator, mainForm, filePath, pdfFileName, multipleFiles);
                                if (!string.IsNullOrEmpty(result)) generatedReports.Add(result);
                            }

                            // A kept existing PDF is still reported as a result once No or No to
                            // All was chosen in the multi-file dialog.
                            if (dialogResult == DialogResult.No && MultiReportExist)
                            {
                                var file = pdfFileName;
                                if (!string.IsNullOrEmpty(file)) generatedReports.Add(file);
                            }

                            // This is a pre-increment: the first file sets 1 and the last sets
                            // Count.
                            activityBard.Value = ++item;
                        }
                    }
                    finally
                    {
                        // Closing here ends ShowDialog whether the loop finished, broke on Cancel
                        // or threw. The bar is disposed once ShowDialog has returned: a dialog
                        // disposed in its own Shown handler ends the modal loop on a form without a handle.
                        activityBard.Close();
                    }
                };
            // The bar has no cancel button; the overwrite prompt is the only way to stop a batch.
            activityBard.IsCancelSupported = false;
            activityBard.ShowDialog(owner: mainForm);
            activityBard.Dispose();
            return generatedReports;
        }

        /// <summary>
        /// Gets the application report.
        /// </summary>
        /// <param name="testFile">The test file.</param>
        /// <param name="reportGenerator">The report generator.</param>
        /// <param name="mainForm">The main form.</param>
        /// <param name="filePath">The file path.</param>
        /// <param name="pdfFileName">Name of the PDF file.</param>
        /// <param name="multipleFiles">The multiple files.</param>
        private static string GetApplicationReport(ITestFile testFile, StandardReportGenerator reportGenerator,
            Form mainForm, string filePath, string pdfFileName, bool multipleFiles = false)
        {
            // Every save failure is shown to the user and swallowed here, so one failing file does
            // not stop the batch.
            try
            {
                // Lets the activity bar repaint between reports, since generation runs on the UI
                // thread.
                Application.DoEvents();
                var reportCollection = reportGenerator.GenerateReport(testFile);
                // If the generator returns a collection, the first entry whose key contains ".pdf"
                // is written out; First throws when there is none, and the general handler catches
                // it. Otherwise the generator writes the file itself, after a write-permission
                // check on the folder.
                if (reportCollection != null)
                    ApplicationReports.SaveFile(reportCollection.First(x => x.Key.Contains(".pdf")).Value, pdfFileName);
                else if (IoHelper.HasWritePermissionOnDir(filePath))
                    reportGenerator.GenerateReport(testFile, pdfFileName);
                else {throw new UnauthorizedAccessException(); }
                return pdfFileName;
            }
            catch (SpaceNotAvailableException spaceNotAvailableException)
            {
                DisplayException(mainForm, multipleFiles, spaceNotAvailableException.Message);
            }
            catch (UnauthorizedAccessException)
            {
                string message1 = string.Format(Resources.Message_FailToAccessPath, filePath) ;
                string message2 = Resources.Message_FailtoSaveReport + Environment.NewLine + message1;
                DisplayException(mainForm, multipleFiles, message2);
            }
            catch (CustomException customException)
            {
                DisplayException(mainForm, multipleFiles, customException.Message);
            }
            catch (IOException ioException)
            {
                DisplayException(mainForm, multipleFiles, ioException.Message);
            }
            catch (Exception exception)
            {
                // Unrecognized failures get only a generic message, without the exception text.
                DisplayException(mainForm, multipleFiles, Resources.Message_FailtoSaveReport);
            }

            // Reached only when a catch block ran; no report was written.
            return null;
        }

        /// <summary>
        /// Shows the over write message.
        /// </summary>
        /// <param name="mainForm">The main form.</param>
        /// <param name="pdfFileName">Name of the PDF file.</param>
        public static DialogResult ShowOverWriteMessage(Form mainForm, string pdfFileName)
        {
            string message = string.Format(CultureInfo.CurrentCulture, Resources.FileAlreadyExists, pdfFileName);
            // Once Yes to All or No to All was chosen, the stored answer is reused without a
            // dialog until the next batch clears the flag.
            if (FileReplaceResponseSet) return fileReplaceResponse;
            MessageDialog messageDialog = new MessageDialog(SystemIcons.Warning, Application.ProductName, message, Resources.CancelString,
                                                            new[]
                {
                    Resources.Yes, Resources.YesToAll, Resources.No, Resources.NoToAll,
                    Resources.CancelString
                });

            messageDialog.ShowDialog(mainForm);
            // Buttons are identified by their localized caption text.
            if (messageDialog.SelectedButtonText.Equals(Resources.YesToAll) || messageDialog.SelectedButtonText.Equals(Resources.Yes))
            {
                // Only the "to all" variants make the answer stick for later files.
                FileReplaceResponseSet = messageDialog.SelectedButtonText.Equals(Resources.YesToAll);
                if (FileReplaceResponseSet) fileReplaceResponse = DialogResult.Yes;
                return DialogResult.Yes;
            }

            if (messageDialog.SelectedButtonText.Equals(Resources.NoToAll) || messageDialog.SelectedButtonText.Equals(Resources.No))
            {
                FileReplaceResponseSet = messageDialog.SelectedButtonText.Equals(Resources.NoToAll);
                if (FileReplaceResponseSet) fileReplaceResponse = DialogResult.No;
                // Tells the caller to list the kept PDF as a result.
                MultiReportExist = true;

                return DialogResult.No;
            }

            // Any caption other than the four Yes/No ones counts as Cancel and stops the batch.
            BtnCancelSelected = true;
            return DialogResult.Cancel;
        }

        /// <summary>
        /// Displays the exception.
        /// </summary>
        /// <param name="mainForm">The main form.</param>
        /// <param name="multipleFiles">The multiple files.</param>
        /// <param name="ex">The ex.</param>
        private static void DisplayException(Form mainForm, bool multipleFiles, string ex)
        {
            // In a batch, only the first error is shown. Its only button is OK to All, so later
            // errors stay silent until the next batch resets the flag.
            if (multipleFiles)
            {
                if (SaveExceptionResponseSet) return;
                MessageDialog messageDialog = new MessageDialog(SystemIcons.Warning, Application.ProductName, ex, Resources.OkToAll, new[] { Resources.OkToAll });
                messageDialog.ShowDialog(mainForm);
                SaveExceptionResponseSet = true;
            }
            else
                MessageBox.Show(mainForm, ex, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
