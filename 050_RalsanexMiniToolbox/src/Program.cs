/*
 * Starts the toolbox as a single instance and prepares the unit before the main form opens. Main
 * uses a named semaphore to tell whether it is the first instance. A later launch only releases
 * the semaphore and exits, which wakes the first instance's background thread to bring its form to
 * the front. The first instance reads the platform EEPROM, also exposed through PlatformEeprom,
 * and checks the language package: it either switches the OS to Chinese and reboots, or warns
 * about failed resource validation, and both cases end the run. Otherwise the main form runs until
 * closed, and unhandled exceptions are logged, shown and end the application.
 */
namespace Ralsanex.MiniToolbox
{
    using System;
    using System.Windows.Forms;
    using System.Threading;

    using Microsoft.Win32;

    using Ralsanex.Cfw;
    using Ralsanex.EepromSections;
    using Ralsanex.Kernos.Platform.Detection;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.Platform;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.MiniToolbox.Views;

    internal static class Program
    {
        /// <summary>
        /// Name of the system-wide semaphore shared by all launches; every instance must use the
        /// same string for the single-instance check and the wake-up to work.
        /// </summary>
        private static string MaximizedGuid = "MiniToolBoxMaximizedSemaphore_A96D6765-94FB-4c22-9309-5D66578D68E5}";
        /// <summary>
        /// Values under the MUILanguages key whose lowercased names equal one of these are deleted
        /// before the two Chinese ids are written.
        /// </summary>
        private static string[] KnownLanguageIds = new string[] {
            "0405",
            "0407",
            "0409",
            "040c",
            "040e",
            "0410",
            "0412",
            "0415",
            "0419",
            "041d",
            "0816",
            "0c0a",
            "0416"
        };

        private const string BaseRegistryKeyName = "Control Panel\\Desktop";
        private const string LangRegistryKeyName = "SYSTEM\\CurrentControlSet\\Control\\Nls\\MUILanguages";
        private const string LanguageIdNameKey = "MultiUILanguageId";
        private const string LanguagePendingNameKey = "MUILanguagePending";

        private const string LanguageIdChineseTrad = "0404";
        private const string LanguageIdChineseSimp = "0804";
        private const string ChineseValidationGuid = "C0ABC603-3CEB-4039-8508-24B4ECEF2B5E";

        /// <summary>
        /// Null until Main sets it; Main returns before the form opens when detection gives null,
        /// so code running under the form sees it set.
        /// </summary>
        private static EepromSectionCollection eepromSection = null;

        /// <summary>
        /// Retrieve the EepromSection for the current application.
        /// </summary>
        public static EepromSectionCollection PlatformEeprom
        {
            get
            {
                return eepromSection;
            }
        }

        private static Thread WaitToMaximizedThread;
        private static Semaphore MaximizedSemaphore;
        private static Form mainForm;
        private static ToolBoxApplication app;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool isFree = false;

            // Initial count 0 makes the waiting thread block until some launch calls Release;
            // isFree is true only in the process that created the semaphore.
            MaximizedSemaphore = new Semaphore(0, int.MaxValue, MaximizedGuid, out isFree);

            if (isFree == true)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
                // CatchException routes UI-thread exceptions to Application_ThreadException
                // instead of letting them escape; both handlers show the dialog and then exit.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

                // Check the platform number and create the correct phase.
                eepromSection = GetEepromSection();

                // This should never happened.
                if (null == eepromSection)
                {
                    return;
                }

                if (InvalidChineseContext(eepromSection))
                {
                    return;
                }

                // Started before the form exists; wake-ups arriving while mainForm is still null
                // are ignored. As a background thread it does not keep the process alive after
                // Application.Run returns.
                WaitToMaximizedThread = new Thread(new ThreadStart(MaximizedThread));
                WaitToMaximizedThread.Name = "MinishellMaximizedThread";
                WaitToMaximizedThread.IsBackground = true;
                WaitToMaximizedThread.Start();

                // Load and FormClosing are wired to the application object before Run, so its
                // handlers see the form's first load and its closing.
                using (app = new ToolBoxApplication())
                {
                    mainForm = (Form)app.WorkContext.Services.GetService<IMainFormService>().GetMainForm();
                    mainForm.Load += new EventHandler(app.OnFormLoad);
                    mainForm.FormClosing += new FormClosingEventHandler(app.OnFormClosing);
                    Application.Run(mainForm);
                }
            }

