namespace USBDataMover
{
    using System;

    /// <summary>
    /// Names the drive that USBDetector reports as arrived or removed, in the form of a drive
    /// root such as "E:\".
    /// </summary>
    public class DriveDetectorEventArgs : EventArgs
    {
        /// <summary>
        /// Root of the drive, ending with a backslash.
        /// </summary>
        public string m_drive;

        public DriveDetectorEventArgs(string drive)
        {
            m_drive = drive;
        }
    }
}
