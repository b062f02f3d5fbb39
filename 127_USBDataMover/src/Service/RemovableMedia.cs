/*
 * Plain data holder for one removable drive: a name used for matching, a formatted name, and its
 * available free space. Only the free space can change after construction.
 */
namespace USBDataMover.Service
{
    /// <summary>
    /// Class RemovableMedia file
    /// </summary>
    public class RemovableMedia
    {
        /// <summary>
        /// Both names are readonly; ApplicationService finds and removes entries by
        /// RemovableMediaName with exact string equality.
        /// </summary>
        private readonly string m_formatedRemovableMediaName;
        private readonly string m_removableMediaName;
        private double m_availableFreeSpaceOnMedia;

        #region Constructor(s)
        /// <summary>
        /// Constructor RemovableMedia
        /// </summary>
        /// <param name="removableMediaName"></param>
        /// <param name="formatedRemovableMediaName"></param>
        /// <param name="availalbeFreeSpace"></param>
        public RemovableMedia(string removableMediaName, string formatedRemovableMediaName, double availalbeFreeSpace)
        {
            m_removableMediaName = removableMediaName;
            m_formatedRemovableMediaName = formatedRemovableMediaName;
            // Free space is stored as given; it is a double, so no unit or range is enforced here.
            m_availableFreeSpaceOnMedia = availalbeFreeSpace;
        }
        #endregion

        #region Public member(s)
        /// <summary>
        /// Property FormatedRemovableMediaName
        /// </summary>
        public string FormatedRemovableMediaName
        {
            get { return m_formatedRemovableMediaName; }
        }

        /// <summary>
        /// Property RemovableMediaName
        /// </summary>
        public string RemovableMediaName
        {
            get { return m_removableMediaName; }
        }

        /// <summary>
        /// Property AvailalbeFreeSpaceOnRemovableMedia
        /// </summary>
        public double AvailalbeFreeSpaceOnRemovableMedia
        {
            get { return m_availableFreeSpaceOnMedia; }
            // The only mutable value, so a drive's free space can be updated without replacing the
            // entry.
            set { m_availableFreeSpaceOnMedia = value; }
        }
        #endregion
    }
}
