/*
 * Enables file drag-and-drop on the main form and on any control passed to SetDragDrop, and turns
 * each drop into a call on MainForm. Parent must be set first, because it stores the form and the
 * delegates that the drop handler invokes. A drop of exactly one existing .prj file opens it as a
 * project. Anything else is expanded into a flat list of paths, with folders searched recursively,
 * and opened with MeasurementDirection.Bidir. Both calls go through BeginInvoke, so they run after
 * the drag event returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.HostApplication.Helper_Classes;

namespace Ralsanex.FastReporter.HostApplication.UIConroller
{
    class DragDropManager
    {
        private MainForm ownerForm;

        private delegate void DelegateOpenFcProject(string projectName);

        private delegate void DelegateOpenFiles(string[] files, MeasurementDirection measurementDirection);

        private delegate void DelegateOpenProject(string projectName);

        private DelegateOpenFiles delegateOpenFiles;

        private DelegateOpenProject delegateOpenProject;

        /// <summary>
        /// Write-only. Each assignment subscribes the handlers again, so setting it twice attaches
        /// them twice.
        /// </summary>
        public MainForm Parent
        {
            set
            {
                ownerForm = value;
                ownerForm.AllowDrop = true;
                delegateOpenFiles = ownerForm.OpenFiles;

                delegateOpenProject = ownerForm.OpenProject;

                ownerForm.DragEnter += control_DragEnter;
                ownerForm.DragDrop += control_DragDrop;
            }
        }

        /// <summary>
        /// Shares the form's handlers, which dereference ownerForm, so Parent must already be set
        /// when a drop occurs.
        /// </summary>
        public void SetDragDrop(Control control)
        {
            control.AllowDrop = true;
            control.DragDrop += control_DragDrop;
            control.DragEnter += control_DragEnter;
        }

        private void control_DragEnter(object sender, DragEventArgs e)

        {
            // Only file lists are accepted, shown as a copy; for other data the effect is None and
            // DragDrop is not raised.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Depth-first: a folder's own files come first, then each subfolder in turn. Exceptions
        /// from GetFiles or GetDirectories are not caught here.
        /// </summary>
        private void GetFiles(DirectoryInfo directoryToSearch, ref List<string> filesUnderFolder)
        {
            foreach (var file in directoryToSearch.GetFiles())
            {
                filesUnderFolder.Add(file.FullName);
            }

            foreach (DirectoryInfo di in directoryToSearch.GetDirectories())
            {
                GetFiles(di, ref filesUnderFolder);
            }
        }

        private void control_DragDrop(object sender, DragEventArgs e)
        {
            // Null when the drop carries no file list.
            var files = (string[])e.Data.GetData(DataFormats.FileDrop);
           
            List<string> directoriesList = new List<string>();
            List<string> filesList = new List<string>();
            if (files != null)
            {
                StringCompare sc = new StringCompare();
                // Sorting first fixes the order inside each list. For example, a drop of [b.txt,
                // dirA] yields dirA's files followed by b.txt.
                Array.Sort(files, sc);
                foreach (var file in files)
                {
                    if (Directory.Exists(file))
                    {
                        directoriesList.Add(file);
                    }
                    else
                    {
                        filesList.Add(file);
                    }
                }

            }

            // The single-item test applies to the whole drop. A .prj file dropped together with
            // other items, or found inside a folder, goes to OpenFiles. The extension is
            // lower-cased, so ".PRJ" matches.
            if (files != null && files.Length == 1 && Path.GetExtension(files[0]).ToLower().Equals(".prj") && File.Exists(files[0]))
            {
                ownerForm.BeginInvoke(delegateOpenProject, files[0]);
            }
            else
            {
                List<string> filesPaths = new List<string>();
                if (directoriesList.Count > 0)
                {
                    foreach (var folder in directoriesList)
                    {
                        DirectoryInfo di = new DirectoryInfo(folder);
                        GetFiles(di, ref filesPaths);
                    }
                }

                if (filesList.Count > 0)
                {
                    foreach (var file in filesList)
                    {
                        filesPaths.Add(file);
                    }
                }

                // Also runs when files is null, in which case it passes an empty array.
                ownerForm.BeginInvoke(delegateOpenFiles, filesPaths.ToArray(), MeasurementDirection.Bidir);
            }

            // Brings the form that received the drop to the front. Drops on other controls do not
            // activate anything.
            if (sender is Form)
            {
                ((Form)sender).Activate();
            }
        }
    }
}
