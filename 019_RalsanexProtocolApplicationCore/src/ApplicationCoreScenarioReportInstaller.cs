using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Provides installation of services required for an installation at scenario level
    /// </summary>
    [CoverageExcludeAttribute]
    public abstract class ApplicationCoreScenarioReportInstaller : ScenarioPresentationInstaller
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="unitPresentationGroupID">unit group registered in AppShellBase class</param>
        protected ApplicationCoreScenarioReportInstaller(UnitPresentationGroupID unitPresentationGroupID)
            : base(unitPresentationGroupID)
        {
        }

        /// <summary>
        /// Generic method to perform scenario installation associated to module
        /// </summary>
        protected sealed override void OnScenarioInstall(IWorkContext wc)
        {
            // Scans the assembly of the concrete derived installer, not this one. Typed factories
            // are scoped and exposed under their base interface.
            wc.Container().Register(
                Classes.FromAssemblyContaining(GetType()).IncludeNonPublicTypes().BasedOn<ITypedFactory>().LifestyleScoped().WithServiceBase()
            );

            // Presenters are transient, so every resolve builds a new instance.
            wc.Container().Register(
                Classes.FromAssemblyContaining(GetType()).IncludeNonPublicTypes().BasedOn<IApplicationViewPresenter>().Configure(component => component.LifestyleTransient())
            );

            wc.Container().Register(
                Component.For<IApplicationCoreReportLayoutOrganizerServicesProvider>().ImplementedBy<ApplicationCoreReportLayoutOrganizerServicesProvider>()
            );

            // Supplies this work context for the IWorkContext dependency instead of resolving one
            // from the container.
            wc.Container().Register(
              Component.For<IApplicationReportBuilderFactory>().ImplementedBy<ApplicationReportBuilderFactory>().DependsOn(Property.ForKey<IWorkContext>().Eq(wc))
            );

            wc.Container().Register(
                Component.For<IApplicationReportBuildingServices>().ImplementedBy<ApplicationReportBuildingServices>()
            );

            wc.Container().Register(
                Component.For<IApplicationReportViewItemFactory>().ImplementedBy<ApplicationReportViewItemFactory>()
            );

            // Registers the adaptive content through the shared helper rather than by scanning.
            wc.Container().Register(
               ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<ScenarioActivationTypeAdaptiveContent>()
            );

            // This method is sealed, so derived installers extend it only through these two hooks.
            // Both run after all base registrations.
            InstallApplicationControlFactory(wc);

            OnAppCoreInstall(wc);
        }

        /// <summary>
        /// Gets a domain specific implementation of Application COntrol install method.
        /// </summary>
        /// <param name="wc"></param>
        protected abstract void InstallApplicationControlFactory(IWorkContext wc);

        /// <summary>
        /// Gets a domain specific implementation of the install method.
        /// </summary>
        protected virtual void OnAppCoreInstall(IWorkContext wc)
        {
        }
    }
}
