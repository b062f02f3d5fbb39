/*
 * Report installer for the director, bound to the Report presentation group. Its install step
 * registers view presenters found by an assembly scan and then calls the empty
 * OnApplicationInstall hook. The layout step registers the generate-report adaptive content and
 * makes ApplicationDirectorReportLayoutOrganizer the ILayoutOrganizer. The publisher step
 * registers a Report-family presentation model publisher that receives the base Resources object,
 * and the resources step registers that same object under three interfaces.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using ContainerHelper = Castle.MicroKernel.Registration.Component;


namespace Ralsanex.Protocol.Application.Framework
{
    [CoverageExclude]
    public class ApplicationDirectorReportInstaller : ApplicationCoreDirectorReportInstaller
    {
        public ApplicationDirectorReportInstaller()
            : base(Ftb1UnitPresentationGroupID.Report)
        {
        }

        protected sealed override void OnAppCoreInstall(IWorkContext wc)
        {
            // The scan uses GetType(), so a subclass in another assembly scans its own assembly;
            // non-public IApplicationViewPresenter types are included, and each resolve creates a
            // new instance.
            wc.Container().Register(
             Classes.FromAssemblyContaining(GetType()).IncludeNonPublicTypes()
                 .BasedOn<IApplicationViewPresenter>()
                 .Configure(component => component.LifestyleTransient())
                 );
            OnApplicationInstall(wc);
        }

        protected sealed override void InstallLayoutOrganizer(IWorkContext workContext)
        {
            workContext.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<GenerateReportAdaptiveContent>()
            );
            workContext.Container().Register(
                ContainerHelper.For<ILayoutOrganizer>().ImplementedBy<ApplicationDirectorReportLayoutOrganizer>()
                );
        }

        protected sealed override void InstallModelPublisher(IWorkContext workContext)
        {
            workContext.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<ApplicationDirectorPresentationModelPublisher>(Ftb1UnitPresentationGroupID.Report.Family)
                    .DependsOn(Property.ForKey<IApplicationCoreDirectorResourcesCtrl>().Eq(Resources)));
        }

        protected sealed override void InstallResources(IWorkContext workContext)
        {
            // The cast throws InvalidCastException if Resources is not an
            // IApplicationCoreDirectorResources.
            workContext.Container().Register(ContainerHelper.For<IApplicationCoreDirectorResources, IBaseApplicationCoreDirectorResources, IApplicationCoreResources>()
                    .Instance((IApplicationCoreDirectorResources)Resources));
        }

        protected virtual void OnApplicationInstall(IWorkContext wc)
        {
        }
    }
}
