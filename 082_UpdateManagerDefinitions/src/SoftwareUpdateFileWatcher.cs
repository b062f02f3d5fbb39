using System.Threading;
using System.IO;

namespace UpdateManager.Definitions
{
    /// <summary>
    /// File watcher class here we can perform different file watcher related operations.
    /// </summary>
    internal class SoftwareUpdateFileWatcher
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SoftwareUpdateFileWatcher"/> class.
        /// </summary>
        public SoftwareUpdateFileWatcher()
        {
            // Events stay off until a folder is set through WatchFolderPath or StartWatch, because
            // the watcher has no path until then.
            this.m_xmlFileWatcher = new FileSystemWatcher();
            //Switch off so the directory only files are monitored
            this.m_xmlFileWatcher.IncludeSubdirectories = false;
            //Enables the monitoring of all XML files
            this.m_xmlFileWatcher.Filter = UpdateManagerConstants.XMLFileFilter;

            //Enables the monitoring of the file names, directory names and last writes
            this.m_xmlFileWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite;

            //Event delegates are added to have event response
            this.m_xmlFileWatcher.Changed += new FileSystemEventHandler(this.m_xmlFileWatcher_Changed);
            // Creation and deletion go through the same handler as changes, so subscribers get one
            // FileChanged event for all three and tell them apart by ChangeType.
            this.m_xmlFileWatcher.Created += new FileSystemEventHandler(this.m_xmlFileWatcher_Changed);
            // A rename has its own handler because it only passes the event on when the new name
            // still exists as a file.
            this.m_xmlFileWatcher.Renamed += new RenamedEventHandler(this.m_xmlFileWatcher_Renamed);
            this.m_xmlFileWatcher.Deleted += new FileSystemEventHandler(this.m_xmlFileWatcher_Changed);
        }

        /// <summary>
        /// File system watcher used for the monitoring.
        /// </summary>
        private FileSystemWatcher m_xmlFileWatcher;

        /// <summary>
        /// Method to register the file events to the monitoring.
        /// We remove all the events and again add them.
        /// Here we enable the file watcher events even if there is a unhandled exception.
        /// </summary>
        private void RegisterForFileEvents()
        {
            // Raising is switched off before the handlers are added back, so no event arrives
            // while the handler set is incomplete.
            this.m_xmlFileWatcher.EnableRaisingEvents = false;
            this.m_xmlFileWatcher.Changed += new FileSystemEventHandler(this.m_xmlFileWatcher_Changed);
            this.m_xmlFileWatcher.Created += new FileSystemEventHandler(this.m_xmlFileWatcher_Changed);
            this.m_xmlFileWatcher.Renamed += new RenamedEventHandler(this.m_xmlFileWatcher_Renamed);
            this.m_xmlFileWatcher.Deleted += new FileSystemEventHandler(this.m_xmlFileWatcher_Changed);
            // Turning raising on with no path set would throw, so this only happens once
            // WatchFolderPath has given the watcher a folder.
            if (!string.IsNullOrEmpty(this.m_xmlFileWatcher.Path))
            {
                try
                {
                    this.m_xmlFileWatcher.EnableRaisingEvents = true;
                }
                catch (System.Exception ex)
                {
                    // If the folder cannot be watched (for example, it was removed), the watcher
                    // stays off instead of passing the exception to the caller.
                    this.m_xmlFileWatcher.EnableRaisingEvents = false;
                    EventLogger.Error("RegisterForFileEvents", ex.Message);
                }
            }
        }

        /// <summary>
        /// Method to unregister the file events to the monitoring.
        /// Here we enable the file watcher events even if there is a unhandled exception.
        /// </summary>
        private void UnRegisterForFileEvents()
        {
            // Raising is switched off before the handlers are removed, so no event arrives halfway
            // through removal.
            this.m_xmlFileWatcher.EnableRaisingEvents = false;
            this.m_xmlFileWatcher.Changed -= new FileSystemEventHandler(this.m_xmlFileWatcher_Changed);
            this.m_xmlFileWatcher.Created -= new FileSystemEventHandler(this.m_xmlFileWatcher_Changed);
            this.m_xmlFileWatcher.Renamed -= new RenamedEventHandler(this.m_xmlFileWatcher_Renamed);
            this.m_xmlFileWatcher.Deleted -= new FileSystemEventHandler(this.m_xmlFileWatcher_Changed);
            if (!string.IsNullOrEmpty(this.m_xmlFileWatcher.Path))
            {
                try
                {
                    // Raising is switched on again at the end, so events can still arrive after
                    // this returns, but they reach no handler until RegisterForFileEvents adds
                    // them back.
                    this.m_xmlFileWatcher.EnableRaisingEvents = true;
                }
                catch (System.Exception ex)
                {
                    this.m_xmlFileWatcher.EnableRaisingEvents = false;
                    EventLogger.Error("UnRegisterForFileEvents", ex.Message);
                }
            }
        }

