/*
 * Director installer that supplies, through sealed overrides, the container registrations the core
 * director installer asks for: scenario manager installers, model container, model publisher,
 * selection unit info processing, save and load, resources and scenario activation. Two of the
 * overrides end by calling an empty virtual hook, OnApplicationInstall or
 * OnApplicationCoreInstallClientModel, where subclasses add their own registrations.
 * GetDefaultScenarioManagerUIInstaller lets a subclass supply a different scenario manager UI
 * installer for the supported presentation. The base Resources object goes both to the publisher,
 * as a property dependency, and into the container as a registered instance.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using ContainerHelper = Castle.MicroKernel.Registration.Component;


namespace Ralsanex.Protocol.Application.Framework
{
    [CoverageExclude]
    public class ApplicationDirectorInstaller : ApplicationCoreDirectorInstaller
    {
        protected sealed override void OnAppCoreInstall(IWorkContext wc)
        {
            OnApplicationInstall(wc);
        }

        protected sealed override void InstallDefaultScenarioManagerInstaller(IWorkContext workContext)
        {
            workContext.Container().Register(ContainerHelper.For<IDefaultScenarioManagerInstaller>().ImplementedBy<ApplicationCoreDefaultScenarioManagerInstaller>());
            // The presentation installer is registered by type here, so this registration does not
            // go through GetDefaultScenarioManagerUIInstaller.
            workContext.Container().Register(ContainerHelper.For<IDefaultScenarioManagerPresentationInstaller>().ImplementedBy<ApplicationDefaultScenarioManagerUIInstaller>());
        }

        protected sealed override void InstallModelContainer(IWorkContext workContext)
        {
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterModelContainer<ApplicationDirectorModelContainer>());
        }

        protected override void InstallModelPublisher(IWorkContext workContext)
        {
            // Property injection hands the publisher the same Resources object, keyed by
            // IApplicationCoreDirectorResourcesCtrl, instead of letting the container resolve one.
            workContext.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterUnitModelPublisher<ApplicationDirectorModelPublisher>()
                    .DependsOn(Property.ForKey<IApplicationCoreDirectorResourcesCtrl>().Eq(Resources))
            );
        }

        protected sealed override void OnInstallSelectionUnitInfoCtrl(IWorkContext workContext, OrganizationID id)
        {
            workContext.Container().Register(Component.For<IDbSelectionUnitInfoProcessor>().ImplementedBy<DbSelectionUnitInfoCtrl>());
            // The parameters are one fixed instance built from the organization id, the name
            // "Director" and UnitType.Director, so every resolve returns that same object.
            workContext.Container().Register(Component.For<IDbSelectionUnitInfoCtrlParams>().Instance(new DbSelectionUnitInfoCtrlParams(id, "Director", UnitType.Director)));
        }

        protected sealed override void OnAppCoreInstallClientModel(IWorkContext workContext, OrganizationID organizationID)
        {
            workContext.Container().Register(
                Component.For<IDbSaveAndLoadProcessor>().ImplementedBy<DbSaveAndLoadProcessor>()
            );
            // The save and load processor is registered before the hook runs, so it is already in
            // the container when a subclass hook executes.
            OnApplicationCoreInstallClientModel(workContext, organizationID);
        }

        protected sealed override ISupportedUnitPresentation GetDefaultScenarioManagerSupportedPresentation(IWorkContext workContext)
        {
            // The descriptor named DefaultScenarioManagerFtb1UI wraps whichever installer the
            // virtual method returns, by default a new
            // ApplicationDefaultScenarioManagerUIInstaller.
            var presentationDesc =
                new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>("DefaultScenarioManagerFtb1UI", GetDefaultScenarioManagerUIInstaller());

            return new Ftb1UIUnitPresentationSupportProvider(presentationDesc);
        }

        protected sealed override void InstallResources(IWorkContext workContext)
        {
            // One instance serves three interfaces; the cast throws InvalidCastException if
            // Resources does not implement IApplicationCoreDirectorResources.
            workContext.Container().Register(Component.For<IApplicationCoreDirectorResources, IBaseApplicationCoreDirectorResources, IApplicationCoreResources>()
                    .Instance((IApplicationCoreDirectorResources)Resources));
        }

        protected sealed override void InstallScenarioActivationModel(IWorkContext workContext)
        {
            workContext.Container().Register(Component.For<IDbApplicationScenarioActivationProcessor>().ImplementedBy<DbTestPortalScenarioActivationProcessor>());
        }

        protected virtual void OnApplicationInstall(IWorkContext wc)
        {
        }

        protected virtual IDefaultScenarioManagerPresentationInstaller GetDefaultScenarioManagerUIInstaller()
        {
            return new ApplicationDefaultScenarioManagerUIInstaller();
        }

        protected virtual void OnApplicationCoreInstallClientModel(IWorkContext workContext, OrganizationID organizationID)
        {
        }
    }
}
