/*
 * Registers the shell UI components with the Castle Windsor container of the work context: view
 * presenters, typed factories, the shared layout, page folder items and their configurations, and
 * the factory default settings adaptive content. The main install step is sealed, so every shell
 * UI installer makes the same registrations before the OnApplicationInstall hook lets a derived
 * installer add its own. The layout organizer and presentation model publisher registrations
 * replace the base versions with the shell-specific types, and the publisher receives the
 * installer's Resources as its shell resources dependency.
 */
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Platform;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Application.Framework
{
    [CoverageExclude]
    public abstract class ApplicationShellUIInstaller : ApplicationCoreShellUIInstaller
    {
        #region Construction

        /// <summary>
        /// Binds this installer to the UI presentation group; the same group's Family selects the
        /// publisher registration below.
        /// </summary>
        protected ApplicationShellUIInstaller() : base(Ftb1UnitPresentationGroupID.UI)
        {}

        protected abstract bool SupportsMultipleDirectors();
        
        #endregion
        
        #region ApplicationShellCtrlInstaller Members
        
        /// <summary>
        /// Sealed, so a derived installer adds components only through OnApplicationInstall, which
        /// runs after all of these registrations.
        /// </summary>
        sealed protected override void OnAppCoreInstall(IWorkContext workContext)
        {
            // Scans this assembly, including internal types, for every IApplicationViewPresenter
            // implementation.
            workContext.Container().Register(Classes.FromThisAssembly().IncludeNonPublicTypes().BasedOn<IApplicationViewPresenter>()
                .Configure(delegate(ComponentRegistration component)
                {
                    // Transient, so each resolve yields a new presenter instead of Windsor's
                    // default singleton.
                    component.LifestyleTransient();
                }));
            // AsFactory makes Windsor's typed factory facility generate the implementation, so no
            // concrete factory class exists.
            workContext.Container().Register(Component.For<ITestApplicationButtonPresenterFactory>().AsFactory());
            workContext.Container().Register(Component.For<ISharedUILayout>().ImplementedBy<DefaultSharedUILayout>().LifeStyle.Transient);
            workContext.Container().Register(Component.For<IPageFolderItemLayoutParamFactory>().AsFactory());
            // Registered under the name constant below with Windsor's default singleton lifestyle,
            // so lookups by that name share one instance.
            workContext.Container().Register(Component.For<PageFolderItemLayoutParam>().Named(SETUP_PAGEFOLDER_ITEM_LAYOUTPARAM));
            // These four page folder types register as their own service and are transient, giving
            // each request a fresh instance.
            workContext.Container().Register(Component.For(typeof(PageFolderSharedUIItemConfiguration)).ImplementedBy(typeof(PageFolderSharedUIItemConfiguration)).LifeStyle.Transient);
            workContext.Container().Register(Component.For(typeof(PageFolderItemSharedUIItemConfiguration)).ImplementedBy(typeof(PageFolderItemSharedUIItemConfiguration)).LifeStyle.Transient);
            workContext.Container().Register(Component.For(typeof(PageFolderSharedUIItem)).ImplementedBy(typeof(PageFolderSharedUIItem)).LifeStyle.Transient);
            workContext.Container().Register(Component.For(typeof(PageFolderItemSharedUIItem)).ImplementedBy(typeof(PageFolderItemSharedUIItem)).LifeStyle.Transient);
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<FactoryDefaultSettingsAdaptiveContent>());
            // Runs last, so components a derived installer registers come after every registration
            // above.
            OnApplicationInstall(workContext);
        }

        //
        // Replace the LayoutOrganiser for the shell
        //
        protected sealed override void InstallLayoutOrganizer(IWorkContext workContext)
        {
            // Sealed override that registers the shell layout organizer in place of the one the
            // base installer would install.
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<ApplicationShellUILayoutOrganizer>());
        }

        protected override void InstallModelPublisher(IWorkContext workContext)
        {
            // Resources is cast with as, so if it does not implement
            // IApplicationCoreShellResourcesCtrl, the publisher's shell resources dependency is
            // given null.
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<ApplicationShellPresentationModelPublisher>(Ftb1UnitPresentationGroupID.UI.Family)
                .DependsOn(Property.ForKey<IApplicationCoreShellResourcesCtrl>().Eq((IApplicationCoreShellResourcesCtrl)(Resources as IApplicationCoreShellResourcesCtrl))));
        }

        /// <summary>
        /// Empty default; derived installers override it to register application-specific
        /// components.
        /// </summary>
        [CoverageExclude]
        virtual protected void OnApplicationInstall(IWorkContext workContext)
        {}

        #endregion

        /// <summary>
        /// Name of the PageFolderItemLayoutParam registration; resolving by this name returns that
        /// component.
        /// </summary>
        public static string SETUP_PAGEFOLDER_ITEM_LAYOUTPARAM = "SetupPageFolderItemLayoutParam";
    }
}
