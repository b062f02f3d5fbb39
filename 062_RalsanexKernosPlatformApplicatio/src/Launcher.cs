/*
 * Starts and tracks external applications described by ApplicationManifest objects, either
 * standalone or bound to a module address, and reports when they exit. Every launch first passes
 * the manifest through ResolveApplicationManifestShortcut so that a .lnk path becomes the real
 * target. It then either brings an already tracked RunningApplication to the foreground or starts
 * a new one and adds it to runningApplications. Exits arrive through Process.Exited or, for
 * instrument executables reached over COM, through a background thread in
 * CheckInstrumentExeAppClose. Both paths end in ProcessExited, which drops the entry and raises
 * ApplicationExited. The catalog, the running list, the module mapping and the event delegate are
 * guarded by syncRoot.
 */
using System;
using System.Globalization;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using Ralsanex.Kernos.IO.RalleLix;

using System.Threading;
using Ralsanex.Kernos.Platform.Detection;

namespace Ralsanex.Kernos.Platform.ApplicationLauncher {

    /// <summary>
    /// Deriving from MarshalByRefObject lets the launcher be used across application domain
    /// boundaries by reference.
    /// </summary>
    public class Launcher : MarshalByRefObject, IDisposable {

        private const string TraceCategory = "Ralsanex";
        /// <summary>
        /// Lock shared by the catalog, the running list, the configuration's module mapping and the
        /// exit event; exposed through SyncRoot so callers can lock the same object.
        /// </summary>
        private readonly object syncRoot = new object();
        private readonly ProductManifestCollection productCatalog = new ProductManifestCollection();
        private readonly RunningApplicationCollection runningApplications;
        private EventHandler applicationExited;
        /// <summary>
        /// Created once in the constructor, so the same delegate instance is attached to every
        /// process started here.
        /// </summary>
        private readonly EventHandler processExited;
        private readonly Configuration configuration;
        /// <summary>
        /// Stays null when the log cannot be created; each write checks for null first.
        /// </summary>
        private PlatformLog f200Log;

        public Launcher() {
            configuration = new Configuration();
            // The configuration is loaded before anything else, so the module mapping is ready for
            // the first lookup.
            configuration.Load();
            try {
                f200Log = new PlatformLog();
            }
            catch( NotSupportedException ) {}
            this.processExited = new EventHandler( this.ProcessExited );
            this.runningApplications = new RunningApplicationCollection();
        }

        /// <summary>
        /// The finalizer passes false, so it does not touch runningApplications, which may already
        /// have been finalized.
        /// </summary>
        ~Launcher() {
            this.Dispose( false );
        }

        public Configuration Configuration {
            get { return configuration; }
        }

        public ModuleApplication GetConfiguredModuleApplication( object moduleAddress ) {
            lock( this.syncRoot ) {
                return this.configuration.ConfiguredModuleApplication.FindByModuleAddress( moduleAddress );
            }
        }

        /// <summary>
        /// Replaces the manifest for an address: an entry returned by FindByModuleAddress is
        /// removed before the new one is added, all under the lock, so no other locked lookup sees
        /// the address missing in between.
        /// </summary>
        public void ChangeConfiguredModuleApplication( object moduleAddress, ApplicationManifest applicationManifest ) {
            if( moduleAddress == null ) {
                throw new ArgumentNullException( "moduleAddress" );
            }

            if( applicationManifest == null ) {
                throw new ArgumentNullException( "applicationManifest" );
            }

            lock( this.syncRoot ) {
                ModuleApplication moduleApplication = this.configuration.ConfiguredModuleApplication.FindByModuleAddress( moduleAddress );

                if( moduleApplication != null ) {
                    this.configuration.ConfiguredModuleApplication.Remove( moduleApplication );
                }

                moduleApplication = new ModuleApplication( moduleAddress, applicationManifest );

                this.configuration.ConfiguredModuleApplication.Add( moduleApplication );
            }
        }

