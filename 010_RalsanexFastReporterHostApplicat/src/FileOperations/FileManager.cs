using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FastReporter.BL.Repository;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.FileSaveAsOperation;
using Ralsanex.FastReporter.HostApplication.PlugOperations;
using Ralsanex.FastReporter.HostApplication.Project_Control;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.ProductManagement;
using BlFileOperations = FastReporter.BL.FileManager.FileOperations;

namespace Ralsanex.FastReporter.HostApplication.FileOperations
{
    /// <summary>
    /// Opens measurement files through the plug-ins that read their extension and keeps them in the repository
    /// (DataPool): open, reload (also of files changed outside the program), save, save as, export and close.
    /// The windows follow through NewFileAdded and their own update calls.
    /// </summary>
    internal sealed class FileManager : IFileServicesExtended
    {
        private readonly Dictionary<string, FileSystemWatcher> watchers = new Dictionary<string, FileSystemWatcher>(StringComparer.OrdinalIgnoreCase);

        internal FileManager()
        {
            OpenFileDialogPath = Settings.Default.OpenFilePath ?? string.Empty;
            OpenFileDialogFilterIndex = -1;
            RefreshFileList = new Dictionary<string, ITestFile>();
            FilesModifiedOutSideApplication = new List<string>();
        }

        internal event EventHandler NewFileAdded;

        internal string OpenFileDialogPath { get; set; }

        internal int OpenFileDialogFilterIndex { get; set; }

        /// <summary>Open files whose file changed on disk since it was read; reloaded when the program is activated again.</summary>
        internal List<string> FilesModifiedOutSideApplication { get; }

        public Dictionary<string, ITestFile> RefreshFileList { get; set; }

        public string SaveFileInSameFormatMessage { get; set; }

        public string ReplaceOriginalFileMessage { get; set; }

        private static FastReporterHaServices Services => FastReporterHaServices.CreateInstance();

        private static List<IPlugService> Plugs => Services.GetService<PluginManager>()?.Plugs ?? new List<IPlugService>();

        /// <summary>
        /// Opens the files not open yet: in basic mode the batch is first checked (one measurement type, at most
        /// 24 open files); each file goes to the plug-ins that read its extension; the files no plug-in reads are
        /// listed to the user.
        /// </summary>
        internal List<ITestFile> HandleFileOpen(string[] listOfFiles, MeasurementDirection measurementDirection)
        {
            var added = new List<ITestFile>();
            if (listOfFiles == null || listOfFiles.Length == 0)
            {
                return added;
            }

            var featureController = Services.GetService<FeatureController>();
            if (featureController != null && featureController.Mode == FeatureController.ModeType.Basic
                && !FileManagerBasicMode.LoadFileBasicMode(ref listOfFiles, Services.GetService<PluginManager>()))
            {
                return added;
            }

            List<string> alreadyOpen = DataPool.OpenedFileList.Keys.ToList();
            List<string> toOpen = listOfFiles.Where(file => !alreadyOpen.Contains(file)).Distinct().ToList();
            if (toOpen.Count == 0)
            {
                return added;
            }

            Cursor previous = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // A job downloaded from an instrument (.localjob) opens its test points through the plug-ins that read them.
                List<string> localJobs = toOpen.Where(file => Path.GetExtension(file).Equals(".localjob", StringComparison.OrdinalIgnoreCase)).ToList();
                var (filesAdded, results, errors) = BlFileOperations.OpenFiles(toOpen.Except(localJobs).ToList(), measurementDirection, alreadyOpen, true, Plugs, new CancellationTokenSource());
                filesAdded.AddRange(localJobs.Select(job => BlFileOperations.LoadLocalJobFile(job, Instrument.Classes.LocalJobManager.LoadLocalJobFile(job), Plugs, new CancellationTokenSource())).Where(file => file != null));
                foreach (ITestFile testFile in filesAdded.OrderBy(file => toOpen.IndexOf(file.FileName)))
                {
                    AddToRepository(testFile);
                    added.Add(testFile);
                }

                List<string> failed = toOpen.Where(file => added.All(testFile => testFile.FileName != file)).ToList();
                if (failed.Count > 0)
                {
                    ShowFailedFiles(failed, errors);
                }
            }
            finally
            {
                Cursor.Current = previous;
            }

            if (added.Count > 0)
            {
                Services.GetService<MruManager>()?.AddFileToMruFileList(added.Select(file => file.FileName).ToList());
                OpenFileDialogPath = Path.GetDirectoryName(added[0].FileName);
                NewFileAdded?.Invoke(this, new FileAddedEventArgs(added));
            }
            return added;
        }

        /// <summary>Opens the files of a project, each in its direction.</summary>
        internal void OpenFiles(Dictionary<string, MeasurementDirection> filesDictionary)
        {
            foreach (var direction in filesDictionary.GroupBy(file => file.Value))
            {
                HandleFileOpen(direction.Select(file => file.Key).ToArray(), direction.Key);
            }
        }

