using System;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using System.Threading;
using System.Security.Principal;
using System.Runtime.Remoting;
using UpdateManager.Definitions;
using Ralsanex.Platform.UpdateManager.Properties;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;
using System.ServiceProcess;

namespace Ralsanex.Platform.UpdateManager {

    /// <summary>
    /// Main class
    /// </summary>
    [AvsMain()]
    internal static class Program {
        /// <summary>
        /// Start the screen normal.
        /// </summary>
        private const int WS_SHOWNORMAL = 1;
        /// <summary>
        /// Restore the screen.
        /// </summary>
        private const int SW_RESTORE = 9;
        /// <summary>
        /// The application's mutex
        /// </summary>
        private static Mutex s_Mutex;

        /// <summary>
        /// Brings the specified window to the foreground.
        /// </summary>
        /// <param name="hWnd">A handle to the window that is to be brought to the foreground.</param>
        /// <returns><c>true</c> if the window was brought to the foreground; otherwise, <c>false</c>.</returns>
        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Sets the specified window's show state
        /// </summary>
        /// <param name="hWnd">A handle to the window</param>
        /// <param name="nCmdShow">Controls how the window is to be shown. This parameter is ignored the first time an application calls ShowWindow, if the program that launched the application provides a STARTUPINFO structure</param>
        /// <returns> True if the window was previously visible, false if the window was previously hidden</returns>
        [DllImport("user32.dll")]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Indicates if the window is minimized.
        /// </summary>
        /// <param name="hWnd">A handle to the window</param>
        /// <returns>True or false (1 or 0 respectivly).</returns>
        [DllImport("user32.dll")]
        private static extern int IsIconic(IntPtr hWnd);

