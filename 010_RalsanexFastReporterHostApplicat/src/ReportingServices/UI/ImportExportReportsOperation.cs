/*
 * Copies report template files into and out of the application's report folder through Windows
 * Forms dialogs. Import shows ImportReportDialog and falls back to SelectedReportPath when
 * ImportReportTemplate.ReportPath is empty. It then checks write permission, the existing-file
 * prompt and free space before copying the chosen file under the typed name and the source's
 * extension. Export offers a SaveFileDialog with a "-Copy" default name, normalises the extension,
 * runs a similar check and copies SelectedReportPath to the target. Both paths track a telemetry
 * event on success and show an error box from a finally block when the copy did not complete.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.ReportingServices.UI.ImportReportDialogs;

namespace Ralsanex.FastReporter.HostApplication.ReportingServices.UI
{
    internal class ImportExportReportsOperation
    {
        internal void StartImportReportOperation(bool isChangePath = false)
        {
            using (ImportReportDialog importReportDialog = new ImportReportDialog(SelectedReportPath))
            {
            // With isChangePath the target folder is reset to SelectedReportPath before the dialog
            // opens; otherwise an earlier value is kept and replaced only if it is empty after OK.
            if (isChangePath)
            {
                ImportReportTemplate.ReportPath = SelectedReportPath;
            }

            // Cancelling returns without copying or showing a message, and the using block still
            // disposes the dialog.
            if (importReportDialog.ShowDialog(FastReporterHaServices.CreateInstance().GetService<MainForm>()) != DialogResult.OK) return;
            if (String.IsNullOrEmpty(ImportReportTemplate.ReportPath))
            {
                ImportReportTemplate.ReportPath = SelectedReportPath;
            }

            // Validation runs against the folder path: the dialog's Import button has already
            // asked before replacing a file of the same name.
            if (ValidateBeforeImport(ImportReportTemplate.ReportPath, importReportDialog.ImportingTheFileFromLoc))
            {
                // Stays false unless CopyTo returns, so the finally block shows the error box for
                // any exception thrown while copying; the exception itself still propagates since
                // there is no catch.
                bool bExportSucces = false;
                try
                {
                    //Copy file From to
                    var sourceFi = new FileInfo(importReportDialog.ImportingTheFileFromLoc);

                    // The source extension is appended after Combine, so the typed name should
                    // carry none: folder C:\Reports, name Sales and source D:\a\Old.rpt give
                    // C:\Reports\Sales.rpt.
                    string strNewFileName = Path.Combine(ImportReportTemplate.ReportPath,
                        importReportDialog.txtFileName.FileNameValue) + Path.GetExtension(importReportDialog.ImportingTheFileFromLoc);

                    if (File.Exists(strNewFileName))
                    {
                        // Cleared first because FileInfo.CopyTo without an overwrite flag throws
                        // when the destination exists.
                        File.Delete(strNewFileName);
                    }

                    sourceFi.CopyTo(strNewFileName);
                    bExportSucces = true;

                    // Telemetry follows the success flag, so a telemetry failure shows no error
                    // box.
                    FastReporterHaServices.GetService<ITelemetryClient>().TrackEvent("Import Template");
                }
                finally
                {
                    if (!bExportSucces)
                    {
                        MessageBox.Show(FastReporterHaServices.GetService<MainForm>(),
                                            Resources.ImportingReportOperationError,
                                            Application.ProductName,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
                    }
                }
            }
            }
        }


        /// <summary>
        /// Returns false with no message when the folder is not writable; otherwise the outcome
        /// rests on IsFileAlreadyExists and then on the free-space check against the source file.
        /// </summary>
        private bool ValidateBeforeImport(string strImportingFileAtLoc, string strImportingFileFromLoc)
        {
            bool bOperationResult = false;

            if (IoHelper.HasWritePermissionOnDir(Path.GetFullPath(strImportingFileAtLoc)))
            {
                //1 Validate that file is already exist on locationg or not
                if (!IoHelper.IsFileAlreadyExists(strImportingFileAtLoc, true, FastReporterHaServices.GetService<MainForm>()))
                {
                    if (File.Exists(strImportingFileAtLoc))
                    {
                        File.Delete(strImportingFileAtLoc);
                    }
                    //3 Check Permission before export
                    if (IoHelper.HasWritePermissionOnDir(Path.GetFullPath(strImportingFileAtLoc)))
                    {
                        //4 Validate Space before export
                        bOperationResult = ValidateSpaceBeforeExport(strImportingFileFromLoc, strImportingFileAtLoc);
                    }
                    else
                    {
                        // Raised when write access disappears between the two checks;
                        // StartImportReportOperation calls this outside its try, so no import
                        // error box is shown for it.
                        throw new System.UnauthorizedAccessException();
                    }
                }
            }
            return bOperationResult;
        }

        #region " Export Report "


        internal void StartExportReportOperation()
        {
            SaveFileDialog saveReportDialog = new SaveFileDialog();
            saveReportDialog.InitialDirectory = this.exportProjectDialogPath;
            saveReportDialog.Filter = GetFilterStringForExport();
            //Avoid warning message on enter of "FileName.rpt"
            saveReportDialog.CheckPathExists = false;
            //Avoid warning message on enter of "FileName.rpt"
            saveReportDialog.OverwritePrompt = false;
            //Avoid warning message for directory separator validation
            saveReportDialog.ValidateNames = false;
            saveReportDialog.Title = Resources.Export;
            // For C:\R\Sales.rpt the suggested name is Sales-Copy.rpt.
            string defaultFileName = Path.GetFileNameWithoutExtension(this.SelectedReportPath) + "-Copy" + Path.GetExtension(this.SelectedReportPath);
            saveReportDialog.FileName = defaultFileName;

            if (saveReportDialog.ShowDialog(FastReporterHaServices.CreateInstance().GetService<MainForm>()) == DialogResult.OK)
            {

                // The extension is taken from the source report, not from the dialog's filter, and
                // drives the name normalisation below.
                string extension = Path.GetExtension(this.SelectedReportPath);
                string strReportFileName = ValidateReportFileName(saveReportDialog, null, extension);

                if (!ValidateBeforeExport(strReportFileName))
                {
                    return;
                }
                bool bExportSucces = false;
                try
                {
                    //Copy file From to
                    var sourceFi = new FileInfo(this.SelectedReportPath);

                    sourceFi.CopyTo(strReportFileName);
                    bExportSucces = true;

                    FastReporterHaServices.GetService<ITelemetryClient>().TrackEvent("Export Template");
                }
                finally
                {
                    if (!bExportSucces)
                    {
                        MessageBox.Show(FastReporterHaServices.GetService<MainForm>(),
                                            Resources.ExportingReportOperationError,
                                            Application.ProductName,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
                    }
                }
            }
        }

        /// <summary>
        /// Appends the given extension when the chosen name lacks it, comparing case-insensitively:
        /// with .xlsx, "Out" becomes "Out.xlsx", "Out.XLSX" stays, and "Out.xls" becomes
        /// "Out.xls.xlsx". For any extension other than .rpt, .xls, .xlsx or .xlsm the fileName
        /// argument is returned unchanged.
        /// </summary>
        private static string ValidateReportFileName(SaveFileDialog saveReportDialog, string fileName, string extension)
        {
            if (extension.Equals(".rpt", StringComparison.OrdinalIgnoreCase))
            {
                if (!Path.GetExtension(saveReportDialog.FileName)
                    .Equals(".rpt", StringComparison.OrdinalIgnoreCase))
                {
                    fileName = saveReportDialog.FileName + ".rpt";
                }
                else
                {
                    fileName = saveReportDialog.FileName;
                }
            }
            else if (extension.Equals(".xls", StringComparison.OrdinalIgnoreCase))
            {
                if (!Path.GetExtension(saveReportDialog.FileName)
                    .Equals(".xls", StringComparison.OrdinalIgnoreCase))
                {
                    fileName = saveReportDialog.FileName + ".xls";
                }
                else
                {
                    fileName = saveReportDialog.FileName;
                }
            }
            else if (extension.Equals(".xlsx", StringComparison.OrdinalIgnoreCase))
            {
                if (!Path.GetExtension(saveReportDialog.FileName)
                    .Equals(".xlsx", StringComparison.OrdinalIgnoreCase))
                {
                    fileName = saveReportDialog.FileName + ".xlsx";
                }
                else
                {
                    fileName = saveReportDialog.FileName;
                }
            }
            else if (extension.Equals(".xlsm", StringComparison.OrdinalIgnoreCase))
            {
                if (!Path.GetExtension(saveReportDialog.FileName)
                    .Equals(".xlsm", StringComparison.OrdinalIgnoreCase))
                {
                    fileName = saveReportDialog.FileName + ".xlsm";
                }
                else
                {
                    fileName = saveReportDialog.FileName;
                }
            }
            return fileName;
        }

        internal string GetFilterStringForExport()
        {
            string filterType = string.Empty;
            // An empty path falls back to the Crystal filter; a non-empty one is matched
            // case-sensitively, so ".RPT" or any unlisted extension leaves the filter empty.
            if (this.SelectedReportPath != string.Empty)
            {
                string fileExtension = Path.GetExtension(this.SelectedReportPath); ;
                if (fileExtension != null && fileExtension.Equals(".rpt"))
                {
                    filterType = "Crystal Report (*.rpt)|*.rpt";
                }
                else if (fileExtension != null && (fileExtension.Equals(".xls") || fileExtension.Equals(".xlsx") || fileExtension.Equals(".xlsm")))
                {
                    filterType = "Excel (*.xls;*.xlsx;*.xlsm)|*.xls;*.xlsx;*.xlsm";
                }
            }
            else
            {
                filterType = "Crystal Report (*.rpt)|*.rpt";
            }

            return filterType;
        }

        /// <summary>
        /// Same sequence as the import check, but a missing write permission throws instead of
        /// returning false, and an existing target is deleted only once the space check passes.
        /// </summary>
        private bool ValidateBeforeExport(string strRptFileName)
        {
            bool bOperationResult = false;

            //1 Validate that file is already exist on locationg or not
            if (!IoHelper.IsFileAlreadyExists(strRptFileName, true, FastReporterHaServices.GetService<MainForm>()))
            {
                //3 Check Permission before export
                if (IoHelper.HasWritePermissionOnDir(Path.GetFullPath(strRptFileName)))
                {
                    //5 Validate Space before export
                    bOperationResult = ValidateSpaceBeforeExport(this.SelectedReportPath, strRptFileName);
                    if (bOperationResult && File.Exists(strRptFileName))
                    {
                        // Removed so that the later CopyTo, which does not overwrite, can create
                        // the file.
                        File.Delete(strRptFileName);
                    }
                }
                else
                {
                    throw new System.UnauthorizedAccessException();
                }
            }
            return bOperationResult;
        }

        /// <summary>
        /// Compares sizes in megabytes: a 5.5 MB source against 3 MB free leaves 2.5 MB missing,
        /// shown rounded up as 3 in the message, and the result is false.
        /// </summary>
        private bool ValidateSpaceBeforeExport(string strOldFileName, string strNewFileName)
        {
            bool bOperationResult = false;

            try
            {
                double fileSize = (IoHelper.GetTotalSizeInBytes(new List<string>() { strOldFileName }) / 1024.0) / 1024.0;
                double freeSpace = (IoHelper.GetFreeSpaceOnDriveInBytes(strNewFileName) / 1024) / 1024;

                if (freeSpace < fileSize)
                {
                    double extraSpaceNeeded = fileSize - freeSpace;
                    MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<MainForm>(),
                                        string.Format(Resources.Message_NotEnoughSpaceAvailable, Math.Ceiling(extraSpaceNeeded)),
                                        Application.ProductName,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk,
                                        MessageBoxDefaultButton.Button1);
                }
                else
                {
                    bOperationResult = true;
                }
            }
            catch
            {
            }
            return bOperationResult;
        }
        #endregion

        /// <summary>
        /// Must point to the report being exported; it is also the import folder fallback and is
        /// passed to ImportReportDialog.
        /// </summary>
        public string SelectedReportPath { get; set; } = string.Empty;

        /// <summary>
        /// Created once when the type is initialised, though some owner-form lookups call
        /// CreateInstance again instead of using this field.
        /// </summary>
        private static readonly FastReporterHaServices FastReporterHaServices = FastReporterHaServices.CreateInstance();
        /// <summary>
        /// The Personal special folder, the user's Documents folder, is where the export dialog
        /// opens.
        /// </summary>
        private readonly string exportProjectDialogPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
    }
}