        /// <summary>
        /// Method to get the notification when the file is renamed to an XML file
        /// and raise the event.
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">File EventArgs</param>
        private void m_xmlFileWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            // A file that is renamed and then quickly moved or deleted is ignored instead of being
            // opened and failing.
            if ((e.FullPath != null) && File.Exists(e.FullPath))
            {
                FileInfo file = new FileInfo(e.FullPath);

                // The rename is passed on as a plain event with the new name, so FileChanged
                // subscribers never see the old path.
                this.m_xmlFileWatcher_Changed(sender,
                    new FileSystemEventArgs(e.ChangeType,
                        file.DirectoryName, e.Name));
            }
        }

        /// <summary>
        /// File Changed Event.
        /// Use this to monitor file.
        /// </summary>
        public event FileSystemEventHandler FileChanged;

        /// <summary>
        /// Boolean to enable the event.
        /// </summary>
        public bool EnableRaisingEvents
        {
            get
            {
                return this.m_xmlFileWatcher.EnableRaisingEvents;
            }
            set
            {
                try
                {
                    // With no path, or a folder that no longer exists, the value is ignored
                    // without a message, and the getter keeps returning the old state.
                    if (!string.IsNullOrEmpty(this.m_xmlFileWatcher.Path))
                    {
                        if (Directory.Exists(this.m_xmlFileWatcher.Path))
                        {
                            this.m_xmlFileWatcher.EnableRaisingEvents = value;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    EventLogger.Error(ex, "EnableRaisingEvents");
                    this.m_xmlFileWatcher.EnableRaisingEvents = false;
                }
            }
        }

        /// <summary>
        /// Starts the watch on the directory where the software is located.
        /// </summary>
        private void StartWatch()
        {
            // Fixed default folder; it matches m_settingsPath, not SettingsPath, which uses
            // another drive on some devices.
            this.WatchFolderPath = @"D:\SoftwareUpdate";
        }

        /// <summary>
        /// Starts the custom path watch
        /// </summary>
        /// <param name="FolderPath">If more options required pls override this function and implement it</param>
        public void StartWatch(string FolderPath)
        {
            this.WatchFolderPath = FolderPath;
        }

        /// <summary>
        /// Sets the path for the file monitoring location.
        /// </summary>
        public string WatchFolderPath
        {
            set
            {
                try
                {
                    // A folder that does not exist switches the watch off and keeps the previous
                    // Path instead of throwing.
                    DirectoryInfo directory = new DirectoryInfo(value);
                    if (directory.Exists)
                    {
                        // Raising must be off while Path changes, and it is switched on again only
                        // after the new folder is set.
                        this.m_xmlFileWatcher.EnableRaisingEvents = false;
                        this.m_xmlFileWatcher.Path = value;
                        this.m_xmlFileWatcher.EnableRaisingEvents = true;
                    }
                    else
                    {
                        this.m_xmlFileWatcher.EnableRaisingEvents = false;
                    }
                }
                catch (System.Exception ex)
                {
                    EventLogger.Error(ex, "WatchFolderPath");
                    this.m_xmlFileWatcher.EnableRaisingEvents = false;
                }
            }
        }

        /// <summary>
        /// Filter String to perform the Observation Requirement Monitoring.
        /// Example "*.xml" 
        ///         "*.xml|*.*"
        ///         "*.*"
        /// </summary>
        public string FileFilter
        {
            set
            {
                // A null or empty filter is ignored, so the "*.xml" filter from the constructor
                // stays in effect.
                if (!string.IsNullOrEmpty(value))
                {
                    this.m_xmlFileWatcher.Filter = value;
                }
            }
        }

        /// <summary>
        /// File Watcher Method to get the notification when the file changes
        /// and raise the event.
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">File EventArgs</param>
        private void m_xmlFileWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            try
            {
                int count = 0;
                // A deleted file cannot be opened, so the wait for a readable file is skipped and
                // the event is passed on at once.
                if (e.ChangeType != WatcherChangeTypes.Deleted)
                {
                    while (true)
                    {
                        try
                        {
                            // The event is only passed on once the writer has released the file;
                            // opening it for reading shows this.
                            using (File.OpenRead(e.FullPath))
                            {
                               break;
                            }
                        }
                        catch (IOException)
                        {
                            // The check runs before the increment, so there are up to 12 tries,
                            // about 600 ms in all, before the event is dropped without a message.
                            if (count > 10)
                            {
                                return;
                            }

                            Thread.Sleep(50);
                            count++;
                        }
                        catch (System.Exception ex)
                        {
                            EventLogger.Error(ex, "m_xmlFileWatcher_Changed");
                            return;
                        }
                    }
                }

                FileSystemEventHandler handler = this.FileChanged;
                if (handler != null)
                {
                    // This extra half-second pause runs on the watcher's thread before subscribers
                    // are told, so events that arrive during it queue up behind it.
                    Thread.Sleep(500);
                    handler(sender, e);
                }
            }
            finally
            {
            }
        }
    }
}
