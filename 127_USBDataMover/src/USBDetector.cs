namespace USBDataMover
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using global::USBDataMover.Properties;

    /// <summary>
    /// Reports removable drives as they arrive and leave. The drives are the removable drives
    /// that DriveInfo lists, plus the folder named by the setting RemovableDriveFolder, which
    /// stands in for a removable drive where the system reports none (Mono has no device-change
    /// message): that folder arrives when it exists and is removed when it is gone. Drives are
    /// polled once a second on a Windows Forms timer, so the events are raised on the UI thread.
    /// Removable drives present at creation are not reported, since the main view lists them
    /// itself when it loads; the folder is, on the first poll.
    /// </summary>
    public class USBDetector : IDisposable
    {
        private const int PollInterval = 1000;

        private readonly Timer m_timer;
        private List<string> m_drives;

        public event DriveDetectorEventHandler DeviceArrived;

        public event DriveDetectorEventHandler DeviceRemoved;

        public USBDetector()
        {
            m_drives = GetRemovableDrives();
            m_timer = new Timer();
            m_timer.Interval = PollInterval;
            m_timer.Tick += new EventHandler(Timer_Tick);
            m_timer.Start();
        }

        public void Dispose()
        {
            m_timer.Dispose();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            List<string> drives = GetRemovableDrives();
            string folder = Settings.Default.RemovableDriveFolder;
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
            {
                // Named like a drive root, "E:\", so that the destination folders are made
                // inside it.
                drives.Add(folder.TrimEnd('\\', '/') + "\\");
            }

            List<string> known = m_drives;
            m_drives = drives;
            foreach (string drive in known)
            {
                if (!drives.Contains(drive) && DeviceRemoved != null)
                {
                    DeviceRemoved(this, new DriveDetectorEventArgs(drive));
                }
            }

            foreach (string drive in drives)
            {
                if (!known.Contains(drive) && DeviceArrived != null)
                {
                    DeviceArrived(this, new DriveDetectorEventArgs(drive));
                }
            }
        }

        private static List<string> GetRemovableDrives()
        {
            List<string> drives = new List<string>();
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.DriveType == DriveType.Removable && drive.IsReady)
                {
                    drives.Add(drive.Name);
                }
            }

            return drives;
        }
    }
}