        /// <summary>
        /// Returns the tracked instance for the address after bringing it forward; otherwise
        /// launches the configured manifest through the module overload. Returns null when nothing
        /// is running and nothing is configured for the address.
        /// </summary>
        public RunningApplication LaunchConfiguredModuleApplication( object moduleAddress ) {
            if( moduleAddress == null ) {
                throw new ArgumentNullException( "moduleAddress" );
            }

            lock( this.syncRoot ) {
                RunningApplication runningApplication = this.runningApplications.FindByModuleAddress( moduleAddress );

                if( runningApplication != null ) {
                    runningApplication.BringToForeground();
                } else {
                    ModuleApplication moduleApplication = this.configuration.ConfiguredModuleApplication.FindByModuleAddress( moduleAddress );

                    if( moduleApplication != null ) {
                        runningApplication = this.LaunchApplication( moduleApplication.ApplicationManifest, moduleAddress );
                    }
                }

                return runningApplication;
            }
        }

        public void Dispose() {
            this.Dispose( true );

            GC.SuppressFinalize( this );
        }

        /// <summary>
        /// Only explicit disposal disposes the tracked applications; the lock keeps this from
        /// overlapping a launch or an exit handler.
        /// </summary>
        protected virtual void Dispose( bool disposing ) {
            lock( this.syncRoot ) {
                if( disposing ) {
                    this.runningApplications.Dispose();
                }
            }
        }

        public object SyncRoot {
            get { return this.syncRoot; }
        }

        /// <summary>
        /// The lock only guards reading the reference; the caller gets the live collection, not a
        /// copy.
        /// </summary>
        public ProductManifestCollection ProductCatalog {
            get {
                lock( this.syncRoot ) {
                    return this.productCatalog;
                }
            }
        }

        /// <summary>
        /// Replaces the catalog's contents in place, so holders of the ProductCatalog reference see
        /// the new items. It then lets the configuration update itself against the new catalog
        /// while still under the lock.
        /// </summary>
        public void UpdateProductCatalog( ProductManifestCollection catalog ) {
            lock( this.syncRoot ) {
                this.productCatalog.Clear();
                this.productCatalog.AddRange( catalog );

                this.configuration.UpdateConfiguration( this.productCatalog );
            }
        }

        public RunningApplicationCollection RunningApplications {
            get { return this.runningApplications; }
        }

        public RunningApplication LaunchApplication( ApplicationManifest applicationManifest ) {
            if( applicationManifest == null ) {
                throw new ArgumentNullException( "applicationManifest" );
            }

            lock( this.syncRoot ) {
                ResolveApplicationManifestShortcut( applicationManifest );

                RunningApplication runningApplication = null;

                // Only single-instance manifests look for a running entry; otherwise every call
                // starts a new process.
                if( applicationManifest.SingleInstance ) {
                    runningApplication = this.runningApplications.FindByApplicationManifest( applicationManifest );
                }

                // Reuse requires a live main window. A zero handle, or an
                // InvalidOperationException when the process can no longer be queried, sends
                // control to the start branch instead.
                bool bringToForegraud = true;
                if( runningApplication != null ) {
                    try {
                        IntPtr h = runningApplication.MainWindowHandle;
                        if( h == IntPtr.Zero ) {
                            bringToForegraud = false;
                        }
                    }
                    catch( InvalidOperationException ) {
                        bringToForegraud = false;
                    }
                }

                if( runningApplication != null && bringToForegraud != false ) {
                    runningApplication.BringToForeground();
                } else {
                    ProcessStartInfo psi = new ProcessStartInfo();
                    // With UseShellExecute false, FileName is run directly as an executable; the
                    // working directory is its own folder, e.g. C:\Apps\Tool for
                    // C:\Apps\Tool\tool.exe.
                    psi.UseShellExecute = false;
                    psi.WorkingDirectory = Path.GetDirectoryName( applicationManifest.FileName );
                    psi.FileName = applicationManifest.FileName;
                    psi.Arguments = applicationManifest.Arguments;

                    Process process = new Process();
                    process.StartInfo = psi;
                    // EnableRaisingEvents is set and the handler is attached before Start, so
                    // Exited is raised for this process and reaches ProcessExited.
                    process.EnableRaisingEvents = true;
                    process.Exited += this.processExited;

                    if( f200Log != null ) {
                        f200Log.Write( "Launching application -> " + psi.FileName + " " + psi.Arguments );
                    }

                    if( !process.Start() ) {
                        // A false return is turned into an exception built from the last Win32
                        // error, logged and thrown, so the process is never added to the list.
                        int err = Marshal.GetLastWin32Error();
                        Exception e = WindowsApiException.ConvertWindowsApiErrorToException( err, "CreateProcess" );

                        if( f200Log != null ) {
                            f200Log.Write( "Error launching the application -> " + applicationManifest.ToString() + e.ToString() );
                        }

                        throw e;
                    }

                    // Standalone entries carry a null module address.
                    runningApplication = new RunningApplication( applicationManifest, null, process );
                    this.runningApplications.Add( runningApplication );
                }

                return runningApplication;
            }

        }

