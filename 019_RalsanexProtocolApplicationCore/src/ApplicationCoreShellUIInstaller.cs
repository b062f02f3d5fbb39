/*
 * Registers the application core's shell UI components in the Castle Windsor container when the
 * shell is installed. OnShellInstall registers every IApplicationViewPresenter class, including
 * non-public ones, found in two assemblies as transient, and then adds the view-building, factory
 * and shared-layout services. Several of those services are bound to the same work context passed
 * in. It finishes by calling the OnAppCoreInstall hook so derived installers can add their own
 * registrations. InstallModelPublisher registers the shell presentation model publisher for the
 * family taken from the group ID given to the constructor.
 */
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Conversion;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.CastleWindsorIntegration;


namespace Ralsanex.Protocol.Application.Core
{
    [CoverageExcludeAttribute]
    public abstract class ApplicationCoreShellUIInstaller : ShellPresentationInstaller
    {
        /// <summary>
        /// Taken from the group ID at construction and used only when the model publisher is
        /// registered.
        /// </summary>
        private readonly ApplicationCoreUnitPresentationFamily m_unitPresentationFamily;

        protected ApplicationCoreShellUIInstaller(ApplicationCoreUnitPresentationGroupID unitPresentationGroupID) : base(unitPresentationGroupID)
        {
            // Must run before the next line reads Family, which would otherwise fail with a
            // NullReferenceException instead of a named-parameter error.
            Guard.ThrowIfParamNull(unitPresentationGroupID, "unitPresentationGroupID");

            m_unitPresentationFamily = unitPresentationGroupID.Family;
        }

        /// <summary>
        /// Sealed, so derived installers extend registration only through OnAppCoreInstall. That
        /// hook runs after every base registration here, so components registered there can depend
        /// on these.
        /// </summary>
        protected sealed override void OnShellInstall(IWorkContext wc)
        {
            // GetType() is the concrete derived installer, so this scans the derived class's
            // assembly. The next line scans this core assembly, which picks up the presenters
            // defined here.
            wc.Container().Register(Classes.FromAssemblyContaining(GetType()).IncludeNonPublicTypes().BasedOn<IApplicationViewPresenter>().Configure(component => component.LifestyleTransient()));
            wc.Container().Register(Classes.FromThisAssembly().IncludeNonPublicTypes().BasedOn<IApplicationViewPresenter>().Configure(component => component.LifestyleTransient()));

            // DependsOn pins the IWorkContext dependency to this exact wc instance rather than
            // letting the container resolve one. The same pinning is repeated for the builder and
            // layout services below.
            wc.Container().Register(Component.For<IApplicationViewBuildingServices>().ImplementedBy<ApplicationViewBuildingServices>().DependsOn(Property.ForKey<IWorkContext>().Eq(wc)));
            wc.Container().Register(Component.For<IApplicationUIFactory>().ImplementedBy<Ralsanex.Protocol.Application.UI.ApplicationUIFactory>());
            wc.Container().Register(Component.For<IApplicationCoreUILayoutOrganizerServicesProvider>().ImplementedBy<ApplicationCoreUILayoutOrganizerServicesProvider>());
            wc.Container().Register(Component.For<IViewItemPresenterFactory>().ImplementedBy<ViewItemPresenterFactory>());
            wc.Container().Register(Component.For<IViewItemPresenterDataStateManagementHelper>().ImplementedBy<ViewItemPresenterUIDataStateManagementHelper>());

            wc.Container().Register(Component.For<IApplicationViewBuilderFactory>().ImplementedBy<ApplicationViewBuilderFactory>().DependsOn(Property.ForKey<IWorkContext>().Eq(wc)));
            wc.Container().Register(Component.For<ISharedUIItemBuilderFactory>().ImplementedBy<SharedUIItemBuilderFactory>().DependsOn(Property.ForKey<IWorkContext>().Eq(wc)));
            // AsFactory makes Windsor generate the factory implementation from the interface. This
            // requires the TypedFactoryFacility to have been added to the container.
            wc.Container().Register(Component.For<ISharedUIItemConfigurationFactory>().AsFactory());
            // One SharedUILayoutManager component serves three interfaces. Under Windsor's default
            // singleton lifestyle, resolving any of them yields the same manager instance.
            wc.Container().Register(Component.For<ISharedUILayoutInitializer, ISharedUILayoutRegistration, ISharedUILayoutActivator>().ImplementedBy<SharedUILayoutManager>());
            wc.Container().Register(Component.For<ISharedUILayoutServicesProvider>().ImplementedBy<SharedUILayoutServicesProvider>().DependsOn(Property.ForKey<IWorkContext>().Eq(wc)));
            
            wc.Container().Register(Component.For<ISharedUIItemPresenterBuilderFactory>().ImplementedBy<SharedUIItemPresenterBuilderFactory>().DependsOn(Property.ForKey<IWorkContext>().Eq(wc)));

            OnAppCoreInstall(wc);
        }

        protected override void InstallModelPublisher(IWorkContext workContext)
        {
            // The as cast yields null when Resources does not implement
            // IApplicationCoreShellResourcesCtrl, and that null is then the value the dependency
            // is pinned to.
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<ApplicationCoreShellPresentationModelPublisher>(m_unitPresentationFamily)
                .DependsOn(Property.ForKey<IApplicationCoreShellResourcesCtrl>().Eq(Resources as IApplicationCoreShellResourcesCtrl)));
        }

        /// <summary>
        /// Empty by default; overrides run last in OnShellInstall.
        /// </summary>
        protected virtual void OnAppCoreInstall(IWorkContext workContext)
        { }
    }
}
