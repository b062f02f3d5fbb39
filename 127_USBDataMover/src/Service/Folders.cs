/*
 * Plain data holder for one folder entry: its path, whether the user selected it, and a size
 * figure with a flag that marks whether the full size was calculated. ApplicationService matches
 * entries by FolderName.
 */
namespace USBDataMover.Service
{
    /// <summary>
    /// Class Folders file
    /// </summary>
    public class Folders
    {
        private bool m_bIsSelected;
        private double m_folderSize;
        private bool m_fullSizeCalcultion;
        private string m_strFolderName;

        #region Constructor(s)
        /// <summary>
        /// Constructor Folders
        /// </summary>
        /// <param name="strFolderName"></param>
        /// <param name="bIsSelected"></param>
        public Folders(string strFolderName, bool bIsSelected)
        {
            // FolderName is the key that ApplicationService compares exactly when it removes
            // duplicates and deleted folders.
            m_strFolderName = strFolderName;
            m_bIsSelected = bIsSelected;
            // Size starts at 0 and FullSizeCalculated starts false; both change only through their
            // public setters.
            m_folderSize = 0d;
            m_fullSizeCalcultion = false;
        }
        #endregion

        #region Public member(s)
        /// <summary>
        /// Property FolderName
        /// </summary>
        public string FolderName
        {
            get { return m_strFolderName; }
            // Renaming an entry changes how ApplicationService matches it, because its lookups
            // compare this value.
            set { m_strFolderName = value; }
        }

        /// <summary>
        /// Property IsSelected
        /// </summary>
        public bool IsSelected
        {
            get { return m_bIsSelected; }
            set { m_bIsSelected = value; }
        }

        /// <summary>
        /// Property FolderSize
        /// </summary>
        public double FolderSize
        {
            get { return m_folderSize; }
            set { m_folderSize = value; }
        }

        /// <summary>
        /// Property FullSizeCalculated
        /// </summary>
        public bool FullSizeCalculated
        {
            get { return m_fullSizeCalcultion; }
            set { m_fullSizeCalcultion = value; }
        }
        #endregion
    }
}
