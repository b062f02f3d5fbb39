/*
 * Builds the concrete pieces of the Windows Forms shell: the main window, workspace controllers
 * and roots, help, settings, AVS configuration, shell commands and extension loading. Each method
 * constructs one new object from the arguments it is given and returns it behind an interface, so
 * callers depend only on those interfaces. The factory keeps no fields; the shared IWorkContext
 * and builders are passed in on every call.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Configuration;

namespace Ralsanex.Kernos.UI.Framework
{
	/// <summary>
	/// Implements three factory interfaces, so one instance can be handed to code that needs any of
	/// them.
	/// </summary>
	[CoverageExclude]
	public class ApplicationFactory : IApplicationFactory, IWorkspaceControllerFactory, IWorkspaceRootFactory
	{
		public ApplicationFactory()
		{
			// Visual styles only affect controls created after this call, so constructing the
			// factory before building MainForm or any other control gives them themed rendering.
			System.Windows.Forms.Application.EnableVisualStyles();
		}

		/// <summary>
		/// Virtual so a derived factory can return its own main window (the Catalog's factory returns
		/// its CUIF main form).
		/// </summary>
		public virtual Form CreateMainForm(IWorkContext workContext, IViewBuilder applicationWorkspaceBuilder)
		{
			return new MainForm(workContext, applicationWorkspaceBuilder);
		}

		/// <summary>
		/// Same as the overload above but also passes a main form configuration; a derived factory
		/// that replaces the main window needs to override both overloads.
		/// </summary>
		public virtual Form CreateMainForm(IWorkContext workContext, IViewBuilder applicationWorkspaceBuilder,
		                           IMainFormConfiguration mainFormConfiguration)
		{
			return new MainForm(workContext, applicationWorkspaceBuilder, mainFormConfiguration);
		}

		/// <summary>
		/// Every call returns a new controller, so nested workspaces each get their own instance
		/// tied to the parent view loader passed in.
		/// </summary>
		public IWorkspaceController CreateWorkspaceController(IWorkContext workContext, WorkspaceBuilder workspaceBuilder,
		                                                      IViewLoadable parentViewLoader, IViewLoadedEventRaiser viewLoadedEventRaiser)
		{
			return new WorkspaceController(workContext, workspaceBuilder, parentViewLoader, viewLoadedEventRaiser);
		}

		public Kernos.UI.Framework.Controls.IFrameworkControlsFactory CreateFrameworkControlsFactory()
		{
			return new Kernos.UI.Framework.Controls.FrameworkControlsFactory();
		}

		public IHelpPageFactory CreateHelpPageFactory(IWorkContext workContext)
		{
			return new HelpPageFactory(workContext);
		}

		public IHelpResolver CreateHelpResolver(string helpFile)
		{
			return new HelpResolver(helpFile);
		}

		public IDisposablePawService CreatePrimaryApplicationWorkspaceService(IWorkContext workContext, WorkspaceBuilder primaryApplicationWorkspaceBuilder,
		                                                                      Form form)
		{
			return new PrimaryApplicationWorkspaceService(workContext, primaryApplicationWorkspaceBuilder, form);
		}

		public IWorkspaceRoot CreateWorkspaceRoot(IWorkContext workContext, WorkspaceBuilder rootWorkspaceBuilder, Form form)
		{
			return new WorkspaceRoot(workContext, rootWorkspaceBuilder, form);
		}

		public IApplicationSettingsManager CreateApplicationSettingsManager(IWorkContext workContext, ApplicationInfo appInfo)
		{
			return new ApplicationSettingsManager(workContext, appInfo);
		}

		public IDisposableAvsConfiguration CreateAvsConfiguration(IWorkContext workContext)
		{
			// The configuration is always built with a new registry source; this method is not
			// virtual, so a derived factory cannot supply a different source here.
			return new AvsConfiguration(workContext, new AvsConfigurationRegistrySource());
		}

		public IShellCommandManager CreateShellCommandManager(IWorkContext workContext)
		{
			return new ShellCommandManager(workContext);
		}

		public IAvsControlDatabase CreateAvsControlDatabase(IWorkContext workContext)
		{
			return new AvsControlDatabase(workContext);
		}

		public IHelpManager CreateHelpManager(IWorkContext workContext, Control parentControl, WorkspaceBuilder applicationViewBuilder)
		{
			return new HelpManager(workContext, parentControl, applicationViewBuilder);
		}

		public IApplicationExtensionManager CreateApplicationExtensionManager(IWorkContext workContext, IAssemblyLoader assemblyLoader)
		{
			// The resolver helper, resolver and name creator are created fresh on each call, so no
			// two extension managers share them.
			var fallbackAssemblyResolverHelper = new FallbackAssemblyResolverHelper();
			var fallbackAssemblyResolver = new FallbackAssemblyResolver(fallbackAssemblyResolverHelper);
			var assemblyNameCreator = new AssemblyNameCreator();
			return new ApplicationExtensionManager(workContext, assemblyLoader, fallbackAssemblyResolver, assemblyNameCreator);
		}
	}
}