        public RunningApplication LaunchApplication( ApplicationManifest applicationManifest, object moduleAddress ) {
            return this.LaunchApplication( applicationManifest, moduleAddress, string.Empty );
        }

        /// <summary>
        /// Reuses the entry FindModuleApplication returns for this manifest and address, whatever
        /// SingleInstance says. Otherwise it either reaches an instrument executable over COM or
        /// starts a normal process with the address on its command line.
        /// </summary>
        public RunningApplication LaunchApplication( ApplicationManifest applicationManifest, object moduleAddress, string instrumentFactoryUrl ) {
            if( applicationManifest == null ) {
                throw new ArgumentNullException( "applicationManifest" );
            }

            if( moduleAddress == null ) {
                throw new ArgumentNullException( "moduleAddress" );
            }

            lock( this.syncRoot ) {
                ResolveApplicationManifestShortcut( applicationManifest );

                RunningApplication runningApplication = this.runningApplications.FindModuleApplication( applicationManifest, moduleAddress );

                if( runningApplication != null ) {
                    runningApplication.BringToForeground();
                } else {

                    // Instrument executables are reached through a COM moniker instead of being
                    // started with Process.Start.
                    if( IsInstrumentExe( applicationManifest ) ) {

                        /* Solo para instrumentos de iqs */
                        Address address = ( Address )moduleAddress;

                        // The moniker embeds the address's Card, Link, Unit and Slot, formatted
                        // with invariant culture so the numbers read the same on every locale. The
                        // cast just above throws if moduleAddress is not an Address.
                        string m_strMonikerID = string.Format( CultureInfo.InvariantCulture, "Dorlerex.Instrument:addr({0}.{1}.{2}.{3}!Dorlerex.InstrumentExec.InstrumentExec)",
                        address.Card, address.Link, address.Unit, address.Slot );

                        SafeNativeMethods.IIqsAppExec iqsAppExec = (SafeNativeMethods.IIqsAppExec)Marshal.BindToMoniker( m_strMonikerID );
                        iqsAppExec.UnitLogicalNumber = address.UnitLogicalIndex;

                        // The watcher is created before ShowIpm, so its named event already exists
                        // when the event name is handed to the instrument; the watch thread starts
                        // only afterwards.
                        CheckInstrumentExeAppClose checkInstrumentExeAppClose = new CheckInstrumentExeAppClose( this, iqsAppExec.ProcessId );

                        iqsAppExec.ShowIpm( checkInstrumentExeAppClose.NameEventClose );
                        checkInstrumentExeAppClose.StartCheck();

                        // This entry keeps the COM object alongside the watcher's Process. Its
                        // exit is reported by the watcher thread, not by Process.Exited.
                        runningApplication = new RunningApplication( applicationManifest, moduleAddress, checkInstrumentExeAppClose.Process, iqsAppExec );

                    } else {
                        ProcessStartInfo psi = new ProcessStartInfo();
                        psi.UseShellExecute = false;
                        psi.WorkingDirectory = Path.GetDirectoryName( applicationManifest.FileName );
                        psi.FileName = applicationManifest.FileName;
                        if( string.IsNullOrEmpty( instrumentFactoryUrl ) ) {
                            psi.Arguments = applicationManifest.Arguments + " /URL:" + moduleAddress.ToString();
                        } else {
                            psi.Arguments = applicationManifest.Arguments + " /URL:" + moduleAddress.ToString() + " /IFURL:" + instrumentFactoryUrl;
                        }
                        psi.Arguments = psi.Arguments.Trim();

                        Process process = new Process();
                        process.StartInfo = psi;
                        process.EnableRaisingEvents = true;
                        process.Exited += this.processExited;

                        if( f200Log != null ) {
                            f200Log.Write( "Launching module application -> " + psi.FileName + " " + psi.Arguments );
                        }

                        if( !process.Start() ) {
                            int err = Marshal.GetLastWin32Error();
                            Exception e = WindowsApiException.ConvertWindowsApiErrorToException( err, "CreateProcess" );
                            if( f200Log != null ) {
                                f200Log.Write( "Error launching the application -> " + applicationManifest.ToString() + e.ToString() );
                            }
                            throw e;
                        }

                        runningApplication = new RunningApplication( applicationManifest, moduleAddress, process );
                    }

                    // Both branches add the new entry here, so it is tracked before the method
                    // returns.
                    this.runningApplications.Add( runningApplication );
                }

                return runningApplication;
            }
        }

