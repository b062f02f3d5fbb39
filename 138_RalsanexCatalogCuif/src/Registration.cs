using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Catalog.Cuif
{
    /// <summary>
    /// Protocolo de registro del módulo.
    /// </summary>
    public class Registration : IComponentRegistration
    {
        /// <summary>
        /// Obtiene el objeto de la aplicación.
        /// </summary>
        /// <value>
        /// Objeto de la aplicación.
        /// </value>
        public CuifApplication CuifApplication { get; private set; }

        #region IComponentRegistration members

        /// <summary>
        /// Implementación por defecto del método Register() del contrato 
        /// IComponentRegistration.
        /// </summary>
        void IComponentRegistration.Register(ComponentSettings settings)
        {
            // The application object must exist before the services below, which take it in their
            // constructors.
            CuifApplication = Ralsanex.Catalog.Cuif.CuifApplication.Create(settings, string.Empty);
            CuifMessageBox.SupportKeypadNavigation = KeypadNavigationData.Get().IsSupported;
            // MessageBox follows the same keypad setting detected for CuifMessageBox.
            MessageBox.EnabledKeypadNavigation = CuifMessageBox.SupportKeypadNavigation;
            ViewRegistrar.Register<ITopicsControl>(TopicsControl.Create);
            ViewRegistrar.Register<IGridControl>(GridControl.Create);

            // Services are registered under names that Unregister removes by the same names.
            Context.Register(new AcceleratorsService(CuifApplication), typeof(IAcceleratorsService), "AccelSvc");
            Context.Register(new ClientStateService(), typeof(IClientStateService), "CliStateSvc");
            Context.Register(new ClientWindowService(CuifApplication, settings), typeof(IClientWindowService), "CliWndSvc");
            // Registered by its concrete type, so lookups must use SideBarService rather than an
            // interface.
            Context.Register(new SideBarService(settings), typeof(SideBarService), "SideBarSvc");
            IApplicationBuilderService builderService = Context.ApplicationBuilderService;
            MenuItem item = builderService.CreateMenuItem(
                "MnuSys",
                "MnuItmAbout",
                null,
                MenuItemType.Command);
            item.Click += OnAboutMenuItemClicked;
            builderService.AddMenuItem(item);
            item = builderService.CreateMenuItem(
                "MnuSys",
                "MnuItmVKeyb",
                null,
                MenuItemType.Command);
            item.Click += OnVirtualKeyboardMenuItemClicked;
            builderService.AddMenuItem(item);
            item = builderService.CreateMenuItem(
                "MnuSys",
                "MnuItmHelp",
                null,
                MenuItemType.Command);
            item.Click += OnHelpMenuItemClicked;
            builderService.AddMenuItem(item);
            // The system menu's items reach the host's application buttons (exit, help, information, keyboard).
            ProxyAppButtonsService.Attach();
            IApplicationService applicationService = Context.ApplicationService;
            applicationService.ApplicationStarting += OnApplicationStarting;
            applicationService.AboutRequested += OnAboutRequested;
            applicationService.VirtualKeyboardRequested += OnVirtualKeyboardRequested;
            applicationService.HelpRequested += OnHelpRequested;
            // Worker task and licence services are optional; without them no default progress
            // window or trial windows are set up.
            IWorkerTaskService workerTaskService = Context.Get<IWorkerTaskService>();
            if (workerTaskService != null)
            {
                workerTaskService.WorkerTaskRunnerCreated += OnWorkerTaskRunnerCreated;
            }
            ISoftwareProductActivationService licenceService = Context.Get<ISoftwareProductActivationService>();
            if (licenceService != null)
            {
                // The provider shares the component settings, so the "do not show again" flag is
                // stored with this component.
                licenceService.TrialWindowProvider = new TrialWindowProvider(settings);
            }
            IPlatformService platformService = Context.Get<IPlatformService>();
            if (platformService != null && platformService.Platform != null)
            {
                platformService.Platform.RegisterAccelerators(true);
            }

            // Defino los métodos que se ejecutarán cuando se pulsen los aceleradores que necesito.
            IAccelerator accelerator = Context.Get<IAcceleratorsService>().GetAccelerator("STARTSTOP");
            if (accelerator != null)
            {
                accelerator.Execute += OnStartStopAcceleratorExecute;
            }

            // Views registered last, after the services they may look up.
            ViewRegistrar.Register<JobView>(JobView.Create);
            ViewRegistrar.Register<AccountView>(AccountView.Create);
        }

        /// <summary>
        /// Implementación por defecto del método Unregister() del contrato 
        /// IComponentRegistration.
        /// </summary>
        void IComponentRegistration.Unregister()
        {
            ProxyAppButtonsService.Detach();

            IApplicationService applicationService = Context.ApplicationService;
            applicationService.ApplicationStarting -= OnApplicationStarting;
            applicationService.AboutRequested -= OnAboutRequested;
            applicationService.VirtualKeyboardRequested -= OnVirtualKeyboardRequested;
            applicationService.HelpRequested -= OnHelpRequested;

            // Unregister ClientWindowService
            Context.Unregister("CliWndSvc");

            // Desenlazo el acelerador
            IAccelerator accelerator = Context.Get<IAcceleratorsService>().GetAccelerator("STARTSTOP");
            if (accelerator != null)
            {
                accelerator.Execute -= OnStartStopAcceleratorExecute;
            }

            // Unregister SideBarService
            Context.Unregister("SideBarSvc");

            // Desenlazo el aviso de cuando se lanzan tareas en segundo plano utilizando el servicio correspondiente.
            IWorkerTaskService workerTaskService = Context.Get<IWorkerTaskService>();
            if (workerTaskService != null)
            {
                workerTaskService.WorkerTaskRunnerCreated -= OnWorkerTaskRunnerCreated;
            }

            // Unregister AcceleratorsService
            Context.Unregister("AccelSvc");

            // Unregister ClientStateService
            Context.Unregister("CliStateSvc");
        }

        /// <summary>
        /// Implementación de CanRegister() del contrato IComponentRegistration
        /// orientada al objetivo de comprobar que se ha registrado previamente el 
        /// servicio IApplicationService.
        /// </summary>
        /// <returns>
        /// Es true cuando se ha registrado previamente el servicio 
        /// IApplicationService y false en caso contrario
        /// </returns>
        bool IComponentRegistration.CanRegister()
        {
            // Registration depends on IApplicationService because Register subscribes to its
            // events.
            return Context.IsRegistered<IApplicationService>();
        }

        #endregion
        #region Event handler in charge of receiving the notification when the application is about to be started
        /// <summary>
        /// Receives the notification when the application is about to be started.
        /// </summary>
        /// <param name="sender">Source of the notification.</param>
        /// <param name="e">Event arguments of the notification.</param>
        [ExcludeFromCodeCoverage]
        private void OnApplicationStarting(object sender, CancelEventArgs e)
        {
        }
        #endregion
        #region Event handler for the about menu item

        /// <summary>
        /// Receives the notification when the About Menu Item is clicked.
        /// </summary>
        /// <param name="sender">Source of the notification.</param>
        /// <param name="e">Event arguments of the notification.</param>
        [ExcludeFromCodeCoverage]
        private void OnAboutMenuItemClicked(object sender, EventArgs e)
        {
            Context.ApplicationService.About();
        }

        /// <summary>
        /// Receives the notification when the Virtual Keyboard Menu Item is clicked.
        /// </summary>
        /// <param name="sender">Source of the notification.</param>
        /// <param name="e">Event arguments of the notification.</param>
        [ExcludeFromCodeCoverage]
        private void OnVirtualKeyboardMenuItemClicked(object sender, EventArgs e)
        {
            Context.ApplicationService.VirtualKeyboard();
        }

        /// <summary>
        /// Receives the notification when the Help Menu Item is clicked.
        /// </summary>
        /// <param name="sender">Source of the notification.</param>
        /// <param name="e">Event arguments of the notification.</param>
        [ExcludeFromCodeCoverage]
        private void OnHelpMenuItemClicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Receives the notification when the About option is requested.
        /// </summary>
        /// <param name="sender">Source of the notification.</param>
        /// <param name="e">Event arguments of the notification.</param>
        [ExcludeFromCodeCoverage]
        private void OnAboutRequested(
            object sender,
            EventArgs e)
        {
            using (ClientWindow about = new ClientWindow<AboutPageControl>("about"))
            {
                about.Options.WindowStartupLocation = DynamicWindowStartupLocation.CenterScreen;
                about.Options.Buttons = WindowButtons.None;
                about.Options.Boxes = WindowBoxes.Message;
                about.Options.CanResize = false;
                about.Options.AutoSize = false;
                about.Options.DefaultWidth = 620;
                about.Options.DefaultHeight = 474;
                about.Options.Title = string.Empty;
                about.Options.SupportsAccelerators = false;
                about.Options.SupportsVirtualKeyboard = false;
                about.Options.Tag = null;
                const bool waitForExit = true;
                about.Open(waitForExit);
            }
        }

        /// <summary>
        /// Receives the notification when the virtual keyboard is requested.
        /// </summary>
        /// <param name="sender">Source of the notification.</param>
        /// <param name="e">Event arguments of the notification.</param>
        [ExcludeFromCodeCoverage]
        private void OnVirtualKeyboardRequested(object sender, EventArgs e)
        {
            // The virtual keyboard is started only if the executable exists under Program Files;
            // otherwise the request does nothing.
            string vkPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
                Properties.Resources.VirtualKeyboardProgramFilesRelativePath);
            if (File.Exists(vkPath))
            {
                System.Diagnostics.Process.Start(vkPath);
            }
        }

        /// <summary>
        /// Receives the notification when the help is requested.
        /// </summary>
        /// <param name="sender">Source of the notification.</param>
        /// <param name="e">Event arguments of the notification.</param>
        [ExcludeFromCodeCoverage]
        private void OnHelpRequested(object sender, HelpEventArgs e)
        {
        }

        #endregion

        #region Event handler for observing progress worker tasks

        /// <summary>
        /// Recibe el aviso de cuando se ha creado un objeto ejecutor de una tarea, al completo.
        /// </summary>
        /// <param name="sender">Remitente del suceso.</param>
        /// <param name="e">Datos adicionales del suceso.</param>
        [ExcludeFromCodeCoverage]
        private void OnWorkerTaskRunnerCreated(object sender, RunWorkerEventArgs e)
        {
            WorkerTaskRunnerDefaultObserver.ObserveRunner(e.Runner);
        }

        #endregion

        #region Event handler for on keyboard accelerators button

        /// <summary>
        /// Recibe el aviso ocasionado por la pulsación de la combinación de teclas 
        /// que indican que se debe abrir o cerrar el menú START.
        /// </summary>
        /// <param name="sender">Remitente del suceso.</param>
        /// <param name="e">Datos adicionales del suceso.</param>
        [ExcludeFromCodeCoverage]
        private void OnStartStopAcceleratorExecute(object sender, AcceleratorEventArgs e)
        {
            SideBarService svc = Context.Get<SideBarService>();
            // The accelerator only acts when the START menu item exists and is enabled.
            if (svc.StartMenuItem != null && svc.StartMenuItem.Enabled)
            {
                // In discrete mode the start button state is toggled before executing the item, so
                // the button matches the menu.
                if (svc.StartButtonTransitionMode == StartButtonTransitionMode.ManualTansition)
                {
                    IStartButtonService startButtonService = Context.Get<IStartButtonService>();
                    if (startButtonService != null && startButtonService.Enabled)
                    {
                        startButtonService.State = startButtonService.State == StartButtonState.Start
                            ? StartButtonState.Stop
                            : StartButtonState.Start;
                    }
                }
                svc.StartMenuItem.Execute();
            }
        }

        #endregion
    }
}
