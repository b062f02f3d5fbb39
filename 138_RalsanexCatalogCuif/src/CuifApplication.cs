/*
 * Builds and exposes the application session. Create picks a main-form configuration from the
 * platform model name, registers it in Context, and passes it with Cuif-specific context, info,
 * initializer and finalizer objects to the base application. Shared UI elements such as the menu
 * bar, title bar, battery indicator and start item sit in static WeakReference wrappers. The first
 * workspace root built by the nested factory is kept in the static WorkspaceRoot for workspace
 * lookup and help registration. The main form is fetched lazily and recorded in the Mvp manager,
 * which is cleared on close, while the nested factory mostly forwards to a private
 * ApplicationFactory and substitutes Cuif forms, controls and a wrapping workspace controller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Configuration;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// Provides access to the Cuif Session.
	/// </summary>
	public class CuifApplication : MainApplicationBase<CuifApplication.CuifApplicationFactory>, IApplicationInstance
	{
		#region Fields

		private CuifMainForm mainForm;
		private static WeakReference<IMenuBar> weakMenuBar;
		private static WeakReference<ITitleBar> weakTitleBar;
		private static WeakReference<IBatteryIndicator> weakBatteryIndicator;
		private static WeakReference<IToolBarItem> weakStartItem;
		private static readonly WeakList<IToolBarPanel> WeakToolBars = new WeakList<IToolBarPanel>();
		#endregion

		#region Construction

		/// <summary>
		/// Factory method for the CuifApplication.
		/// </summary>
		/// <param name="settings"></param>
		/// <param name="platformModelName"></param>
		/// <returns></returns>
		public static CuifApplication Create(ComponentSettings settings, string platformModelName)
		{
			// The configuration is built and registered before the base constructor runs, because
			// it is passed into that constructor.
			return new CuifApplication(settings, CreateMainFormConfiguration(platformModelName));
		}

		/// <summary>
		/// Creates the main form configuration.
		/// </summary>
		/// <param name="platformModelName">Name of the platform model.</param>
		/// <returns></returns>
		private static IMainFormConfiguration CreateMainFormConfiguration(string platformModelName)
		{
			IPlatformService platformService = Context.Get<IPlatformService>();
			// An explicit model name wins; only a null or empty one falls back to the platform
			// service, and with neither the switch reaches its default.
			if (string.IsNullOrEmpty(platformModelName) && platformService != null)
			{
				platformModelName = platformService.ModelName;
			}
			IMainFormConfiguration mainFormConfiguration;
			// A null name also lands in default: a run with no platform service gets
			// PcPlatformMainFormConfiguration, while "FTB-1" and "MAX-700" share one
			// configuration.
			switch (platformModelName)
			{
				case "FTB-1":
				case "MAX-700":
					mainFormConfiguration = new Axs300MainFormConfiguration();
					break;
				case "FTB-500":
					mainFormConfiguration = new Ftb500MainFormConfiguration();
					break;
				default:
					mainFormConfiguration = new PcPlatformMainFormConfiguration();
					break;
			}
			// Registered under its concrete type name, so each configuration class gets its own
			// Context entry.
			Context.Register(mainFormConfiguration, typeof(IMainFormConfiguration), mainFormConfiguration.GetType().Name);
			return mainFormConfiguration;
		}

		/// <summary>
		/// Set by the nested factory from the first workspace root it creates; later roots leave it
		/// unchanged.
		/// </summary>
		public static IWorkspaceRoot WorkspaceRoot { get; internal set; }

		public static ViewID PrimaryWorkspaceID
		{
			get
			{
				if (WorkspaceRoot != null)
				{
					// The first registered workspace is treated as primary; with no root or an
					// empty list the result is null.
					IList<ViewID> workspaces = WorkspaceRoot.RegisteredWorkspaceProvider.GetRegisteredWorkspaces();
					if (workspaces.Count > 0)
					{
						return workspaces[0];
					}
				}

				return null;
			}
		}

		public static string StartupPath
		{
			get { return Application.StartupPath; }
		}

		public CuifMainForm MainForm
		{
			get
			{
				// Lazy fetch: the first read asks the main-form service, casts the result to
				// CuifMainForm and adds it to Mvp under "MainForm". Mvp must already exist, which
				// is why the constructor uses GetMainForm instead of this property.
				if (mainForm == null)
				{
					mainForm = (CuifMainForm)WorkContext.Services.GetService<IMainFormService>().GetMainForm();
					Mvp.Add(mainForm, "MainForm");
				}
				return mainForm;
			}
		}

		public static IMenuBar MenuBar
		{
			get
			{
				// Null until a setter call, afterwards the wrapper's Target as it stands;
				// TitleBar, BatteryIndicator and StartItem follow the same pattern.
				if (weakMenuBar == null)
				{
					return null;
				}
				return weakMenuBar.Target;
			}
			set
			{
				weakMenuBar = WeakReference<IMenuBar>.Create(value);
			}
		}

		public static IList<IToolBarPanel> ToolBars
		{
			// Exposes the shared static list itself, so additions by any caller are seen by all.
			get { return WeakToolBars; }
		}

		public static ITitleBar TitleBar
		{
			get
			{
				if (weakTitleBar == null)
				{
					return null;
				}
				return weakTitleBar.Target;
			}
			set
			{
				weakTitleBar = WeakReference<ITitleBar>.Create(value);
			}
		}

		public static IBatteryIndicator BatteryIndicator
		{
			get
			{
				if (weakBatteryIndicator == null)
				{
					return null;
				}
				return weakBatteryIndicator.Target;
			}
			set
			{
				weakBatteryIndicator = WeakReference<IBatteryIndicator>.Create(value);
			}
		}

		public static IToolBarItem StartItem
		{
			get
			{
				if (weakStartItem == null)
				{
					return null;
				}
				return weakStartItem.Target;
			}
			set
			{
				weakStartItem = WeakReference<IToolBarItem>.Create(value);
			}
		}

		internal MvpManager Mvp { get; private set; }

		/// <summary>
		/// Checks the field directly, so asking does not trigger the lazy fetch in MainForm.
		/// </summary>
		internal bool MainFormExists { get { return this.mainForm != null; } }
		#endregion

		#region Public Methods

		public void FireCommandLineRequested(string[] args)
		{
			// Reading MainForm here may trigger its lazy fetch; while a modal dialog is open the
			// arguments are dropped after the warning rather than queued.
			if (ModalDialogUtil.IsModalDialogOpened(MainForm))
			{
				ModalDialogUtil.DisplayModalOpenedWarning();
			}
			else
			{
				Context.Get<IStartSequence>().FireCommandLineRequested(args);
			}
		}

		public IAsyncResult BeginInvoke(Delegate method, params object[] args)
		{
			// Returns null instead of marshalling when no main form is available.
			return MainForm != null ? MainForm.BeginInvoke(method, args) : null;
		}

		#endregion

		#region Private Methods

		internal static CultureInfo GetConfiguredCultureInfo()
		{
			// CuifApplicationInfo walks this culture and its parents to pick a localized help
			// file.
			return CultureInfo.CurrentUICulture;
		}

		private CuifApplication(ComponentSettings settings, IMainFormConfiguration mainFormConfig)
			: base(
			new CuifContext(), 
			new CuifApplicationInfo(settings),
			mainFormConfig,
			new CuifApplicationInitializer(),
			new CuifApplicationFinalizer())
		{
			// Uses the base GetMainForm rather than the MainForm property because Mvp is not
			// created until the end of this constructor. Reading Handle makes Windows Forms create
			// the window handle if it does not exist yet.
			CuifMainForm myMainForm = GetMainForm() as CuifMainForm;
			if (myMainForm != null && myMainForm.Handle != IntPtr.Zero)
			{
				myMainForm.CuifApplication = this;
			}

			// Subscribes so that the Mvp manager is cleared when the application closes.
			Context.ApplicationService.ApplicationClosed += this.CuifApplication_ApplicationClosed;
			// A help page created with an empty name is registered against PrimaryWorkspaceID,
			// which is read at this moment and is null if no workspace root has been recorded yet.
			IHelpPage helpPage =
				WorkContext
					.Services
					.GetService<IHelpService>()
						.GetHelpPageFactory().CreateHelpPage(string.Empty);
			WorkContext
				.Services
					.GetService<IHelpRegistrationService>()
						.Register(PrimaryWorkspaceID, helpPage);
			// Created last; reading the MainForm property before this line would call Add on a
			// null Mvp.
			Mvp = new MvpManager(this);
		}

		void CuifApplication_ApplicationClosed(object sender, EventArgs e)
		{
			this.Mvp.Clear(false);
		}
		#endregion

		public class CuifApplicationFactory : ApplicationFactory, IApplicationFactory, IWorkspaceControllerFactory, IWorkspaceRootFactory
		{
			/// <summary>
			/// Framework factory that the interface methods below forward to, except where Cuif
			/// types are substituted.
			/// </summary>
			private readonly ApplicationFactory appFactory = new ApplicationFactory();

			public override Form CreateMainForm(IWorkContext workContext, IViewBuilder applicationWorkspaceBuilder)
			{
				// This overload always uses the PC configuration, whatever the platform model.
				return CreateMainForm(workContext, applicationWorkspaceBuilder, new PcPlatformMainFormConfiguration());
			}

			public override Form CreateMainForm(IWorkContext workContext, IViewBuilder applicationWorkspaceBuilder, IMainFormConfiguration mainFormConfiguration)
			{
				return new CuifMainForm(workContext, applicationWorkspaceBuilder, mainFormConfiguration);
			}

			public IMainFormView CreateMainForm()
			{
				return new CuifMainForm();
			}

			public IMainFormView CreateMainForm(ScaleFactor scaleFactor)
			{
				return new CuifMainForm(scaleFactor);
			}

			public IApplicationExtensionManager CreateApplicationExtensionManager
					(IWorkContext workContext, IAssemblyLoader assemblyLoader)
			{	
				return appFactory.CreateApplicationExtensionManager(workContext, assemblyLoader);
			}


			public IApplicationSettingsManager CreateApplicationSettingsManager(IWorkContext workContext, ApplicationInfo appInfo)
			{
				return appFactory.CreateApplicationSettingsManager(workContext, appInfo);
			}

			public IDisposableAvsConfiguration CreateAvsConfiguration(IWorkContext workContext)
			{
				return appFactory.CreateAvsConfiguration(workContext);
			}

			public IAvsControlDatabase CreateAvsControlDatabase(IWorkContext workContext)
			{
				return appFactory.CreateAvsControlDatabase(workContext);
			}

			public IFrameworkControlsFactory CreateFrameworkControlsFactory()
			{
				return new CuifControlFactory();
			}

			public IHelpManager CreateHelpManager(IWorkContext workContext, Control parentControl, WorkspaceBuilder applicationViewBuilder)
			{
				return appFactory.CreateHelpManager(workContext, parentControl, applicationViewBuilder);
			}

			public IHelpPageFactory CreateHelpPageFactory(IWorkContext workContext)
			{
				return appFactory.CreateHelpPageFactory(workContext);
			}

			public IHelpResolver CreateHelpResolver(string helpFile)
			{
				 return appFactory.CreateHelpResolver(helpFile);
			}

			public IDisposablePawService CreatePrimaryApplicationWorkspaceService(IWorkContext workContext, WorkspaceBuilder primaryApplicationWorkspaceBuilder, Form form)
			{
				return appFactory.CreatePrimaryApplicationWorkspaceService(workContext, primaryApplicationWorkspaceBuilder, form);
			}

			public IShellCommandManager CreateShellCommandManager(IWorkContext workContext)
			{
				return appFactory.CreateShellCommandManager(workContext);
			}

			public IWorkspaceController CreateWorkspaceController(IWorkContext workContext, WorkspaceBuilder workspaceBuilder, IViewLoadable parentViewLoader, IViewLoadedEventRaiser viewLoadedEventRaiser)
			{
				// The framework's controller is wrapped in a CuifWorkspaceController rather than
				// returned directly.
				return new CuifWorkspaceController(appFactory.CreateWorkspaceController(workContext, 
					workspaceBuilder, parentViewLoader, viewLoadedEventRaiser));
			}

			public IWorkspaceRoot CreateWorkspaceRoot(IWorkContext workContext, WorkspaceBuilder rootWorkspaceBuilder, Form form)
			{
				IWorkspaceRoot workspaceRoot = appFactory.CreateWorkspaceRoot(workContext, rootWorkspaceBuilder, form);
				// Only the first root created is recorded; both overloads follow this rule.
				if (WorkspaceRoot == null)
				{
					WorkspaceRoot = workspaceRoot;
				}
				return workspaceRoot;
			}

			public IWorkspaceRoot CreateWorkspaceRoot(IWorkContext workContext, WorkspaceBuilder rootWorkspaceBuilder, IZoneActivationManager zoneActivationManager)
			{
				// Takes the form from the zone activation manager's ParentForm and otherwise
				// matches the overload above.
				IWorkspaceRoot workspaceRoot = appFactory.CreateWorkspaceRoot(workContext, rootWorkspaceBuilder, zoneActivationManager.ParentForm);
				if (WorkspaceRoot == null)
				{
					WorkspaceRoot = workspaceRoot;
				}
				return workspaceRoot;
			}
		}
	}
}
