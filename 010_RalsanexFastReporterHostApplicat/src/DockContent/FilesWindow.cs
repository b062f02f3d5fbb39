using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FastReporter.BL.Repository;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.FileOperations;
using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    /// <summary>
    /// The Files window: one row for each open test file (name, type, direction, folder, modified, reference),
    /// whose selection is the selected files every other window and command works on. It follows the files of
    /// the repository (DataPool.OpenedFileList).
    /// </summary>
    internal sealed class FilesWindow : DockForm, IFileWindowServices, ISortData
    {
        private const string ReferenceMark = "*";

        private readonly DataGridView grdFiles;
        private readonly ToolStripMenuItem tsmiSetAsReference;
        private List<ITestFile> selectedFiles = new List<ITestFile>();
        private bool updating;

        internal FilesWindow() : base(FastReporterHaServices.CreateInstance().GetService<MainForm>().barRight)
        {
            Name = "FilesWindow";
            Text = Properties.Resources.Files;
            grdFiles = new DataGridView
            {
                Name = "grdFiles",
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = true,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = SystemColors.Window
            };
            grdFiles.Columns.Add("colReference", string.Empty);
            grdFiles.Columns.Add("colFileName", Properties.Resources.FileName);
            grdFiles.Columns.Add("colType", Properties.Resources.Type);
            grdFiles.Columns.Add("colDirection", Properties.Resources.Direction);
            grdFiles.Columns.Add("colFolder", Properties.Resources.Folder);
            grdFiles.Columns[0].FillWeight = 8;
            grdFiles.SelectionChanged += grdFiles_SelectionChanged;
            grdFiles.Sorted += (sender, e) => KeepRowOrder();
            ElvoNix.Services.ECInformation.GetInstance().EcLoggedIn += (sender, e) => UpdateEcOperations(selectedFiles);
            ElvoNix.Services.ECInformation.GetInstance().EcLoggedOut += (sender, e) => UpdateEcOperations(selectedFiles);
            // Held in the container the view controller finds by name to accept dropped files.
            var filesWindowSplitContainer = new SplitContainer { Name = "filesWindowSplitContainer", Dock = DockStyle.Fill, Panel2Collapsed = true };
            filesWindowSplitContainer.Panel1.Controls.Add(grdFiles);
            Controls.Add(filesWindowSplitContainer);

            tsmiSetAsReference = new ToolStripMenuItem(Properties.Resources.SetAsReferenceFile) { Name = "tsmiSetAsReference" };
            tsmiSetAsReference.Click += (s, e) =>
            {
                var viewController = FastReporterHaServices.CreateInstance().GetService<UIConroller.ViewController>();
                viewController.ApplySetAsRefGridStyle(tsmiSetAsReference.Text);
                viewController.CheckReferenceFileMenuCaption();
            };
            DockWindowContextMenu = new ContextMenuStrip();
            DockWindowContextMenu.Items.Add(tsmiSetAsReference);
            // The direction of the selected files and the sort handed to the measurements window, found by these names.
            var services = FastReporterHaServices.CreateInstance();
            var tsmiDirection = new ToolStripMenuItem(Properties.Resources.Direction) { Name = "tsmiDirection", Enabled = false };
            tsmiDirection.DropDownItems.Add(new ToolStripMenuItem(Properties.Resources.AtoB, null,
                (s, e) => services.GetService<UIConroller.ViewController>().MakeDirectionChanges(MeasurementDirection.AB)) { Name = "tsmiAtoB" });
            tsmiDirection.DropDownItems.Add(new ToolStripMenuItem(Properties.Resources.BtoA, null,
                (s, e) => services.GetService<UIConroller.ViewController>().MakeDirectionChanges(MeasurementDirection.BA)) { Name = "tsmiBtoA" });
            DockWindowContextMenu.Items.Add(tsmiDirection);
            DockWindowContextMenu.Items.Add(new ToolStripMenuItem(Properties.Resources.ApplySort, null,
                (s, e) => services.GetService<SortingDataHandler>().SortData(ApplySortingBy.FilesWindow)) { Name = "tsmiApplySort" });
            grdFiles.ContextMenuStrip = DockWindowContextMenu;
        }

        #region IFileWindowServices

        public ContextMenuStrip DockWindowContextMenu { get; set; }

        public FieldOfApplication FieldOfApplication { get; set; }

        public string SelectedType { get; set; }

        /// <summary>The open files, in the order of the window.</summary>
        public List<ITestFile> OpenedFileList => DataPool.GetTestFilesByFilesWindowData();

        public List<ITestFile> SelectedFiles
        {
            get => selectedFiles;
            set => SetSelectedFiles(value ?? new List<ITestFile>());
        }

        public ITestFile RefrenceFile
        {
            get => DataPool.ReferenceFile;
            set => SetSelectedFileAsReferenceFile(value);
        }

        public Point FirstSelectedRowLocation
        {
            get
            {
                if (grdFiles.SelectedRows.Count == 0)
                {
                    return Point.Empty;
                }
                Rectangle rectangle = grdFiles.GetRowDisplayRectangle(grdFiles.SelectedRows[grdFiles.SelectedRows.Count - 1].Index, false);
                return grdFiles.PointToScreen(rectangle.Location);
            }
        }

        public bool AddContextMenuItem(ToolStripMenuItem contextMenuItem)
        {
            if (DockWindowContextMenu.Items.ContainsKey(contextMenuItem.Name))
            {
                return false;
            }
            DockWindowContextMenu.Items.Add(contextMenuItem);
            return true;
        }

        public void UpdateFileWindowInfo(List<ITestFile> testFiles)
        {
            UpdateFileWindow();
            SetSelectedFiles(testFiles);
        }

        /// <summary>A file saved under another name (or reloaded) takes the place of the old one.</summary>
        public void UpdateFileWindowData(string oldTestFileName, ITestFile newTestFile)
        {
            UpdateFileWindowData(new List<string> { oldTestFileName }, new List<ITestFile> { newTestFile }, false, true);
        }

        public void UpdateFileWindowData(List<string> oldTestFileName, List<ITestFile> newTestFile, bool saveOldFiles, bool selectOnlyLastFile)
        {
            // The lists need not pair up: an import replaces no file, and several files saved may come back as one.
            foreach (string oldName in oldTestFileName)
            {
                if (!saveOldFiles && DataPool.OpenedFileList.TryGetValue(oldName, out ITestFile oldFile))
                {
                    DataPool.DeleteFileFromRepository(oldFile);
                }
            }
            foreach (ITestFile testFile in newTestFile.Where(file => !DataPool.OpenedFileList.ContainsKey(file.FileName)))
            {
                DataPool.AddFileToRepository(testFile.FileName, testFile);
            }
            UpdateFileWindow();
            SetSelectedFiles(selectOnlyLastFile && newTestFile.Count > 0 ? new List<ITestFile> { newTestFile.Last() } : newTestFile);
            // The measurements window selects them too, as when the user selects them here.
            SelectionChangedByUser(true);
        }

        public void Reload(ITestFile testFile)
        {
            FastReporterHaServices.CreateInstance().GetService<FileManager>().ReloadFiles(new List<ITestFile> { testFile });
        }

        public void LoadFiles(string[] listOfFiles, MeasurementDirection measurementDirection)
        {
            FastReporterHaServices.CreateInstance().GetService<FileManager>().HandleFileOpen(listOfFiles, measurementDirection);
        }

        /// <summary>Leaves out the files already open; false when none is left to open.</summary>
        public bool ImportFiles(ref string[] newTestFiles)
        {
            newTestFiles = newTestFiles.Where(file => !DataPool.OpenedFileList.ContainsKey(file)).ToArray();
            return newTestFiles.Length > 0;
        }

        #endregion

        internal bool SourceModified { get; set; }

        /// <summary>Shows the open files again, keeping the selection of those still open.</summary>
        internal void UpdateFileWindow()
        {
            updating = true;
            try
            {
                grdFiles.Rows.Clear();
                foreach (ITestFile testFile in OpenedFileList)
                {
                    int index = grdFiles.Rows.Add(
                        DataPool.ReferenceFile?.FileName == testFile.FileName ? ReferenceMark : string.Empty,
                        Path.GetFileName(testFile.FileName) + (testFile.IsModified ? " *" : string.Empty),
                        testFile.FileType,
                        testFile.Direction.ToString(),
                        Path.GetDirectoryName(testFile.FileName));
                    grdFiles.Rows[index].Tag = testFile;
                }
                KeepRowOrder();
                selectedFiles = selectedFiles.Where(file => DataPool.OpenedFileList.ContainsKey(file.FileName)).ToList();
                SelectRows(selectedFiles);
                SourceModified = true;
            }
            finally
            {
                updating = false;
            }
        }

        internal void SetSelectedFiles(List<ITestFile> testFiles)
        {
            selectedFiles = testFiles.Where(file => file != null).Distinct().ToList();
            SelectedType = selectedFiles.FirstOrDefault()?.FileType ?? SelectedType;
            updating = true;
            try
            {
                SelectRows(selectedFiles);
            }
            finally
            {
                updating = false;
            }
            UpdateEcOperations(selectedFiles);
        }

        /// <summary>Selects the files that hold the measurements.</summary>
        internal void SetSelectedFiles(List<IMeasurement> measurements)
        {
            SetSelectedFiles(measurements.Select(measurement => measurement.TestFile).Distinct().ToList());
        }

        internal void SetSelectedFileAsReferenceFile(ITestFile testFile)
        {
            DataPool.ReferenceFile = testFile;
            foreach (DataGridViewRow row in grdFiles.Rows)
            {
                row.Cells[0].Value = testFile != null && ((ITestFile)row.Tag).FileName == testFile.FileName ? ReferenceMark : string.Empty;
            }
        }

        /// <summary>The first of the files (or the only one, with <paramref name="firstOnly"/>) becomes the reference; none clears it.</summary>
        internal void SetSelectedFileAsReferenceFile(List<ITestFile> testFiles, bool firstOnly = true)
        {
            SetSelectedFileAsReferenceFile(firstOnly || testFiles?.Count == 1 ? testFiles?.FirstOrDefault() : null);
        }

        /// <summary>Marks the row of the reference file (DataPool.ReferenceFile), and no other.</summary>
        internal void ApplySetAsReferenceGridStyle()
        {
            SetSelectedFileAsReferenceFile(DataPool.ReferenceFile);
        }

        internal void SetRowsSelected(bool selected)
        {
            SetSelectedFiles(selected ? OpenedFileList : new List<ITestFile>());
        }

        internal void SetFocus()
        {
            grdFiles.Focus();
        }

        /// <summary>Auto documentation applies only to files of one type that the feature file allows it for.</summary>
        internal bool CheckIfAutoDocumentationSupported()
        {
            var featureController = FastReporterHaServices.CreateInstance().GetService<FeatureController>();
            return featureController != null && featureController.SupportAutoDocumentation
                   && selectedFiles.Count > 0 && selectedFiles.Select(file => file.FileType).Distinct().Count() == 1;
        }

        /// <summary>Orders the rows as the measurements window orders the files' measurements (its Apply sort).</summary>
        public void SortData()
        {
            List<string> order = DataPool.GetTestFileAndItsMeasurementsByMeasurementWindow().Keys.Select(file => file.FileName).ToList();
            DataPool.FilesWindowOrder.Clear();
            DataPool.FilesWindowOrder.AddRange(order);
            UpdateFileWindow();
        }

        /// <summary>Hands the order of the rows to DataPool, which gives the files in it.</summary>
        private void KeepRowOrder()
        {
            DataPool.FilesWindowOrder.Clear();
            DataPool.FilesWindowOrder.AddRange(grdFiles.Rows.Cast<DataGridViewRow>().Select(row => ((ITestFile)row.Tag).FileName));
        }

        private void SelectRows(List<ITestFile> testFiles)
        {
            grdFiles.ClearSelection();
            foreach (DataGridViewRow row in grdFiles.Rows)
            {
                row.Selected = testFiles.Any(file => file.FileName == ((ITestFile)row.Tag).FileName);
            }
        }

        private void grdFiles_SelectionChanged(object sender, EventArgs e)
        {
            if (updating)
            {
                return;
            }
            selectedFiles = grdFiles.SelectedRows.Cast<DataGridViewRow>().OrderBy(row => row.Index).Select(row => (ITestFile)row.Tag).ToList();
            SelectedType = selectedFiles.FirstOrDefault()?.FileType ?? SelectedType;
            SelectionChangedByUser(true);
        }

        /// <summary>The measurements window shows the measurements of the files the user selected (the callers of
        /// SetSelectedFiles update it themselves, and the measurements window calls SetSelectedFiles).</summary>
        private static void SelectionChangedByUser(bool measurementSelectionChanged)
        {
            var services = FastReporterHaServices.CreateInstance();
            services.GetService<MeasurementsWindow>()?.SetSelectedMeasurements(services.GetService<FilesWindow>().SelectedFiles, measurementSelectionChanged);
            UpdateEcOperations(services.GetService<FilesWindow>().SelectedFiles);
        }

        /// <summary>While signed in to the EC vault, the cloud tab uploads the selected files and checks in those of
        /// them that were checked out from it.</summary>
        private static void UpdateEcOperations(List<ITestFile> files)
        {
            var viewController = FastReporterHaServices.CreateInstance().GetService<IHaViewControllerServices>();
            bool signedIn = !string.IsNullOrEmpty(ElvoNix.Services.ECInformation.GetInstance().AuthenticationToken);
            viewController?.EnableDisableEC_Operations(ECOperationsFormat.Upload, signedIn && files.Count > 0);
            viewController?.EnableDisableEC_Operations(ECOperationsFormat.CheckIn, signedIn && files.Any(file => file.EcState == ServerState.Checkout));
        }
    }
}
