/*
 * Starts the application and allows a single running instance. Main builds the framework's
 * MainApplication with a help file path chosen for the current UI culture, titles the main form,
 * then creates a named mutex with initial ownership requested. If this process owns the mutex, the
 * initializer is run and the form's message loop starts; otherwise the existing instance's window
 * is brought to the front. The mutex is disposed in a finally block either way.
 */
namespace USBDataMover
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;

    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.UI.Framework.Configuration;

    using global::USBDataMover.Service;

    using global::USBDataMover.ConfirmFileReplace;
    using global::USBDataMover.Move;
    using global::USBDataMover.DialogAndMessageBox;
    using global::USBDataMover.UserPreference;
    using global::USBDataMover.Win32API;
    using global::USBDataMover.About;
    using System.Threading;

    /// <summary>
    /// Class Program file
    /// </summary>
    static class Program 
    {
        /// <summary>
        /// ShowWindow command values: 9 restores a minimized window, 3 shows it maximized, 5 shows
        /// it in its current size and position.
        /// </summary>
        private const int SwRestore = 9;
        private const int SwMaximize = 3;
        private const int SwShow = 5;

        /// <summary>
        /// Fumction Main
        /// </summary>
        [STAThread]
        static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// Set by the Mutex constructor: true only if this process was granted ownership of the
			// named mutex, that is, no other instance holds it.
			bool ret;

            // Construct the application info with the name of the help file
            ApplicationInfo info = new ApplicationInfo();
            String strHelpFileName = USBDataMoverConstants.HelpFileName; 
            String strExecutablePath = Path.GetDirectoryName(Application.ExecutablePath);
            // Help path is the executable's folder plus HelpFileName, redirected to a culture
            // subfolder when a localized copy exists.
            String strHelpFile = GetLocalizedHelpPath(Path.Combine(strExecutablePath , strHelpFileName));
            info.HelpFile = strHelpFile;
            
            //Control the UI according to our wish
			ManualMainFormConfiguration mainFormConfiguartion = new ManualMainFormConfiguration(global::USBDataMover.Service.ApplicationInfoServices.GetApplicationScreenSize(), FormWindowState.Normal, MainFormTitleBarStyle.Default,MainFormStatusBarStyle.None); 
			// Construct the main application with the application info and main form configuration
			MainApplication app = new MainApplication(info, mainFormConfiguartion);

			// Get the main form of the application
			Form form = app.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm();

            // Title and icon come from the project resources; the same resource string also names
            // the mutex below.
            form.Text = Properties.Resources.USBDataMover;
            form.Icon = Properties.Resources.USBFlashCard;
                          
            USBDataMoverInitializer initializer;

            
          //--------------  Mutex implementation---------
			System.Threading.Mutex instancecontrol = new System.Threading.Mutex(true, Properties.Resources.USBDataMover, out ret);

            // The finally block disposes the mutex after Application.Run returns or after the
            // other window has been activated.
            try
            {
                // First instance: the initializer receives the work context before the form
                // starts, and Application.Run blocks until the main form closes, keeping the mutex
                // held for the whole session.
                if (ret)
                {
                    initializer = USBDataMoverInitializer.GetInstance();

                    initializer.Initialize(app.WorkContext);
                    Application.Run(form);
                   
                }
                else
                {
                    //-------------------- Mutex implementation to switch to the already running instance
                    GetWindowHandelAndShowWindowForground();
				}
            }
            finally 
            {
                if (instancecontrol != null)
                {
                    instancecontrol.Dispose();
                }
            }
            
        }

        #region internal method(s)
        /// <summary>
        /// Fumction GetWindowHandelAndShowWindowForground
        /// </summary>
        internal static void GetWindowHandelAndShowWindowForground()
        {
            //-------------- Mutex implementation find the aready running instance and switch to that
            Process current = Process.GetCurrentProcess();
            // Looks for other processes with this executable's process name, skipping the current
            // one.
            foreach (Process process in Process.GetProcessesByName(current.ProcessName))
            {
                if (process.Id == current.Id)
                {
                    continue;
                }
                using (USBDataMover s = new USBDataMover())
                {
                    IntPtr hWnd = process.MainWindowHandle;
                    // A process with no main window handle is skipped, and the search moves on to
                    // the next match.
                    if (hWnd != IntPtr.Zero)
                    {
                        // Brings the window forward, then picks the show command from its state:
                        // minimized is restored, maximized stays maximized, any other window is
                        // simply shown.
                        SafeNativeMethods.SetForegroundWindow(hWnd);
                        if (SafeNativeMethods.IsIconic(hWnd))
                        {
                            SafeNativeMethods.ShowWindow(hWnd, SwRestore);
                        }
                        else if (SafeNativeMethods.IsZoomed(hWnd))
                        {
                            SafeNativeMethods.ShowWindow(hWnd, SwMaximize);
                        }
                        else
                        {
                            SafeNativeMethods.ShowWindow(hWnd, SwShow);
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
                // Stops after the first other process that had a window, so at most one instance
                // is activated.
                GC.Collect();
                break;
            }
        }

        /// <summary>
        /// Picks a localized copy of helpfile next to it. For UI culture de-DE it tries
        /// &lt;dir&gt;\de-DE\file, then the parent culture folder de, then the two-letter name de,
        /// then the three-letter name deu, and finally falls back to &lt;dir&gt;\file.
        /// </summary>
        private static String GetLocalizedHelpPath(String helpfile)
        {
            // Localized folders are searched only when the base file exists; otherwise the path is
            // returned unchanged.
            if (File.Exists(helpfile))
            {
                String localizeddllpath = Path.GetDirectoryName(helpfile);
                String dllFileName = Path.GetFileName(helpfile);
                
                String folderName = global::System.Globalization.CultureInfo.CurrentUICulture.Name;
                String folderPath = Path.Combine(localizeddllpath, folderName);
                String currentDllPath = Path.Combine(folderPath, dllFileName);
                Boolean fileExists = File.Exists(currentDllPath);

                if (!fileExists)
                {
                    // The parent of a neutral culture such as de is the invariant culture, whose
                    // name is empty, so this probe then checks the base folder itself.
                    folderName = global::System.Globalization.CultureInfo.CurrentUICulture.Parent.Name;
                    folderPath = Path.Combine(localizeddllpath, folderName);
                    currentDllPath = Path.Combine(folderPath, dllFileName);
                    fileExists = File.Exists(currentDllPath);
                }

                if (!fileExists)
                {
                    folderName = global::System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
                    folderPath = Path.Combine(localizeddllpath, folderName);
                    currentDllPath = Path.Combine(folderPath, dllFileName);
                    fileExists = File.Exists(currentDllPath);
                }

                if (!fileExists)
                {
                    folderName = global::System.Globalization.CultureInfo.CurrentUICulture.ThreeLetterISOLanguageName;
                    folderPath = Path.Combine(localizeddllpath, folderName);
                    currentDllPath = Path.Combine(folderPath, dllFileName);
                    fileExists = File.Exists(currentDllPath);
                }

                // No localized copy found: the result is rebuilt from folder and file name, which
                // is the same file as the input.
                if (!fileExists)
                {
                    currentDllPath = Path.Combine(localizeddllpath, dllFileName);
                }

                return currentDllPath;
            }
            return helpfile;
        }
        #endregion
    }
  
}
