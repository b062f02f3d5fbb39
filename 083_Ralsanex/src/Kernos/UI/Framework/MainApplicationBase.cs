using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework.Configuration;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// The host of a Kernos UI application. Built from the application info (and optionally a main
    /// form configuration), it runs the start-up in this order: the initializer's pre-framework
    /// hook; the framework services and the main form, all created by TFactory and registered in
    /// the work context; the pre-extension hook; the application extensions listed in the registry
    /// under ApplicationInfo.RegistryPath; the post-extension hook; the post-framework hook. When the
    /// main form closes (or the application is disposed) the terminator's hooks run around
    /// unloading the extensions and releasing the services.
    /// </summary>
    public abstract class MainApplicationBase<TFactory> : IDisposable, IMainFormService, IWorkspaceRootService,
                                                          IWorkspaceControllerService, IFrameworkControlsService,
                                                          IHelpResolverProviderService
        where TFactory : ApplicationFactory, new()
    {
        private readonly IWorkContext m_workContext;
        private readonly ApplicationInfo m_applicationInfo;
        private readonly IApplicationInitialization m_initialization;
        private readonly IApplicationTermination m_termination;
        private readonly TFactory m_factory;

        private NavigableDeckWorkspaceBuilder m_primaryApplicationWorkspaceBuilder;
        private Form m_mainForm;
        private IHelpResolver m_helpResolver;
        private IDisposablePawService m_primaryApplicationWorkspaceService;
        private IHelpManager m_helpManager;
        private IDisposableAvsConfiguration m_avsConfiguration;
        private IAvsControlDatabase m_avsControlDatabase;
        private IShellCommandManager m_shellCommandManager;
        private IApplicationExtensionManager m_applicationExtensionManager;
        private bool m_terminated;

        protected MainApplicationBase(IWorkContext workContext, ApplicationInfo applicationInfo,
                                      IApplicationInitialization initialization, IApplicationTermination termination)
            : this(workContext, applicationInfo, null, initialization, termination)
        {
        }

        protected MainApplicationBase(IWorkContext workContext, ApplicationInfo applicationInfo, IMainFormConfiguration mainFormConfiguration,
                                      IApplicationInitialization initialization, IApplicationTermination termination)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            m_workContext = workContext;
            m_applicationInfo = applicationInfo ?? new ApplicationInfo();
            m_initialization = initialization;
            m_termination = termination;
            m_factory = new TFactory();

            if (m_initialization != null)
            {
                m_initialization.OnPreFrameworkInitalization(m_workContext);
            }
            InitializeFramework(mainFormConfiguration);
            if (m_initialization != null)
            {
                m_initialization.OnPreApplicationExtensionsLoading(m_workContext);
            }
            LoadApplicationExtensions();
            if (m_initialization != null)
            {
                m_initialization.OnPostApplicationExtensionsLoaded(m_workContext);
                m_initialization.OnPostFrameworkInitialization(m_workContext);
            }
        }

        public IWorkContext WorkContext
        {
            get { return m_workContext; }
        }

        public ApplicationInfo ApplicationInfo
        {
            get { return m_applicationInfo; }
        }

        public Form MainForm
        {
            get { return m_mainForm; }
        }

        protected TFactory Factory
        {
            get { return m_factory; }
        }

        private void InitializeFramework(IMainFormConfiguration mainFormConfiguration)
        {
            IServices services = m_workContext.Services;
            services.RegisterService(this, typeof(IWorkspaceRootService), ApplicationServices.WorkspaceRootService);
            services.RegisterService(this, typeof(IWorkspaceControllerService), ApplicationServices.WorkspaceControllerService);
            services.RegisterService(this, typeof(IFrameworkControlsService), ApplicationServices.FrameworkControlsService);

            m_helpResolver = m_factory.CreateHelpResolver(m_applicationInfo.HelpFile);
            services.RegisterService(this, typeof(IHelpResolverProviderService), ApplicationServices.HelpResolverProviderService);
            services.RegisterService(m_factory.CreateApplicationSettingsManager(m_workContext, m_applicationInfo),
                                     typeof(IApplicationSettingsManager), ApplicationServices.ApplicationSettingsManager);

            m_avsConfiguration = m_factory.CreateAvsConfiguration(m_workContext);
            services.RegisterService(m_avsConfiguration, new Type[] { typeof(IAvsConfiguration), typeof(IDisposableAvsConfiguration) },
                                     ApplicationServices.AvsConfiguration);
            m_avsControlDatabase = m_factory.CreateAvsControlDatabase(m_workContext);
            services.RegisterService(m_avsControlDatabase, new Type[] { typeof(IAvsControlRegistration), typeof(IAvsControlBrowser), typeof(IAvsControlDatabase) },
                                     ApplicationServices.AvsControlDatabase);
            m_shellCommandManager = m_factory.CreateShellCommandManager(m_workContext);
            services.RegisterService(m_shellCommandManager, new Type[] { typeof(IShellCommandManager), typeof(IAvsShellCommandDatabase), typeof(IAvsShellCommand) },
                                     ApplicationServices.ShellCommandManager);

            m_primaryApplicationWorkspaceBuilder = new NavigableDeckWorkspaceBuilder(
                new ViewID(typeof(DeckWorkspace), new ViewContext("PrimaryApplicationWorkspace")), null, 0, true, false, null);
            m_mainForm = mainFormConfiguration == null
                         ? m_factory.CreateMainForm(m_workContext, m_primaryApplicationWorkspaceBuilder)
                         : m_factory.CreateMainForm(m_workContext, m_primaryApplicationWorkspaceBuilder, mainFormConfiguration);
            services.RegisterService(this, typeof(IMainFormService), ApplicationServices.MainFormService);

            m_primaryApplicationWorkspaceService = m_factory.CreatePrimaryApplicationWorkspaceService(m_workContext, m_primaryApplicationWorkspaceBuilder, m_mainForm);
            m_primaryApplicationWorkspaceBuilder.ZoneActivationManager = m_primaryApplicationWorkspaceService.ZoneActivationManager;
            services.RegisterService(m_primaryApplicationWorkspaceService, new Type[] { typeof(IPrimaryApplicationWorkspaceService), typeof(IDisposablePawService) },
                                     ApplicationServices.PrimaryApplicationWorkspaceService);
            services.RegisterService(m_primaryApplicationWorkspaceService.ViewRegistration, typeof(IViewRegistrationService), ApplicationServices.PrimaryApplicationWorkspaceService);
            services.RegisterService(m_primaryApplicationWorkspaceService.ViewActivation, typeof(IViewActivationService), ApplicationServices.PrimaryApplicationWorkspaceService);
            IWorkspaceRegistrationService workspaceRegistration = m_primaryApplicationWorkspaceBuilder.Controller as IWorkspaceRegistrationService;
            if (workspaceRegistration != null)
            {
                services.RegisterService(workspaceRegistration, typeof(IWorkspaceRegistrationService), ApplicationServices.PrimaryApplicationWorkspaceService);
            }
            IRegisteredViewProviderService registeredViews = m_primaryApplicationWorkspaceService as IRegisteredViewProviderService;
            if (registeredViews != null)
            {
                services.RegisterService(registeredViews, typeof(IRegisteredViewProviderService), ApplicationServices.PrimaryApplicationWorkspaceService);
                services.RegisterService(new ViewInfoManager(registeredViews), typeof(IViewInfoService), ApplicationServices.ViewInfoService);
            }

            m_helpManager = m_factory.CreateHelpManager(m_workContext, m_mainForm, m_primaryApplicationWorkspaceBuilder);
            services.RegisterService(m_helpManager, typeof(IHelpService), ApplicationServices.HelpService);
            services.RegisterService(m_helpManager, typeof(IHelpRegistrationService), ApplicationServices.HelpRegistrationService);
            services.RegisterService(m_helpManager, typeof(IHelpActivationService), ApplicationServices.HelpActivationService);

            m_mainForm.FormClosed += new FormClosedEventHandler(OnMainFormClosed);
        }

        /// <summary>
        /// Loads the extensions from the source the program's loading configuration names (the protocol programs'
        /// Extensions folder), else those registered under HKLM\RegistryPath\Extensions; without a registry
        /// path there are none to load.
        /// </summary>
        private void LoadApplicationExtensions()
        {
            m_applicationExtensionManager = m_factory.CreateApplicationExtensionManager(m_workContext, new FileAssemblyLoader());
            m_workContext.Services.RegisterService(m_applicationExtensionManager, typeof(IApplicationExtensionManager), ApplicationServices.ApplicationExtensionManager);
            IApplicationExtensionService extensionService = m_applicationExtensionManager as IApplicationExtensionService;
            if (extensionService != null)
            {
                m_workContext.Services.RegisterService(extensionService, typeof(IApplicationExtensionService), ApplicationServices.ApplicationExtensionManager);
            }
            ApplicationExtensionLoadingConfiguration loading = m_applicationInfo.ApplicationExtensionLoadingConfiguration;
            if (loading.AutoLoad && loading.AutoApplicationExtensionLoadingSource == AutoApplicationExtensionLoadingSource.Custom
                && loading.ApplicationExtensionSource != null)
            {
                m_applicationExtensionManager.LoadRegisteredExtensions(loading.ApplicationExtensionSource, true);
            }
            else if (!string.IsNullOrEmpty(m_applicationInfo.RegistryPath))
            {
                m_applicationExtensionManager.LoadRegisteredExtensions(new ApplicationExtensionRegistrySource(m_applicationInfo.RegistryPath), true);
            }
        }

        private void OnMainFormClosed(object sender, FormClosedEventArgs e)
        {
            Terminate();
        }

        private void Terminate()
        {
            if (m_terminated)
            {
                return;
            }
            m_terminated = true;
            if (m_termination != null)
            {
                m_termination.OnPreApplicationExtensionsUnloading(m_workContext);
            }
            m_applicationExtensionManager.UnloadRegisteredExtensions();
            if (m_termination != null)
            {
                m_termination.OnPostApplicationExtensionUnloaded(m_workContext);
                m_termination.OnPreFrameworkTermination(m_workContext);
            }
            m_applicationExtensionManager.Dispose();
            m_helpManager.Dispose();
            m_primaryApplicationWorkspaceService.Dispose();
            m_shellCommandManager.Dispose();
            m_avsControlDatabase.Dispose();
            m_avsConfiguration.Dispose();
            if (m_termination != null)
            {
                m_termination.OnPostFrameworkTermination(m_workContext);
            }
        }

        public void Dispose()
        {
            Terminate();
            if (m_mainForm != null && !m_mainForm.IsDisposed)
            {
                m_mainForm.Dispose();
            }
        }

        #region Services

        public Form GetMainForm()
        {
            return m_mainForm;
        }

        public IWorkspaceRootFactory GetWorkspaceRootFactory()
        {
            return m_factory;
        }

        public IWorkspaceControllerFactory GetWorkspaceControllerFactory()
        {
            return m_factory;
        }

        public Controls.IFrameworkControlsFactory GetControlFactory()
        {
            return m_factory.CreateFrameworkControlsFactory();
        }

        public IHelpResolver HelpResolver
        {
            get { return m_helpResolver; }
        }

        #endregion
    }
}
