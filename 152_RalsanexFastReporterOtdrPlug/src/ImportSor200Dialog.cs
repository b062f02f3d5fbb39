using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.OtdrPlug.Classes;

namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// Dialog of the SOR200 import (ribbon Import SOR200): the files to import, added with a file dialog or removed
    /// from the list, and the number of launch cables (the index of the event the span starts at); ImportSor200 reads
    /// both after OK. OK needs at least one file.
    /// </summary>
    internal class ImportSor200Dialog : BaseForm
    {
        private readonly ListBox lstFiles = new ListBox();
        private readonly NumericUpDown numLaunchCables = new NumericUpDown();
        private readonly Button btnOk = new Button();

        public ImportSor200Dialog()
        {
            Text = "Import SOR200";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 260);
            lstFiles.SetBounds(12, 12, 300, 200);
            lstFiles.DisplayMember = "FileName";
            lstFiles.SelectionMode = SelectionMode.MultiExtended;
            lstFiles.DataSource = ImportFileList;
            var btnAdd = new Button { Text = "Add...", Bounds = new Rectangle(320, 12, 88, 24) };
            var btnRemove = new Button { Text = "Remove", Bounds = new Rectangle(320, 42, 88, 24) };
            var lblLaunch = new Label { Text = "Launch cables", Bounds = new Rectangle(12, 226, 90, 22), TextAlign = ContentAlignment.MiddleLeft };
            numLaunchCables.SetBounds(104, 226, 60, 22);
            numLaunchCables.Minimum = 0;
            numLaunchCables.Maximum = 100;
            btnOk.Text = "OK";
            btnOk.Bounds = new Rectangle(252, 226, 75, 24);
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Enabled = false;
            var btnCancel = new Button { Text = "Cancel", Bounds = new Rectangle(333, 226, 75, 24), DialogResult = DialogResult.Cancel };
            btnAdd.Click += BtnAdd_Click;
            btnRemove.Click += BtnRemove_Click;
            ImportFileList.ListChanged += (sender, e) => btnOk.Enabled = ImportFileList.Count > 0;
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lstFiles, btnAdd, btnRemove, lblLaunch, numLaunchCables, btnOk, btnCancel });
        }

        /// <summary>The files to import, each once.</summary>
        public BindingList<FileDetails> ImportFileList { get; } = new BindingList<FileDetails>();

        /// <summary>The number of launch cables given.</summary>
        public int LaunchCables
        {
            get { return (int)numLaunchCables.Value; }
        }

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            using (var openFileDialog = new OpenFileDialog { Filter = "SOR (*.sor)|*.sor", Multiselect = true })
            {
                if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                foreach (string path in openFileDialog.FileNames)
                {
                    bool present = false;
                    foreach (FileDetails details in ImportFileList)
                    {
                        present |= string.Equals(details.FullFileName, path, StringComparison.OrdinalIgnoreCase);
                    }

                    if (!present)
                    {
                        ImportFileList.Add(new FileDetails(Path.GetFileName(path), path));
                    }
                }
            }
        }

        private void BtnRemove_Click(object sender, EventArgs e)
        {
            var selected = new FileDetails[lstFiles.SelectedItems.Count];
            lstFiles.SelectedItems.CopyTo(selected, 0);
            foreach (FileDetails details in selected)
            {
                ImportFileList.Remove(details);
            }
        }
    }
}
