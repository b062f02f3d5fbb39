/*
 * Installs the Windsor components a scenario's UI needs into the work context's container. These
 * include typed factories and view presenters found in the derived installer's assembly, the
 * error-injection presenters, shared UI item builders, items and configurations, and adaptive
 * content for the scenario activation type. OnScenarioInstall is sealed, so derived installers add
 * their registrations only through InstallApplicationControlFactory and then OnAppCoreInstall,
 * both run after everything else here.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Castle.MicroKernel.Registration;
using Castle.Facilities.TypedFactory;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Castle.MicroKernel;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Application.Core
{
	[CoverageExcludeAttribute]
    public abstract class ApplicationCoreScenarioUIInstaller: ScenarioPresentationInstaller
    {        
        protected abstract void InstallApplicationControlFactory(IWorkContext wc);
        
        protected ApplicationCoreScenarioUIInstaller(UnitPresentationGroupID unitPresentationGroupID) :
            base(unitPresentationGroupID)
        {
        }

        protected sealed override void OnScenarioInstall(IWorkContext wc)
        {
            // GetType() is the runtime type, so this scans the derived installer's assembly,
            // non-public types included, for types based on ITypedFactory.
            wc.Container().Register
                (
                    AllTypedFactories
                            .FromAssemblyContaining(this.GetType())
                            .IncludeNonPublicTypes()
                            .BasedOn<ITypedFactory>()
                );

            // AsFactory has Windsor generate the factory implementation, which needs the typed
            // factory facility on this container.
            wc.Container().Register
                (
                    Component.For<IErrorInjectionPresenterFactory>().LifeStyle.Singleton.AsFactory()
                );

            // The factory's presenter takes the scenario organizer's error injection form: registered here
            // too, since the served Windsor resolves a parent container's component with the parent's services only.
            wc.Container().Register(Component.For<ErrorInjectionConfigStripPresenter>().LifestyleTransient());
            // So are the presenters of that form, which take the scenario's strip size and injection views, and those
            // of the derived installer's assembly (the scenario's pages take its layout organizer's parameters; a
            // convention registration would skip them, as the scenario manager has registered them).
            wc.Container().Register(Component.For<ErrorInjectionConfigFormPresenter>().LifestyleTransient(),
                Component.For<GlobalInjectionStripPagePresenter>().LifestyleTransient(), Component.For<GlobalInjectionLayerSelectionPresenter>().LifestyleTransient());
            // Registers as transient every concrete class in the derived installer's assembly that
            // implements IApplicationViewPresenter, skipping open generic definitions. Windsor
            // rejects a second component with the same default name, so a presenter registered
            // explicitly above must not also be defined in that assembly.
            foreach (System.Type presenter in GetType().Assembly.GetTypes())
                if (typeof(IApplicationViewPresenter).IsAssignableFrom(presenter) && presenter.IsClass && !presenter.IsAbstract && !presenter.IsGenericTypeDefinition)
                    wc.Container().Register(Component.For(presenter).LifestyleTransient());

            wc.Container().Register
               (
                    Component.For<IApplicationScenarioDeckWorkspaceViewIdAccessor>().ImplementedBy<ApplicationScenarioDeckWorkspaceViewIdAccessor>()
               );

            wc.Container().Register
               (
                    Component.For<IApplicationCoreUILayoutOrganizerServicesProvider>().ImplementedBy<ApplicationCoreUILayoutOrganizerServicesProvider>()
               );    
    
            // DependsOn binds the builder's IWorkContext dependency to this exact work context
            // instead of resolving one from the container. The two builder factories below are
            // bound the same way.
            wc.Container().Register
                (
                    Component.For<IApplicationViewBuilderFactory>()
                        .ImplementedBy<ApplicationViewBuilderFactory>()
                        .DependsOn(Property.ForKey<IWorkContext>().Eq(wc))
                );

             wc.Container().Register
                (
                    Component.For<ISharedUIItemBuilderFactory>()
                        .ImplementedBy<SharedUIItemBuilderFactory>()
                        .DependsOn(Property.ForKey<IWorkContext>().Eq(wc))
                );

             wc.Container().Register
                (
                    Component.For<ISharedUIItemPresenterBuilderFactory>()
                        .ImplementedBy<SharedUIItemPresenterBuilderFactory>()
                        .DependsOn(Property.ForKey<IWorkContext>().Eq(wc))
                );
    
            // Every ISharedUIItem in that interface's assembly is registered as transient, so each
            // resolution gets a new item. SideBarItemDirectorSelectorSharedUIItem is left out of
            // this convention registration.
            wc.Container().Register
                (
                    Classes.FromAssemblyContaining<ISharedUIItem>()
                        .BasedOn<ISharedUIItem>()
                        .Configure(configurer => configurer.LifestyleTransient())
                        .Unless(t => t == typeof(SideBarItemDirectorSelectorSharedUIItem))
                );

            wc.Container().Register
                (
                    Classes.FromAssemblyContaining<ISharedUIItemConfiguration>()
                        .BasedOn<ISharedUIItemConfiguration>()
                        .Configure(configurer => configurer.LifestyleTransient())
                );

            // With no lifestyle given, the factory gets Windsor's default singleton lifestyle,
            // while the configurations it creates are the transient ones registered above.
            wc.Container().Register
                (                    
                    Component.For<ISharedUIItemConfigurationFactory>().AsFactory()
                );
    
    
            wc.Container().Register
                (
                    ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<ScenarioActivationTypeAdaptiveContent>()
                );

            // Called after the shared registrations so the derived installer's components can
            // depend on them.
            InstallApplicationControlFactory(wc);

            OnAppCoreInstall(wc);
        }

        
        protected virtual void OnAppCoreInstall(IWorkContext wc)
        {
        }
    }
}