        /// <summary>Reads the files changed outside the program again.</summary>
        internal void ReloadFiles()
        {
            List<ITestFile> changed = FilesModifiedOutSideApplication
                .Where(file => DataPool.OpenedFileList.ContainsKey(file))
                .Select(file => DataPool.OpenedFileList[file])
                .ToList();
            FilesModifiedOutSideApplication.Clear();
            if (changed.Count > 0 &&
                MessageBox.Show(Services.GetService<MainForm>(), Resources.FilesModifiedOutsideReload + Environment.NewLine + string.Join(Environment.NewLine, changed.Select(file => file.FileName)),
                    Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ReloadFiles(changed);
            }
        }

        /// <summary>Reads the files again through their plug-ins; a file no longer read is closed.</summary>
        internal void ReloadFiles(List<ITestFile> testFiles)
        {
            foreach (ITestFile testFile in testFiles)
            {
                List<ITestFile> reloaded = BlFileOperations.ReloadFiles(new List<ITestFile> { testFile }, testFile.Direction, new CancellationTokenSource());
                DataPool.DeleteFileFromRepository(testFile);
                if (reloaded.Count > 0)
                {
                    DataPool.AddFileToRepository(reloaded[0].FileName, reloaded[0]);
                }
            }
            RefreshWindows(testFiles.Select(file => DataPool.OpenedFileList.TryGetValue(file.FileName, out ITestFile reloaded) ? reloaded : null).Where(file => file != null).ToList());
        }

        /// <summary>
        /// Asks whether to save the modified open files: Yes saves them, No leaves them, Cancel (offered when
        /// <paramref name="supportCancel"/>) stops the operation. None modified is No.
        /// </summary>
        internal DialogResult IsAnyFileEdited(bool supportCancel)
        {
            List<ITestFile> modified = DataPool.OpenedFileList.Values.Where(file => file.IsModified).ToList();
            if (modified.Count == 0)
            {
                return DialogResult.No;
            }
            DialogResult result = MessageBox.Show(Services.GetService<MainForm>(),
                Resources.SaveModifiedFiles + Environment.NewLine + string.Join(Environment.NewLine, modified.Select(file => Path.GetFileName(file.FileName))),
                Application.ProductName, supportCancel ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                SaveFiles(modified);
            }
            return result;
        }

        /// <summary>Closes every open file; <paramref name="saveChanges"/> Yes saves the modified ones first.</summary>
        internal bool RemoveAllFilesFromRepository(DialogResult saveChanges, bool removeReference)
        {
            List<ITestFile> all = DataPool.OpenedFileList.Values.ToList();
            if (saveChanges == DialogResult.Yes)
            {
                SaveFiles(all.Where(file => file.IsModified).ToList());
            }
            RemoveFiles(all);
            DataPool.ReferenceFile = null;
            return true;
        }

        /// <summary>Closes the selected files, asking first (when <paramref name="askToSave"/>) whether to save the modified ones.</summary>
        internal bool RemoveSelectedFilesFromRepository(bool askToSave)
        {
            List<ITestFile> selected = Services.GetService<IFileWindowServices>().SelectedFiles.ToList();
            if (selected.Count == 0)
            {
                return false;
            }
            List<ITestFile> modified = selected.Where(file => file.IsModified).ToList();
            if (askToSave && modified.Count > 0)
            {
                DialogResult result = MessageBox.Show(Services.GetService<MainForm>(),
                    Resources.SaveModifiedFiles + Environment.NewLine + string.Join(Environment.NewLine, modified.Select(file => Path.GetFileName(file.FileName))),
                    Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel)
                {
                    return false;
                }
                if (result == DialogResult.Yes)
                {
                    SaveFiles(modified);
                }
            }
            if (DataPool.ReferenceFile != null && selected.Any(file => file.FileName == DataPool.ReferenceFile.FileName))
            {
                DataPool.ReferenceFile = null;
            }
            RemoveFiles(selected);
            return true;
        }

        /// <summary>Closes the files checked in to the cloud vault, whose local copies were deleted.</summary>
        internal void RemoveSelectedFilesAfterCheckIn(List<ITestFile> testFiles)
        {
            if (DataPool.ReferenceFile != null && testFiles.Any(file => file.FileName == DataPool.ReferenceFile.FileName))
            {
                DataPool.ReferenceFile = null;
            }
            RemoveFiles(testFiles);
        }

        /// <summary>Hands each selected file to its plug-in's save, which decides what to write (a file created in
        /// memory, or one whose only change is an optional field, is not marked modified).</summary>
        internal void SaveSelectedFiles()
        {
            SaveFiles(Services.GetService<IFileWindowServices>().SelectedFiles.ToList());
        }

        internal void SaveAllFiles()
        {
            SaveFiles(DataPool.OpenedFileList.Values.Where(file => file.IsModified).ToList());
        }

        /// <summary>Saves the files to be checked in to the cloud vault first.</summary>
        internal void SaveSelectedFileForCheckIn(List<ITestFile> testFiles)
        {
            SaveFiles(testFiles.Where(file => file.IsModified).ToList());
        }

        internal void SaveAsSelectedFiles()
        {
            new FilesSaveAsOperation().SaveAsFileOperation(Services.GetService<IFileWindowServices>().SelectedFiles);
        }

        /// <summary>Hands the selected files to their plug-in's export.</summary>
        internal void ExportSelectedFiles()
        {
            foreach (var byPlug in Services.GetService<IFileWindowServices>().SelectedFiles.GroupBy(file => file.PrimaryPlugService as IUiPlugService))
            {
                byPlug.Key?.SaveFileServices?.ExportFileAs(byPlug.ToList());
            }
        }

        /// <summary>One-way OTDR files made from the selected bidirectional ones, by the OTDR plug-in's save as.</summary>
        internal void CreateOtdrUniDirFiles()
        {
            foreach (var byPlug in Services.GetService<IFileWindowServices>().SelectedFiles.GroupBy(file => file.PrimaryPlugService as IUiPlugService))
            {
                byPlug.Key?.SaveFileServices?.ExportFileAs(byPlug.ToList());
            }
        }

        /// <summary>Saves each file through its plug-in; a file saved is no longer modified.</summary>
        private void SaveFiles(List<ITestFile> testFiles)
        {
            foreach (ITestFile testFile in testFiles)
            {
                var plug = testFile.PrimaryPlugService as IUiPlugService;
                if (plug?.SaveFileServices != null && plug.SaveFileServices.SaveFile(testFile))
                {
                    testFile.IsModified = false;
                }
            }
            foreach (var plug in testFiles.Select(file => file.PrimaryPlugService as IUiPlugService).Where(plug => plug?.SaveFileServices != null).Distinct())
            {
                plug.SaveFileServices.PerformOnSave();
            }
            Services.GetService<FilesWindow>()?.UpdateFileWindow();
        }

        private void AddToRepository(ITestFile testFile)
        {
            DataPool.AddFileToRepository(testFile.FileName, testFile);
            Watch(Path.GetDirectoryName(testFile.FileName));
        }

        private void RemoveFiles(List<ITestFile> testFiles)
        {
            foreach (var byPlug in testFiles.GroupBy(file => file.PrimaryPlugService as IUiPlugService).Where(group => group.Key?.SaveFileServices != null))
            {
                byPlug.Key.SaveFileServices.PerformOnFileRemove(byPlug.ToList());
            }
            foreach (ITestFile testFile in testFiles)
            {
                DataPool.DeleteFileFromRepository(testFile);
                FilesModifiedOutSideApplication.Remove(testFile.FileName);
            }
            // The matched files are worked out again without the files closed, as the measurements window does when
            // it closes measurements.
            DataPool.MatchedWindowDataTable.Clear();
            DataPool.MatchedWindowDataTable = new System.Data.DataTable();
            Services.GetService<MeasurementMatching.MatchingHandler>()?.UpdateMatching(false);
            RefreshWindows(new List<ITestFile>());
        }

        /// <summary>The windows show the repository again, with <paramref name="selected"/> selected.</summary>
        private static void RefreshWindows(List<ITestFile> selected)
        {
            var filesWindow = Services.GetService<FilesWindow>();
            filesWindow?.UpdateFileWindow();
            filesWindow?.SetSelectedFiles(selected);
            // With no measurement left the window is emptied (its filter is built from the open measurements).
            if (DataPool.OpenedMeasurements.Count == 0)
            {
                Services.GetService<MeasurementsWindow>()?.CloseAllMeasurements();
            }
            else
            {
                Services.GetService<MeasurementsWindow>()?.UpdateMeasurementWindow();
            }
            Services.GetService<IdentifierWindow>()?.RefreshTreeView();
            Services.GetService<UIConroller.ViewController>()?.UpdateMenuItems();
            Services.GetService<UIConroller.ViewController>()?.UpdateReportMenuOptions();
        }

        /// <summary>Notes the open files of the folder that change on disk.</summary>
        private void Watch(string folder)
        {
            if (string.IsNullOrEmpty(folder) || watchers.ContainsKey(folder) || !Directory.Exists(folder))
            {
                return;
            }
            try
            {
                var watcher = new FileSystemWatcher(folder) { NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.Size };
                watcher.Changed += (sender, e) =>
                {
                    if (DataPool.OpenedFileList.ContainsKey(e.FullPath) && !FilesModifiedOutSideApplication.Contains(e.FullPath))
                    {
                        FilesModifiedOutSideApplication.Add(e.FullPath);
                    }
                };
                watcher.EnableRaisingEvents = true;
                watchers.Add(folder, watcher);
            }
            catch (Exception exception) when (exception is ArgumentException || exception is IOException)
            {
            }
        }

        private static void ShowFailedFiles(List<string> failed, Dictionary<string, List<string>> errors)
        {
            var lines = failed.Select(file =>
                Path.GetFileName(file) + (errors != null && errors.TryGetValue(file, out List<string> messages) && messages.Count > 0
                    ? ": " + string.Join(" ", messages)
                    : string.Empty));
            MessageBox.Show(Services.GetService<MainForm>(), Resources.FilesNotOpened + Environment.NewLine + string.Join(Environment.NewLine, lines),
                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
