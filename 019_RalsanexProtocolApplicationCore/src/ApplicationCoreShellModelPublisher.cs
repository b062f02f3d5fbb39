/*
 * Forwards every sealed lifecycle and resource hook of the base publisher to a matching protected
 * virtual OnAppCoreShell* method whose default body is empty, so subclasses override only the
 * shell methods they need. The class also holds the shell browser's model container. It is fetched
 * just before OnAppCoreShellInitialize runs and cleared just after OnAppCoreShellUninitialize
 * returns, so overrides can use it from initialization through uninitialization. The base class
 * decides when each hook is called.
 */
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Forwards the initialization, activation and resource browsing events of the host shell application
    /// to overridable shell-specific methods.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
    public class ApplicationCoreShellModelPublisher : ApplicationCoreModelPublisher, IApplicationCoreShellModelPublisher
    {
        #region Properties
        /// <summary>
        /// Written only in OnAppCoreInitialize and OnAppCoreUninitialize. It is null before the
        /// first initialization and after uninitialization, so derived code that reads it outside
        /// that window gets null.
        /// </summary>
        protected IModelContainer ShellModelContainer
        {
            get;
            private set;
        }
        #endregion Properties

        #region Constructors
        /// <summary>
        /// Passes both arguments straight to the base constructor and adds no state of its own.
        /// </summary>
        public ApplicationCoreShellModelPublisher(OrganizationID organizationID, IApplicationCoreShellResourcesCtrl shellResourcesCtrl)
            : base(organizationID, shellResourcesCtrl)
        {
        }
        #endregion Constructors

        #region Event Dispatching Methods
        /// <summary>
        /// Every dispatch method is sealed, so derived shells cannot replace the forwarding and
        /// must override the matching OnAppCoreShell* method instead.
        /// </summary>
        protected sealed override void OnAppCoreAcquireAndBrowseClientResources()
        {
            OnAppCoreShellAcquireAndBrowseClientResources();
        }

        protected sealed override void OnAppCoreCleanupAndReleaseClientResources()
        {
            OnAppCoreShellCleanupAndReleaseClientResources();
        }

        protected sealed override void OnAppCoreAcquireAndBrowseInstrumentResources()
        {
            OnAppCoreShellAcquireAndBrowseInstrumentResources();
        }

        protected sealed override void OnAppCoreCleanupAndReleaseInstrumentResources()
        {
            OnAppCoreShellCleanupAndReleaseInstrumentResources();
        }

        protected sealed override void OnAppCorePreInitialize()
        {
            OnAppCoreShellPreInitialize();
        }

        protected sealed override void OnAppCoreInitialize()
        {
            // The container is assigned before the shell hook runs, so an override of
            // OnAppCoreShellInitialize can already use ShellModelContainer.
            ShellModelContainer = ClientModelPortal.ShellBrowser.ServiceAccess.ModelContainer;
            OnAppCoreShellInitialize();
        }

        protected sealed override void OnAppCorePostInitialize()
        {
            OnAppCoreShellPostInitialize();
        }

        protected sealed override void OnAppCoreUninitialize()
        {
            // The shell hook runs first so overrides can still reach ShellModelContainer during
            // teardown; the container is cleared only afterwards.
            OnAppCoreShellUninitialize();
            ShellModelContainer = null;
        }

        protected sealed override void OnAppCorePostUninitialize()
        {
            OnAppCoreShellPostUninitialize();
        }

        protected sealed override void OnAppCorePreActivate()
        {
            OnAppCoreShellPreActivate();
        }

        protected sealed override void OnAppCoreActivate()
        {
            OnAppCoreShellActivate();
        }

        protected sealed override void OnAppCorePostActivate()
        {
            OnAppCoreShellPostActivate();
        }

        protected sealed override void OnAppCoreDeactivate()
        {
            OnAppCoreShellDeactivate();
        }

        protected sealed override void OnAppCorePreDeactivate()
        {
            OnAppCoreShellPreDeactivate();
        }

        protected sealed override void OnAppCorePostDeactivate()
        {
            OnAppCoreShellPostDeactivate();
        }

       #endregion Event Dispatching Methods

        #region Virtual Methods
        /// <summary>
        /// The virtual hooks below do nothing by default, so a hook that is not overridden turns
        /// its lifecycle event into a no-op.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreShellPreInitialize()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreShellInitialize()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreShellPostInitialize()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreShellUninitialize()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreShellPostUninitialize()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreShellPreActivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreShellActivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreShellPostActivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreShellDeactivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreShellPreDeactivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreShellPostDeactivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreShellAcquireAndBrowseClientResources()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreShellCleanupAndReleaseClientResources()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreShellAcquireAndBrowseInstrumentResources()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppCoreShellCleanupAndReleaseInstrumentResources()
        {
        }
        #endregion Virtual Methods
    }
}
