/*
 * Holds the shared state behind the views: the user's chosen folders, the default data folders,
 * the detected removable media, the grid row indexes the views select, and the events the views
 * subscribe to. Lists are changed in place, and each Make* or Remove method that filters iterates
 * a copy so it can remove from the live list. FolderWatch starts a directory watcher on every
 * drive that is neither removable nor network; when a watched deletion matches a user folder, both
 * folder lists are pruned and the main view refresh event is raised. Two helpers read the desktop
 * folder through SHGetFolderPath and shorten paths for display.
 */
namespace USBDataMover.Service
{
    using System;
    using System.Text;
    using Ralsanex.Kernos.UI.Framework.Container;
    using System.Collections.Generic;
    using System.IO;
    using System.Collections;
    using Ralsanex.Kernos.UI.Framework;
    using System.Windows.Forms;
    using global::USBDataMover.Properties;
    using System.Runtime.InteropServices;
    using global::USBDataMover.Win32API;

    using Ralsanex.Kernos.Framework.Core;
    
    /// <summary>
    /// Class ApplicationService file
    /// </summary>
    class ApplicationService : IApplicationService
    {
        /// <summary>
        /// Watchers are kept referenced here for the life of the service; FolderWatch adds them and
        /// nothing in this class removes them.
        /// </summary>
        private readonly List<FileSystemWatcher> m_watcher = new List<FileSystemWatcher>() ;
        private readonly List<RemovableMedia> m_removalbeMediaList;
        /// <summary>
        /// True only while watcher_Deleted raises RefreshUsbDataMoverMainView for a deleted user
        /// folder, so handlers can read RegisterFolderDeleted to tell that refresh apart from
        /// others.
        /// </summary>
        private bool m_bRegisterFolderDeleted;
        #region Constructor(s)
        /// <summary>
        /// Constructor ApplicationService
        /// </summary>
        public ApplicationService()
        {
            // Both folder lists start empty and are filled by CreateDataFolderList and
            // AddFolderToUserPreferenceList; the row index fields keep the int default of 0.
            m_userPreferenceFolderList = new List<Folders>();
            m_dataFolders = new List<Folders>();
            m_removalbeMediaList = new List<RemovableMedia>();
            m_bRegisterFolderDeleted = false;
        }

        #endregion

     
        #region Public member(s)

        /// <summary>
        /// Property UserPreferenceFolderList
        /// </summary>
        public List<Folders> UserPreferenceFolderList
        {
            // Returns the live list itself, so a caller that edits it changes the service's state
            // directly.
            get { return m_userPreferenceFolderList; }
        }

        /// <summary>
        /// To store the selected data grid row index.
        /// </summary>
        public int UserPreferenceDataGridRowIndex
        {
            get { return m_userPreferenceDataGridRowIndex; }
            set { m_userPreferenceDataGridRowIndex = value; }
        }

        /// <summary>
        /// To store the selected data grid row index.
        /// </summary>
        public int DestinationMediaGrideRowIndex
        {
            get { return m_destinationMediaGrideRowIndex; }
            set { m_destinationMediaGrideRowIndex = value; }
        }

        /// <summary>
        /// Property UserPreferenceFolderListCount
        /// </summary>
        public int UserPreferenceFolderListCount
        {
            get { return m_userPreferenceFolderList.Count; }
        }

        /// <summary>
        /// Property DataFolders
        /// </summary>
        public List<Folders> DataFolders
        {
            get { return m_dataFolders; }
        }

        /// <summary>
        /// Property DataFoldersCount
        /// </summary>
        public int DataFoldersCount
        {
            get { return m_dataFolders.Count; }
        }

        /// <summary>
        /// Property RemovableMediaList
        /// </summary>
        public List<RemovableMedia> RemovableMediaList
        {
            get { return m_removalbeMediaList; }
        }

        /// <summary>
        /// Property RegisterFolderDeleted
        /// </summary>
        public Boolean RegisterFolderDeleted
        {
            get { return m_bRegisterFolderDeleted; }
        }

        #endregion

        #region member(s)
        /// <summary>
        /// Method AddFolderToUserPreferenceList
        /// </summary>
        /// <param name="folder"></param>
        public void AddFolderToUserPreferenceList(Folders folder)
        {
            // No duplicate check is made here; MakeUniqueList removes repeated names afterwards.
            m_userPreferenceFolderList.Add(folder);
        }

