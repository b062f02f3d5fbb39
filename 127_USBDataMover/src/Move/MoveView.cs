using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using USBDataMover.ConfirmFileReplace;
using USBDataMover.DialogAndMessageBox;
using USBDataMover.Service;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace USBDataMover.Move
{
    /// <summary>
    /// <para class="RalsanexDoc">
    /// Implementation of <see cref="MoveView"/> ZonePage.
    /// </para>
    /// </summary>
    public partial class MoveView : NavigableZonePage
    {
        /// <summary>
        /// Both services are resolved in OnCreateView and used from the worker thread started
        /// there.
        /// </summary>
        private IApplicationService m_applicationService;
        private ICopyMoveService m_copyMoveService;

        /// <summary>
        /// Worker thread that runs Move; it is started at the end of OnCreateView and is never
        /// joined.
        /// </summary>
        private Thread m_moveThread;
        /// <summary>
        /// Lock object that guards only the cancelled flag, through CancelledSync.
        /// </summary>
        private readonly object syncCopy = new object();
        private bool cancelled;
        /// <summary>
        /// Selects the mode of FileCopyMove: false means copy to the drive, true means delete the
        /// source file. Move sets it to true before Delete runs, and Delete resets it to false.
        /// </summary>
        private bool m_copyCompleted = false;

        /// <summary>
        /// Target paths already written during this run. A second source file that maps to the same
        /// target path triggers the replace confirmation instead of overwriting silently. PostMove
        /// clears the list.
        /// </summary>
        private List<string> m_copiedFiles = new List<string>();
        /// <summary>
        /// The last file handed to the copy or delete step, quoted in the error messages. It stays null until
        /// the first copy, so the messages may start with an empty name.
        /// </summary>
        private FileInfo currentFileCopied;
        /// <summary>
        /// Target folder of the last copy, used to query free space when an unexpected exception
        /// occurs.
        /// </summary>
        private string copyToCurrentPath;

        /// <summary>
        /// Stores the count of the number of file's that are copied
        /// </summary>
        private int m_noFilesTodelete;

        /// <summary>
        /// Win32 free space query, used only in the general exception handler. Its return value is
        /// ignored, so the out values are whatever the call leaves on failure.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "GetDiskFreeSpaceEx", SetLastError = true)]
        internal static extern int GetDiskFreeSpaceEx(string directoryName, out long freeBytesAvailable, out long totalBytes, out long totalFreeBytes);

        /// <summary>
        /// The delegates below marshal calls from the worker thread onto the UI thread through
        /// Control.Invoke.
        /// </summary>
        private delegate void DisableCanceldelagate();

        private delegate void InvokePostMove();

        private delegate void ShowMessageBoxDelagate(string message);

        private delegate void ShowMessageBoxDelagateSpace(string message, string caption);

        private delegate void UpdateCpyprogressMaxDelagate(int value);

        private delegate void UpdateDelprogressValueDelagate(int value);

        private delegate void UpdateDelprogressValueDelagateInc(int value);

        private delegate void UpdateLabelsDelagate(string str, string copyMove);

        private delegate void UpdateUpdateProgBarValueDelagate(int value);

        private delegate void UpdatelblMoveRemainingDelagate(string str);

        private delegate void UpdatelblMovingDelagate(string str);

        /// <summary>
        /// Cancel flag shared by the UI thread (Cancel button) and the worker thread. Every read
        /// and write goes through the lock.
        /// </summary>
        private bool CancelledSync
        {
            get
            {
                bool val;

                lock (syncCopy)
                {
                    val = cancelled;
                }

                return val;
            }

            set
            {
                lock (syncCopy)
                {
                    cancelled = value;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MoveView"/> class.
        /// </summary>
        public MoveView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Occurs when the view is created. Use this method to initialize the view.
        /// </summary>
        /// <param name="id">The <see cref="ViewID"/> of the view to be created.</param>
        /// <param name="tag">User-defined data, usually, information describing the creation context.</param>
        /// <remarks>Always override this method, but do not omit the call to the base class.</remarks>
        public override void OnCreateView(ViewID id, object tag)
        {
            // The hook runs before base.OnCreateView so that subclasses can prepare state first.
            OnApplicationCreateView(id, tag);

            base.OnCreateView(id, tag);

            m_copyMoveService = WorkContext.Services.GetService<ICopyMoveService>(USBDataMoverConstants.ServiceNames.CopyMoveServiceName);
            m_applicationService = WorkContext.Services.GetService<IApplicationService>(USBDataMoverConstants.ServiceNames.ApplicationServiceName);

            // The main view is disabled for the duration of the move. PostMove re-enables it on
            // every path out of Move, including exceptions.
            m_copyMoveService.Fire_DisableUsbDataMoverMainView();
            // The counter is reset here because CalculateSubDirectoriesAndFileCount adds onto its
            // current value.
            m_copyMoveService.NumberOfIteamsToCopy = 0;
            // No answer yet in this run: an earlier copy's or move's answer is not reused.
            m_copyMoveService.FileReplaceConfirm = USBDataMoverConstants.FileReplaceConfirmation.NA;

            USBDataMoverInitializer.GetInstance().EnableCopyMoveButton(false);

            this.m_lblMoving.Text = Properties.Resources.ValidateFreeSpace;

            // Runs on a background thread so the UI stays responsive. All control updates from
            // Move therefore go through Invoke.
            ThreadStart threadstart = Move;
            this.m_moveThread = new Thread(threadstart);
            m_moveThread.Priority = ThreadPriority.Highest;
            this.m_moveThread.Start();
        }

        [CoverageExclude]
        protected virtual void OnApplicationCreateView(ViewID ID, object tag)
        {
        }

        /// <summary>
        /// Worker entry point. The order is: measure sizes (this also checks space), count items,
        /// copy everything, then delete only if not cancelled. Every exit runs PostMove.
        /// </summary>
        public void Move()
        {
            try
            {
                // CheckAvailableSpace runs inside this step and sets the cancel flag when the
                // drive is too small. Nothing is copied in that case.
                UpdateSourceListForFolderSize();

                if (CancelledSync)
                {
                    return;
                }

                this.Invoke(new UpdatelblMovingDelagate(this.UpdatelblMoving), Properties.Resources.Moving);

                // Doubled because each file is processed twice, once copied and once deleted. For
                // example, 10 entries give a progress maximum of 20, and 10 are kept for the
                // delete phase.
                m_copyMoveService.NumberOfIteamsToCopy = CalculateNumberOfIteamsToCopy() * 2;

                // Stores the number of files that have been copied, later del is calculated from this.
                m_noFilesTodelete = m_copyMoveService.NumberOfIteamsToCopy / 2;

                // Short yield before the UI updates that follow.
                Thread.Sleep(1);

                this.Invoke(new UpdatelblMoveRemainingDelagate(this.UpdatelblMoveRemaining), Properties.Resources.Label_Remaining + " " + m_copyMoveService.NumberOfIteamsToCopy);
                this.Invoke(new UpdateCpyprogressMaxDelagate(this.UpdateCpyprogressMax), m_copyMoveService.NumberOfIteamsToCopy);

                // Every run writes into a new timestamped folder. This makes name clashes with
                // earlier runs unlikely but not impossible within the same second.
                string destinationFolderName = CreateDestinationFolder();

                DirectoryInfo source;
                DirectoryInfo target;
                // The cancel check sits before each top level folder. CopyAll also checks before
                // every file.
                foreach (var dirlist in m_applicationService.DataFolders)
                {
                    if (CancelledSync)
                    {
                        break;
                    }

                    if (dirlist.IsSelected)
                    {
                        source = new DirectoryInfo(dirlist.FolderName);

                        // Each selected source folder becomes a subfolder named after its last
                        // path segment. Two sources with the same name share one target, which the
                        // replace prompt in FileCopyMove handles.
                        Directory.CreateDirectory(Path.Combine(destinationFolderName, source.Name));
                        target = new DirectoryInfo(Path.Combine(destinationFolderName, source.Name));
                        CopyAll(source, target);
                    }
                }

                foreach (var dirlist in m_applicationService.UserPreferenceFolderList)
                {
                    if (CancelledSync)
                    {
                        break;
                    }

                    if (dirlist.IsSelected)
                    {
                        source = new DirectoryInfo(dirlist.FolderName);

                        Directory.CreateDirectory(Path.Combine(destinationFolderName, source.Name));
                        target = new DirectoryInfo(Path.Combine(destinationFolderName, source.Name));
                        CopyAll(source, target);
                    }
                }

                // Set even after a cancel. From this point FileCopyMove deletes instead of
                // copying.
                m_copyCompleted = true;

                // Deletion of the originals happens only when every copy finished without a
                // cancel. Any exception thrown before this point skips deletion entirely.
                if (!CancelledSync)
                {
                    Delete();
                }
            }
            catch (UnauthorizedAccessException)
            {
                // Access denied while copying or deleting. The message names the file that was being processed.
                this.Invoke(new ShowMessageBoxDelagate(this.ShowMessageBox), currentFileCopied + "\n" + Properties.Resources.Message_CopyAccessDenid);
            }
            catch (IOException ioEx)
            {
                // Gets the last 32 Bits of the HRESULT corresponding to exception thrown.
                var intheResult = System.Runtime.InteropServices.Marshal.GetHRForException(ioEx);

                // This HRESULT is reported with the access denied message. The next one is
                // reported as low disk space, and every other IO error is reported as removed
                // media.
                if (intheResult == -2147024864)
                {
                    this.Invoke(new ShowMessageBoxDelagate(this.ShowMessageBox), currentFileCopied + "\n" + Properties.Resources.Message_CopyAccessDenid);
                }
                else if (intheResult == -2147024784)
                {
                    this.Invoke(new ShowMessageBoxDelagate(this.ShowMessageBox), Properties.Resources.Message_LowDiskSpace);
                }
                else
                {
                    this.Invoke(new ShowMessageBoxDelagate(this.ShowMessageBox), Properties.Resources.Message_MediaRemoved);
                }
            }
            catch (Exception)
            {
                // Any other failure is treated as low space if the target has less free space than
                // the current file. Otherwise it is reported as access denied.
                if (this.IsDisposed || !this.IsHandleCreated)
                {
                    return;
                }

                long fromDirFreeBytes;
                long lpTotalNumberOfBytes;
                long lpTotalNumberOfFreeBytes;

                GetDiskFreeSpaceEx(copyToCurrentPath, out fromDirFreeBytes, out lpTotalNumberOfBytes, out lpTotalNumberOfFreeBytes);

                if (currentFileCopied != null && fromDirFreeBytes < currentFileCopied.Length)
                {
                    this.Invoke(new ShowMessageBoxDelagate(this.ShowMessageBox), Properties.Resources.Message_LowDiskSpace);
                }
                else
                {
                    this.Invoke(new ShowMessageBoxDelagate(this.ShowMessageBox), currentFileCopied + "\n" + Properties.Resources.Message_CopyAccessDenid);
                }
            }
            finally
            {
                // PostMove must run on every exit so the main view is re-enabled. The view may
                // already be disposed or have lost its handle by then, and those two exceptions
                // are swallowed.
                try
                {
                    PostMove();
                }
                catch (ObjectDisposedException)
                {
                    // NOTE: Quando chiudo la MoveView, con una ZoneNavigation, come primo parametro passo la
                    // View stessa, quando il thread finisce cerco invocare il PostMove, ma il PostMove fa riferimento al MoveView
                    // e lo metto nello stato di Disposed
                    // Per ora mi sono limitato a prendere questa exception che viene lanciata.
                }
                catch (InvalidOperationException)
                {
                    // NOTE: Questa Exception viene lanciata quando la MoveView è stata chiusa prima che il Thread che doveva
                    // eseguire la PostMove sia riuscito ad fare la invocazione
                    // (invoking a method that has no handle, finestra non ancora piu creata)
                }
            }
        }

        /// <summary>
        /// Creates the destination folder.
        /// </summary>
        public string CreateDestinationFolder()
        {
            // The folder name is the drive name with the timestamp appended, for example a drive
            // named E:\ gives E:\2024-01-31_14-05-09. The timestamp uses dashes and underscores
            // only, so it is valid in a path.
            string destinationFolderName = string.Empty;
            DateTime dt = DateTime.Now;
            string formattedDateString = dt.ToString("yyyy-MM-dd_HH-mm-ss");
            destinationFolderName = m_applicationService.RemovableMediaList[m_applicationService.DestinationMediaGrideRowIndex].RemovableMediaName + formattedDateString;

            if (!Directory.Exists(destinationFolderName))
            {
                Directory.CreateDirectory(destinationFolderName);
            }

            return destinationFolderName;
        }

        /// <summary>
        /// Helper method check does the TargetedDestination Removable Media has available free space
        /// </summary>
        /// <returns>true if has enough space else return false with Message to user</returns>
        private bool CheckAvailableSpace()
        {
            // Adds up the sizes of the selected folders that UpdateSourceListForFolderSize
            // computed just before.
            double filesize = 0;
            foreach (var dirlist in m_applicationService.DataFolders)
            {
                if (dirlist.IsSelected)
                {
                    filesize += dirlist.FolderSize;
                }
            }

            foreach (var dirlist in m_applicationService.UserPreferenceFolderList)
            {
                if (dirlist.IsSelected)
                {
                    filesize = filesize + dirlist.FolderSize;
                }
            }

            // Refreshes the free space of the chosen drive by matching its name against the drive
            // root names. If no drive matches, the stored value is left unchanged.
            foreach (var col in DriveInfo.GetDrives())
            {
                if (m_applicationService.RemovableMediaList[m_applicationService.DestinationMediaGrideRowIndex].RemovableMediaName == col.Name)
                {
                    m_applicationService.RemovableMediaList[m_applicationService.DestinationMediaGrideRowIndex].AvailalbeFreeSpaceOnRemovableMedia = col.AvailableFreeSpace;
                }
            }

            // On a shortfall the user is told and the whole move is cancelled. The caller ignores
            // the return value and relies on the cancel flag.
            if (m_applicationService.RemovableMediaList[m_applicationService.DestinationMediaGrideRowIndex].AvailalbeFreeSpaceOnRemovableMedia < filesize)
            {
                this.Invoke(new ShowMessageBoxDelagateSpace(this.ShowMessageBoxSpace), Properties.Resources.NoSpaceOnDestination_Text, Properties.Resources.NoSpaceOnDestination_Caption);
                CancelledSync = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shows the message box space on File Copy Exception occure.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="caption">The caption.</param>
        private void ShowMessageBoxSpace(string message, string caption)
        {
            MsgBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Breaks the Operation to move or delete aounded the button cancel
        /// </summary>
        /// <param name="sender">An Object type that was sent the call.</param>
        /// <param name="e">System.EventArgs</param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Only sets the flag. The worker notices it at its next check, and it has no effect
            // once Delete has disabled this button.
            CancelledSync = true;
        }

        private void PostMove()
        {
            // Moves itself onto the UI thread when called from the worker.
            if (this.InvokeRequired)
            {
                this.Invoke(new InvokePostMove(this.PostMove));
                return;
            }

            // Resets the state for the next run: the copied list, cancel notification, folder
            // sizes, the main view and the counter.
            m_copiedFiles.Clear();
            m_copyMoveService.Fire_CancelMove();
            ResetSourceFolderSizeValue();

            m_copyMoveService.Fire_EnableUsbDataMoverMainView();

            m_copyMoveService.NumberOfIteamsToCopy = 0;
        }

        /// <summary>
        /// Clears the sizes of the selected folders only, so the next run measures them again.
        /// </summary>
        private void ResetSourceFolderSizeValue()
        {
            foreach (var dirlist in m_applicationService.DataFolders)
            {
                if (dirlist.IsSelected)
                {
                    dirlist.FolderSize = 0;
                }
            }

            foreach (var dirlist in m_applicationService.UserPreferenceFolderList)
            {
                if (dirlist.IsSelected)
                {
                    dirlist.FolderSize = 0;
                }
            }
        }

        /// <summary>
        /// Shows the message box file replace message.
        /// </summary>
        /// <param name="message">message That need to show on top of dialog box</param>
        private void ShowMessageBox(string message)
        {
            MsgBox.Show(this, message, Properties.Resources.Message_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Updatelbl MovingCurrent folder move
        /// </summary>
        /// <param name="str">str</param>
        private void UpdatelblMoving(string str)
        {
            this.m_lblMoving.Text = str;
        }

        /// <summary>
        /// Updatelbl MoveRemainingremaining folder move
        /// </summary>
        /// <param name="str">str</param>
        private void UpdatelblMoveRemaining(string str)
        {
            this.m_lblMoveRemaining.Text = str;
        }

        /// <summary>
        /// Gets or sets value to progres bar
        /// </summary>
        /// <param name="value">value of the progressbar</param>
        private void UpdateCpyprogressMax(int value)
        {
            this.m_moveProgressBar.Maximum = value;
        }

        /// <summary>
        /// Calculates number of files to move
        /// </summary>
        /// <returns>number of files</returns>
        private int CalculateNumberOfIteamsToCopy()
        {
            foreach (var dirlist in m_applicationService.DataFolders)
            {
                if (dirlist.IsSelected)
                {
                    CalculateSubDirectoriesAndFileCount(new DirectoryInfo(dirlist.FolderName));
                }
            }

            foreach (var dirlist in m_applicationService.UserPreferenceFolderList)
            {
                if (dirlist.IsSelected)
                {
                    CalculateSubDirectoriesAndFileCount(new DirectoryInfo(dirlist.FolderName));
                }
            }

            return m_copyMoveService.NumberOfIteamsToCopy;
        }

        /// <summary>
        /// Calculate recursively subdirectories and file's in the Source folder
        /// </summary>
        /// <param name="diSource">Source folder</param>
        private void CalculateSubDirectoriesAndFileCount(DirectoryInfo diSource)
        {
            // Counts the direct subfolders and files at each level, then recurses. Folders are
            // included in the count even though only files decrement it later.
            m_copyMoveService.NumberOfIteamsToCopy += diSource.GetDirectories().Length + diSource.GetFiles().Length;

            foreach (DirectoryInfo nextTargetSubDir in diSource.GetDirectories())
            {
                DirectoryInfo nextSubDiSource = new DirectoryInfo(nextTargetSubDir.FullName);
                CalculateSubDirectoriesAndFileCount(nextSubDiSource);
            }
        }

        /// <summary>
        /// Copy all files and directorys
        /// </summary>
        /// <param name="source">source directory</param>
        /// <param name="target">target directory</param>
        public void CopyAll(DirectoryInfo source, DirectoryInfo target)
        {
            //// copy files while seraching to the last file
            foreach (FileInfo filename in source.GetFiles())
            {
                if (CancelledSync)
                {
                    break;
                }

                this.Invoke(new UpdateLabelsDelagate(this.UpdateLabels), filename.Name, Properties.Resources.Label_Copying);

                // Counts down the remaining items. If the count goes negative it is clamped to 1
                // so the label never shows a negative number.
                m_copyMoveService.NumberOfIteamsToCopy--;

                if (m_copyMoveService.NumberOfIteamsToCopy < 0)
                {
                    m_copyMoveService.NumberOfIteamsToCopy = 1;
                }

                this.Invoke(new UpdateDelprogressValueDelagateInc(this.UpdateDelprogressValueInc), 1);
                // Copying is delegated to FileCopyMove, which copies because m_copyCompleted is
                // still false.
                FileCopyMove(filename, target);
            }

            //// these will be directories, copy directories recursivly
            foreach (var subDir in source.GetDirectories())
            {
                if (CancelledSync)
                {
                    return;
                }

                // Recreates each subfolder on the target and copies its attributes before
                // recursing into it.
                DirectoryInfo nextTargetSubDir = target.CreateSubdirectory(subDir.Name);
                nextTargetSubDir.Attributes = subDir.Attributes;
                CopyAll(subDir, nextTargetSubDir);
            }
        }

        /// <summary>
        /// Updates progress bar value to move operation
        /// </summary>
        /// <param name="value">value</param>
        private void UpdateProgBarValue(int value)
        {
            this.m_moveProgressBar.Value += value;
        }

        /// <summary>
        /// Copies and Delete the files
        /// </summary>
        /// <param name="fi">to move and delete file if it is not a folder</param>
        /// <param name="target">target folder</param>
        private void FileCopyMove(FileInfo fi, DirectoryInfo target)
        {
            //// Cancel move operation in case of Window Form closed by user or while debug using a console
            if (CancelledSync)
            {
                return;
            }

            // The same method serves both phases. target is only used in the copy branch, because
            // DeleteAll passes null.
            if (!m_copyCompleted)
            {
                currentFileCopied = fi;
                copyToCurrentPath = target.FullName;

                // A repeated target path within this run means two sources map to the same file on
                // the drive.
                if (m_copiedFiles.Contains(Path.Combine(target.ToString(), fi.Name)))
                {
                    m_copyMoveService.FileToReplace = Path.Combine(target.ToString(), fi.Name);
                    // The user is asked only while no answer is stored. A stored YesToAll, or an
                    // earlier answer, is reused for later clashes.
                    if (m_copyMoveService.FileReplaceConfirm == USBDataMoverConstants.FileReplaceConfirmation.NA)
                    {
                        this.Invoke(new EventHandler(ShowFileReplace));
                    }

                    switch (m_copyMoveService.FileReplaceConfirm)
                    {
                        case USBDataMoverConstants.FileReplaceConfirmation.Yes:
                        case USBDataMoverConstants.FileReplaceConfirmation.YesToAll:
                            fi.CopyTo(Path.Combine(target.ToString(), fi.Name), true);
                            break;
                        // Declining a replace cancels the whole move, so no originals are deleted.
                        case USBDataMoverConstants.FileReplaceConfirmation.No:
                        case USBDataMoverConstants.FileReplaceConfirmation.Cancel:
                            CancelledSync = true;
                            break;
                    }
                }
                else
                {
                    // Overwrite is allowed because the destination folder is new for this run.
                    // Clashes within the run are caught above.
                    fi.CopyTo(Path.Combine(target.ToString(), fi.Name), true);
                    m_copiedFiles.Add(Path.Combine(target.ToString(), fi.Name));
                }
            }
            else
            {
                currentFileCopied = fi;
                fi.Delete();
            }
        }

        /// <summary>
        /// Configures the file replace form for Copy operation
        /// </summary>
        private void ShowFileReplace(object sender, System.EventArgs e)
        {
            // Shown on the UI thread through Invoke, which blocks the worker until the user
            // answers.
            var confirmFileReplace = new ConfirmFileReplaceAction(WorkContext);
            confirmFileReplace.Execute();
        }

        /// <summary>
        /// Deletes the source files
        /// </summary>
        public void Delete()
        {
            // Cancel is disabled first. Once deletion starts it cannot be interrupted.
            this.Invoke(new DisableCanceldelagate(this.DisableCancel));

            //// Initializing the progress bar to zero for delete
            m_copyMoveService.NumberOfIteamsToCopy = m_noFilesTodelete;
            // The progress bar is set to the halfway point, the copy count, and each deleted file
            // adds 1 up to the doubled maximum.
            this.Invoke(new UpdateDelprogressValueDelagate(this.UpdateDelprogressValue), m_noFilesTodelete);

            Thread.Sleep(1);

            this.Invoke(new UpdatelblMoveRemainingDelagate(this.UpdatelblMoveRemaining), Properties.Resources.Label_Deleting + " " + m_copyMoveService.NumberOfIteamsToCopy);

            DirectoryInfo source;

            foreach (var dirlist in m_applicationService.DataFolders)
            {
                if (dirlist.IsSelected)
                {
                    source = new DirectoryInfo(dirlist.FolderName);
                    DeleteAll(source);
                }
            }

            foreach (var dirlist in m_applicationService.UserPreferenceFolderList)
            {
                if (dirlist.IsSelected)
                {
                    source = new DirectoryInfo(dirlist.FolderName);
                    DeleteAll(source);
                }
            }

            // Reset so that any later call of FileCopyMove copies again.
            m_copyCompleted = false;
            this.Invoke(new EventHandler(this.PostDelete));
            // Pause so the completed progress bar stays visible before PostMove resets the view.
            Thread.Sleep(800);
        }

        /// <summary>
        /// Posts the delete.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void PostDelete(object sender, System.EventArgs e)
        {
            // The bar is forced to full, since the folders counted in the maximum never advance
            // it.
            this.m_moveProgressBar.Value = this.m_moveProgressBar.Maximum;

            this.m_lblMoveRemaining.Text = Properties.Resources.Label_Deleting + " " + "1";
        }

        /// <summary>
        /// Disable Button Cancel while deleting
        /// </summary>
        private void DisableCancel()
        {
            this.m_btnMoveCancel.Enabled = false;
        }

        /// <summary>
        /// Updates progress bar value during the Delete operation
        /// </summary>
        /// <param name="value">progress bar value</param>
        private void UpdateDelprogressValue(int value)
        {
            this.m_moveProgressBar.Value = value;
        }

        /// <summary>
        /// Updates the delete progress value incremental
        /// </summary>
        /// <param name="value">The value.</param>
        private void UpdateDelprogressValueInc(int value)
        {
            this.m_moveProgressBar.Value += value;
        }

        /// <summary>
        /// Deletes the files and directorys
        /// </summary>
        /// <param name="source">source to be deleted</param>
        public void DeleteAll(DirectoryInfo source)
        {
            // Deletes files only. The emptied source folders themselves are left in place.
            foreach (FileInfo filename in source.GetFiles())
            {
                this.Invoke(new UpdateLabelsDelagate(this.UpdateLabels), filename.Name, Properties.Resources.Label_Deleting);
                m_copyMoveService.NumberOfIteamsToCopy--;

                if (m_copyMoveService.NumberOfIteamsToCopy < 0)
                {
                    m_copyMoveService.NumberOfIteamsToCopy = 1;
                }

                this.Invoke(new UpdateDelprogressValueDelagateInc(this.UpdateDelprogressValueInc), 1);
                // The target is null here because FileCopyMove takes the delete branch while
                // m_copyCompleted is true.
                FileCopyMove(filename, null);
            }

            //// these will be directories, copy directories recursivly
            foreach (DirectoryInfo subDir in source.GetDirectories())
            {
                DeleteAll(subDir);
            }
        }

        /// <summary>
        /// /updates file's/folders name string while copy/delete operations
        /// </summary>
        /// <param name="str">file/folder name</param>
        private void UpdateLabels(string str, string copyMove)
        {
            Thread.Sleep(1);
            this.m_lblMoveRemaining.Text = Properties.Resources.Label_Remaining + " " + m_copyMoveService.NumberOfIteamsToCopy;

            // File names longer than 30 characters are shortened to the first 30 followed by an
            // ellipsis.
            if (str.Length > 30)
            {
                this.m_lblMovingFilesName.Text = copyMove + " " + str.Substring(0, 30) + "...";
            }
            else
            {
                this.m_lblMovingFilesName.Text = copyMove + " " + str;
            }
        }

        /// <summary>
        /// Updating the Source folder list for only folder size
        /// Note:  folder size may be 0 for some of the folders as they are shared folders and to calculate their folder size need some more time.
        /// So that sum of folder size for all the source forder list is not showed correctly but all other functionalities are working fine
        /// </summary>
        public void UpdateSourceListForFolderSize()
        {
            //// Calulate Folder Size for each folder at a time and update FolderSize property 
            foreach (var f in m_applicationService.DataFolders)
            {
                // Stops measuring as soon as a cancel is set, including one set by the space
                // check.
                if (CancelledSync)
                {
                    break;
                }

                CalculateFolderSize(f);
            }

            foreach (var f in m_applicationService.UserPreferenceFolderList)
            {
                if (CancelledSync)
                {
                    break;
                }

                CalculateFolderSize(f);
            }
        }

        /// <summary>
        /// Calculates the size of the folder.
        /// </summary>
        /// <param name="folder">The folder.</param>
        public void CalculateFolderSize(Folders folder)
        {
            // Unselected folders are skipped and keep their current size.
            if (!folder.IsSelected)
            {
                return;
            }

            Thread.Sleep(1);
            double availableSpaceOfUsbDestinationDrive = 0;
            m_copyMoveService.TargetFolderSize = 0;

            // The limit passed to the size calculation is the drive's free space plus a fixed
            // threshold.
            availableSpaceOfUsbDestinationDrive = m_applicationService.RemovableMediaList[m_applicationService.DestinationMediaGrideRowIndex].AvailalbeFreeSpaceOnRemovableMedia + USBDataMoverConstants.ThresholdUSBFreeSpace;
            folder.FullSizeCalculated = m_copyMoveService.GetDirectorySize(folder.FolderName, availableSpaceOfUsbDestinationDrive);
            folder.FolderSize = m_copyMoveService.TargetFolderSize;
            // Checked after every folder, so a shortfall is found as soon as the running total
            // exceeds the free space.
            CheckAvailableSpace();
        }
    }
}