        /// <summary>
        /// Subscription changes take the same lock that OnApplicationExited uses to read the
        /// delegate.
        /// </summary>
        public event EventHandler ApplicationExited {
            add {
                lock( this.syncRoot ) {
                    this.applicationExited += value;
                }
            }
            remove {
                lock( this.syncRoot ) {
                    this.applicationExited -= value;
                }
            }
        }

        /// <summary>
        /// Rewrites the manifest in place. Paths that are not .lnk are left alone, and FileName and
        /// Arguments change only when the resolved target exists.
        /// </summary>
        public static void ResolveApplicationManifestShortcut( ApplicationManifest applicationManifest ) {
            FileInfo fi = new FileInfo( applicationManifest.FileName );
            if( string.Compare( fi.Extension, ".lnk", StringComparison.OrdinalIgnoreCase ) == 0 ) {
                // check if this is an MSI shortcut.
                string installPath = ParseMsiShortcut( applicationManifest.FileName );
                // A non-null path means Windows Installer reported a locally installed component.
                // If that path does not exist, the method returns without trying the shell-link
                // route.
                if( installPath != null ) {
                    if( installPath.StartsWith( "\"" ) ) {    // If the value is quoted, remove the quotes
                        installPath = installPath.Substring( 1, installPath.Length - 2 );
                    }
                    if( File.Exists( installPath ) ) {
                        applicationManifest.FileName = installPath;
                        return;
                    }
                } else {
                    //it is an ordinary shortcut
                    SafeNativeMethods.WIN32_FIND_DATAW data = new SafeNativeMethods.WIN32_FIND_DATAW();
                    // Buffers hold 1026 characters; GetPath receives the target buffer's capacity
                    // and GetArguments the same size.
                    StringBuilder target = new StringBuilder( 1026 );
                    StringBuilder param = new StringBuilder( 1026 );

                    SafeNativeMethods.IShellLinkW link = ( SafeNativeMethods.IShellLinkW )new SafeNativeMethods.ShellLink();

                    try {
                    // The link is loaded read-only, and only when the .lnk file exists.
                    if( File.Exists( applicationManifest.FileName ) ) {
                        SafeNativeMethods.IPersistFile persistFile = ( SafeNativeMethods.IPersistFile )link;
                        persistFile.Load( applicationManifest.FileName, 0 );	// STGM_READ = 0
                    }

                    link.GetPath( target, target.Capacity, out data, SafeNativeMethods.SLGP_FLAGS.SLGP_UNCPRIORITY );

                    link.GetArguments( param, 1026 );

                    string file = target.ToString();
                    string args = param.ToString();
                    if( file.StartsWith( "\"" ) ) {    // If the value is quoted, remove the quotes
                        file = file.Substring( 1, file.Length - 2 );
                    }

                    if( File.Exists( file ) ) {
                        applicationManifest.FileName = file;
                        // Shortcut arguments replace the manifest's only when non-empty, so
                        // existing Arguments survive a shortcut that has none.
                        if( args != string.Empty ) {
                            applicationManifest.Arguments = args;
                        }
                    }

                    } finally {
                    // The shell link COM object is released in every case, including when Load or
                    // GetPath throws.
                    Marshal.ReleaseComObject( link );
                    }
                }
            }
        }

