/*
 * Starts the shell as a single instance and checks the backplane's language setup before any UI
 * appears. Main first wires up the exception handlers, then asks InvalidChineseContext whether the
 * EEPROM flag calls for Chinese; if so, it may rewrite registry language values and reboot, or
 * show an error, and then quit. A named semaphore with an initial count of zero decides the
 * instance role. The creator shows a start window, runs MainForm and keeps a background thread
 * waiting on the semaphore. Any later instance only releases the semaphore, which wakes that
 * thread so it brings the existing main form forward through ShowCurrentWindow.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Text;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.MiniShell.Properties;
using Microsoft.Win32;




namespace Ralsanex.Kernos.MiniShell {
    static class Program {

        static private Thread WaitToMaximizedThread;
        /// <summary>
        /// Shared with later launches through its system-wide name; each Release from another
        /// process lets MaximizedThread make one more pass of its loop.
        /// </summary>
        private static Semaphore MaximizedSemaphore;
        /// <summary>
        /// Set by RunMainForm on the UI thread and read by MaximizedThread; it stays null until the
        /// form is constructed, which the thread checks.
        /// </summary>
        private static MainForm mainForm;
        private static String MaximizedGuid = @"MiniShellMaximizedSemaphore_74D49141_6346_40D9_809B_BE8BB7A00023}";
        /// <summary>
        /// Value names in the machine MUI key that SetLanguageChinese removes; they are compared
        /// against lowercased names, so entries here must be lowercase too.
        /// </summary>
        private static String[] KnownLanguageIds = {"0405", "0407", "0409", "040c", "040e", "0410", "0412", "0415", "0419", "041d", "0816", "0c0a","0416" };
        private const String BaseRegistryKeyName = @"Control Panel\Desktop";
        private const String LangRegistryKeyName = @"SYSTEM\CurrentControlSet\Control\Nls\MUILanguages";
        private const string LanguageIdNameKey = @"MultiUILanguageId";
        private const string LanguagePendingNameKey = @"MUILanguagePending";
        private const string LanguageIdChineseTrad = "0404";
        private const string LanguageIdChineseSimp = "0804";
        private const string ChineseValidationGuid = "C0ABC603-3CEB-4039-8508-24B4ECEF2B5E";
        #region Properties

        private static Module backplane;
        /// <summary>
        /// Created on first access; if the Module constructor throws, the error is swallowed, the
        /// field stays null, and the next access tries again.
        /// </summary>
        public static Module Backplane
        {
            get
            {
                if(backplane == null)
                {
                    try
                    {
                        backplane = (new Module(new Address((byte)0x00, (byte)0x00, (byte)0x00, (byte)15)));
                    }
                    catch
                    { }
                }
                return backplane;
            }
        }

        #endregion Properties
        [STAThread]
        static void Main() {
            // Handlers are registered first so that failures in the language check and in form
            // startup still reach the exception dialog.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            // Routes exceptions on the UI thread to Application_ThreadException instead of the
            // domain handler; this must run before any window is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            if(InvalidChineseContext())
            {
                //Chinese is selected but not installed
                return;
            }
            bool firstCreator;
            // With an initial count of zero, WaitOne blocks until some process calls Release;
            // firstCreator is true only for the process that created the named semaphore.
            MaximizedSemaphore = new Semaphore(0, Int32.MaxValue, MaximizedGuid, out firstCreator);
            if(firstCreator)
            {
                WaitToMaximizedThread = new Thread(MaximizedThread);
                WaitToMaximizedThread.Name = "MinishellMaximizedThread";
                // Background, so the waiting thread does not keep the process alive after the main
                // form closes.
                WaitToMaximizedThread.IsBackground = true;
                WaitToMaximizedThread.Start();
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                ShowStartApp();
                RunMainForm();
            }
            else
            {
                // Signals the running instance to show its window; this process then exits without
                // opening any form.
                MaximizedSemaphore.Release();
                return;
            }
            MaximizedSemaphore.Release();
        }

        internal static void RunMainForm()
        {
            mainForm = new MainForm();
            Application.Run(mainForm);
        }

        internal static void ShowStartApp()
        {
            StartApp startApp = new StartApp();
            startApp.Show();
            // Forces an immediate paint, because no message loop runs yet while MainForm is being
            // constructed.
            startApp.Refresh();
        }

        private static void MaximizedThread()
        {
            // Each Release, whether from another instance or from the end of Main, lets one pass
            // through; the null and IsDisposed checks cover a signal that arrives before the form
            // exists or after it has closed.
            while(MaximizedSemaphore.WaitOne())
            {
                if(mainForm != null && !mainForm.IsDisposed)
                {
                    mainForm.ShowCurrentWindow();
                }
            }
        }
        private static bool InvalidChineseContext()
        {
            if(Backplane == null)
                return false;
            // Bit 0 of byte 29 of the identification EEPROM marks the board as Chinese; if the bit
            // is clear, no language handling happens and startup continues.
            if((Backplane.IdentificationEeprom.GetBytes()[29] & 0x01) == 0x01)
            {
                //Chinese language installed
                if(!IsLanguageChinese())
                {
                    //The current Multilingual UI does not support Chinese
                    //System restart required
                    SetLanguageChinese();
                    // The language values written above take effect only after the restart
                    // requested here; the flag is passed straight to ExitWindowsEx.
                    Reboot(6);
                    return true; //yes, invalid context
                }
                else if(MissingResourceFiles())
                {
                    //IO board is Chinese, but chinese files are missing
                    MessageBox.Show(Resources.MainFormErrorMissingFile, String.Empty,MessageBoxButtons.OK,MessageBoxIcon.Exclamation); 
                    return true;
                }
            }
            return false;
        }

        private static bool IsLanguageChinese()
        {
            using (RegistryKey keyBase = Registry.CurrentUser.OpenSubKey(BaseRegistryKeyName))
            {
                if (keyBase == null)
                {
                    return false;
                }
                // For example, "00000404" ends with "0404" after lowercasing and counts as
                // Chinese; a missing, non-string or empty value yields false.
                string currentLang = keyBase.GetValue(LanguageIdNameKey) as string;
                if (currentLang != null && currentLang.Length != 0)
                {
                    return (currentLang.ToLower().EndsWith(LanguageIdChineseTrad) || currentLang.ToLower().EndsWith(LanguageIdChineseSimp));
                }
                return false;
            }
        }

        private static bool MissingResourceFiles()
        {
            // The embedded ChineseValidation resource must equal this exact string, otherwise the
            // files count as missing.
            return !ChineseValidationGuid.Equals(Properties.Resources.ChineseValidation);
        }

        private static void SetLanguageChinese()
        {
            // Opened writable, and created if absent, so the user-level language values below can
            // always be written.
            RegistryKey keyLang = Registry.CurrentUser.OpenSubKey(BaseRegistryKeyName,true);
            if (keyLang == null)
                keyLang=Registry.CurrentUser.CreateSubKey(BaseRegistryKeyName);
            using (keyLang)
            {
                keyLang.SetValue(LanguageIdNameKey, "00000404");       //"00000404"; using "00000804" doesn't work 
                keyLang.SetValue(LanguagePendingNameKey, "00000404");  //"00000404"; using "00000804" doesn't work 
            }
            // In the machine-wide key, listed language entries are deleted before the two Chinese
            // ids are added; a freshly created key has nothing to delete.
            keyLang = Registry.LocalMachine.OpenSubKey(LangRegistryKeyName, true);
            if (keyLang == null)
                keyLang = Registry.LocalMachine.CreateSubKey(LangRegistryKeyName);
            else
            {
                foreach (string netValueName in keyLang.GetValueNames())
                {
                    foreach (string lcid in KnownLanguageIds)
                    {
                        if (lcid.Equals(netValueName.ToLower()))
                        {
                            // Passing false makes DeleteValue ignore a value that is already gone
                            // instead of throwing.
                            keyLang.DeleteValue(netValueName,false);
                        }
                    }
                }
            }
            using (keyLang)
            {
                keyLang.SetValue(LanguageIdChineseTrad, "1");          //"1" to define MUI: Chinese (Traditional)
                keyLang.SetValue(LanguageIdChineseSimp, "1");          //"1" to define MUI: Chinese (Simplified)
            }
        }

        private static void Reboot(int flg)
        {
            SafeNativeMethods.TokPriv1Luid tp;
            IntPtr hproc = SafeNativeMethods.GetCurrentProcess();
            IntPtr htok = IntPtr.Zero;
            // The shutdown privilege is enabled on this process's token before ExitWindowsEx is
            // called.
            SafeNativeMethods.OpenProcessToken(hproc, SafeNativeMethods.TOKEN_ADJUST_PRIVILEGES | SafeNativeMethods.TOKEN_QUERY, ref htok);
            tp.Count = 1;
            tp.Luid = 0;
            tp.Attr = SafeNativeMethods.SE_PRIVILEGE_ENABLED;
            SafeNativeMethods.LookupPrivilegeValue(null, SafeNativeMethods.SE_SHUTDOWN_NAME, ref tp.Luid);
            SafeNativeMethods.AdjustTokenPrivileges(htok, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
            SafeNativeMethods.ExitWindowsEx(flg, 0);
            // The token handle is closed only after the exit request has been made.
            SafeNativeMethods.CloseHandle(htok);
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ShowThreadExceptionDialog(e.Exception);
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // The finally block ends the process with -1 even if showing the dialog throws.
                ShowThreadExceptionDialog((Exception)e.ExceptionObject);
            }
            finally
            {
                Environment.Exit(-1);
            }
        }



        static DialogResult ShowThreadExceptionDialog(Exception e)
        {
            // Shown modally and disposed afterwards; both handlers ignore the returned result.
            using (ThreadExceptionDialog tdlg = new ThreadExceptionDialog(e))
            return tdlg.ShowDialog();
        }

    }
}
