/*
 * Starts the contract manager UI, which only members of the built-in Administrators role can open;
 * everyone else gets an authorization error. It picks a help file by detected device type, builds
 * the main application and its main form, and gives the form a fixed size for two device types. It
 * then initializes the contract manager against the application's work context. A named mutex then
 * detects a second copy. If one exists, the earlier copy's window is restored and brought to the
 * front, and this process exits without running a message loop.
 */
using System;
using System.Windows.Forms;
using System.Security.Principal;
using System.Threading;
using LicenseInstrument.FTB500;
using Ralsanex.Platform.MCM.FTB500.Properties;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using System.Windows.Forms.VisualStyles;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Platform.MCM.FTB500
{
    internal static class Program
    {
        private const int WS_SHOWNORMAL = 1;
        private const int SW_RESTORE = 9;

        [DllImport("User32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        static extern int IsIconic(IntPtr hWnd);

        /// <summary>
        /// Kept in a static field so the named mutex handle stays open for the life of the process,
        /// which keeps the name visible to later copies.
        /// </summary>
        static Mutex s_Mutex = null;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Code to identify whether logged account is having administrative privilege or not.
            
            AppDomain AppDom = Thread.GetDomain();
            // Without this policy Thread.CurrentPrincipal would not be a WindowsPrincipal, and the
            // cast below would throw.
            AppDom.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
            WindowsPrincipal WinPrincipal = (WindowsPrincipal)Thread.CurrentPrincipal;
            if (WinPrincipal.IsInRole(WindowsBuiltInRole.Administrator) || WinPrincipal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                // The device string selects both the help file and the form size below.
                string currentDevice = MaintenanceContractManagerConstants.GetCurrentDeviceType();

                var applicationInfo = new ApplicationInfo();
                applicationInfo.RegistryPath = (ContractManagerUIConstants.ContractManagerAppRegistryPath);

                // The help file sits next to the executable, and any device string not listed
                // falls back to the FTB-500 help.
                switch (currentDevice)
                {
                    case "FTB-200v2":
                        applicationInfo.HelpFile = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + ContractManagerUIConstants.HELP_FTB_200v2;
                        break;

                    case "FTB-1":
                        applicationInfo.HelpFile = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + ContractManagerUIConstants.HELP_FTB_1;
                        break;

                    case "IQS-600":
                        applicationInfo.HelpFile = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + ContractManagerUIConstants.HELP_IQS_600;
                        break;

                    default:
                        applicationInfo.HelpFile = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + ContractManagerUIConstants.HELP_FTB_500;
                        break;
                }

                var app = new MainApplication(applicationInfo);

                var MainForm = app.WorkContext.Services
                        .GetService<IMainFormService>(ApplicationServices.MainFormService)
                        .GetMainForm();

                // Only FTB-200v2 and FTB-1 get fixed sizes, 640x480 and 800x470. Other devices
                // keep the form's default size. The form is maximized right after, so these become
                // its restored size.
                if (currentDevice == MaintenanceContractManagerConstants.DeviceFTB200v2)
                {
                    MainForm.Height = 480;
                    MainForm.Width = 640;
                }
                else if (currentDevice == MaintenanceContractManagerConstants.DeviceFTB1)
                {
                    MainForm.Height = 470;
                    MainForm.Width = 800;
                }

                MainForm.WindowState = FormWindowState.Maximized; //for full screen.
                
                //MainPage View Assigned with Custom application messages.
                MainForm.Text = Properties.Resources.MainView_Norrazoheader;
                MainForm.Icon = Properties.Resources.MCM;
                

                var initializer = ContractManagerInitializer.GetInstance;
                // This runs before the duplicate check below, so a second copy also performs it
                // before exiting.
                initializer.Initialize(app.WorkContext);

                // Adding check to identify, if any another process of file is already running then bring that window
                // in focus and close this new instance of application
                if (IsAlreadyRunning())
                {
                    // Returning ends Main without Application.Run, so this copy exits after
                    // handing focus to the running one.
                    SwitchToCurrentInstance();
                    return;
                }
                
                Application.Run(MainForm);
            }
            else
            {

                MessageBox.Show(Resources.Msg_Authorization + Environment.NewLine + Resources.Msg_Authorization1, Resources.Msg_Authorization2, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the main window of another process with the same name and executable path,
        /// taking the first match, or IntPtr.Zero when none has a main window.
        /// </summary>
        static IntPtr GetCurrentInstanceWindowHandle()
        {
            IntPtr hWnd = IntPtr.Zero;
            Process currentProcess = Process.GetCurrentProcess();
            Process[] allProcesses = Process.GetProcessesByName(currentProcess.ProcessName);
            foreach (Process _process in allProcesses)
            {
                // A matching name alone is not enough: the module path check excludes other
                // programs with the same process name, and the Id check excludes this process.
                if ((_process.Id != currentProcess.Id) && (_process.MainModule.FileName == currentProcess.MainModule.FileName) && (_process.MainWindowHandle != IntPtr.Zero))
                {
                    hWnd = _process.MainWindowHandle;
                    break;
                }
            }
            return hWnd;
        }

        static void SwitchToCurrentInstance()
        {
            IntPtr hWnd = GetCurrentInstanceWindowHandle();
            if (hWnd != IntPtr.Zero)
            {
                //Restore window if minimised
                if (IsIconic(hWnd) != 0)
                {
                    ShowWindow(hWnd, SW_RESTORE);
                }
                SetForegroundWindow(hWnd);
            }
        }

        /// <summary>
        /// Function to identify the existance of other copy of application.
        /// </summary>
        /// <returns>True, If another copy of application is running else false</returns>
        private static bool IsAlreadyRunning()
        {
            // The mutex name is the executable's file name after the Global\ prefix, so copies in
            // different sessions share it; a file named App.exe gives Global\App.exe.
            string strLoc = Assembly.GetExecutingAssembly().Location;
            FileSystemInfo fileInfo = new FileInfo(strLoc);
            string sExeName = fileInfo.Name;
            bool bCreatedNew;

            // Initial ownership is granted only when the mutex is newly created. The first copy
            // sees bCreatedNew true and releases ownership at once but keeps the handle open, so
            // the mutex exists while that process lives. Any later copy sees false and reports
            // itself as a duplicate.
            s_Mutex = new Mutex(true, "Global\\" + sExeName, out bCreatedNew);
            if (bCreatedNew)
                s_Mutex.ReleaseMutex();
            return !bCreatedNew;
        }
    }
}