        /// <summary>
        /// Same resolution as ResolveApplicationManifestShortcut but changes nothing. Returns true
        /// only for a .lnk whose target exists and has an .exe or .dll extension; any other path
        /// yields false.
        /// </summary>
        public static bool IsApplicationShortcut( string shortcut ) {
            bool answer = false;

            FileInfo fi = new FileInfo( shortcut );
            if( string.Compare( fi.Extension, ".lnk", StringComparison.OrdinalIgnoreCase ) == 0 ) {
                // check if this is an MSI shortcut.
                string installPath = ParseMsiShortcut( shortcut );
                if( installPath != null ) {
                    if( installPath.StartsWith( "\"" ) ) {    // If the value is quoted, remove the quotes
                        installPath = installPath.Substring( 1, installPath.Length - 2 );
                    }
                    if( File.Exists( installPath ) && ( string.Equals( Path.GetExtension( installPath ), ".exe", StringComparison.OrdinalIgnoreCase ) || string.Equals( Path.GetExtension( installPath ), ".dll", StringComparison.OrdinalIgnoreCase ) ) ) {
                        answer = true;
                    }
                } else {
                    //it is an ordinary shortcut
                    SafeNativeMethods.WIN32_FIND_DATAW data = new SafeNativeMethods.WIN32_FIND_DATAW();
                    StringBuilder target = new StringBuilder( 1026 );
                    StringBuilder param = new StringBuilder( 1026 );

                    SafeNativeMethods.IShellLinkW link = ( SafeNativeMethods.IShellLinkW )new SafeNativeMethods.ShellLink();

                    try {
                    if( File.Exists( shortcut ) ) {
                        SafeNativeMethods.IPersistFile persistFile = ( SafeNativeMethods.IPersistFile )link;
                        persistFile.Load( shortcut, 0 );	// STGM_READ = 0
                    }

                    link.GetPath( target, target.Capacity, out data, SafeNativeMethods.SLGP_FLAGS.SLGP_UNCPRIORITY );

                    link.GetArguments( param, 1026 );

                    string file = target.ToString();
                    string args = param.ToString();
                    if( file.StartsWith( "\"" ) ) {    // If the value is quoted, remove the quotes
                        file = file.Substring( 1, file.Length - 2 );
                    }
                    if( File.Exists( file ) ) {
                        if( string.Equals( Path.GetExtension( file ), ".exe", StringComparison.OrdinalIgnoreCase ) || string.Equals( Path.GetExtension( file ), ".dll", StringComparison.OrdinalIgnoreCase ) ) {
                            answer = true;
                        }
                    }

                    } finally {
                    Marshal.ReleaseComObject( link );
                    }
                }
            }

            return answer;
        }

        /// <summary>
        /// Asks Windows Installer for the shortcut's product and component codes, then for the
        /// component's path. The 39-character buffers fit a braced GUID of 38 characters plus the
        /// terminator.
        /// </summary>
        private static string ParseMsiShortcut( string file ) {
            StringBuilder sbProductCode = new StringBuilder( 39 );
            StringBuilder sbFeatuerID = new StringBuilder( 39 );
            StringBuilder sbComponentID = new StringBuilder( 39 );
            SafeNativeMethods.MsiGetShortcutTarget( file, sbProductCode, sbFeatuerID, sbComponentID );

            int pathSize = 1024;
            StringBuilder sbParentPath = new StringBuilder( pathSize );
            SafeNativeMethods.InstallState state;
            // pathSize goes in as the buffer length and is passed by reference, so the call can
            // update it.
            state = SafeNativeMethods.MsiGetComponentPath( sbProductCode.ToString(), sbComponentID.ToString(), sbParentPath, ref pathSize );
            // Only the Local install state yields a path; any other state gives null, which
            // callers treat as an ordinary shortcut.
            if( state == SafeNativeMethods.InstallState.Local ) {
                return sbParentPath.ToString();
            } else {
                return null;
            }
        }

        /// <summary>
        /// Copies the delegate under the lock and invokes it outside, so handlers can call back
        /// into the launcher without syncRoot being held.
        /// </summary>
        protected virtual void OnApplicationExited( EventArgs e ) {
            EventHandler exited;

            lock( this.syncRoot ) {
                exited = this.applicationExited;
            }

            if( exited != null ) {
                exited( this, e );
            }
        }

        /// <summary>
        /// Runs on the thread that raises Process.Exited or on the instrument watcher thread. It
        /// disposes and then removes the first entry whose Process is the same object as sender.
        /// </summary>
        private void ProcessExited( object sender, EventArgs e ) {
            lock( this.syncRoot ) {
                for( int i = 0; i < this.runningApplications.Count; i++ ) {
                    if( object.ReferenceEquals( this.runningApplications[i].Process, sender ) ) {
                        if( f200Log != null ) {
                            f200Log.Write( "Application exited -> " + this.runningApplications[i].ToString() );
                        }
                        this.runningApplications[i].Dispose();
                        this.runningApplications.RemoveAt( i );
                        break;
                    }
                }
            }

            // Raised after the lock is released, even when no entry matched sender.
            this.OnApplicationExited( EventArgs.Empty );
        }

