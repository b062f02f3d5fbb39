namespace USBDataMover.Copy
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.Windows.Controls;
    using global::USBDataMover.ConfirmFileReplace;
    using global::USBDataMover.DialogAndMessageBox;
    using global::USBDataMover.Service;

    /// <summary>
    /// Copy view of the CopyWorkSpace. When created it copies the selected source folders, on a
    /// worker thread, into a new time-stamped folder on the chosen removable medium, one
    /// subfolder per source folder; the originals stay. It first checks that the selected folders
    /// fit in the free space of the medium, asks before a file copied earlier in the run is
    /// replaced, and closes its workspace through ICopyMoveService.CancelCopy when it ends.
    /// </summary>
    public class CopyView : NavigableZonePage
    {
        private IApplicationService m_applicationService;
        private ICopyMoveService m_copyMoveService;

        private readonly object m_sync = new object();
        private bool m_cancelled;

        /// <summary>
        /// Target paths written during this run, so that a second source file going to the same
        /// place asks before replacing.
        /// </summary>
        private readonly List<string> m_copiedFiles = new List<string>();

        private Label m_lblCopying;
        private ProgressBar m_copyProgressBar;
        private XLabel m_lblCopyingFilesName;
        private XLabel m_lblCopyRemaining;
        private XButton m_btnCopyCancel;

        public CopyView()
        {
            InitializeComponent();
        }

        private bool Cancelled
        {
            get { lock (m_sync) { return m_cancelled; } }
            set { lock (m_sync) { m_cancelled = value; } }
        }

        public override void OnCreateView(ViewID id, object tag)
        {
            base.OnCreateView(id, tag);

            m_copyMoveService = WorkContext.Services.GetService<ICopyMoveService>(USBDataMoverConstants.ServiceNames.CopyMoveServiceName);
            m_applicationService = WorkContext.Services.GetService<IApplicationService>(USBDataMoverConstants.ServiceNames.ApplicationServiceName);

            m_copyMoveService.Fire_DisableUsbDataMoverMainView();
            USBDataMoverInitializer.GetInstance().EnableCopyMoveButton(false);
            m_lblCopying.Text = Properties.Resources.ValidateFreeSpace;

            // The worker's Invokes need the view's window, which the dialog may make only after this.
            EventHandler start = null;
            start = delegate
            {
                HandleCreated -= start;
                new Thread(new ThreadStart(Copy)).Start();
            };
            if (IsHandleCreated)
            {
                start(this, EventArgs.Empty);
            }
            else
            {
                HandleCreated += start;
            }
        }

        /// <summary>
        /// Worker entry point: space check, then the copy of each selected folder. Every exit
        /// closes the dialog and enables the main view again.
        /// </summary>
        public void Copy()
        {
            string currentFile = string.Empty;
            try
            {
                if (!CheckAvailableSpace())
                {
                    return;
                }

                int count = 0;
                foreach (Folders folder in SelectedFolders())
                {
                    count += Directory.GetFiles(folder.FolderName, "*", SearchOption.AllDirectories).Length;
                }

                Invoke(new MethodInvoker(delegate
                {
                    m_lblCopying.Text = Properties.Resources.Copying;
                    m_copyProgressBar.Maximum = count;
                }));

                m_copyMoveService.FileReplaceConfirm = USBDataMoverConstants.FileReplaceConfirmation.NA;
                RemovableMedia media = m_applicationService.RemovableMediaList[m_applicationService.DestinationMediaGrideRowIndex];
                string destinationFolderName = media.RemovableMediaName + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
                foreach (Folders folder in SelectedFolders())
                {
                    DirectoryInfo source = new DirectoryInfo(folder.FolderName);
                    CopyAll(source, Directory.CreateDirectory(Path.Combine(destinationFolderName, source.Name)), ref currentFile, ref count);
                }
            }
            catch (UnauthorizedAccessException)
            {
                ShowMessage(currentFile + "\n" + Properties.Resources.Message_CopyAccessDenid, Properties.Resources.Message_Caption);
            }
            catch (IOException)
            {
                ShowMessage(Properties.Resources.Message_MediaRemoved, Properties.Resources.Message_Caption);
            }
            finally
            {
                try
                {
                    Invoke(new MethodInvoker(PostCopy));
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        private IEnumerable<Folders> SelectedFolders()
        {
            List<Folders> folders = new List<Folders>(m_applicationService.DataFolders);
            folders.AddRange(m_applicationService.UserPreferenceFolderList);
            return folders.FindAll(delegate(Folders folder) { return folder.IsSelected; });
        }

        /// <summary>
        /// Measures the selected folders, up to the free space of the medium, and refuses with a
        /// message when they do not fit.
        /// </summary>
        private bool CheckAvailableSpace()
        {
            RemovableMedia media = m_applicationService.RemovableMediaList[m_applicationService.DestinationMediaGrideRowIndex];
            double size = 0;
            foreach (Folders folder in SelectedFolders())
            {
                m_copyMoveService.TargetFolderSize = 0;
                folder.FullSizeCalculated = m_copyMoveService.GetDirectorySize(folder.FolderName, media.AvailalbeFreeSpaceOnRemovableMedia);
                folder.FolderSize = m_copyMoveService.TargetFolderSize;
                size += folder.FolderSize;
            }

            if (media.AvailalbeFreeSpaceOnRemovableMedia < size)
            {
                ShowMessage(Properties.Resources.NoSpaceOnDestination_Text, Properties.Resources.NoSpaceOnDestination_Caption);
                return false;
            }

            return true;
        }

        private void CopyAll(DirectoryInfo source, DirectoryInfo target, ref string currentFile, ref int remaining)
        {
            foreach (FileInfo file in source.GetFiles())
            {
                if (Cancelled)
                {
                    return;
                }

                currentFile = file.FullName;
                string name = file.Name;
                int left = --remaining;
                Invoke(new MethodInvoker(delegate
                {
                    m_lblCopyingFilesName.Text = Properties.Resources.Label_Copying + " " + (name.Length > 30 ? name.Substring(0, 30) + "..." : name);
                    m_lblCopyRemaining.Text = Properties.Resources.Label_Remaining + " " + left;
                    m_copyProgressBar.Value = Math.Min(m_copyProgressBar.Maximum, m_copyProgressBar.Value + 1);
                }));
                CopyFile(file, Path.Combine(target.FullName, file.Name));
            }

            foreach (DirectoryInfo subDir in source.GetDirectories())
            {
                CopyAll(subDir, target.CreateSubdirectory(subDir.Name), ref currentFile, ref remaining);
            }
        }

        /// <summary>
        /// Copies a file; one whose target was already written in this run is replaced only after
        /// the user agrees (Yes, or Yes to all for the rest of the run); No skips it and Cancel
        /// stops the copy.
        /// </summary>
        private void CopyFile(FileInfo file, string targetPath)
        {
            if (m_copiedFiles.Contains(targetPath))
            {
                m_copyMoveService.FileToReplace = targetPath;
                if (m_copyMoveService.FileReplaceConfirm != USBDataMoverConstants.FileReplaceConfirmation.YesToAll)
                {
                    Invoke(new MethodInvoker(delegate { new ConfirmFileReplaceAction(WorkContext).Execute(); }));
                }

                USBDataMoverConstants.FileReplaceConfirmation answer = m_copyMoveService.FileReplaceConfirm;
                if (answer == USBDataMoverConstants.FileReplaceConfirmation.Cancel)
                {
                    Cancelled = true;
                }

                if (answer != USBDataMoverConstants.FileReplaceConfirmation.Yes && answer != USBDataMoverConstants.FileReplaceConfirmation.YesToAll)
                {
                    return;
                }
            }

            file.CopyTo(targetPath, true);
            m_copiedFiles.Add(targetPath);
        }

        private void ShowMessage(string message, string caption)
        {
            Invoke(new MethodInvoker(delegate { MsgBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error); }));
        }

        private void PostCopy()
        {
            m_copiedFiles.Clear();
            m_copyMoveService.Fire_EnableUsbDataMoverMainView();
            m_copyMoveService.Fire_CancelCopy();
        }

        private void m_btnCopyCancel_Click(object sender, EventArgs e)
        {
            Cancelled = true;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyView));
            m_lblCopying = new Label();
            m_copyProgressBar = new ProgressBar();
            m_lblCopyingFilesName = new XLabel();
            m_lblCopyRemaining = new XLabel();
            m_btnCopyCancel = new XButton();
            SuspendLayout();
            resources.ApplyResources(m_lblCopying, "m_lblCopying");
            m_lblCopying.Name = "m_lblCopying";
            resources.ApplyResources(m_copyProgressBar, "m_copyProgressBar");
            m_copyProgressBar.Name = "m_copyProgressBar";
            resources.ApplyResources(m_lblCopyingFilesName, "m_lblCopyingFilesName");
            m_lblCopyingFilesName.Name = "m_lblCopyingFilesName";
            resources.ApplyResources(m_lblCopyRemaining, "m_lblCopyRemaining");
            m_lblCopyRemaining.Name = "m_lblCopyRemaining";
            resources.ApplyResources(m_btnCopyCancel, "m_btnCopyCancel");
            m_btnCopyCancel.Name = "m_btnCopyCancel";
            m_btnCopyCancel.Click += new EventHandler(m_btnCopyCancel_Click);
            resources.ApplyResources(this, "$this");
            BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            Controls.Add(m_lblCopying);
            Controls.Add(m_copyProgressBar);
            Controls.Add(m_lblCopyingFilesName);
            Controls.Add(m_lblCopyRemaining);
            Controls.Add(m_btnCopyCancel);
            Name = "CopyView";
            ResumeLayout(false);
        }
    }
}
