using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Provides installation of services required for an installation at scenario manager
    /// </summary>
    [CoverageExcludeAttribute]
    public abstract class ApplicationCoreScenarioManagerUIInstaller : ScenarioManagerPresentationInstaller
    {
        /// <summary>
        /// Class contructor
        /// </summary>
        /// <param name="unitPresentationGroupID">the scenario manager group identifier.</param>
        protected ApplicationCoreScenarioManagerUIInstaller(UnitPresentationGroupID unitPresentationGroupID)
            : base(unitPresentationGroupID)
        {
        }

        /// <summary>
        /// Generic method to perform scenario manager installation
        /// </summary>
        protected sealed override void OnScenarioManagerInstall(IWorkContext wc)
        {

            // Scans the derived installer's assembly. Each presenter is exposed under its base
            // interface and its own type, so it can be resolved by class. ConfigureFor matches
            // every scanned type, because all of them are IApplicationViewPresenter (the served
            // Windsor keeps the first lifestyle set, so none is set before it).
            wc.Container().Register(
                Classes.FromAssemblyContaining(GetType()).IncludeNonPublicTypes().BasedOn<IApplicationViewPresenter>().WithServiceBase().WithServiceSelf()
                .ConfigureFor<IApplicationViewPresenter>(component => component.LifestyleTransient())
            );


            // Typed factories are scoped and exposed under their base interface, as in the
            // scenario installer.
            wc.Container().Register(
                Classes.FromAssemblyContaining(GetType()).IncludeNonPublicTypes().BasedOn<ITypedFactory>().LifestyleScoped().WithServiceBase()
            );

            wc.Container().Register(
                Component.For<IApplicationCoreUILayoutOrganizerServicesProvider>().ImplementedBy<ApplicationCoreUILayoutOrganizerServicesProvider>()
            );

            // Supplies this work context for the factory's IWorkContext dependency instead of
            // resolving one from the container.
            wc.Container().Register(
              Component.For<IApplicationViewBuilderFactory>().ImplementedBy<ApplicationViewBuilderFactory>().DependsOn(Property.ForKey<IWorkContext>().Eq(wc))
            );


            // The hook runs last, after all base registrations.
            OnAppCoreInstall(wc);
        }

        /// <summary>
        /// Gets a domain specific implementation of the install method.
        /// </summary>
        /// <param name="workContext">The context.</param>
        protected virtual void OnAppCoreInstall(IWorkContext workContext)
        {
        }
    }
}
