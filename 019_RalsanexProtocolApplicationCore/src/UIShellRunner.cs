/*
 * Drives application start-up and shutdown around a shell controller, a resources manager, a
 * splash screen and the main form. The framework initialization callbacks show the splash, load
 * resources, create and initialize the shell, start the resources asynchronously and later
 * initialize the shell's sub-units. OnRun creates the main application and hooks the main form's
 * events. When the form loads, the runner waits for the resources to start, activates the shell
 * and closes the splash; the first close of the form deactivates the shell. The termination
 * callbacks uninitialize the sub-units and later the shell, then stop and unload the resources,
 * while OnTerminate unhooks the form and disposes the main application.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Delayed;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Application.Core
{
    public class UIShellRunner<TAppInfo> :
            ShellRunner<TAppInfo, IApplicationProgramContext<TAppInfo>>,
            IApplicationInitialization, IApplicationTermination
        where TAppInfo : IClientApplicationInfo
    {
        #region Member Variables
        private readonly IShellRunnerFactory m_shellRunnerFactory;
        private readonly IMainApplicationFactory m_mainApplicationFactory;
        private readonly IResourcesManager m_resourcesManager;
        private readonly ISplashScreenController m_splashScreenController;
        private readonly IMainUIThreadInvoker m_mainUIThreadInvoker;

        /// <summary>
        /// Created in OnPreApplicationExtensionsLoading; every later use of the shell depends on
        /// that callback having run first.
        /// </summary>
        private IClientUnitController m_shellController;
        private IMainApplication m_mainApp;
        private System.Windows.Forms.Form m_mainForm;
        /// <summary>
        /// Makes OnMainWindowClosed act only once, even if Closed is raised more than once.
        /// </summary>
        private bool m_mainFormClosed;
        #endregion

        #region Construction
        public UIShellRunner(IShellRunnerFactory shellRunnerFactory,
                             IMainApplicationFactory mainApplicationFactory,
                             IResourcesManager resourcesManager,
                             ISplashScreenController splashScreenController,
                             IMainUIThreadInvoker mainUiThreadInvoker)
        {
            m_shellRunnerFactory = shellRunnerFactory;
            m_mainApplicationFactory = mainApplicationFactory;
            m_resourcesManager = resourcesManager;
            m_splashScreenController = splashScreenController;
            m_mainUIThreadInvoker = mainUiThreadInvoker;
        }
        #endregion

        #region Protected Properties
        protected ISplashScreenController SplashScreenController
        {
            get { return m_splashScreenController; }
        }
        #endregion

        #region ShellRunner<IApplicationRunnerContext<TAppInfo>> overrides
        protected sealed override void OnInitialize(IApplicationProgramContext<TAppInfo> programContext)
        {
            // The UI-thread invoker is ready before the subclass hook runs. OnUninitialize
            // reverses this order.
            m_mainUIThreadInvoker.Initialize();
            OnUIShellRunnerInitialize(programContext);
        }

        protected sealed override void OnRun(IApplicationProgramContext<TAppInfo> programContext)
        {
            // The runner implements both IApplicationInitialization and IApplicationTermination
            // and is passed to the factory for both arguments.
            m_mainApp = m_mainApplicationFactory.CreateMainApplication(this, this);

            m_mainForm = m_mainApp.GetMainForm();
            m_mainForm.Load += OnMainWindowLoad;
            m_mainForm.Activated += OnMainWindowActivated;
            m_mainForm.Closed += OnMainWindowClosed;
            programContext.SetMainForm(m_mainForm);

        }

        protected sealed override void OnTerminate(IApplicationProgramContext<TAppInfo> programContext)
        {
            // Detaches the three handlers attached in OnRun and then disposes the main
            // application, so OnRun must have run first.
            m_mainForm.Load -= OnMainWindowLoad;
            m_mainForm.Closed -= OnMainWindowClosed;
            m_mainForm.Activated -= OnMainWindowActivated;
            m_mainApp.Dispose();
        }

        protected sealed override void OnUninitialize(IApplicationProgramContext<TAppInfo> programContext)
        {
            OnUIShellRunnerUninitialize(programContext);
            // The subclass hook runs while the invoker is still initialized, mirroring
            // OnInitialize.
            m_mainUIThreadInvoker.Uninitialize();
        }
        #endregion

        #region Event Handlers
        private void OnMainWindowLoad(object sender, EventArgs e)
        {
            //NOTE: First thing to do is set the Main Form
            m_mainUIThreadInvoker.SetMainForm((System.Windows.Forms.Form) sender);

            //NOTE: Wait for all resources to attain a started state (startup threads) 
            //      before starting the shell and closing the splash screen
            m_resourcesManager.WaitForResourcesStarted();
            // The shell is activated only after the resources report started, and the splash is
            // closed last.
            m_shellController.Activate();
            m_splashScreenController.CloseSplashScreen();
        }

        private void OnMainWindowActivated(object sender, EventArgs e)
        {
            // Queued with BeginInvoke, so the activate, focus and bring-to-front calls run after
            // the current Activated event has finished.
            m_mainForm.BeginInvoke(new System.Windows.Forms.MethodInvoker(
                () =>
                    {
                        m_mainForm.Activate();
                        m_mainForm.Focus();
                        m_mainForm.BringToFront();
                    }
                ));
        }

        private void OnMainWindowClosed(object sender, EventArgs e)
        {
            // Only the first close deactivates the shell and clears the invoker's form.
            if(!m_mainFormClosed)
            {
                m_mainFormClosed = true;

                m_shellController.Deactivate();

                // Clears the form reference set in OnMainWindowLoad.
                m_mainUIThreadInvoker.SetMainForm(null);
            }
        }
        #endregion

        #region IApplicationInitialization Members
        public void OnPreFrameworkInitalization(IWorkContext workContext)
        {
            // The splash progress bar is disabled before the splash is shown.
            m_splashScreenController.EnableProgressBar(false, 0);
            m_splashScreenController.ShowSplashScreen();
        }

        public void OnPreApplicationExtensionsLoading(IWorkContext workContext)
        {
            //NOTE: We must load the resources before creating the shell
            m_resourcesManager.LoadResources();
            m_shellController = m_shellRunnerFactory.CreateShellController();
            // The shell is registered with the resources manager as an IShellBrowser before it is
            // initialized.
            m_resourcesManager.AddShellBrowserResource(m_shellController as IShellBrowser);
            m_shellController.Initialize();

            //NOTE: Now that the shell has been created, start the creation of the resources in a separate thread
            m_resourcesManager.AsyncStartResources();
        }

        public void OnPostApplicationExtensionsLoaded(IWorkContext workContext) { }

        public void OnPostFrameworkInitialization(IWorkContext workContext)
        {
            // Sub-units are initialized only once the framework is initialized;
            // OnPreApplicationExtensionsUnloading uninitializes them.
            m_shellController.InitializeSubUnits();
        }
        #endregion

        #region IApplicationTermination Members
        public void OnPreApplicationExtensionsUnloading(IWorkContext workContext)
        {
            m_shellController.UninitializeSubUnits();
        }

        public void OnPostApplicationExtensionUnloaded(IWorkContext workContext) { }

        public void OnPreFrameworkTermination(IWorkContext workContext) { }

        public void OnPostFrameworkTermination(IWorkContext workContext)
        {
            // The shell is uninitialized before the resources are stopped and unloaded, the
            // reverse of start-up, where resources were loaded before the shell was created.
            m_shellController.Uninitialize();

            m_resourcesManager.StopResources();
            m_resourcesManager.UnloadResources();
        }
        #endregion

        #region Protected Virtual Method
        /// <summary>
        /// Subclass hook. The sealed OnInitialize calls it after the invoker is initialized, and
        /// its counterpart runs in OnUninitialize before the invoker is uninitialized.
        /// </summary>
        protected virtual void OnUIShellRunnerInitialize(IApplicationProgramContext<TAppInfo> programContext) {}

        protected virtual void OnUIShellRunnerUninitialize(IApplicationProgramContext<TAppInfo> programContext) {}
        #endregion
    }
}