            // Reached by a duplicate launch, which wakes the first instance's MaximizedThread, and
            // by the first instance after its form closes; the early returns above skip it.
            MaximizedSemaphore.Release();
        }

        /// <summary>
        /// Handler that manages the unhandle allication exception.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                ShowThreadExceptionDialog((Exception)e.ExceptionObject);
            }
            finally
            {
                // Exit is in finally, so the application ends even if showing the dialog throws.
                Application.Exit();
            }
        }

        /// <summary>
        /// Handler that manages the unhandled thread exception.
        /// </summary>
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            try
            {
                ShowThreadExceptionDialog(e.Exception);
            }
            finally
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Display the thread exception contents
        /// </summary>
        /// <param name="e">exception object</param>
        private static DialogResult ShowThreadExceptionDialog(Exception e)
        {
            // The event log entry is written before the dialog opens, so the stack trace is
            // recorded even if the dialog is never closed.
            System.Diagnostics.EventLog.WriteEntry(Application.ProductName, string.Format("{0} {1} {2} {3} {4}", "UnhandledException", Environment.NewLine, e.StackTrace, Environment.NewLine, e.InnerException), System.Diagnostics.EventLogEntryType.Error, (int)EventLogEntryId.UnhandledException);
            ThreadExceptionDialog dialog = new ThreadExceptionDialog(e);
            try
            {
                return dialog.ShowDialog();
            }
            finally
            {
                if (null != dialog)
                {
                    dialog.Dispose();
                }
            }
        }

        /// <summary>
        /// Receive a shell maximized event.
        /// Alert windows and maximize the main window.
        /// </summary>
        private static void MaximizedThread()
        {
            // Each Release by another launch lets one WaitOne return, giving one bring-to-front
            // per duplicate launch; WaitOne without a timeout blocks until signalled, so the loop
            // lasts for the process's lifetime.
            while (MaximizedSemaphore.WaitOne() == true)
            {
                if ((null != mainForm) && (false == mainForm.IsDisposed))
                {
                    ShowCurrentWindow();
                }
            }
        }

        /// <summary>
        /// Gets the eeprom section of the unit.
        /// </summary>
        /// <returns>A EepromSectionCollection object.</returns>
        private static EepromSectionCollection GetEepromSection()
        {
            StartApp start = new StartApp();
            // Refresh paints the splash at once, because detection below blocks this thread before
            // any message loop runs.
            start.Show();
            start.Refresh();

            Ralsanex.Kernos.Platform.Detection.Detection detect = new Ralsanex.Kernos.Platform.Detection.Detection();
            EepromSectionCollection eepromSection = null;

            try
            {
                // A result of any other type leaves eepromSection null, as do the two hardware
                // exceptions below; Main treats null as a reason to exit.
                object platformEeprom = detect.GetPlatformEeprom();
                if (platformEeprom is EepromSectionCollection)
                {
                    eepromSection = (EepromSectionCollection)platformEeprom;
                }
            }
            catch (NullReferenceException e)
            {
                start.Dispose();
                MessageBox.Show(Properties.Resources.HardwareProblem, "Mini ToolBox", MessageBoxButtons.OK, MessageBoxIcon.Error);

                System.Diagnostics.EventLog.WriteEntry(Application.ProductName, string.Format("{0} {1} {2} {3} {4}", Properties.Resources.HardwareProblem, Environment.NewLine, e.StackTrace, Environment.NewLine, e.InnerException), System.Diagnostics.EventLogEntryType.Error, (int)EventLogEntryId.NullReferenceException);
            }
            catch (PlatformEpromException e)
            {
                start.Dispose();
                MessageBox.Show(Properties.Resources.HardwareProblem, "Mini ToolBox", MessageBoxButtons.OK, MessageBoxIcon.Error);

                System.Diagnostics.EventLog.WriteEntry(Application.ProductName, string.Format("{0} {1} {2} {3} {4}", Properties.Resources.HardwareProblem, Environment.NewLine, e.StackTrace, Environment.NewLine, e.InnerException), System.Diagnostics.EventLogEntryType.Error, (int)EventLogEntryId.PlatformEpromException);
            }
            catch (Exception e)
            {
                // Any other exception is logged under its own entry id and then thrown again to
                // Main.
                System.Diagnostics.EventLog.WriteEntry(Application.ProductName, string.Format("{0} {1} {2} {3} {4}", Properties.Resources.HardwareProblem, Environment.NewLine, e.StackTrace, Environment.NewLine, e.InnerException), System.Diagnostics.EventLogEntryType.Error, (int)EventLogEntryId.Exception);
                throw e;
            }

            return eepromSection;
        }

        /// <summary>
        /// Returns boolean indicating that the unit has an invalid Chinese state.
        /// </summary>
        /// <param name="eepromSectionCollection">The Eeprom collection context.</param>
        /// <returns>A boolean indicating that the unit has an invalid Chinese state.</returns>
        private static bool InvalidChineseContext(EepromSectionCollection eepromSectionCollection)
        {
            // The identification section read here supplies the language package value checked
            // next.
            IdentificationEepromSection identificationSection = eepromSectionCollection.GetSectionById(12289) as IdentificationEepromSection;

            // Chinese Localization Requirement.
            if (1 == identificationSection.LanguagePackage)
            {
                // If the OS is not yet in Chinese, the registry is switched and the unit rebooted,
                // and true makes Main return without opening the form.
                if (false == IsLanguageChinese())
                {
                    SetLanguageChinese();
                    // Reboot flag.
                    Reboot(6);

                    return true;
                }
                else if (MissingResourceFiles())
                {
                    // The language is already Chinese but the validation string differs from the
                    // expected one, so the warning is shown and Main exits.
                    MessageBox.Show(Properties.Resources.MainFormErrorMissingFile, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return true;
                }
            }

            // Units whose package value isn't 1, or that are already set up correctly, continue to
            // the main form.
            return false;
        }

        /// <summary>
        /// Reads the per-user MultiUILanguageId under Control Panel\Desktop and matches its
        /// lowercased tail. For example, "00000404" ends with "0404" and gives true, while a
        /// missing key, an empty value or a non-string value gives false.
        /// </summary>
        private static bool IsLanguageChinese()
        {
            bool isSet = false;
            using (RegistryKey baseKey = Registry.CurrentUser.OpenSubKey(BaseRegistryKeyName))
            {
                if (null != baseKey)
                {
                    // Get the languageId within the registry
                    string languageId = baseKey.GetValue(LanguageIdNameKey) as string;
                    if ((null != languageId) && (0 != languageId.Length))
                    {
                        // Is our language selected for the OS?
                        if ((true == languageId.ToLower().EndsWith(LanguageIdChineseTrad)) || 
                            (true == languageId.ToLower().EndsWith(LanguageIdChineseSimp)))
                        {
                            isSet = true;
                        }
                    }
                }
            }

            return isSet;
        }

        private static bool MissingResourceFiles()
        {
            // Compares the localised resource string with a fixed constant; any other value, null
            // included, counts as missing files.
            return (false == ChineseValidationGuid.Equals(Properties.Resources.ChineseValidation));
        }

        /// <summary>
        /// Modify the windows registry to set the language (support) to "Traditional Chinese + English + French (FR layout)"
        /// </summary>
        private static void SetLanguageChinese()
        {
            RegistryKey localMachineKey = null;
            RegistryKey currentUserKey = null;

            const string enabled = "1"; // value usable by both "MUILanguages" and "User Interface Language" keys

            // Opened writable, or created when absent, then closed by the using block once both
            // values are set.
            currentUserKey = Registry.CurrentUser.OpenSubKey(BaseRegistryKeyName, true);
            if (null == currentUserKey)
            {
                currentUserKey = Registry.CurrentUser.CreateSubKey(BaseRegistryKeyName);
            }

            using (currentUserKey)
            {
                // The value written ends in "0404", so IsLanguageChinese accepts it on the next
                // run.
                currentUserKey.SetValue(LanguageIdNameKey, "00000404");
                currentUserKey.SetValue(LanguagePendingNameKey, "00000404");
            }

            localMachineKey = Registry.LocalMachine.OpenSubKey(LangRegistryKeyName, true);
            if (null == localMachineKey)
            {
                localMachineKey = Registry.LocalMachine.CreateSubKey(LangRegistryKeyName);
            }
            else
            {
                // Remove all if it's duplicated.
                foreach (string name in localMachineKey.GetValueNames())
                {
                    foreach (string knownId in KnownLanguageIds)
                    {
                        if (knownId.Equals(name.ToLower()))
                        {
                            // Names are lowercased before comparison, so "040C" and "040c" both
                            // match; passing false makes DeleteValue ignore a name that is already
                            // gone.
                            localMachineKey.DeleteValue(name, false);
                        }
                    }
                }
            }

            // Both Chinese ids are written whether the key was created or cleaned; neither is in
            // KnownLanguageIds, so the loop above never deletes them.
            using (localMachineKey)
            {
                localMachineKey.SetValue(LanguageIdChineseTrad, enabled);
                localMachineKey.SetValue(LanguageIdChineseSimp, enabled);
            }
        }

        /// <summary>
        /// Reboot the device.
        /// </summary>
        private static void Reboot(int flg)
        {
            SafeNativeMethods.TokPriv1Luid TokenPriv;
            IntPtr currProc = SafeNativeMethods.GetCurrentProcess();
            IntPtr processToken = IntPtr.Zero;
            uint bret;

            // The token is opened with the access named in the inline comment, which
            // AdjustTokenPrivileges needs in order to enable a privilege.
            SafeNativeMethods.OpenProcessToken(currProc, 0x28, ref processToken);	//TOKEN_ADJUST_PRIVILEGES|TOKEN_QUERY

            TokenPriv.Count = 1;
            TokenPriv.Luid = 0;
            TokenPriv.Attr = 0x2;						//SE_PRIVILEGE_ENABLED

            // Fills in the LUID of the shutdown privilege; enabling it on the process token is
            // what allows ExitWindowsEx to shut down or restart the machine.
            SafeNativeMethods.LookupPrivilegeValue(null, "SeShutdownPrivilege", ref TokenPriv.Luid);
            bret = SafeNativeMethods.AdjustTokenPrivileges(processToken, false, ref TokenPriv, 0, IntPtr.Zero, IntPtr.Zero);

            // flg is passed unchanged as the ExitWindowsEx flags, and the token handle is closed
            // afterwards.
            bret = SafeNativeMethods.ExitWindowsEx(flg, 0);
            SafeNativeMethods.CloseHandle(processToken);
        }

        /// <summary>
        /// Delegate to GetForegroundWindow and SetForegroundWindow from the Stub thread.
        /// </summary>
        private delegate void InvokeShowCurrentWindow();

        /// <summary>
        /// Attempt at bringing the window to the foreground.
        /// </summary>
        private static void ShowCurrentWindow()
        {
            // Fetched again from the service rather than taken from mainForm; the Invoke path
            // below re-enters this method on the UI thread.
            Form form = (Form)app.WorkContext.Services.GetService<IMainFormService>().GetMainForm();

            if (form.InvokeRequired == true)
            {
                // Called from MaximizedThread, so the work is marshalled to the form's thread, and
                // this call returns once it has finished there.
                form.Invoke(new InvokeShowCurrentWindow(ShowCurrentWindow));
                return;
            }
            else if (form.Visible)
            {
                // GetWindowThreadProcessId returns thread ids here; they are held in IntPtr and
                // compared as int with this thread's id.
                IntPtr foregroundWindow = SafeNativeMethods.GetWindowThreadProcessId(SafeNativeMethods.GetForegroundWindow(), (IntPtr)0);
                IntPtr currentFormWindow = SafeNativeMethods.GetWindowThreadProcessId(form.Handle, (IntPtr)0);
                uint currentApp = SafeNativeMethods.GetCurrentThreadId();

                // When another thread owns the foreground window, its input is attached to this
                // thread around SetForegroundWindow and detached right after.
                if ((int)foregroundWindow != (int)currentApp)
                {
                    SafeNativeMethods.AttachThreadInput((uint)(int)foregroundWindow, currentApp, true);
                    SafeNativeMethods.SetForegroundWindow(form.Handle);
                    SafeNativeMethods.AttachThreadInput((uint)(int)foregroundWindow, currentApp, false);
                }
                else
                {
                    SafeNativeMethods.SetForegroundWindow(form.Handle);
                }

                // The same step is repeated against the form's own thread, which differs from the
                // foreground thread unless the form already owns the foreground.
                if (foregroundWindow != currentFormWindow)
                {
                    SafeNativeMethods.AttachThreadInput((uint)(int)foregroundWindow, (uint)(int)currentFormWindow, true);
                    SafeNativeMethods.SetForegroundWindow(form.Handle);
                    SafeNativeMethods.AttachThreadInput((uint)(int)foregroundWindow, (uint)(int)currentFormWindow, false);
                }
                else
                {
                    SafeNativeMethods.SetForegroundWindow(form.Handle);
                }

                // A minimised form gets one ShowWindow command and any other state gets the other.
                if (true == SafeNativeMethods.IsIconic(form.Handle))
                {
                    SafeNativeMethods.ShowWindow(form.Handle, 9);
                }
                else
                {
                    SafeNativeMethods.ShowWindow(form.Handle, 3);
                }
            }
            else
            {
                // A hidden form is shown maximised and put back on the taskbar instead of being
                // brought forward.
                form.Visible = true;
                form.WindowState = FormWindowState.Maximized;
                form.ShowInTaskbar = true;
            }
        }
    }
}