        /// <summary>
        /// Case-insensitive substring match on both the file name and the switch. For example,
        /// C:\x\OSA52XX.EXE with Arguments /osa:1 qualifies, the same file without /OSA: does not,
        /// and an empty FileName or Arguments never qualifies.
        /// </summary>
        private static bool IsInstrumentExe( ApplicationManifest applicationManifest ) {
            bool isApp = false;
            if( !string.IsNullOrEmpty( applicationManifest.FileName ) && !string.IsNullOrEmpty( applicationManifest.Arguments ) ) {
                if( applicationManifest.FileName.IndexOf( "Osa52xx.exe", StringComparison.OrdinalIgnoreCase ) != -1 && applicationManifest.Arguments.IndexOf( "/OSA:", StringComparison.OrdinalIgnoreCase ) != -1 ) {
                    isApp = true;
                } else if( applicationManifest.FileName.IndexOf( "Osa5230.exe", StringComparison.OrdinalIgnoreCase ) != -1 && applicationManifest.Arguments.IndexOf( "/OSA:", StringComparison.OrdinalIgnoreCase ) != -1 ) {
                    isApp = true;
                } else if( applicationManifest.FileName.IndexOf( "Mwm53xx.exe", StringComparison.OrdinalIgnoreCase ) != -1 && applicationManifest.Arguments.IndexOf( "/MWM:", StringComparison.OrdinalIgnoreCase ) != -1 ) {
                    isApp = true;
                }
            }
            return isApp;
        }

        /// <summary>
        /// Watches a named manual-reset event shared with the instrument process and reports that
        /// process's exit to the launcher.
        /// </summary>
        private class CheckInstrumentExeAppClose {

            private EventWaitHandle eventClose;

            public CheckInstrumentExeAppClose( Launcher launcher, int processId ) {
                this.weakLauncher = new WeakReference( launcher );
                this.process = Process.GetProcessById( processId );
                // Creates the named event using the GUID name already set by the field
                // initializer, so the event exists before ShowIpm receives the name.
                this.eventClose = new EventWaitHandle( false, EventResetMode.ManualReset, this.nameEventClose );
            }

            private readonly string nameEventClose = Guid.NewGuid().ToString();
            public string NameEventClose {
                get { return this.nameEventClose; }
            }

            /// <summary>
            /// Weak, so the watcher thread does not keep a discarded Launcher alive.
            /// </summary>
            private readonly WeakReference weakLauncher;
            private readonly Process process;
            public Process Process {
                get { return this.process; }
            }

            private Thread threadCheckClose;

            public void StartCheck() {
                this.threadCheckClose = new Thread( new ThreadStart( this.ThreadCheckClose ) );
                // A background thread, so it does not keep the host process running.
                this.threadCheckClose.IsBackground = true;
                this.threadCheckClose.Start();
            }

            private void ThreadCheckClose() {
                // Drops this object's own handle, so from here the event name stays alive only
                // while the instrument process holds it open.
                this.eventClose.Close();

                bool openEventExist = false;
                // Each pass reopens the event by name and closes it again, so this thread never
                // keeps the name alive between checks.
                while( !openEventExist ) {
                    bool createdNew;
                    this.eventClose = new EventWaitHandle( false, EventResetMode.ManualReset, this.nameEventClose, out createdNew );
                    // createdNew means no other handle existed, which counts as the instrument
                    // having closed. Otherwise the loop waits up to one second for the event to be
                    // signaled and tries again.
                    if( createdNew ) {
                        openEventExist = true;
                    } else {
                        openEventExist = this.eventClose.WaitOne( 1000, true );
                    }
                    this.eventClose.Close();
                }

                // If the launcher has already been collected, nothing is reported and the process
                // object is not disposed here.
                Launcher launcherHost = ( Launcher )this.weakLauncher.Target;
                if( launcherHost != null ) {
                    launcherHost.ProcessExited( this.process, EventArgs.Empty );
                    this.process.Dispose();
                }
            }
        }
    }
}