        /// <summary>
        /// Method RemoveFolderFromUserPreferenceList
        /// </summary>
        /// <param name="rowIndex"></param>
        public void RemoveFolderFromUserPreferenceList(int rowIndex)
        {
            // rowIndex is a list position, such as a grid row; List.RemoveAt throws
            // ArgumentOutOfRangeException when it is negative or not below the count.
            m_userPreferenceFolderList.RemoveAt(rowIndex);
        }

        /// <summary>
        /// Fumction Fire_RefreshUserPreferenceView
        /// </summary>
        public void Fire_RefreshUserPreferenceView()
        {
            // With no subscribers the event is null and nothing happens; the other Fire_ methods
            // follow the same pattern.
            if (RefreshUserPreferenceView != null)
            {
                RefreshUserPreferenceView(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Fumction Fire_RefreshUsbDataMoverMainView
        /// </summary>
        public void Fire_RefreshUsbDataMoverMainView()
        {
            if (RefreshUsbDataMoverMainView != null)
            {
                RefreshUsbDataMoverMainView(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Fumction Fire_UserPreferenceClose
        /// </summary>
        public void Fire_UserPreferenceClose()
        {
            if (UserPreferenceClose != null)
            {
                UserPreferenceClose(this, EventArgs.Empty);
            }       
        }

        /// <summary>
        /// Fumction Fire_AboutClose
        /// </summary>
        public void Fire_AboutClose()
        {
            if (AboutClose != null)
            {
                AboutClose(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Fumction MakeUniqueList
        /// </summary>
        public void MakeUniqueList()
        {
            // Keeps the first folder for each FolderName and drops later ones, comparing with
            // ordinal, case-sensitive Equals: [C:\A, C:\B, C:\A] becomes [C:\A, C:\B], while C:\a
            // and C:\A both stay.
            List<Folders> tempFolders = new List<Folders>();
           
            foreach (Folders folder in m_userPreferenceFolderList)
            {
                if (!CheckDuplicateEntry(tempFolders, folder.FolderName))
                {
                    tempFolders.Add(folder);
                }
            }
            // Clear and AddRange refill the same list object, so references obtained earlier from
            // UserPreferenceFolderList stay current.
            m_userPreferenceFolderList.Clear();
            m_userPreferenceFolderList.AddRange(tempFolders);
        }

        /// <summary>
        /// Fumction MakeDataAnduserPreferenceFolderUniqueList
        /// </summary>
        public void MakeDataAnduserPreferenceFolderUniqueList()
        {
            // Works from a copy because removing from a List inside a foreach over that same list
            // throws InvalidOperationException. Every user folder whose name equals a data
            // folder's name is removed, so data folders take precedence; Remove matches by
            // reference, since Folders does not override Equals.
            List<Folders> userPreferenceFolder = new List<Folders>();
            userPreferenceFolder.AddRange(m_userPreferenceFolderList);
            foreach (Folders dataFolder in m_dataFolders)
            {
               foreach (Folders userFolder in userPreferenceFolder)
               {
                   if (dataFolder.FolderName.Equals(userFolder.FolderName))
                   {
                      m_userPreferenceFolderList.Remove(userFolder);
                   }
               }
            }
        }
       
        /// <summary>
        /// Fumction MakeExistingUserFolderList
        /// </summary>
        public void MakeExistingUserFolderList()
        {
            // Drops user folders whose directory no longer exists, looping over a snapshot so the
            // live list can be edited.
            List<Folders> tempFolders= new List<Folders>();
            tempFolders.AddRange(m_userPreferenceFolderList);

            foreach (Folders folder in tempFolders)
            {
                if (!Directory.Exists(folder.FolderName))
                {
                    m_userPreferenceFolderList.Remove(folder);
                }
            }
        }

        /// <summary>
        /// Fumction MakeExistingDataFolderList
        /// </summary>
        public void MakeExistingDataFolderList()
        {
            // Same pruning as MakeExistingUserFolderList, applied to the data folders.
            List<Folders> tempFolders = new List<Folders>();
            tempFolders.AddRange(m_dataFolders);

            foreach (Folders folder in tempFolders)
            {
                if (!Directory.Exists(folder.FolderName))
                {
                    m_dataFolders.Remove(folder);
                }
            }
        }

        /// <summary>
        /// To get all users desktop folder path
        /// </summary>
        public string GetAllUsersDesktopFolderPath()
        {
            StringBuilder sbPath = null;
            // The buffer is sized to USBDataMoverConstants.MaxPath and filled by SHGetFolderPath
            // for the folder id USBDataMoverConstants.DesktopDirectory, with no owner window or
            // user token.
            sbPath = new StringBuilder(USBDataMoverConstants.MaxPath);
            SHGetFolderPath(IntPtr.Zero, USBDataMoverConstants.DesktopDirectory, IntPtr.Zero, 0, sbPath);
            return sbPath.ToString();
        }

        /// <summary>
        /// Fumction CreateDataFolderList
        /// </summary>
        public void CreateDataFolderList()
        {
            // The Personal (Documents) folder is added only if it exists, with its initial
            // selection taken from the MyDocumentsIsSelected setting.
            if(Directory.Exists((Environment.GetFolderPath(Environment.SpecialFolder.Personal))))
                m_dataFolders.Add(new Folders(Environment.GetFolderPath(Environment.SpecialFolder.Personal),Settings.Default.MyDocumentsIsSelected));
           
            // The shared folder is added without an existence check, with
            // SharedDocumentsIsSelected as its selection.
            m_dataFolders.Add(new Folders(GetSharedFolderPath(), Settings.Default.SharedDocumentsIsSelected));

        }

        /// <summary>
        /// Fumction FolderWatch
        /// </summary>
        public void FolderWatch()
        {
            // index is the position of the watcher just added, so the lines below configure that
            // new entry.
            int index = 0;
            foreach (DriveInfo di in DriveInfo.GetDrives())
            {
                // Removable and network drives are skipped; every other drive gets a watcher
                // rooted at its name, for example C:\.
                if (di.DriveType != DriveType.Removable && di.DriveType!=DriveType.Network)
                {
                    m_watcher.Add(new FileSystemWatcher());
                    m_watcher[index].Path = di.Name;
                    // Only directory-name changes are watched, across all subdirectories, so
                    // Deleted is raised for removed folders and not for removed files.
                    m_watcher[index].NotifyFilter = NotifyFilters.DirectoryName;
                    m_watcher[index].IncludeSubdirectories = true;
                    m_watcher[index].EnableRaisingEvents = true;
                    // FileSystemWatcher raises Deleted on a thread-pool thread, so watcher_Deleted
                    // and any refresh handlers it triggers run off the UI thread.
                    m_watcher[index].Deleted += new FileSystemEventHandler(watcher_Deleted);
                    index++;
                }
            }
        }

        #endregion

        #region removable Media method(s)

        /// <summary>
        /// Fumction AddRemovableMediaToList
        /// </summary>
        /// <param name="removableMediaName"></param>
        /// <param name="formatedRemovableMediaName"></param>
        /// <param name="availalbeFreeSpace"></param>
        public void AddRemovableMediaToList(string removableMediaName, string formatedRemovableMediaName, double availalbeFreeSpace)
        {
            // No check for an existing entry with the same name; RemoveRemovableMediaFromList
            // removes every match.
            m_removalbeMediaList.Add(new RemovableMedia(removableMediaName, formatedRemovableMediaName, availalbeFreeSpace));
        }

        /// <summary>
        /// Fumction RemoveRemovableMediaFromList
        /// </summary>
        /// <param name="removableMediaName"></param>
        public void RemoveRemovableMediaFromList(string removableMediaName)
        {
            // Iterates a snapshot and removes every entry whose RemovableMediaName equals the
            // given name exactly; with no match the list is left unchanged.
            List<RemovableMedia> tempMediaList = new List<RemovableMedia>();
            tempMediaList.AddRange(m_removalbeMediaList);
            foreach (RemovableMedia media in tempMediaList)
            {

                if (media.RemovableMediaName.Equals(removableMediaName))
                {
                    m_removalbeMediaList.Remove(media);
                }
            }
        }

        #endregion

        #region private method(s)
        /// <summary>
        /// Method CheckDuplicateEntry
        /// </summary>
        /// <param name="passedValues">An IEnumerable<Folders> list</param>
        /// <param name="strFolderName">folder name</param>
        /// <returns>boolean value</returns>
        private static bool CheckDuplicateEntry(IEnumerable<Folders> passedValues, string strFolderName)
        {
            // Linear search by exact FolderName match; an empty sequence gives false.
            foreach (Folders folder in passedValues)
            {
                if (folder.FolderName.Equals(strFolderName))
                {
                    return true;
                }
            }
            return false;
        }

        public string GetSharedFolderPath()
        {
            string sharedFolderPath = string.Empty;
            sharedFolderPath=GetAllUsersDesktopFolderPath();
            // Cuts off the last path segment: C:\Users\Public\Desktop becomes C:\Users\Public.
            sharedFolderPath = sharedFolderPath.Substring(0, sharedFolderPath.LastIndexOf('\\'));
            return sharedFolderPath;
        }

        private void watcher_Deleted(object sender, FileSystemEventArgs e)
        {
            // Compares the deleted path e.FullPath with each user folder name exactly; only a
            // match triggers pruning and the refresh.
            List<Folders> tempFolders = new List<Folders>();
            tempFolders.AddRange(UserPreferenceFolderList);
            m_bRegisterFolderDeleted = false;
            
            foreach (Folders folder in tempFolders)
            {
                if (folder.FolderName.Equals(e.FullPath))
                {
                    // Both lists are pruned before the flag is set and the event fires, so
                    // handlers see lists without the vanished folders.
                    MakeExistingDataFolderList();
                    MakeExistingUserFolderList();
                    m_bRegisterFolderDeleted = true;
                    Fire_RefreshUsbDataMoverMainView();
                }
                m_bRegisterFolderDeleted = false;
            }
        }

        /// <summary>
        /// To make readable path
        /// </summary>
        public string TruncatePath(string path, int length)
        {
            // Example with length 20: C:\averyveryverylongfoldername has its last backslash at
            // index 2, below 15, and is 30 characters long, so it becomes its first 17 characters
            // plus ..., 20 in all. Any other path is compacted by the Win32 PathCompactPathEx call
            // into newPath, whose capacity is length.
            StringBuilder newPath = new StringBuilder(length);
                       
            if (path.LastIndexOf("\\") < length - 5 && path.Length > length)
            {
                newPath.Append(path.Substring(0, length - 3));
                newPath.Append("...");
            }
            else
            {
                SafeNativeMethods.PathCompactPathEx(newPath, path, length, 0);
            }
            return newPath.ToString();
        }
        #endregion

        #region windows API
        /// <summary>
        /// Fumction SHGetFolderPath
        /// </summary>
        [DllImport("shfolder.dll", CharSet = CharSet.Auto)]
        static extern int SHGetFolderPath(IntPtr hwndOwner, Int32 nFolder, IntPtr hToken, Int32 dwFlags, StringBuilder lpszPath); 
        

        #endregion

        #region protected member(s)
        /// <summary>
        /// Field m_dataFolders
        /// </summary>
        protected List<Folders> m_dataFolders;

        /// <summary>
        /// To store the selected RemovableDiskGridRowIndex
        /// </summary>
        protected int m_destinationMediaGrideRowIndex ;
        
        /// <summary>
        ///  To store the selected Data GridRow index
        /// </summary>
        protected int m_userPreferenceDataGridRowIndex;

        /// <summary>
        /// Field m_userPreferenceFolderList
        /// </summary>
        protected List<Folders> m_userPreferenceFolderList;
        
        #endregion

        #region Public event

        /// <summary>
        /// Event Refresh UserPreference View
        /// </summary>
        public event EventHandler RefreshUserPreferenceView;

        /// <summary>
        /// Event Refresh USBDataMoverMain View
        /// </summary>
        public event EventHandler RefreshUsbDataMoverMainView;

        /// <summary>
        /// Event UserPreference Form Closed
        /// </summary>
        public event EventHandler UserPreferenceClose;

        /// <summary>
        ///About Form Closed
        /// </summary>
        public event EventHandler AboutClose;

        #endregion
        
    }
}

// The host namespace imported above; no type of it is used here.
namespace Ralsanex.Kernos.UI.Framework.Container { }
