/*
 * Seals every application-core lifecycle and resource hook of the base model publisher and
 * forwards each one to an empty virtual "Director" counterpart, so subclasses override only the
 * director-level hooks. Apart from forwarding, only initialize and uninitialize do any work.
 * Before the director initialize hook runs, the shell's model container and this organization's
 * director model container are fetched from the client model portal and cached. After the director
 * uninitialize hook runs, both are cleared. The two container properties are therefore usable from
 * OnAppCoreDirectorInitialize through OnAppCoreDirectorUninitialize and are null outside that
 * window.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Components;
using Ralsanex.Protocol.Application.Behaviors;
using Ralsanex.Protocol.Application.Behaviors.Roles;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Castle.MicroKernel;


namespace Ralsanex.Protocol.Application.Core
{
    public abstract class ApplicationCoreDirectorModelPublisher : ApplicationCoreModelPublisher, IApplicationCoreDirectorModelPublisher
    {
        /// <summary>
        /// Set in OnAppCoreInitialize and reset to null in OnAppCoreUninitialize; subclasses can
        /// read it but cannot assign it.
        /// </summary>
        protected IModelContainer ShellModelContainer { get; private set; }
		protected IModelContainer DirectorModelContainer { get; private set; }

        /// <summary>
        /// The organization ID passed to the base is later used to choose which director browser
        /// supplies DirectorModelContainer.
        /// </summary>
        protected ApplicationCoreDirectorModelPublisher(OrganizationID organizationID, IBaseApplicationCoreDirectorResourcesCtrl directorResourcesCtrl)
            : base(organizationID, directorResourcesCtrl)
        {
        }

        protected sealed override void OnAppCoreAcquireAndBrowseClientResources()
        {
           OnAppCoreDirectorAcquireAndBrowseClientResources();
        }

        protected sealed override void OnAppCoreCleanupAndReleaseClientResources()
        {
            OnAppCoreDirectorCleanupAndReleaseClientResources();
        }

        protected sealed override void OnAppCoreAcquireAndBrowseInstrumentResources()
        {
            OnAppCoreDirectorAcquireAndBrowseInstrumentResources();
        }

        protected sealed override void OnAppCoreCleanupAndReleaseInstrumentResources()
        {
            OnAppCoreDirectorCleanupAndReleaseInstrumentResources();
        }

		protected sealed override void OnAppCorePreInitialize()
		{
			OnAppCoreDirectorPreInitialize();
		}

        protected sealed override void OnAppCoreInitialize()
        {
			// Both containers are fetched before the subclass hook so that
			// OnAppCoreDirectorInitialize can already read them; the director browser is chosen by
			// this publisher's OrganizationID.
			ShellModelContainer = ClientModelPortal.ShellBrowser.ServiceAccess.ModelContainer;
			DirectorModelContainer = ClientModelPortal.GetDirectorBrowser(OrganizationID).ServiceAccess.ModelContainer;

            OnAppCoreDirectorInitialize();
        }

        protected sealed override void OnAppCorePostInitialize()
        {
            OnAppCoreDirectorPostInitialize();
        }

        protected sealed override void OnAppCoreUninitialize()
        {
            // The subclass hook runs first, while both containers are still set, so its cleanup
            // can still use them.
            OnAppCoreDirectorUninitialize();

            // Clearing both properties drops the references to the portal's containers once the
            // publisher is uninitialized.
            ShellModelContainer = null;
        	DirectorModelContainer = null;
        }

        protected sealed override void OnAppCorePostUninitialize()
        {
            OnAppCoreDirectorPostUninitialize();
        }

        protected sealed override void OnAppCorePreActivate()
        {
            OnAppCoreDirectorPreActivate();
        }

        protected sealed override void OnAppCoreActivate()
        {
            OnAppCoreDirectorActivate();
        }

        protected sealed override void OnAppCorePostActivate()
        {
            OnAppCoreDirectorPostActivate();
        }

        protected sealed override void OnAppCoreDeactivate()
        {
            OnAppCoreDirectorDeactivate();
        }

        protected sealed override void OnAppCorePreDeactivate()
        {
            OnAppCoreDirectorPreDeactivate();
        }

        protected sealed override void OnAppCorePostDeactivate()
        {
            OnAppCoreDirectorPostDeactivate();
        }

		/// <summary>
		/// Each director hook below is an empty no-op excluded from coverage; a subclass overrides
		/// only the stages it needs.
		/// </summary>
		[CoverageExcludeAttribute]
		protected virtual void OnAppCoreDirectorPreInitialize()
		{
		}

		[CoverageExcludeAttribute]
        protected virtual void OnAppCoreDirectorInitialize()
        {
        }

		[CoverageExcludeAttribute]
        protected virtual void OnAppCoreDirectorPostInitialize()
        {
        }

		[CoverageExcludeAttribute]
        protected virtual void OnAppCoreDirectorUninitialize()
        {
        }

		[CoverageExcludeAttribute]
        protected virtual void OnAppCoreDirectorPostUninitialize()
        {
        }

		[CoverageExcludeAttribute]
        protected virtual void OnAppCoreDirectorPreActivate()
        {
        }

		[CoverageExcludeAttribute]
        protected virtual void OnAppCoreDirectorActivate()
        {
        }

		[CoverageExcludeAttribute]
		protected virtual void OnAppCoreDirectorPostActivate()
		{
		}

		[CoverageExcludeAttribute]
		protected virtual void OnAppCoreDirectorDeactivate()
		{
		}

		[CoverageExcludeAttribute]
		protected virtual void OnAppCoreDirectorPreDeactivate()
		{
		}

		[CoverageExcludeAttribute]
		protected virtual void OnAppCoreDirectorPostDeactivate()
		{
		}

		/// <summary>
		/// The four resource hooks are forwarded the same way as the lifecycle hooks and also
		/// default to doing nothing.
		/// </summary>
		[CoverageExcludeAttribute]
		protected virtual void OnAppCoreDirectorAcquireAndBrowseClientResources()
		{
		}

		[CoverageExcludeAttribute]
		protected virtual void OnAppCoreDirectorCleanupAndReleaseClientResources()
		{
		}

		[CoverageExcludeAttribute]
		protected virtual void OnAppCoreDirectorAcquireAndBrowseInstrumentResources()
		{
		}

		[CoverageExcludeAttribute]
		protected virtual void OnAppCoreDirectorCleanupAndReleaseInstrumentResources()
		{
		}
    }
}
