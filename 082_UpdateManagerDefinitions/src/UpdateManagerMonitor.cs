using System;
using System.IO;
using System.Threading;
namespace UpdateManager.Definitions
{
    /// <summary>
    /// Update Manager event monitor to raise the event to the UI.
    /// </summary>
    internal class UpdateManagerMonitor
    {
        /// <summary>
        /// Pause and Resume directory watch used to enable and disable the monitoring.
        /// </summary>
        public bool ResumeDirectoryWatch
        {
            // Reads the watcher's real state, which stays unchanged when the watched folder is
            // missing.
            get
            {
                return this.fileWatcher.EnableRaisingEvents;
            }
            set
            {
                this.fileWatcher.EnableRaisingEvents = value;
            }
        }

        /// <summary>
        /// Private constructor.
        /// </summary>
        private UpdateManagerMonitor()
        {
            // The constructor is private and only Instance calls it, so there is one watcher and
            // one set of handlers per process.
            this.fileWatcher = new SoftwareUpdateFileWatcher();
            this.fileWatcher.FileChanged += new FileSystemEventHandler(this.fileWatcher_FileChanged);
        }

        /// <summary>
        /// File change events to refresh the client for client response.
        /// </summary>
        /// <param name="sender">File watcher Event Sender</param>
        /// <param name="e">File watcher Event Args</param>
        private void fileWatcher_FileChanged(object sender, FileSystemEventArgs e)
        {
            this.RaiseRefreshEvent();
        }

        /// <summary>
        /// Updates the directory where the file monitoring should be happening.
        /// </summary>
        /// <param name="directoryPath">Directory Path to be monitored.</param>
        public void UpdateSoftwareDirectory(string directoryPath)
        {
            try
            {
                // Raising is switched off first, so no refresh arrives while the path changes.
                this.fileWatcher.EnableRaisingEvents = false;
                this.fileWatcher.WatchFolderPath = directoryPath;
            }
            catch (System.Exception ex)
            {
                this.fileWatcher.EnableRaisingEvents = false;
                EventLogger.Error("UpdateManagerMonitor.UpdateSoftwareDirectory", ex.Message);
            }
            finally
            {
                // Runs even when the new folder does not exist, but SoftwareUpdateFileWatcher
                // ignores this when its folder is missing, so the watch can stay off.
                this.fileWatcher.EnableRaisingEvents = true;
            }
        }

        /// <summary>
        /// Raises the refresh event to the client; errors are logged.
        /// </summary>
        internal void RaiseRefreshEvent()
        {
            // The handler is removed while LocationUpdate runs, so file events that arrive during
            // a refresh do not start a second refresh; they are lost, not queued.
            this.fileWatcher.FileChanged -= this.fileWatcher_FileChanged;

            try
            {
                if (this.LocationUpdate != null)
                {
                    
                    // Subscribers run on the file watcher's thread, so Windows Forms handlers have
                    // to marshal to the UI thread themselves.
                    this.LocationUpdate(this, System.EventArgs.Empty);
                }
            }
            catch (System.Exception ex)
            {
                EventLogger.Error("UpdateManagerMonitor.RaiseRefreshEvent", ex.Message);
            }
            finally
            {

                // Added back even when a subscriber throws, so later file changes still reach the
                // client.
                this.fileWatcher.FileChanged += this.fileWatcher_FileChanged;
            }
        }

        /// <summary>
        /// Event raised for the location update.
        /// </summary>
        public event EventHandler LocationUpdate;

        /// <summary>
        /// Instance created only once.
        /// </summary>
        private static UpdateManagerMonitor instance;

        /// <summary>
        /// We need to thread sync the monitor instance.
        /// </summary>
        private static readonly object sync = new object();

        /// <summary>
        /// File system watcher against which the instance will be created.
        /// </summary>
        private readonly SoftwareUpdateFileWatcher fileWatcher;

        /// <summary>
        /// Gets singleton instance of Update Manager Monitor
        /// </summary>
        public static UpdateManagerMonitor Instance
        {
            get
            {
                // Double-checked creation: the check outside the lock is the quick path once the
                // instance exists, and the check inside the lock stops two threads from each
                // building a watcher.
                if (instance == null)
                {
                    lock (sync)
                    {
                        if (instance == null)
                        {
                            instance = new UpdateManagerMonitor();
                        }
                    }
                }

                return instance;
            }
        }
    }
}