        /// <summary>
        /// Main function which started the upgrade manager. This is the one launched from the Windows menu.
        /// </summary>
        [STAThread()]
        static void Main(string[] args) {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //Check the service status
            try {
                // With no arguments, the service is always started when it is not running. The
                // first argument "ns", in any case, skips the service check. Any other argument
                // behaves like no argument.
                if (args.Length <= 0) {
                    ServiceController myServiceController = new ServiceController();
                    myServiceController.ServiceName = UpdateManagerUIConstants.UpdateManagerServiceName;
                    ServiceControllerStatus myStatus = myServiceController.Status;

                    //See if can launch the service
                    if (myStatus != ServiceControllerStatus.Running) {
                        // Start only asks the service control manager to start the service and
                        // does not wait for Running. It throws if the service is missing,
                        // disabled, or the caller may not start it, and the catch below then ends
                        // the program.
                        myServiceController.Start();
                    }
                }
                else {
                    if (!(args[0].ToLower().Equals("ns"))) {
                        ServiceController myServiceController = new ServiceController();
                        myServiceController.ServiceName = UpdateManagerUIConstants.UpdateManagerServiceName;
                        ServiceControllerStatus myStatus = myServiceController.Status;

                        //See if can launch the service
                        if (myStatus != ServiceControllerStatus.Running) {
                            myServiceController.Start();
                        }
                    }
                }
            }
            catch (Exception ex) {
                //If there is nhot possible to star the service, log the error and show the messahe.
                Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show(Resources.ServiceMessage + "\r\n" + Resources.ServiceMessage1, Resources.Application_Error, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Error);
                // Creating an event source needs administrator rights. This runs before the role
                // check, so for a non-administrator the logging is skipped when it fails.
                try {
                    if (!EventLog.SourceExists(UpdateManagerUIConstants.DORLEREXUpdateManager)) {
                        EventLog.CreateEventSource(UpdateManagerUIConstants.DORLEREXUpdateManager, Resources.Application);
                    }
                    EventLog.WriteEntry(UpdateManagerUIConstants.DORLEREXUpdateManager, ex.Message, EventLogEntryType.Error);
                }
                catch (Exception) {
                }
                // A service failure ends startup before the window is built.
                return;
            }

      
            AppDomain myDomain = Thread.GetDomain();
            // The principal policy must be set before Thread.CurrentPrincipal is first read, or
            // the cast to WindowsPrincipal fails.
            myDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
            WindowsPrincipal myPrincipal = (WindowsPrincipal)Thread.CurrentPrincipal;

            // Both sides test the same role, so only Administrator members get past this point.
            // Everyone else gets only the authorization message.
            if (myPrincipal.IsInRole(WindowsBuiltInRole.Administrator) || myPrincipal.IsInRole(WindowsBuiltInRole.Administrator)) {

                ApplicationInfo myAppInfo = new ApplicationInfo();
                myAppInfo.RegistryPath = UpdateManagerUIConstants.UpdateManagerAppRegistryPath;

                
                // Any device type not listed, including an unknown one, gets the HELP_FTB_500 help
                // file next to the executable.
                switch (XMLProductInformation.DeviceType) 
                { 
                        case string device when device == UpdateManagerConstants.DeviceFTB200v2:
                        myAppInfo.HelpFile = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\" + UpdateManagerConstants.HELP_FTB_200v2; 
                        break;
                        case string device when device == UpdateManagerConstants.DeviceFTB1: 
                        myAppInfo.HelpFile = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\" + UpdateManagerConstants.HELP_FTB_1; 
                        break;
                        case string device when device == UpdateManagerConstants.DeviceIQS600:
                        myAppInfo.HelpFile = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\" + UpdateManagerConstants.HELP_IQS_600;
                            break;
                        default: 
                            myAppInfo.HelpFile = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\" + UpdateManagerConstants.HELP_FTB_500; 
                        break;
                } 

                MainApplication myApplication = new MainApplication(myAppInfo);

                Form myMainForm = myApplication.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm();
                myMainForm.Text = Resources.ProgressionView_DORLEREXUpdateManager;
                myMainForm.Icon = Resources.UpdateManager;
                myMainForm.WindowState = FormWindowState.Maximized;


                // This check runs after MainApplication and the main form are built, so a second
                // instance still constructs them before it switches and returns. On that return
                // myApplication is not disposed.
                if (IsAlreadyRunning()) {
                    SwitchToCurrentInstance();
                    return;
                }

                // Initializer
                UpdateManagerInitializer.GetInstance(myApplication.WorkContext);

                
                try {
                        // These sizes are the restore bounds. The window still opens maximized
                        // because WindowState is set again below, and the sizes apply when the
                        // user restores it. Other device types keep the form's default size.
                        if (XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB200v2) {
                            myMainForm.Height = 480;
                            myMainForm.Width = 640;
                        }
                        else if (XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB1) {
                            myMainForm.Height = 470;
                            myMainForm.Width = 800;
                        }
                        // Setting the size may change the window state, so Maximized is set again
                        // here right before the form is shown.
                        myMainForm.WindowState = FormWindowState.Maximized;
                    Application.Run(myMainForm);
                }
                catch (RemotingException ex) {
                    System.Windows.Forms.MessageBox.Show(Resources.UnExpectedError + Environment.NewLine + Resources.UnExpectedError1, Resources.Eula_Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    if (EventLog.SourceExists(UpdateManagerUIConstants.DORLEREXUpdateManager) == false) {
                        EventLog.CreateEventSource(UpdateManagerUIConstants.DORLEREXUpdateManager, Resources.Application);
                    }
                    EventLog.WriteEntry(UpdateManagerUIConstants.DORLEREXUpdateManager, ex.Message, EventLogEntryType.Error);
                }               
                catch (Exception ex) {
                    Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show( Resources.MainView_ErrorHandlingMessage1 + Environment.NewLine + Environment.NewLine +
                                 Environment.NewLine+ Resources.MainView_ErrorHandlingMessage2 + Environment.NewLine +
                                 ex.Message, Resources.MainView_ErrorHandlingMessageHeader, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Error);

                    if (EventLog.SourceExists(UpdateManagerUIConstants.DORLEREXUpdateManager) == false) {
                        EventLog.CreateEventSource(UpdateManagerUIConstants.DORLEREXUpdateManager, Resources.Application);
                    }
                    EventLog.WriteEntry(UpdateManagerUIConstants.DORLEREXUpdateManager, ex.Message, EventLogEntryType.Error);
                }
                finally {
                    // The application is disposed on normal close as well as after an error.
                    myApplication.Dispose();
                }

            }
            else {
                System.Windows.Forms.MessageBox.Show(Resources.Msg_Authorization + Environment.NewLine + Resources.Msg_Authorization1 , 
                              Resources.Msg_Authorization2, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Main entry point when the UpdateManager is executed from another application.
        /// </summary>
        /// <param name="workContext">The work context.</param>
        [AvsMain()]
        public static void AvsMain(IWorkContext workContext, string args) {


            using (ServiceController myServiceController = new ServiceController()) {
                // This entry point uses a literal service name and does not read
                // UpdateManagerUIConstants. A start failure here is not caught and goes to the caller.
                myServiceController.ServiceName = "UpdateManagerService";
                ServiceControllerStatus myStatus = myServiceController.Status;

                //See if can launch the service
                if (myStatus != ServiceControllerStatus.Running) {
                    myServiceController.Start();
                }
            }

            // The caller's work context is reused here. There is no administrator check, no
            // single-instance check, and no help file or window size setup.
            MainApplication myApplication = new MainApplication(workContext, null);

            // Initializer
            UpdateManagerInitializer.GetInstance(myApplication.WorkContext);

            Form myMainForm = myApplication.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm();
            myMainForm.Text = Resources.ProgressionView_DORLEREXUpdateManager;

            // This blocks until the main form closes. It expects the calling thread to have no
            // message loop running yet.
            Application.Run(myMainForm);
        }

        /// <summary>
        /// Get the main window of the current application, which might already be running.
        /// </summary>
        /// <returns>The main window of the other instance, or <c>IntPtr.Zero</c> if no other instance was found.</returns>
        private static IntPtr GetCurrentInstanceWindowHandle() {
            IntPtr myWindowHandle = System.IntPtr.Zero;
            Process myProcesses = Process.GetCurrentProcess();
            Process[] myProcessArray = Process.GetProcessesByName(myProcesses.ProcessName);
            foreach (Process myProcess in myProcessArray) {
                // The process name alone can match a different program, so the module path must be
                // the same too. A process whose main window is not created yet, or is hidden, has
                // a zero handle and is passed over. Reading MainModule of a process in another
                // session or at a higher level can throw.
                if ((myProcess.Id != myProcesses.Id) && (myProcess.MainModule.FileName == myProcesses.MainModule.FileName) && (myProcess.MainWindowHandle != System.IntPtr.Zero)) {
                    myWindowHandle = myProcess.MainWindowHandle;
                    break;
                }
            }
            return myWindowHandle;
        }

        /// <summary>
        /// Display the other instance of the application, bringing it in the foreground and in a normal state if necessary.
        /// </summary>
        private static void SwitchToCurrentInstance() {
            IntPtr myWindowHandle = GetCurrentInstanceWindowHandle();
            if (myWindowHandle != System.IntPtr.Zero) {
                // Restoring is only needed when the window is minimized; SetForegroundWindow does
                // not un-minimize it.
                if (IsIconic(myWindowHandle) != 0) {
                    ShowWindow(myWindowHandle, SW_RESTORE);
                }
                SetForegroundWindow(myWindowHandle);
            }
        }

        /// <summary>
        /// Determines whether another instance of this application is already running.
        /// </summary>
        /// <returns><c>true</c> if another instance of this application is already running; otherwise, <c>false</c>.</returns>
        private static bool IsAlreadyRunning() {
            string myLocation = Assembly.GetExecutingAssembly().Location;

            FileSystemInfo myFileInformation = new FileInfo(myLocation);

            string myNameOfExe = myFileInformation.Name;

            bool myCreateResult;
            // The mutex name is "Global\" plus the executable's file name, so instances in every
            // session of the machine share it. Only the instance that creates the mutex gets true
            // in myCreateResult.
            s_Mutex = new Mutex(true, "Global\\" + myNameOfExe, out myCreateResult);
            // The mutex is released at once but s_Mutex keeps the handle open, so the named mutex
            // stays alive and later starts find it. Starting a second copy from another folder
            // with the same exe name also counts as running.
            if (myCreateResult) {
                s_Mutex.ReleaseMutex();
            }

            return !myCreateResult;

        }
    }
}
