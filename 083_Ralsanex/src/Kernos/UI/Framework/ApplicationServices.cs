namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Names under which the host registers its services in the application's work context.
    /// </summary>
    public static class ApplicationServices
    {
        public const string MainFormService = "Kernos.MainFormService";
        public const string MainFormHookService = "Kernos.MainFormHookService";
        public const string TitleBarService = "Kernos.TitleBarService";
        public const string SideBarService = "Kernos.SideBarService";
        public const string StartButtonService = "Kernos.StartButtonService";
        public const string MenuBuilderService = "Kernos.MenuBuilderService";
        public const string MenuItemService = "Kernos.MenuItemService";
        public const string MenuBrowserService = "Kernos.MenuBrowserService";
        public const string ToolBarItemService = "Kernos.ToolBarItemService";
        public const string ToolBarBuilderService = "Kernos.ToolBarBuilderService";
        public const string PageFolderBuilderService = "Kernos.PageFolderBuilderService";
        public const string PageFolderItemService = "Kernos.PageFolderItemService";
        public const string ToolBarLayoutConfigurationService = "Kernos.ToolBarLayoutConfigurationService";
        public const string StatusStripService = "Kernos.StatusStripService";
        public const string ApplicationButtonsService = "Kernos.ApplicationButtonsService";
        public const string HelpService = "Kernos.HelpService";
        public const string HelpRegistrationService = "Kernos.HelpRegistrationService";
        public const string HelpActivationService = "Kernos.HelpActivationService";
        public const string HelpResolverProviderService = "Kernos.HelpResolverProviderService";
        public const string WorkspaceRootService = "Kernos.WorkspaceRootService";
        public const string WorkspaceControllerService = "Kernos.WorkspaceControllerService";
        public const string FrameworkControlsService = "Kernos.FrameworkControlsService";
        public const string PrimaryApplicationWorkspaceService = "Kernos.PrimaryApplicationWorkspaceService";
        // The primary application workspace's view activation, view registration and workspace registration services
        // are registered under its name.
        public const string ViewActivationService = PrimaryApplicationWorkspaceService;
        public const string ViewRegistrationService = PrimaryApplicationWorkspaceService;
        public const string WorkspaceRegistrationService = PrimaryApplicationWorkspaceService;
        public const string ViewInfoService = "Kernos.ViewInfoService";
        public const string ApplicationSettingsManager = "Kernos.ApplicationSettingsManager";
        public const string ApplicationExtensionManager = "Kernos.ApplicationExtensionManager";
        public const string AvsConfiguration = "Kernos.AvsConfiguration";
        public const string AvsControlDatabase = "Kernos.AvsControlDatabase";
        public const string ShellCommandManager = "Kernos.ShellCommandManager";
    }
}
