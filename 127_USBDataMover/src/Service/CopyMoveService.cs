/*
 * Holds the shared state of a copy or move run and relays notifications between the parts of the
 * UI that use it. Each event keeps its handlers in a private delegate field, and the matching
 * Fire_ method calls them synchronously with this service as sender. CopyWorkSpace, for example,
 * subscribes to CancelCopy and closes itself when Fire_CancelCopy runs. GetDirectorySize walks a
 * folder tree depth first and adds file lengths into the same field that TargetFolderSize exposes.
 * It returns false once that total passes the available media size or a folder cannot be read.
 */
namespace USBDataMover.Service
{
    using System;
    using System.IO;
    using Win32API;
    using global::USBDataMover.DialogAndMessageBox;

    // copymove service with events for copy move cancel
    internal class CopyMoveService : ICopyMoveService
    {
        private int m_iNumberOfIteamsToCopy;

        private EventHandler m_CancelCopy;
        private EventHandler m_CancelMove;
        private EventHandler m_DisableUsbDataMoverMainView;
        private EventHandler m_EnableUsbDataMoverMainView;
        /// <summary>
        /// Running total of file lengths in bytes, added to by CalculateFileSize and never reset
        /// inside this class, so a new measurement starts from whatever TargetFolderSize was last
        /// set to.
        /// </summary>
        private double m_folderSize;

        /// <summary>
        /// Defaults to NA, the enum's first member, until FileReplaceConfirm is set.
        /// </summary>
        private USBDataMoverConstants.FileReplaceConfirmation m_fileReplaceConfirmation;

        private EventHandler m_ConfirmFileReplace;
        public string m_fileToReplace;

        // Cancel copy event
        public event EventHandler CancelCopy
        {
            add
            {
                // Delegate.Combine appends to the invocation list, so subscribing the same handler
                // twice makes it run twice per Fire_CancelCopy.
                m_CancelCopy = (EventHandler)Delegate.Combine(m_CancelCopy, value);
            }

            remove
            {
                // Delegate.Remove drops the last matching entry, and a handler that was never
                // added leaves the list unchanged; once the last one is removed the field is null
                // again.
                m_CancelCopy = (EventHandler)Delegate.Remove(m_CancelCopy, value);
            }
        }

        // Cancel move event
        public event EventHandler CancelMove
        {
            add
            {
                m_CancelMove = (EventHandler)Delegate.Combine(m_CancelMove, value);
            }

            remove
            {
                m_CancelMove = (EventHandler)Delegate.Remove(m_CancelMove, value);
            }
        }

        // Disable user data mover main view event
        public event EventHandler DisableUsbDataMoverMainView
        {
            add
            {
                m_DisableUsbDataMoverMainView = (EventHandler)Delegate.Combine(m_DisableUsbDataMoverMainView, value);
            }

            remove
            {
                m_DisableUsbDataMoverMainView = (EventHandler)Delegate.Remove(m_DisableUsbDataMoverMainView, value);
            }
        }

        // Enable user data mover main view event
        public event EventHandler EnableUsbDataMoverMainView
        {
            add
            {
                m_EnableUsbDataMoverMainView = (EventHandler)Delegate.Combine(m_EnableUsbDataMoverMainView, value);
            }

            remove
            {
                m_EnableUsbDataMoverMainView = (EventHandler)Delegate.Remove(m_EnableUsbDataMoverMainView, value);
            }
        }

        // file replace confirmation event
        public event EventHandler ConfirmFileReplaceEvent
        {
            add
            {
                m_ConfirmFileReplace = (EventHandler)Delegate.Combine(m_ConfirmFileReplace, value);
            }

            remove
            {
                m_ConfirmFileReplace = (EventHandler)Delegate.Remove(m_ConfirmFileReplace, value);
            }
        }

        public double TargetFolderSize
        {
            get
            {
                return m_folderSize;
            }

            set
            {
                m_folderSize = value;
            }
        }

        public USBDataMoverConstants.FileReplaceConfirmation FileReplaceConfirm
        {
            get
            {
                return m_fileReplaceConfirmation;
            }

            set
            {
                m_fileReplaceConfirmation = value;
            }
        }

        public string FileToReplace
        {
            get
            {
                return m_fileToReplace;
            }

            set
            {
                m_fileToReplace = value;
            }
        }

        // fire cancel copy event
        public void Fire_CancelCopy()
        {
            // The field is null when no handler is subscribed, and invoking it then would throw
            // NullReferenceException, so firing with no listeners does nothing.
            if (m_CancelCopy != null)
            {
                m_CancelCopy(this, EventArgs.Empty);
            }
        }

        // fire cancel move event
        public void Fire_CancelMove()
        {
            if (m_CancelMove != null)
            {
                m_CancelMove(this, EventArgs.Empty);
            }
        }

        // fire disable main view event
        public void Fire_DisableUsbDataMoverMainView()
        {
            if (m_DisableUsbDataMoverMainView != null)
            {
                m_DisableUsbDataMoverMainView(this, EventArgs.Empty);
            }
        }

        // fire enable main view event
        public void Fire_EnableUsbDataMoverMainView()
        {
            if (m_EnableUsbDataMoverMainView != null)
            {
                m_EnableUsbDataMoverMainView(this, EventArgs.Empty);
            }
        }

        // fire confirm file replace event
        public void Fire_ConfirmFileReplaceEvent()
        {
            if (m_ConfirmFileReplace != null)
            {
                m_ConfirmFileReplace(this, EventArgs.Empty);
            }
        }

        // property to get and set number of iteams to copy
        public int NumberOfIteamsToCopy
        {
            get
            {
                return m_iNumberOfIteamsToCopy;
            }

            set
            {
                m_iNumberOfIteamsToCopy = value;
            }
        }

        // gets the directory size of the given folder
        public bool GetDirectorySize(string strRootFolder, double mediaAvailableSize)
        {
            // check for drive availablity
            if (CalculateFileSize(strRootFolder, mediaAvailableSize))
            {
                // Reached only after this folder's own files were counted; each subfolder is then
                // measured by a recursive call, and the first false from any depth returns at
                // once, leaving m_folderSize with the partial total.
                DirectoryInfo targetDir = new DirectoryInfo(strRootFolder);
                // get subdirectories of the given folder

                foreach (DirectoryInfo directory in targetDir.GetDirectories())
                {
                    DirectoryInfo dir = new DirectoryInfo(directory.FullName);
                    if (GetDirectorySize(dir.FullName, mediaAvailableSize))
                    {
                        continue;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        // checks for drive availablity and calculates file size in the rootfoler
        private bool CalculateFileSize(string strRootFolder, double mediaAvailableSize)
        {
            try
            {
                // The pattern matches every file, but only in this folder; subfolders are reached
                // through GetDirectorySize's recursion.
                string[] files = Directory.GetFiles(strRootFolder, "*.*");
                foreach (string strFile in files)
                {
                    FileInfo fileInfo = new FileInfo(strFile);     // create fileinfo for extracting file size
                    // The limit is checked before each addition, so the last file can carry the
                    // total past it while the call still succeeds. With 100 available and a total
                    // of 60, a 50 byte file makes 110 and returns true, and the next file or
                    // folder then returns false.
                    if (m_folderSize > mediaAvailableSize)
                    {
                        return false;
                    }

                    m_folderSize += fileInfo.Length;        // add file size to the accumulated files size
                }
            }
            catch
            {
                // Any exception, such as a missing or unreadable folder, returns the same false as
                // running out of space, so callers cannot tell the two apart from the result.
                return false;
            }

            return true;            // success
        }
    }
}
