namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.iOLM.Classes;

    /// <summary>
    /// Saves or exports several iOLM files into one folder. Created by CreateInstance (save as), it saves each file
    /// under its own name in the folder chosen; created for an export, it also asks for the export format and whether
    /// the exported files are opened, and leaves the export to its caller.
    /// </summary>
    internal sealed class MultiFileSaveAsDialog : Form
    {
        private readonly List<ITestFile> testFiles;
        private readonly bool isExport;
        private readonly TextBox txtFolder = new TextBox { Width = 300 };
        private readonly ComboBox cmbFormat = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
        private readonly CheckBox chkOpen = new CheckBox { Text = "Open exported files", AutoSize = true };

        internal MultiFileSaveAsDialog(List<ITestFile> testFiles, bool isExport)
        {
            this.testFiles = testFiles ?? new List<ITestFile>();
            this.isExport = isExport;
            this.Text = isExport ? "Export" : "Save As";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = this.MaximizeBox = false;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };
            var folderRow = new FlowLayoutPanel { AutoSize = true };
            var btnBrowse = new Button { Text = "...", Width = 30 };
            btnBrowse.Click += (s, e) =>
            {
                using (var folderDialog = new FolderBrowserDialog { SelectedPath = this.txtFolder.Text })
                {
                    if (folderDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        this.txtFolder.Text = folderDialog.SelectedPath;
                    }
                }
            };
            folderRow.Controls.AddRange(new Control[] { new Label { Text = "Folder:", AutoSize = true }, this.txtFolder, btnBrowse });
            layout.Controls.Add(folderRow);
            if (this.testFiles.Count > 0 && !string.IsNullOrEmpty(this.testFiles[0].FileName))
            {
                this.txtFolder.Text = Path.GetDirectoryName(this.testFiles[0].FileName);
            }

            if (isExport)
            {
                this.cmbFormat.Items.AddRange(new object[] { ExportMode.Sor, ExportMode.Ascii });
                this.cmbFormat.SelectedIndex = 0;
                var formatRow = new FlowLayoutPanel { AutoSize = true };
                formatRow.Controls.AddRange(new Control[] { new Label { Text = "Format:", AutoSize = true }, this.cmbFormat });
                layout.Controls.Add(formatRow);
                layout.Controls.Add(this.chkOpen);
            }

            var buttons = new FlowLayoutPanel { AutoSize = true };
            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            buttons.Controls.AddRange(new Control[] { btnOk, btnCancel });
            layout.Controls.Add(buttons);
            this.Controls.Add(layout);
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
        }

        /// <summary>The save-as dialog for the files given.</summary>
        public static MultiFileSaveAsDialog CreateInstance(List<ITestFile> testFiles)
        {
            return new MultiFileSaveAsDialog(testFiles, false);
        }

        /// <summary>The folder chosen.</summary>
        public string FolderPath => this.txtFolder.Text;

        /// <summary>The files saved by a save as.</summary>
        public List<string> SavedFiles { get; } = new List<string>();

        /// <summary>Whether the exported files are opened after the export.</summary>
        public IolmFileExportMode GetExportOperationMode()
        {
            return this.chkOpen.Checked ? IolmFileExportMode.SaveAndOpen : IolmFileExportMode.SaveOnly;
        }

        /// <summary>The export format chosen.</summary>
        public ExportMode GetExportMode()
        {
            return this.cmbFormat.SelectedItem is ExportMode mode ? mode : ExportMode.Sor;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (this.DialogResult != DialogResult.OK)
            {
                return;
            }

            if (string.IsNullOrEmpty(this.FolderPath) || !Directory.Exists(this.FolderPath))
            {
                MessageBox.Show(this, "Choose an existing folder.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                return;
            }

            if (!this.isExport)
            {
                bool okToAll = false;
                bool noToAll = false;
                foreach (var testFile in this.testFiles)
                {
                    if (testFile == null || string.IsNullOrEmpty(testFile.FileName))
                    {
                        continue;
                    }

                    string newPath = Path.Combine(this.FolderPath, Path.GetFileName(testFile.FileName));
                    if (testFile.SaveAsFile(newPath, Path.GetExtension(newPath), out List<string> saved, ref okToAll, ref noToAll))
                    {
                        this.SavedFiles.Add(newPath);
                    }
                }
            }
        }
    }
}
