/*
 * Shows the .JCTmpl template files of one folder in a grid, where column 0 is read as a check
 * value and column 1 holds the name without extension, and deletes or exports the checked files
 * depending on a constructor flag. The constructor scans the folder, fills the grid and reapplies
 * the sort order stored in application settings, and cfgTemplate_AfterSort writes that order back
 * whenever the user sorts. On OK, IsTemplateSelected must run first because it rebuilds
 * selectedTemplateInGrid, whose count later decides which buttons the error prompts offer and
 * whether a success message appears. Delete removes files, then cleans their entries out of the
 * stored recent-template list. Export copies files to a chosen folder and passes one
 * FileDialogOperation through ExportOperation, GetErrorMessage, ExportFileAction and
 * ExecuteButtonAction, so the user's answers, error codes and processed count carry from file to
 * file.
 */
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Project_Control;
using Ralsanex.FastReporter.HostApplication.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.HostApplication.UI.Dialogs
{
    internal sealed partial class DeleteExportJobCompliance : BaseForm
    {
        #region Public Members

        /// <summary>
        /// Holds the template name passed to the path-taking constructor.
        /// </summary>
        public string SelectedTemplate { get; set; }
        /// <summary>
        /// Set after each confirmed delete pass: true when at least one file was removed, false
        /// when none was; a caller can read it after the dialog closes to know whether to refresh
        /// its own view.
        /// </summary>
        internal bool FileDeleted = false;
        /// <summary>
        /// Fixed at construction; selects which pair of stored sort settings SetGridStyle reads and
        /// cfgTemplate_AfterSort writes, so the delete and export screens remember their sort
        /// separately.
        /// </summary>
        private readonly bool isDeleteScreen;
        /// <summary>
        /// Set only when the constructor catches an exception, so the caller can check it before
        /// showing the dialog.
        /// </summary>
        public bool ErrorExists = false;

        #endregion

        #region Members

        /// <summary>
        /// Private fields - countains All Templates in Template path
        /// </summary>
        private List<string> templateList;

        /// <summary>
        /// Private fields - countains selecte deTemplates from Templates in Template path
        /// </summary>
        private List<string> selectedTemplateInGrid;

        /// <summary>
        /// Dialog result for invalid template
        /// </summary>
        private string inValidFileNameDialogResult = string.Empty;

        /// <summary>
        /// Folder the templates come from; Delete and Export scan it again at action time rather
        /// than trusting the list built at construction.
        /// </summary>
        private readonly string templatePath = string.Empty;

        /// <summary>
        /// Service source from which RefreshJobTemplateCombo obtains the MruManager.
        /// </summary>
        private readonly FastReporterHaServices fastReporterHaService;
        #endregion

        #region Control Events

        /// <summary>
        /// Initializes a new instance of the DeleteExportJobCompliance class.
        /// </summary>
        public DeleteExportJobCompliance()
        {
            // Controls must exist before the DPI pass below, which works on them.
            InitializeComponent();

            // Resize UI component for dpi.
            var dpi = new DpiSettings();
            // Reads the control settings of this form, then applies them in the next call; the two
            // calls are kept in this order.
            dpi.GetControlSettings(this);
            dpi.SetControlSettings(this);
        }

        /// <summary>
        /// Initializes a new instance of the DeleteExportJobCompliance class.
        /// </summary>
        /// <param name="path">template path</param>
        /// <param name="selectedTemplate">selected template</param>
        /// <param name="isDeleteOperation">true for delete, false for export</param>
        public DeleteExportJobCompliance(string path, string selectedTemplate, bool isDeleteOperation) : this()
        {   
            // Any failure while loading is shown to the user and recorded in ErrorExists instead
            // of propagating, so the form object is still created.
            try
            {   
                // These readonly fields can only be assigned here, in a constructor, which is why
                // the parameterless constructor cannot do this work.
                SelectedTemplate = selectedTemplate;
                templatePath = path;
                isDeleteScreen = isDeleteOperation;
                fastReporterHaService = FastReporterHaServices.CreateInstance();
                templateList = new List<string>();
                // The button text chosen here is more than a label: btnOk_Click compares it with
                // the same resource strings to decide between Delete and Export.
                if (isDeleteOperation)
                {
                    btnOk.Text = Resources.DeleteTemplate;
                    this.Text  = Resources.DeleteFormText;
                }
                else
                {
                    btnOk.Text = Resources.ExportTemplate;
                    this.Text  = Resources.ExportFormText;
                }
                // When the folder is missing, the grid keeps only its header row and
                // EnableDisableButton below disables OK.
                if (Directory.Exists(path))
                {
                    // Only files whose extension text equals ".JCTmpl" exactly are listed;
                    // FillGrid relies on this when it strips seven characters from each name.
                    var templates = Directory.GetFiles(path).Where(x => Path.GetExtension(x) == ".JCTmpl");
                    foreach (var item in templates)
                    {
                        templateList.Add(item);
                    }
                    // The grid is filled before sorting so the stored sort applies to the new
                    // rows.
                    FillGrid();
                    SetGridStyle();
                }

                // OK is enabled only when at least one template row was added.
                EnableDisableButton();
                
                // Resize UI component for dpi.
                var dpi = new DpiSettings();
                dpi.GetControlSettings(this);
                dpi.SetControlSettings(this);
            }
            catch (Exception ex)
            {
                // The message is picked by GetErrorMessage from the exception's code; a fresh
                // FileDialogOperation is passed only so that method has an object to read and
                // write.
                MessageBox.Show(GetErrorMessage(ex, new FileDialogOperation { Action = FileDialogButton.Ok }),Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorExists = true;
            }
        }

        #endregion

        #region Action Events

        /// <summary>
        /// To Set the grid sorting order
        /// </summary>
        private void SetGridStyle()
        {
            // Each stored order flag means ascending when true; the column index comes from what
            // cfgTemplate_AfterSort saved. For example, sorting column 1 descending on the delete
            // screen stores 1 and false, and the next delete dialog calls Sort(Descending, 1).
            if (isDeleteScreen)
            {
                if (Settings.Default.ComplianceDeleteSortOrder)
                {
                    cfgTemplate.Sort(SortFlags.Ascending, Settings.Default.ComplianceDeleteSortColumn);
                }
                else
                {
                    cfgTemplate.Sort(SortFlags.Descending, Settings.Default.ComplianceDeleteSortColumn);
                }
            }
            else
            {
                if (Settings.Default.ComplianceExportSortOrder)
                {
                    cfgTemplate.Sort(SortFlags.Ascending, Settings.Default.ComplianceExportSortColumn);
                }
                else
                {
                    cfgTemplate.Sort(SortFlags.Descending, Settings.Default.ComplianceExportSortColumn);
                }
            }
        }

        /// <summary>
        // To fill the grid with template files
        /// </summary>
        private void FillGrid()
        {
            // Row 0 is the header row set up in the designer, so data rows start at index 1
            // throughout this class.
            if (templateList != null && templateList.Count > 0)
            {
                if (cfgTemplate.Rows.Count > 1)
                {
                    // Existing data rows are removed first so a refill after Delete or Export does
                    // not append duplicates; the header row stays.
                    cfgTemplate.Rows.RemoveRange(1, cfgTemplate.Rows.Count - 1);
                }

                // Each templateList entry i is written to grid row i + 1, right after the header.
                for (int i = 0; i < templateList.Count; i++)
                {
                    string filename = Path.GetFileName(templateList[i]);
                    if (!string.IsNullOrEmpty(filename))
                    {
                        cfgTemplate.Rows.Add();
                        // Cuts the extension by its length, 7 characters: "Budget.JCTmpl" (13
                        // characters) becomes "Budget". Delete and Export later match files by
                        // this name.
                        cfgTemplate[i + 1, 1] = filename.Remove(filename.Length - (".JCTmpl").Length);
                    }
                }
            }
            else
            {
                // With no templates, every data row is removed (a zero-length range when only the
                // header is left) and OK is disabled.
                cfgTemplate.Rows.RemoveRange(1, cfgTemplate.Rows.Count - 1);
                btnOk.Enabled = false;
            }
        }
        
        /// <summary>
        /// Ok button click action
        /// Check if template is selected and perform operation, else show warning message
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // IsTemplateSelected has to run before Delete or Export because it refreshes
            // selectedTemplateInGrid, which both paths and their prompts read.
            if (IsTemplateSelected())
            {
                // The operation is chosen by comparing the button text with the resource strings
                // the constructor assigned.
                if (btnOk.Text == Resources.DeleteTemplate)
                {
                    Delete();
                }
                else if (btnOk.Text == Resources.ExportTemplate)
                {
                    Export();
                }
            }
            else
            {
                // Nothing is checked: only an informational box is shown and its result is not
                // used.
                MessageBox.Show(Resources.JobTemplateSelected, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Check selected template
        /// </summary>
        /// <returns></returns>
        private bool IsTemplateSelected()
        {
            // Rebuilt on every OK click, so names checked in an earlier pass are not carried over.
            selectedTemplateInGrid = new List<string>();
            bool selectedTemplateExists = false;
            // Walks data rows 1 to Count - 1, skipping the header.
            for (int i = 0; i < cfgTemplate.Rows.Count - 1; i++)
            {
                // A checked row's cell converts to the text "True"; empty or unchecked cells are
                // skipped. For example, with three rows where rows 1 and 3 are checked, the list
                // gets two names and the method returns true.
                if (cfgTemplate[i + 1, 0] != null && cfgTemplate[i + 1, 0].ToString() == "True")
                {
                    selectedTemplateExists = true;
                    string lstTemplatesLN = cfgTemplate[i + 1, 1].ToString();
                    selectedTemplateInGrid.Add(lstTemplatesLN);
                }
            }

            return selectedTemplateExists;
        }

        /// <summary>
        /// Enable and Disable button on event 
        /// </summary>
        private void EnableDisableButton()
        {
            // Rows.Count includes the header, so a count above 1 means at least one template row
            // exists.
            if (cfgTemplate.Rows.Count > 1)
            {
                btnOk.Enabled = true;
            }
            else
            {
                btnOk.Enabled = false;
            }
        }

        /// <summary>
        /// To delete the Selevted template files
        /// </summary>
        private void Delete()
        {
            // The three flags hold the user's answer to the most recent error prompt during this
            // pass; they drive whether the next failure prompts again or is skipped.
            string invalidDeletedExceptionMessage = string.Empty;
            bool isOKClicked = false;
            bool isOKToAllClicked = false;
            bool isCancel = false;
            List<string> deletedFileList = new List<string>();
            // One operation object is reused for every file so GetErrorMessage can format its
            // message with the current file path.
            FileDialogOperation fileDialogOperation = new FileDialogOperation();

            // Confirms the whole delete first; only Yes continues, and No or Cancel leave files,
            // grid and FileDeleted unchanged.
            MessageDialog messageDialog = new MessageDialog(SystemIcons.Question, Application.ProductName,
              Resources.DeleteJobTemplateFile, Resources.Cancel, new string[] { Resources.Yes, Resources.No, Resources.Cancel });
            messageDialog.ShowDialog(this);
            if (messageDialog.SelectedButtonText.Equals(Resources.Yes))
            {
                if (Directory.Exists(templatePath))
                {
                    // The folder is scanned again so grid names are matched against the files
                    // present now.
                    List<string> list = Directory.GetFiles(templatePath).Where(x => x.EndsWith(".JCTmpl")).ToList<string>();
                    for (int i = 0; i < cfgTemplate.Rows.Count - 1; i++)
                    {
                        // A Cancel answer in DeleteFileAction stops the loop before the next row;
                        // files already deleted stay deleted and the grid is still refreshed
                        // below.
                        if (isCancel)
                        {
                            break;
                        }

                        if (cfgTemplate[i + 1, 0] != null && cfgTemplate[i + 1, 0].ToString() == "True")
                        {
                            bool isExceptionOccured = false;
                            // Matches the grid name to a file by name without extension; a file
                            // that has since disappeared gives null and its row is skipped with no
                            // prompt and is not counted as deleted.
                            string fileName = list.FirstOrDefault(o => Path.GetFileNameWithoutExtension(o) == cfgTemplate[i + 1, 1].ToString());
                            fileDialogOperation.File = fileName;
                            try
                            {
                                if (fileName != null)
                                {
                                    File.Delete(fileName);
                                    // Only files whose delete did not throw are recorded, and this
                                    // list drives the recent-list cleanup and the success check.
                                    deletedFileList.Add(fileName);
                                }
                            }
                            catch (Exception ex)
                            {
                                isExceptionOccured = true;
                                // GetErrorMessage also stores the exception's code in
                                // fileDialogOperation.ErrorCode.
                                invalidDeletedExceptionMessage = GetErrorMessage(ex, fileDialogOperation);
                            }

                            // Trace: the first failure prompts; OK sets isOKClicked, so the next
                            // failure resets it and prompts again; OK to All sets isOKToAllClicked
                            // while isOKClicked stays false, so every later failure in this pass
                            // is skipped without a prompt.
                            if (isExceptionOccured)
                            {
                                if (isOKClicked)
                                {
                                    isOKClicked = false;
                                    DeleteFileAction(ref isOKClicked, ref isOKToAllClicked, ref isCancel, invalidDeletedExceptionMessage);
                                }
                                else if (!isOKToAllClicked)
                                {
                                    DeleteFileAction(ref isOKClicked, ref isOKToAllClicked, ref isCancel, invalidDeletedExceptionMessage);
                                }
                            }
                        }
                    }
                }

                // The folder is rescanned after deleting so the grid shows what is really left,
                // whatever succeeded or failed.
                if (Directory.Exists(templatePath))
                {
                    templateList = new List<string>();
                    var templates = Directory.GetFiles(templatePath).Where(x => Path.GetExtension(x) == ".JCTmpl");
                    foreach (var item in templates)
                    {
                        templateList.Add(item);
                    }
                    FillGrid();
                    SetGridStyle();
                    RefreshJobTemplateCombo(deletedFileList);
                    EnableDisableButton();
                    // FileDeleted reflects only this pass, not earlier ones in the same dialog.
                    if (deletedFileList.Count > 0)
                    {
                        FileDeleted = true;
                    }
                    else
                    {
                        FileDeleted = false;
                    }
                }
                else
                {
                    // The folder vanished: the grid is left as it was and FileDeleted is not
                    // changed.
                    MessageBox.Show(Resources.Directory_Not_Exist, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Refresh job template combo box in main screen
        /// </summary>
        /// <param name="deletedFileList">ListofFilesToDeleted</param>
        private void RefreshJobTemplateCombo(List<string> deletedFileList)
        {
            // With nothing deleted, settings are neither changed nor saved and no success message
            // appears.
            if (deletedFileList.Count > 0)
            {
                MruManager mruManager = fastReporterHaService.GetService<MruManager>();
                int index;
                for (int i = 0; i < deletedFileList.Count(); i++)
                {
                    // Looks up the lower-cased full path in the stored recent-template list; when
                    // found, index is the entry to remove.
                    if (mruManager.IsArrayListContainItem(Settings.Default.MRURecentJobValidatorTemplateList, deletedFileList[i].ToLower(), out index))
                    {
                        // If the removed entry is also the remembered current template (compared
                        // case-insensitively), that remembered value is cleared so it does not
                        // point at a deleted file.
                        if (Settings.Default.RecentSelectedJobComplianceTemplate.ToLower() == Settings.Default.MRURecentJobValidatorTemplateList[index].ToString().ToLower())
                        {
                            Settings.Default.RecentSelectedJobComplianceTemplate = string.Empty;
                        }

                        // Removing one entry per deleted file keeps the recent list from offering
                        // templates that no longer exist.
                        Settings.Default.MRURecentJobValidatorTemplateList.RemoveAt(index);
                    }
                }

                // Saved once after the loop; this also persists any sort settings changed by
                // cfgTemplate_AfterSort.
                Settings.Default.Save();

                // The success message appears only when every checked row was deleted. For
                // example, three checked and two deleted gives 3 != 2, so no message.
                if (selectedTemplateInGrid.Count == deletedFileList.Count)
                {
                    MessageBox.Show(Resources.TemplateDeleteSucessfully, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// To handle the exception occured while deleting the file and showing the respective message
        /// </summary>
        /// <param name="isOk">IsOkClicked?</param>
        /// <param name="isOkToAll">Is YesToAll?</param>
        /// <param name="isCancel">Is Cancel?</param>
        private void DeleteFileAction(ref bool isOk, ref bool isOkToAll, ref bool isCancel, string error)
        {
            MessageDialog messageDialog;
            // "OK to All" is offered only when more than one template is checked, since with one
            // file there is nothing left to apply it to.
            if (selectedTemplateInGrid.Count > 1)
            {
                messageDialog = new MessageDialog(SystemIcons.Error, Application.ProductName,
                            error, Resources.Cancel, new string[]
                            {
                            Resources.OK,
                            Resources.OKtoAll,
                            Resources.Cancel,
                            });
            }
            else
            {
                messageDialog = new MessageDialog(SystemIcons.Error, Application.ProductName,
                           error, Resources.Cancel, new string[]
                           {
                            Resources.OK,
                            Resources.Cancel,
                           });
            }

            messageDialog.ShowDialog(this);
            // The answer text is compared with the resource strings to set exactly one flag; an
            // answer that matches none leaves every flag as it was. Flags are only ever set to
            // true here; Delete resets isOKClicked itself.
            inValidFileNameDialogResult = messageDialog.SelectedButtonText;
            if (inValidFileNameDialogResult.Equals(Resources.OK))
            {
                isOk = true;
            }
            else if (inValidFileNameDialogResult.Equals(Resources.OKtoAll))
            {
                isOkToAll = true;
            }
            else if (inValidFileNameDialogResult.Equals(Resources.Cancel))
            {
                isCancel = true;
            }
        }

        #endregion

        #region Export Operation Event

        /// <summary>
        /// To Export the selected file and show the respective message
        /// </summary>
        private void Export()
        {
            string exportPath;

            // The description starts with a line break, the browse root is the computer level
            // (replacing the designer's desktop root) and the initial selection is the user's
            // documents folder.
            folderBrowserDialog1.Description = Environment.NewLine + Resources.ExportJobValidatorFile;
            folderBrowserDialog1.RootFolder = Environment.SpecialFolder.MyComputer;
            folderBrowserDialog1.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Closing the folder browser without OK exports nothing.
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                exportPath = folderBrowserDialog1.SelectedPath;

                if (Directory.Exists(templatePath))
                {
                    // The folder is scanned again so grid names are matched against current files.
                    List<string> list = Directory.GetFiles(templatePath).Where(x => x.EndsWith(".JCTmpl")).ToList<string>();
                    // One object for the whole pass carries the last answer, the last error code,
                    // the OK-to-All and No-to-All code lists, the retry code and the count of
                    // copied files from file to file.
                    FileDialogOperation fileDialogOperation = new FileDialogOperation();
                    for (int i = 0; i < cfgTemplate.Rows.Count - 1; i++)
                    {
                        // A Cancel answer to any prompt ends the pass before the next row.
                        if (fileDialogOperation.Action == FileDialogButton.Cancel)
                        {
                            break;
                        }

                        if (cfgTemplate[i + 1, 0] != null && cfgTemplate[i + 1, 0].ToString() == "True")
                        {
                            // Per-file answers such as OK, Yes, No or Retry are reset to Default
                            // before each row, while an OK-to-All or No-to-All answer stays in
                            // force for later files.
                            if (fileDialogOperation.Action != FileDialogButton.OkToAll && fileDialogOperation.Action != FileDialogButton.NoToAll)
                            {
                                fileDialogOperation.Action = FileDialogButton.Default;
                            }

                            // Cleared before each attempt so an error flag from the previous file
                            // cannot trigger a prompt for this one.
                            fileDialogOperation.IsErrorOccured = false;
                            string fileName = list.FirstOrDefault(o => Path.GetFileNameWithoutExtension(o) == cfgTemplate[i + 1, 1].ToString());
                            // ExportOperation updates the shared object in place, so its return
                            // value is not needed here.
                            ExportOperation(fileName, exportPath, fileDialogOperation);
                            if (fileDialogOperation.IsErrorOccured)
                            {
                                if (fileDialogOperation.Action == FileDialogButton.Default)
                                {
                                    // A code already in OkToAllErrorList is skipped silently. For
                                    // example, answering OK to All on a read-only file (code 5)
                                    // adds 5; a later file failing with 5 is passed over, but one
                                    // failing with 80 is still prompted.
                                    if (!fileDialogOperation.OkToAllErrorList.Contains(fileDialogOperation.ErrorCode))
                                    {
                                        // ExportFileAction asks the user and records the answer;
                                        // ExecuteButtonAction then acts on it, for example
                                        // overwriting on code 80 or looping on Retry.
                                        ExportFileAction(fileDialogOperation);
                                        ExecuteButtonAction(fileDialogOperation, exportPath);
                                    }
                                }
                                else if (fileDialogOperation.Action == FileDialogButton.OkToAll)
                                {
                                    if (!fileDialogOperation.OkToAllErrorList.Contains(fileDialogOperation.ErrorCode))
                                    {
                                        ExportFileAction(fileDialogOperation);
                                        ExecuteButtonAction(fileDialogOperation, exportPath);
                                    }
                                }
                                else if (fileDialogOperation.Action == FileDialogButton.NoToAll)
                                {
                                    // Under No to All, codes already in NoToAllErrorList are
                                    // skipped without a prompt.
                                    if (!fileDialogOperation.NoToAllErrorList.Contains(fileDialogOperation.ErrorCode))
                                    {
                                        ExportFileAction(fileDialogOperation);
                                        ExecuteButtonAction(fileDialogOperation, exportPath);
                                    }
                                }
                                else if (fileDialogOperation.Action == FileDialogButton.No)
                                {
                                    if (!fileDialogOperation.OkToAllErrorList.Contains(fileDialogOperation.ErrorCode))
                                    {
                                        ExportFileAction(fileDialogOperation);
                                        ExecuteButtonAction(fileDialogOperation, exportPath);
                                    }
                                }
                                else
                                {
                                    ExecuteButtonAction(fileDialogOperation, exportPath);
                                }
                            }
                        }
                    }

                    // The success message appears only when the number of copied files equals the
                    // number checked. For example, four checked with one declined gives 3 != 4, so
                    // no message; copies made after an overwrite or retry count too.
                    if (fileDialogOperation.FileProcessedCount == selectedTemplateInGrid.Count)
                    {
                        MessageBox.Show(Resources.TemplateExported, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                    }

                    // Refilling rebuilds every row from templateList, which also clears the check
                    // marks.
                    FillGrid();
                    SetGridStyle();
                }
                else
                {
                    // The template folder disappeared after the dialog opened, so nothing was
                    // exported.
                    MessageBox.Show(Resources.Directory_Not_Exist, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// To copy selected files in grid to chosen folder
        /// </summary>
        /// <param name="lstFile">return selevted files in grid</param>
        /// <param name="exportPath">path to export</param>
        /// <param name="fileDialogOperation"> FileDialogOperation Instance</param>
        private FileDialogOperation ExportOperation(string lstFile, string exportPath, FileDialogOperation fileDialogOperation)
        {
            try
            {
                // File is set before anything can throw so GetErrorMessage can include the path in
                // its message.
                fileDialogOperation.File = lstFile;
                FileInfo info = new FileInfo(lstFile);
                // A read-only source file is reported as code 5 with its own message and no copy
                // is tried; no exception is involved.
                if (info.IsReadOnly)
                {
                    fileDialogOperation.Error = string.Format(Resources.Export_Read_Only, lstFile);
                    fileDialogOperation.ErrorCode = 5;
                    fileDialogOperation.IsErrorOccured = true;
                }
                else
                {
                    // The overwriting copy is used when the previous attempt on this file ended
                    // with code 80 (the code GetErrorMessage gives the "already exists" message)
                    // and the user answered OK/Yes or OK to All/Yes to All, and for every later
                    // file once "already exists" was answered with OK to All/Yes to All. Every
                    // other path uses the non-overwriting copy, so an existing target file raises
                    // an exception and goes back to the user as a prompt.
                    if ((fileDialogOperation.ErrorCode == 80 && (fileDialogOperation.Action == FileDialogButton.Ok || fileDialogOperation.Action == FileDialogButton.OkToAll))
                        || (fileDialogOperation.Action == FileDialogButton.OkToAll && fileDialogOperation.OkToAllErrorList.Contains(80)))
                    {
                        // The target path is the export folder plus the source file name; the last
                        // argument allows an existing file to be overwritten.
                        File.Copy(lstFile, Path.Combine(exportPath, Path.GetFileName(lstFile)), true);
                    }
                    else
                    {
                        // Without the overwrite argument, an existing target file makes the copy
                        // throw, which the catch below turns into a prompt.
                        File.Copy(lstFile, Path.Combine(exportPath, Path.GetFileName(lstFile)));
                    }

                    // A successful copy clears the error state so a stale code, such as 80 from a
                    // previous file, cannot steer the next file's copy or prompt.
                    fileDialogOperation.IsErrorOccured = false;
                    fileDialogOperation.Error = string.Empty;
                    fileDialogOperation.ErrorCode = 0;
                    ++fileDialogOperation.FileProcessedCount;
                }
            }
            catch (Exception ex)
            {
                // GetErrorMessage also records the exception's code in ErrorCode, which
                // ExportFileAction switches on.
                fileDialogOperation.IsErrorOccured = true;
                fileDialogOperation.Error = GetErrorMessage(ex, fileDialogOperation);
            }

            // Returns the same instance it was given.
            return fileDialogOperation;
        }

        #endregion

        #region Export ErrorHandling Events

        /// <summary>
        /// Method to Show exception based on the errorcode and to do the required operation
        /// </summary>
        /// <param name="fileDialogOperation">  FileDialogOperation Instance   </param>
        private void ExportFileAction(FileDialogOperation fileDialogOperation)
        {
            // errorCode is the value recorded in the OK-to-All or No-to-All lists for this prompt;
            // the default case records 0.
            MessageDialog exceptionMessage;
            int errorCode;
            switch (fileDialogOperation.ErrorCode)
            {
                // Codes 112 and 5 offer Retry; code 80 asks Yes or No; codes 19, 16387, 206 and
                // any other code offer only OK and Cancel. In every case the "to All" buttons
                // appear only when more than one template is checked.
                case 112:
                    if (selectedTemplateInGrid.Count > 1)
                    {
                        exceptionMessage = new MessageDialog(SystemIcons.Error, Application.ProductName,
                                    fileDialogOperation.Error, Resources.Cancel, new string[]
                                    {
                                    Resources.Retry,
                                    Resources.OK,                                
                                    Resources.OKtoAll,
                                    Resources.Cancel,
                                    });
                    }
                    else
                    {
                        exceptionMessage = new MessageDialog(SystemIcons.Error, Application.ProductName,
                                    fileDialogOperation.Error, Resources.Cancel, new string[]
                                    {
                               Resources.Retry,
                               Resources.OK,
                               Resources.Cancel,
                                    });
                    }

                    errorCode = 112;
                    break;
                // Code 80 is the code GetErrorMessage gives the "already exists" message, so the
                // question is whether to overwrite.
                case 80:
                    if (selectedTemplateInGrid.Count > 1)
                    {
                        exceptionMessage = new MessageDialog(SystemIcons.Question, Application.ProductName,
                                    fileDialogOperation.Error, Resources.Cancel, new string[]
                                    {
                                                Resources.Yes,
                                                Resources.YesToAll,
                                                Resources.No,
                                                Resources.NoToAll,
                                                Resources.Cancel,
                                    });
                    }
                    else
                    {
                        exceptionMessage = new MessageDialog(SystemIcons.Question, Application.ProductName,
                                    fileDialogOperation.Error, Resources.Cancel, new string[]
                                    {
                                                Resources.Yes,
                                                Resources.No,
                                                Resources.Cancel,
                                    });
                    }

                    errorCode = 80;
                    break;
                case 5:
                    if (selectedTemplateInGrid.Count > 1)
                    {
                        exceptionMessage = new MessageDialog(SystemIcons.Error, Application.ProductName,
                                    fileDialogOperation.Error, Resources.Cancel, new string[]
                                    {
                                                Resources.Retry,
                                                Resources.OK,
                                                Resources.OKtoAll,
                                                Resources.Cancel,
                                    });
                    }
                    else
                    {
                        exceptionMessage = new MessageDialog(SystemIcons.Error, Application.ProductName,
                                    fileDialogOperation.Error, Resources.Cancel, new string[]
                                    {
                                                      Resources.Retry,
                                                      Resources.OK,
                                                      Resources.Cancel,
                                    });
                    }

                    errorCode = 5;
                    break;
                case 19:
                    if (selectedTemplateInGrid.Count > 1)
                    {
                        exceptionMessage = new MessageDialog(SystemIcons.Error, Application.ProductName,
                                    fileDialogOperation.Error, Resources.Cancel, new string[]
                                    {
                                                  Resources.OK,
                                                  Resources.OKtoAll,
                                                  Resources.Cancel,
                           });
                    }
                    else
                    {
                        exceptionMessage = new MessageDialog(SystemIcons.Error, Application.ProductName,
                                    fileDialogOperation.Error, Resources.Cancel, new string[]
                                    {
                                                      Resources.OK,
                                                      Resources.Cancel,
                                    });
                    }

                    errorCode = 19;
                    break;
                case 16387:
                    if (selectedTemplateInGrid.Count > 1)
                    {
                        exceptionMessage = new MessageDialog(SystemIcons.Error, Application.ProductName,
                                    fileDialogOperation.Error, Resources.Cancel, new string[]
                                    {
                                              Resources.OK,
                                              Resources.OKtoAll,
                                              Resources.Cancel,
                                    });
                    }
                    else
                    {
                        exceptionMessage = new MessageDialog(SystemIcons.Error, Application.ProductName,
                                    fileDialogOperation.Error, Resources.Cancel, new string[]
                                    {
                                                      Resources.OK,
                                                      Resources.Cancel,
                                    });
                    }

                    errorCode = 16387;
                    break;
                case 206:
                    if (selectedTemplateInGrid.Count > 1)
                    {
                        exceptionMessage = new MessageDialog(SystemIcons.Error, Application.ProductName,
                                    fileDialogOperation.Error, Resources.Cancel, new string[]
                                    {
                                                Resources.OK,
                                                Resources.OKtoAll,
                                                Resources.Cancel,
                                    });
                    }
                    else
                    {
                        exceptionMessage = new MessageDialog(SystemIcons.Error, Application.ProductName,
                                    fileDialogOperation.Error, Resources.Cancel, new string[]
                                    {
                                                      Resources.OK,
                                                      Resources.Cancel,
                                    });
                    }

                    errorCode = 206;
                    break;
                default:
                    if (selectedTemplateInGrid.Count > 1)
                    {
                        exceptionMessage = new MessageDialog(SystemIcons.Error, Application.ProductName,
                                    fileDialogOperation.Error, Resources.Cancel, new string[]
                                    {
                                        Resources.OK,
                                        Resources.OKtoAll,
                                        Resources.Cancel,
                                    });
                    }
                    else
                    {
                        exceptionMessage = new MessageDialog(SystemIcons.Error, Application.ProductName,
                                    fileDialogOperation.Error, Resources.Cancel, new string[]
                                    {
                                             Resources.OK,
                                             Resources.Cancel,
                                    });
                    }

                    errorCode = 0;
                    break;
            }

            // The dialog is modal; the chosen button text is then mapped onto
            // fileDialogOperation.Action.
            exceptionMessage.ShowDialog(this);
            inValidFileNameDialogResult = exceptionMessage.SelectedButtonText;
            // OK and Yes both become Ok, and OK to All and Yes to All both become OkToAll; that
            // shared meaning is what lets ExportOperation overwrite on code 80.
            if (inValidFileNameDialogResult.Equals(Resources.OK))
            {
                fileDialogOperation.Action = FileDialogButton.Ok;
                fileDialogOperation.RetryErrorCode = 0;
            }
            else if (inValidFileNameDialogResult.Equals(Resources.OKtoAll))
            {
                fileDialogOperation.Action = FileDialogButton.OkToAll;
                // Adding the code once makes later files that fail with the same code skip the
                // prompt in Export.
                if (!fileDialogOperation.OkToAllErrorList.Contains(errorCode))
                {
                    fileDialogOperation.OkToAllErrorList.Add(errorCode);
                }

                fileDialogOperation.RetryErrorCode = 0;
            }
            else if (inValidFileNameDialogResult.Equals(Resources.Yes))
            {
                fileDialogOperation.Action = FileDialogButton.Ok;
                fileDialogOperation.RetryErrorCode = 0;
            }
            else if (inValidFileNameDialogResult.Equals(Resources.YesToAll))
            {
                fileDialogOperation.Action = FileDialogButton.OkToAll;
                if (!fileDialogOperation.OkToAllErrorList.Contains(errorCode))
                {
                    fileDialogOperation.OkToAllErrorList.Add(errorCode);
                }

                fileDialogOperation.RetryErrorCode = 0;
            }
            else if (inValidFileNameDialogResult.Equals(Resources.Cancel))
            {
                fileDialogOperation.Action = FileDialogButton.Cancel;
                fileDialogOperation.RetryErrorCode = 0;
            }
            else if (inValidFileNameDialogResult.Equals(Resources.No))
            {
                fileDialogOperation.Action = FileDialogButton.No;
                fileDialogOperation.RetryErrorCode = 0;
            }
            else if (inValidFileNameDialogResult.Equals(Resources.NoToAll))
            {
                fileDialogOperation.Action = FileDialogButton.NoToAll;
                if (!fileDialogOperation.NoToAllErrorList.Contains(errorCode))
                {
                    fileDialogOperation.NoToAllErrorList.Add(errorCode);
                }

                fileDialogOperation.RetryErrorCode = 0;
            }
            else if (inValidFileNameDialogResult.Equals(Resources.Retry))
            {
                fileDialogOperation.Action = FileDialogButton.Retry;
                // Keeping the code here lets GetErrorMessage report this same error on the next
                // attempt, so the repeated prompt keeps the same buttons even if the new failure
                // has a different code.
                fileDialogOperation.RetryErrorCode = errorCode;
            }
        }

        /// <summary>
        /// Execute the button from exception message for the user interected action 
        /// </summary>
        /// <param name="fileDialogOperation">  FileDialogOperation Instance   </param>
        /// <param name="exportPath">ExportPath</param>
        private void ExecuteButtonAction(FileDialogOperation fileDialogOperation, string exportPath)
        {
            // Carries out the answer ExportFileAction just recorded; No, No to All and Cancel do
            // nothing here, so the file is skipped, and Cancel ends the pass in Export at the next
            // row.
            switch (fileDialogOperation.Action)
            {
                case FileDialogButton.Ok:
                case FileDialogButton.OkToAll:
                    // OK (or OK to All) on an existing-file prompt means overwrite, this file
                    // included. The copy is repeated here, and ExportOperation switches to the
                    // overwriting copy because ErrorCode is still 80 and Action is Ok or OkToAll.
                    if (fileDialogOperation.ErrorCode == 80)
                    {
                        ExportOperation(fileDialogOperation.File, exportPath, fileDialogOperation);
                        // The overwrite copy can fail for another reason; the user is asked again
                        // and, while the answer stays Retry, the copy and the prompt repeat.
                        if (fileDialogOperation.IsErrorOccured)
                        {
                            ExportFileAction(fileDialogOperation);
                            if (fileDialogOperation.Action == FileDialogButton.Retry)
                            {
                                bool isRetry = true;
                                while (isRetry)
                                {
                                    ExportOperation(fileDialogOperation.File, exportPath, fileDialogOperation);
                                    ExportFileAction(fileDialogOperation);
                                    if (fileDialogOperation.Action != FileDialogButton.Retry)
                                    {
                                        isRetry = false;
                                    }
                                }
                            }
                        }
                    }

                    break;
                case FileDialogButton.Retry:
                    // Retry repeats the copy and then asks again for as long as the user keeps
                    // choosing Retry.
                    bool isErrorRetry = true;
                    while (isErrorRetry)
                    {
                        ExportOperation(fileDialogOperation.File, exportPath, fileDialogOperation);
                        ExportFileAction(fileDialogOperation);
                        if (fileDialogOperation.Action != FileDialogButton.Retry)
                        {
                            isErrorRetry = false;
                        }
                    }

                    break;
                case FileDialogButton.No:
                    break;
                case FileDialogButton.NoToAll:
                    break;
                case FileDialogButton.Cancel:
                    break;
                default:
                    // Any other action, such as Default, asks the user again.
                    ExportFileAction(fileDialogOperation);
                    break;
            }
        }

        /// <summary>
        /// To get the error message depend upon the error code
        /// </summary>
        /// <param name="ex">Exception</param>
        /// <param name="fileDialogOperation"> FileDialogOperation Instance</param>
        /// <returns>Message Based On ErrorCode</returns>
        private string GetErrorMessage(Exception ex, FileDialogOperation fileDialogOperation)
        {
            // The code comes from the exception through the HResultPublic extension.
            int errorCode = ex.HResultPublic();
            string message;
            // While a Retry is in progress, the code saved at that Retry replaces a different new
            // code. For example, RetryErrorCode 112 with a new failure coded 5 still yields 112
            // and the disk-full message.
            if (fileDialogOperation.RetryErrorCode != 0 && fileDialogOperation.RetryErrorCode != errorCode)
            {
                errorCode = fileDialogOperation.RetryErrorCode;
            }

            // Codes 112 and 16387 get fixed resource messages, 80 and 206 get resource messages
            // with the file path, and every other code uses the exception's own message.
            switch (errorCode)
            {
                case 112:
                    message = Resources.DISK_FULL_ERROR;
                    break;
                case 80:
                    message = string.Format(Resources.Already_Exist, fileDialogOperation.File);
                    break;
                case 5:
                    message = ex.Message;
                    break;
                case 3:
                    message = ex.Message;
                    break;
                case 19:
                    message = ex.Message;
                    break;
                case 16387:
                    message = Resources.Path_Not_Exist;
                    break;
                case 206:
                    message = string.Format(Resources.Path_Too_Long, fileDialogOperation.File);
                    break;
                default:
                    message = ex.Message;
                    break;
            }

            // Writing the code back is a side effect ExportFileAction and ExportOperation's
            // overwrite check rely on.
            fileDialogOperation.ErrorCode = errorCode;
            return message;
        }

        #endregion

        /// <summary>
        /// Grid Sorting event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void cfgTemplate_AfterSort(object sender, SortColEventArgs e)
        {
            // The sorted column and direction are stored in the delete or export settings pair,
            // matching what SetGridStyle reads. Here they are only set in memory; within this
            // class they are written to disk by the Save in RefreshJobTemplateCombo.
            if (isDeleteScreen)
            {
                Settings.Default.ComplianceDeleteSortColumn = e.Col;
                if (e.Order == SortFlags.Ascending)
                {
                    Settings.Default.ComplianceDeleteSortOrder = true;
                }
                else
                {
                    Settings.Default.ComplianceDeleteSortOrder = false;
                }
            }
            else
            {
                Settings.Default.ComplianceExportSortColumn = e.Col;
                if (e.Order == SortFlags.Ascending)
                {
                    Settings.Default.ComplianceExportSortOrder = true;
                }
                else
                {
                    Settings.Default.ComplianceExportSortOrder = false;
                }
            }
        }

        /// <summary>
        /// The designer also gives this button DialogResult.Cancel and makes it the form's
        /// CancelButton, so pressing Esc ends up here as well.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
