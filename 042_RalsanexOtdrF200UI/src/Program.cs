/*
 * Starts the application. It enables visual styles and builds an application mode set to
 * bidirectional. It configures a maximized main form sized to the primary screen and picks a help
 * file for the current UI culture. The mode is registered as a service in the work context before
 * the extension loads. The message loop runs inside the extension's using block, so the extension
 * is disposed when the main form closes. The main application is disposed in the finally block
 * even when an exception escapes.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Configuration;
using Ralsanex.Kernos.Framework.Core;
using System.Drawing;
using System.Threading;

namespace Ralsanex.Otdr.F200.UI
{
    static class Program
    {

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
		static void Main ()
		{
			Application.EnableVisualStyles ();
			ApplicationMode appMode = new ApplicationMode ();
			appMode.IsBidirectional = true;
			appMode.ApplicationView = ApplicationView.Bidirectional;

			ManualMainFormConfiguration mainFormConfiguration = new ManualMainFormConfiguration (new Size (Screen.PrimaryScreen.Bounds.Size.Width, Screen.PrimaryScreen.Bounds.Size.Height), FormWindowState.Maximized,
				MainFormTitleBarStyle.Default, MainFormStatusBarStyle.Full);

			ApplicationInfo applicationInfo = new ApplicationInfo ();

			applicationInfo.HelpFile = GetHelpFilePath();

			MainApplication mainApp = new MainApplication (applicationInfo, mainFormConfiguration);

			try
			{
				IWorkContext workContext = mainApp.WorkContext;
				// The mode is registered before the extension loads, so it is already available
				// from the work context when the extension runs Load.
				workContext.Services.RegisterService (appMode, typeof (ApplicationMode), Name.ApplicationMode);
				using (OtdrExtension extension = new OtdrExtension ())
				{
					extension.Load (workContext);
					Application.Run (mainApp.GetMainForm ());
				}
			}
			finally
			{
				if (mainApp != null)
				{
					mainApp.Dispose ();
				}
			}
		}

		/// <summary>
		/// QuitOnError
		/// </summary>
		public static bool QuitOnError { get; set; }

        /// <summary>
        /// Looks for the help file in a culture folder under the startup path. zh-CN maps straight
        /// to the zh-CHS folder. Other cultures try the full culture name, then the two-letter
        /// language, then the startup folder, which is returned without an existence check. For
        /// example, fr-CA tries the fr-CA folder, then fr, then the root.
        /// </summary>
        private static string GetHelpFilePath()
        {
            if (Thread.CurrentThread.CurrentUICulture.Name == "zh-CN")
            {
                return Application.StartupPath + "\\" + "zh-CHS" + "\\OtdrBidirectional.chm";
            }
            else
            {
                string helpFilePath = Application.StartupPath + "\\" + Thread.CurrentThread.CurrentUICulture.Name + "\\OtdrBidirectional.chm";
                if (!System.IO.File.Exists(helpFilePath))
                {
                    helpFilePath = Application.StartupPath + "\\" + Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName + "\\OtdrBidirectional.chm";
                    if (!System.IO.File.Exists(helpFilePath))
                    {
                        helpFilePath = Application.StartupPath + "\\" + "OtdrBidirectional.chm";
                    }
                }

                return helpFilePath;
            }
        }
    }
}
