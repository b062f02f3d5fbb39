/*
 * Concrete shell layout organizer that adds side-bar zone navigation to the base organizer. Before
 * initialization it enables zone navigation on the side bar and on the workspace's zone activation
 * manager. On activation it activates the first zone. Every lifecycle hook of the base is sealed
 * here and forwards to an empty virtual OnApp* hook, so subclasses plug in one level further down.
 * The base class decides when each hook is called.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Application.Framework
{
	public class ApplicationShellUILayoutOrganizer : BaseApplicationShellUILayoutOrganizer
	{
		/// <summary>
		/// Supplied by the constructor and used only in OnBaseAppPreInitialize.
		/// </summary>
		private ISideBarService SideBarService { get; set; }

		/// <summary>
		/// The side-bar service is kept here. Every other dependency is passed through to the base
		/// constructor unchanged.
		/// </summary>
		public ApplicationShellUILayoutOrganizer(
			Ralsanex.Protocol.Client.Framework.Types.OrganizationID organizationID
			, ISharedUILayoutInitializer sharedUILayoutInitializer
			, ISharedUILayoutRegistration sharedUILayoutRegistration
			, ISharedUIItemPresenterBuilderFactory sharedUIItemPresenterBuilderFactory
			, IApplicationCoreUILayoutOrganizerServicesProvider servicesProvider
			, ILocalInProcClientApplicationInfo clientApplicationInfo
			, IPageFolderItemLayoutParamFactory pageFolderItemLayoutParamFactory
			, ISideBarService sideBarService
			, IMainFormService mainFormService
            , IAdaptiveContentLayoutController<IFactoryDefaultSettingsAdaptiveContent> factoryDefaultSettingsAdaptiveContent
			, IInitializationFormLoader initializationFormLoader)
			: base(organizationID, sharedUILayoutInitializer, sharedUILayoutRegistration, sharedUIItemPresenterBuilderFactory, servicesProvider, clientApplicationInfo, pageFolderItemLayoutParamFactory, mainFormService, factoryDefaultSettingsAdaptiveContent, initializationFormLoader)
		{
			this.SideBarService = sideBarService;
		}

		/// <summary>
		/// The zone settings are applied before OnAppPreInitialize runs, so a subclass sees them
		/// already set and can still change them.
		/// </summary>
		protected sealed override void OnBaseAppPreInitialize()
		{
			//Set Zone navigation parameters
			SideBarService.ZoneNavigationEnabled = true;

			SideBarService.ZoneNavigationPriority = 1;

			// Lets the workspace's zones be activated through the zone activation manager.
			// OnBaseAppActivate relies on this when it activates the first zone.
			base.PrimaryApplicationWorkspaceService.ZoneActivationManager.Enabled = true;
			this.OnAppPreInitialize();
		}

		protected sealed override void OnBaseAppPreActivate()
		{
			this.OnAppPreActivate();
		}

		protected sealed override void OnBaseAppActivate()
		{
			// The first zone is activated before the subclass hook, so OnAppActivate runs with a
			// zone already active.
			base.PrimaryApplicationWorkspaceService.ZoneActivationManager.ActivateFirstZone();
			this.OnAppActivate();
		}

		protected sealed override void OnBaseAppDeactivate()
		{
			this.OnAppDeactivate();
		}

		protected sealed override void OnBaseAppInitialize()
		{
			this.OnAppInitialize();
		}

		protected sealed override void OnBaseAppUninitialize()
		{
			this.OnAppUninitialize();
		}

		protected sealed override void OnBaseAppPostActivate()
		{
			this.OnAppPostActivate();
		}

		protected sealed override void OnBaseAppPostInitialize()
		{
			this.OnAppPostInitialize();
		}

		[CoverageExclude]
		protected sealed override void OnBaseAppPostDeactivate()
		{
			this.OnAppPostDeactivate();
		}

		[CoverageExclude]
		protected sealed override void OnBaseAppPreDeactivate()
		{
			this.OnAppPreDeactivate();
		}

		[CoverageExclude]
		protected sealed override void OnBaseAppPostUninitialize()
		{
			this.OnAppPostUninitialize();
		}

		/// <summary>
		/// The OnApp* hooks below are empty extension points. Each one is called only from the
		/// matching sealed OnBaseApp* override above.
		/// </summary>
		[CoverageExclude]
		protected virtual void OnAppInitialize()
		{
		}

		[CoverageExclude]
		protected virtual void OnAppPreActivate()
		{
		}

		[CoverageExclude]
		protected virtual void OnAppUninitialize()
		{
		}

		[CoverageExclude]
		protected virtual void OnAppPreInitialize()
		{
		}

		[CoverageExclude]
		protected virtual void OnAppActivate()
		{
		}

		[CoverageExclude]
		protected virtual void OnAppDeactivate()
		{
		}

		[CoverageExclude]
		protected virtual void OnAppPostInitialize()
		{
		}

		[CoverageExclude]
		protected virtual void OnAppPostActivate()
		{
		}

		[CoverageExclude]
		protected virtual void OnAppPostDeactivate()
		{
		}

		[CoverageExclude]
		protected virtual void OnAppPreDeactivate()
		{
		}

		[CoverageExclude]
		protected virtual void OnAppPostUninitialize()
		{
		}
	}
}
