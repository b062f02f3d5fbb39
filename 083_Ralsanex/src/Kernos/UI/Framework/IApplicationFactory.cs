using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Configuration;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Creates the shell objects the main application is made of.
    /// </summary>
    public interface IApplicationFactory
    {
        Form CreateMainForm(IWorkContext workContext, IViewBuilder applicationWorkspaceBuilder);
        Form CreateMainForm(IWorkContext workContext, IViewBuilder applicationWorkspaceBuilder, IMainFormConfiguration mainFormConfiguration);
        Controls.IFrameworkControlsFactory CreateFrameworkControlsFactory();
        IHelpPageFactory CreateHelpPageFactory(IWorkContext workContext);
        IHelpResolver CreateHelpResolver(string helpFile);
        IDisposablePawService CreatePrimaryApplicationWorkspaceService(IWorkContext workContext, WorkspaceBuilder primaryApplicationWorkspaceBuilder, Form form);
        IApplicationSettingsManager CreateApplicationSettingsManager(IWorkContext workContext, ApplicationInfo appInfo);
        IDisposableAvsConfiguration CreateAvsConfiguration(IWorkContext workContext);
        IShellCommandManager CreateShellCommandManager(IWorkContext workContext);
        IAvsControlDatabase CreateAvsControlDatabase(IWorkContext workContext);
        IHelpManager CreateHelpManager(IWorkContext workContext, Control parentControl, WorkspaceBuilder applicationViewBuilder);
        IApplicationExtensionManager CreateApplicationExtensionManager(IWorkContext workContext, IAssemblyLoader assemblyLoader);
    }
}
