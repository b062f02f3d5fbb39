/*
 * Hosts the toolbox's main application. The nested factory builds the main form from the
 * configured platform, and the constructor gives the framework a work context, help information,
 * an initializer and a finalizer. The two internal form handlers register CFW view managers when
 * the form loads and hold back closing while module detection runs or a shell application is open.
 * ReloadForm and GetReloadRequested share a static one-shot flag: ReloadForm raises it and closes
 * the main form on its UI thread, and the getter hands it out once and clears it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

using Ralsanex.Cfw;
using Ralsanex.Cfw.UI;
using Ralsanex.Cfw.Misc;
using Ralsanex.Cfw.Optical;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Framework.Core.Configuration;
using Ralsanex.Kernos.Framework.Core.Configuration.Cfw;
using Ralsanex.Kernos.Framework.Core.Framework.Service;
using Ralsanex.Kernos.Platform.ApplicationLauncher;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Configuration;
using Ralsanex.Kernos.UI.Framework.AppLanguages;
using Ralsanex.Kernos.UI.Framework.Controls;


using Ralsanex.MiniToolbox.Presenter;
using Ralsanex.MiniToolbox.Views;
using Ralsanex.MiniToolbox.Managers;
using Ralsanex.MiniToolbox.Properties;

namespace Ralsanex.MiniToolbox
{
    public class ToolBoxApplication : MainApplicationBase<ToolBoxApplication.ToolBoxApplicationFactory>
    {
        /// <summary>
        /// Bare help file name, looked for next to the executable and in culture subfolders by
        /// GetLocalizedHelpPath.
        /// </summary>
        private const string FTB200v2HelpName = "MiniToolBox.chm";

        public class ToolBoxApplicationFactory : ApplicationFactory
        {
            /// <summary>
            /// The platform name comes from the user setting, or from the default Platform setting
            /// when that is null or empty, and that platform's main form configuration shapes the
            /// ToolBoxMainForm it returns.
            /// </summary>
            public override Form CreateMainForm(IWorkContext workContext, IViewBuilder applicationWorkspaceBuilder)
            {
                IMainFormConfiguration mainFormConfiguration;

                string platformName = Settings.Default.UserPlatform;

                //if the user platform is empty
                if (string.IsNullOrEmpty(platformName))
                {
                    platformName = Settings.Default.Platform;
                }

                //create the platform 
                Platform platform = new Platform(platformName);

                //get the form configuration and create the toolbox in function
                //of the form configuration
                mainFormConfiguration = platform.GetMainFormConfiguration();

                return new ToolBoxMainForm(workContext, applicationWorkspaceBuilder, mainFormConfiguration);
            }
        }

        // Added object initializers, to file help contents in MUI folder
        private static ApplicationInfo ApplicInfo()
        {
            // Specify language independent help path
            String assemblyPath = Path.GetDirectoryName(Application.ExecutablePath);
            // The default help path is the executable's folder plus the help name (for example
            // C:\App\MiniToolBox.chm); GetLocalizedHelpPath then swaps in a culture folder if one
            // holds the file, once, at construction.
            string helpLocationDefault = Path.Combine(assemblyPath, FTB200v2HelpName);

            return new ApplicationInfo()
            {
                HelpFile = GetLocalizedHelpPath(helpLocationDefault)
            };
        }

        /// <summary>
        /// ToolBoxContext is passed as the work context, which is why handlers below can cast
        /// WorkContext to IContext; the initializer wires menus, status strip and views after
        /// framework start, and the finalizer disposes the launcher before termination.
        /// </summary>
        public ToolBoxApplication()
            : base(new ToolBoxContext(),
                       ApplicInfo(),
                       new ToolBoxApplicationInitializer(),
                       new ToolBoxApplicationFinalizer())
        {
        }

        internal void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Without a work context there is no page or launcher to check, so the close goes
            // ahead unchanged.
            if (WorkContext == null) return;

            //get the module page and wait for its detection thread
            ModulesPage mModulesPage = WorkspaceView.GetView<ModulesPage>(
                        ViewIds.ModulesView, WorkContext);

            if( mModulesPage != null )
            {
                //if the thread is alive
                if (mModulesPage.DetectThread != null)
                {
                    //wait until the thread has stopped
                    while ( mModulesPage.DetectThread.ThreadState == ThreadState.Running 
                        || mModulesPage.DetectThread.ThreadState == ThreadState.WaitSleepJoin)
                    {
                        // Polls every 50 ms while the detection thread is exactly Running or
                        // WaitSleepJoin; DoEvents keeps the window pumping messages during the
                        // wait, and any other thread state ends the loop.
                        Thread.Sleep(50);
                        Application.DoEvents();
                    }
                }
            }       
            //prevent closing command
            //when a shell application is running
            Launcher launcherService = MainView.Get(WorkContext).AppLauncher;
            // Only a user-initiated close can be vetoed; closes for other reasons pass even while
            // shell applications run, and an empty running list skips the scan.
            if ((launcherService != null) 
                && (e.CloseReason == CloseReason.UserClosing)
                && (launcherService.RunningApplications.Count != 0))
            {
                foreach (RunningApplication runningApp in
                    launcherService.RunningApplications)
                {
                    // The first running application with a module address shows one error box,
                    // captioned with the title bar text, and cancels the close; break stops any
                    // further boxes.
                    if (runningApp.ModuleAddress != null)
                    {
                        string mDialogCaption = WorkContext.Services.GetService<ITitleBarService>(ApplicationServices.TitleBarService).TitleText;

                        Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show(string.Format(Resources.MessageCloseShell, mDialogCaption),
                                           mDialogCaption,
                                           Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK,
                                           Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Error);
                        e.Cancel = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// sender must be the main Form, since it is wrapped in MainView, and the IContext cast
        /// works because the work context is a ToolBoxContext.
        /// </summary>
        internal void OnFormLoad(object sender, EventArgs e)
        {
            //get IContext
            IContext lContext =
                this.WorkContext as IContext;

            // Install these projects' UI managers and views

            // CFW needs a UIViewManager for each UI Manager
            // that packs views.
            UIViewManagerRepository lUIViewManagerRepository =
                UIViewManagerRepository.Register(lContext);

            //this application main view
            lUIViewManagerRepository.AddView(new MainView((Form)sender));

            //platform manager
            lUIViewManagerRepository.AddManager(new PlatformManager(lContext),
                "__Ralsanex.MiniToolbox.MainView");

            //add this view inside the workspace
            IPrimaryApplicationWorkspaceService primaryAppWorkspaceSvc =
                    WorkContext.Services.GetService<IPrimaryApplicationWorkspaceService>();

            // Loads the modules page through the id under which InitializeToolBoxView in the
            // initializer registers ModulesPage.
            primaryAppWorkspaceSvc.ViewActivation.LoadView(ViewIds.ModulesView);            
        }

        #region Members

        /// <summary>
        /// This method will check if the requested help file has
        /// a localized resource and returns it
        /// </summary>
        /// <param name="helpFilename"></param>
        /// <returns></returns>
        internal static string GetLocalizedHelpPath(string helpFilename)
        {
            // no help file given
            if (string.IsNullOrEmpty(helpFilename))
            {
                // Null or empty input gives an empty string, not a path.
                return string.Empty;
            }

            // The path is split so a culture folder can be placed between the directory and the
            // file name.
            string dir = Path.GetDirectoryName(helpFilename);
            string fileOnly = Path.GetFileName(helpFilename);


            //
            // fr-CA folder first.
            string maybeCulture = CultureInfo.CurrentUICulture.Name;

            string localized = Path.Combine(dir, maybeCulture);
            string testPath = Path.Combine(localized, fileOnly);

            // Each later probe runs only while canFind is false, so the first hit wins; for UI
            // culture fr-CA and C:\App\MiniToolBox.chm the probes are C:\App\fr-CA\, then the
            // parent culture's folder, then the two-letter and three-letter ISO name folders.
            bool canFind = File.Exists(testPath);
            if (false == canFind)
            {
                // FR folder
                maybeCulture =
                    CultureInfo.CurrentUICulture.Parent.Name;

                localized = System.IO.Path.Combine(dir, maybeCulture);
                testPath = System.IO.Path.Combine(localized, fileOnly);

                canFind = File.Exists(testPath);
            }

            if (false == canFind)
            {
                // fr folder
                maybeCulture =
                        CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

                localized = System.IO.Path.Combine(dir, maybeCulture);
                testPath = System.IO.Path.Combine(localized, fileOnly);

                canFind = System.IO.File.Exists(testPath);
            }

            if (false == canFind)
            {
                // fra folder
                maybeCulture =
                    CultureInfo.CurrentUICulture.ThreeLetterISOLanguageName;

                localized = System.IO.Path.Combine(dir, maybeCulture);
                testPath = System.IO.Path.Combine(localized, fileOnly);

                canFind = System.IO.File.Exists(testPath);
            }

            // Want the default help if can't find localized help.
            if (false == canFind)
            {
                // When no culture folder holds the file, the result is the directory and file name
                // of the input.
                testPath =
                    System.IO.Path.Combine(dir, fileOnly);
            }

            // use the localized path, if we could find it,
            // otherwise the default help path
            return testPath;
        }

        /// <summary>
        /// Static so it outlives the main form that ReloadForm closes; ReloadForm sets it and
        /// GetReloadRequested consumes it.
        /// </summary>
        static bool reloadRequested = false;

        internal static bool GetReloadRequested()
        {
            // Read-and-clear: the first call after a ReloadForm returns true, and any further call
            // returns false until ReloadForm runs again.
            bool temp = reloadRequested;
            reloadRequested = false;
            return (temp);
        }

        /// <summary>
        /// Safe to call from any thread: off the UI thread it re-posts itself with BeginInvoke and
        /// returns at once, and the re-posted call sets the flag again and closes the form on the
        /// UI thread.
        /// </summary>
        internal static void ReloadForm(IContext context)
        {
            reloadRequested = true;

            // Schedule the close on the main thread.
            Form main = ((IWorkContext)context).Services.
                            GetService<IMainFormService>().GetMainForm();

            if (main.InvokeRequired)
            {
                main.BeginInvoke(new MethodInvoker(() =>
                    ReloadForm(context)
                ));
            }
            else
            {
                main.Close();
            }
        }

        #endregion
    }
}
